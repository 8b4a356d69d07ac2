/*
 * Builds the control and grid metadata for the range measurement part of a transect view. Each
 * property creates a new metadata object on every read, so changes made to a returned object are
 * not kept. Field definitions come either from the transect class metadata or from a
 * RangeMeasurementMetadata held by the instance, and each property then applies labels, formats,
 * sections and tooltips. The constructor is protected, so the class is created through subclasses,
 * and several members are virtual for them to override.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    using Domain.Metadata.Ecology;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.ToolTip;
    using SYDAFEN.Common.Utility.Strings;
    using ViewModel.Metadata.Ecology;

    public class RangeMeasurementViewMetadata : ClassViewMetadata<TransectMetadata>
    {
        /// <summary>
        /// Created once in the constructor and shared by every property that reads range
        /// measurement fields.
        /// </summary>
        private readonly RangeMeasurementMetadata _rangeMeasurementMetadata;

        protected RangeMeasurementViewMetadata()
        {
            Label    = "Range Measurement";
            // Tag and ToolTip reuse Label, so Label is assigned first.
            Tag      = Label;
            ToolTip  = new TextToolTip(Label);
            SaveMsg  = "Saving Range Measurement ...";
            ErrorMsg = "Unable to save Range Measurement.";

            _rangeMeasurementMetadata = new RangeMeasurementMetadata();
        }

        public ControlMetadata Azimuth
        {
            get
            {
                // Name in the tooltip text is this view metadata's Name, not the control's,
                // because the right side of an initializer is evaluated in the enclosing scope.
                return new ControlMetadata(ClassMetadata.Azimuth)
                {
                    Label = "Azm.",
                    Section = 1,
                    ToolTip = new TextToolTip("Enter " + Name)
                };
            }
        }

        public virtual ControlMetadata Comments
        {
            get
            {
                // Section 20 is above the other numbered sections used here, which run from 1 to
                // 15.
                return new ControlMetadata(ClassMetadata.Comments)
                {
                    Label = "Transect Comments:",
                    Multiline = true,
                    Section = 20,
                    ToolTip = new TextToolTip("Enter transect comments.")
                };
            }
        }

        public ControlMetadata DefaultMeasuredArea
        {
            get
            {
                // "F6" is the fixed-point format with six decimals, against the F1 used for
                // transect-level weights and lengths.
                var controlMetadata = new ControlMetadata(_rangeMeasurementMetadata.DefaultMeasuredArea)
                {
                    Format = "F6",
                    Section = 5
                };
                // The label comes from the shared field metadata and goes through AppendColon only
                // after the object is built, because it needs that label.
                controlMetadata.Label = controlMetadata.Label.AppendColon();

                return controlMetadata;
            }
        }

        public virtual ControlMetadata ForbsNotCollected
        {
            get
            {
                // Built from the ForbsCollected field definition, taking its label from there.
                var controlMetadata = new ControlMetadata(_rangeMeasurementMetadata.ForbsCollected)
                {
                    Section = 10,
                    ToolTip = new TextToolTip("Indicate if forbs are collected.")
                };
                controlMetadata.Label = controlMetadata.Label.AppendColon();

                return controlMetadata;
            }
        }

        public virtual ControlMetadata ForbsWeight
        {
            get
            {
                var controlMetadata = new ControlMetadata(_rangeMeasurementMetadata.ForbsWeight)
                {
                    Format = "F1",
                    Section = 10,
                    ToolTip = new TextToolTip("Enter the forbs weight.")
                };
                controlMetadata.Label = controlMetadata.Label.AppendColon();

                return controlMetadata;
            }
        }

        public virtual ControlMetadata GraminoidsNotCollected
        {
            get
            {
                // Built from the GraminoidsCollected field definition, in the same section as the
                // weights.
                var controlMetadata = new ControlMetadata(_rangeMeasurementMetadata.GraminoidsCollected)
                {
                    Section = 10,
                    ToolTip = new TextToolTip("Indicate if graminoids are collected.")
                };
                controlMetadata.Label = controlMetadata.Label.AppendColon();

                return controlMetadata;
            }
        }

        public virtual ControlMetadata GraminoidsWeight
        {
            get
            {
                var controlMetadata = new ControlMetadata(_rangeMeasurementMetadata.GraminoidsWeight)
                {
                    Format = "F1",
                    Section = 10,
                    ToolTip = new TextToolTip("Enter the graminoids weight.")
                };
                controlMetadata.Label = controlMetadata.Label.AppendColon();

                return controlMetadata;
            }
        }

        public ControlMetadata lblF6Toggle
        {
            get
            {
                // Parameterless ControlMetadata: a label and tooltip bound to no field, pointing
                // the user to the F6 key.
                return new ControlMetadata
                {
                    ToolTip = new TextToolTip("Press F6 to toggle to next Transect"),
                    Label = "F6 Toggle To Transact"
                };
            }
        }

        public ControlMetadata Length
        {
            get
            {
                // Uses the same Name-based tooltip as Azimuth; no section is set.
                return new ControlMetadata(ClassMetadata.Length)
                {
                    Format = "F1",
                    Label = "Tot. Len.",
                    ToolTip = new TextToolTip("Enter " + Name)
                };
            }
        }

        public ControlMetadata ObservedLength
        {
            get
            {
                // Bound to the RangeObservedLength field of the transect class metadata.
                return new ControlMetadata(ClassMetadata.RangeObservedLength)
                {
                    Format = "F1",
                    Label = "Obs. Len.",
                    ToolTip = new TextToolTip("Enter " + Name)
                };
            }
        }

        public ControlMetadata PlotSegment
        {
            get
            {
                // The tooltip is set before the colon is appended, so it reads "Select " plus the
                // plain label.
                var controlMetadata = new ControlMetadata(_rangeMeasurementMetadata.PlotSegment);
                controlMetadata.ToolTip = new TextToolTip("Select " + controlMetadata.Label);
                controlMetadata.Label = controlMetadata.Label.AppendColon();

                return controlMetadata;
            }
        }

        public GridMetadata RangeMicroplotsGrid
        {
            get
            {
                // Incremented as each column is added, giving indexes 0 to 6 in Add order. Moving
                // an Add call changes the indexes of the columns after it.
                int column = 0;

                // MaxRows 2 limits the grid to two microplot rows, and AllowDeleteRows is set
                // false. AllowNewRows keeps its value from the GridMetadata constructor.
                var grid = new GridMetadata
                {
                    Label = "Microplots:",
                    MaxRows = 2,
                    Name = "Range Microplots List",
                    Section = 15,
                    AllowDeleteRows = false
                };

                // Column definitions come from the microplot view model metadata, one per field.
                var metadata = new RangeMicroPlotVmMetadata();

                // All seven columns are frozen, auto-sized to all cells and placed in section 1,
                // each with its own width.
                grid.Columns.Add(new ColumnMetadata(metadata.Number)
                {
                    AutoSize = AutoSize.AllCells,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ReadOnly = true,
                    Index = column++,
                    Section = 1,
                    Width = 85
                });

                // A code button column with IsToggle set, for the collected flag.
                grid.Columns.Add(new ColumnMetadata(metadata.Collected)
                {
                    AutoSize = AutoSize.AllCells,
                    ColumnType = ColumnType.CodeButton,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Index = column++,
                    IsToggle = true,
                    Section = 1,
                    Width = 80
                });

                // Six decimals, matching the DefaultMeasuredArea control.
                grid.Columns.Add(new ColumnMetadata(metadata.MeasuredArea)
                {
                    AutoSize = AutoSize.AllCells,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Format = "F6",
                    Index = column++,
                    Section = 1,
                    Width = 100
                });

                // \r\n splits the header text across two lines.
                grid.Columns.Add(new ColumnMetadata(metadata.ForageDegree)
                {
                    AutoSize = AutoSize.AllCells,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Index = column++,
                    Label = "Forage.\r\nDegree",
                    Section = 1,
                    Width = 70
                });

                // Weights in the grid show three decimals, against one for the transect-level
                // weight controls.
                grid.Columns.Add(new ColumnMetadata(metadata.ForbsWeight)
                {
                    AutoSize = AutoSize.AllCells,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Format = "F3",
                    Index = column++,
                    Label = "Forbs\r\nWt.",
                    Section = 1,
                    Width = 65
                });

                grid.Columns.Add(new ColumnMetadata(metadata.GraminoidsWeight)
                {
                    AutoSize = AutoSize.AllCells,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Format = "F3",
                    Index = column++,
                    Label = "Gram.\r\nWt.",
                    Section = 1,
                    Width = 65
                });

                grid.Columns.Add(new ColumnMetadata(metadata.OthersWeight)
                {
                    AutoSize = AutoSize.AllCells,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Format = "F3",
                    Index = column++,
                    Label = "Others\r\nWt.",
                    Section = 1,
                    Width = 65
                });

                return grid;
            }
        }
    }
}
