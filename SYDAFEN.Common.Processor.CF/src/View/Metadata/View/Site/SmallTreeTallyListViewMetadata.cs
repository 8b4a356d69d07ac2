/*
 * Describes the Small Tree Dot Tally screen as metadata: labels, tooltips, formats and enabled
 * flags for its combo boxes, key labels and a read-only tally grid. Each property getter builds a
 * new metadata object on every read. The grid getter composes its columns from the other getters'
 * fresh results, so edits made to a returned object do not carry over to the next read. Only the
 * measurement status control comes from one PlotMeasurementViewMetadata, held for the life of the
 * instance. The one global value read is the site purpose, which is checked each time the plot
 * radius combo is built.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Metadata.Site;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    public class SmallTreeTallyListViewMetadata : ClassViewMetadata<SmallTreeGridVmMetadata>
    {
        /// <summary>
        /// Label is set first because Tag, the tooltip and both messages are built from it; for
        /// example SaveMsg becomes "Small Tree Dot Tally Details..." and ErrorMsg becomes "Unable
        /// to save Small Tree Dot Tally Details.".
        /// </summary>
        public SmallTreeTallyListViewMetadata()
        {
            Label = "Small Tree Dot Tally";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = Label + " Details...";
            ErrorMsg = "Unable to save " + Label + " Details.";
            // Created once here, so every read of MeasurementStatus goes through the same
            // PlotMeasurementViewMetadata instance rather than a new one per read.
            _plotMeasurementMetadata= new PlotMeasurementViewMetadata();
        }

        readonly PlotMeasurementViewMetadata _plotMeasurementMetadata;

        #region Methods
        

        #region View

        /// <summary>
        /// Multiline is set because the label holds a line break, which stacks "+" above "F6" on
        /// the button face.
        /// </summary>
        public ButtonMetadata BtnF6
        {
            get
            {
                var fMinusButton = new ButtonMetadata {Label = "+\r\nF6", Multiline=true, Property = "BtnF6"};

                return fMinusButton;
            }
        }

        public ControlMetadata CbPartialPlotReason
        {
            get
            {
                // Bound to the PartialPlotReason member; the separate LblPlotType caption reads
                // "Partial Reason:", so the caption and this control describe the same field.
                var partialPlotReason = new ControlMetadata(
                    ClassMetadata.PartialPlotReason)
                                        {
                                            Label = "Partial Reason",
                                            ToolTip = new TextToolTip("Select Partial Reason")
                                        };
                return partialPlotReason;
            }
        }

        /// <summary>
        /// Enabled is worked out from the global site purpose on each read, so the radius combo is
        /// disabled whenever that purpose reports PSP, and a later read reflects a changed purpose.
        /// F2 shows the radius with two decimals.
        /// </summary>
        public ControlMetadata CbPlotRadius
        {
            get
            {
                var plotRadius = new ControlMetadata(
                    ClassMetadata.PlotRadius)
                                 {
                                     Label = "Plot Radius",
                                     ToolTip =
                                         new TextToolTip("Select Plot Radius"),
                                     Format = "F2",
                                     Enabled = !ControlMetadata._DataGlobal.SitePurpose.IsPsp()
                                 };
                return plotRadius;
            }
        }

        public ControlMetadata CbPlotSegment
        {
            get
            {
                var plotSegment = new ControlMetadata(
                    ClassMetadata.PlotSegment) { Label = "Plot Size", ToolTip = new TextToolTip("Select Plot Size")};
                return plotSegment;
            }
        }

        /// <summary>
        /// Hands back whatever the shared plot measurement metadata returns, so changes to
        /// measurement status behaviour are made there, not here.
        /// </summary>
        public ControlMetadata MeasurementStatus
        {
            get { return _plotMeasurementMetadata.MeasurementStatus; }
        }

        /// <summary>
        /// Backs the grid column whose header starts with the F7 key label; it binds to
        /// ClassMetadata.ColumnF2, so the key-to-member pairing is set here.
        /// </summary>
        public ControlMetadata ColumnF7
        {
            get
            {
                var column2 = new ControlMetadata(
                    ClassMetadata.ColumnF2)
                              {
                                  Label = "10-29cm",
                                  ToolTip = new TextToolTip("Tree Class 10-29cm"),
                              };
                return column2;
            }
        }

        /// <summary>
        /// Pairs the F8 key label with the ColumnF3 member for the 30-130cm class.
        /// </summary>
        public ControlMetadata ColumnF8
        {
            get
            {
                var column3 = new ControlMetadata(
                    ClassMetadata.ColumnF3)
                              {
                                  Label = "30-130cm",
                                  ToolTip = new TextToolTip("Tree Class 30-130cm"),
                              };
                return column3;
            }
        }

        /// <summary>
        /// Pairs the F9 key label with the ColumnF4 member for the &gt;130cm class.
        /// </summary>
        public ControlMetadata ColumnF9
        {
            get
            {
                var column4 = new ControlMetadata(
                    ClassMetadata.ColumnF4)
                              {
                                  Label = ">130cm",
                                  ToolTip = new TextToolTip("Tree Class >130cm"),
                              };
                return column4;
            }
        }

        public ControlMetadata LblEscape
        {
            get
            {
                var lblEscape = new ControlMetadata { Label = "Press Enter to Count, Press ESC to exit." };
                return lblEscape;
            }
        }

        public ControlMetadata LblF7
        {
            get
            {
                // Its Label "F7" becomes the first line of the 10-29cm grid header, so renaming it
                // also changes that column's heading.
                var lblF7 = new ControlMetadata {Label = "F7", ToolTip = new TextToolTip("Press F7 to increment 10-29 cm.")};
                return lblF7;
            }
        }

        public ControlMetadata LblF8
        {
            get
            {
                var lblF8 = new ControlMetadata { Label = "F8", ToolTip = new TextToolTip("Press F8 to increment 30-130 cm.") };
                return lblF8;
            }
        }

        public ControlMetadata LblF9
        {
            get
            {
                var lblF9 = new ControlMetadata { Label = "F9", ToolTip = new TextToolTip("Press F9 to increment > 130 cm.") };
                return lblF9;
            }
        }

        public ControlMetadata LblPlotRadius
        {
            get
            {
                var lblPlotRadius = new ControlMetadata { Label = "Radius:" };
                return lblPlotRadius;
            }
        }

        public ControlMetadata LblPlotSize
        {
            get
            {
                var lblPlotSize = new ControlMetadata { Label = "Plot Size:" };
                return lblPlotSize;
            }
        }

        public ControlMetadata LblPlotType
        {
            get
            {
                var lblPlotType = new ControlMetadata { Label = "Partial Reason:" };
                return lblPlotType;
            }
        }

        /// <summary>
        /// The tooltip asks for a number to pick a row, while the grid column built from this
        /// control is read-only.
        /// </summary>
        public ControlMetadata RowNumber
        {
            get
            {
                var rowNumberMetadata = new ControlMetadata(
                    ClassMetadata.RowNumber)
                                        {
                                           Label = "#", ToolTip = new TextToolTip("Enter number to select row")
                                        };

                return rowNumberMetadata;
            }
        }

        /// <summary>
        /// Builds a five-column grid that allows no new or deleted rows, so its rows come only from
        /// the bound data. index post-increments through 0, 1, 2 and 3; the last column takes index
        /// without incrementing, giving 4, so a column appended after it must increment first or it
        /// will share index 4.
        /// </summary>
        public GridMetadata SmallTreeTallyGrid
        {
            get
            {
                var index = 0;
                var treeMeasurementgrid = new GridMetadata
                {
                    Name = "Small Tree Dot Tally List",AllowNewRows = false,AllowDeleteRows = false, TurboMode = false,
                    Section = 10
                };

                // Row number column: frozen, read-only, integer and narrow at width 30.
                treeMeasurementgrid.Columns.Add(new ColumnMetadata(RowNumber)
                {
                    Label = RowNumber.Label,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ColumnType = ColumnType.Text,
                    Index = index++,
                    NumericType = Numeric.Integer,
                    Width = 30,
                    ReadOnly = true
                });

                // Species column: frozen and width 80, with no Label or ReadOnly assigned here,
                // unlike the tally columns on either side of it.
                treeMeasurementgrid.Columns.Add(new ColumnMetadata(TreeSpecies)
                {
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ColumnType = ColumnType.Text,
                    Index = index++,
                    Width = 80,
                    
                });

                // Header stacks the key label over the size class, for example "F7\r\n10-29cm".
                // Tallies are read-only Real values shown with F0, so they display with no
                // decimals.
                treeMeasurementgrid.Columns.Add(new ColumnMetadata(ColumnF7)
                {
                    Label = LblF7.Label + "\r\n" + ColumnF7.Label,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ColumnType = ColumnType.Text,
                    Index = index++,
                    Width = 90,
                    NumericType = Numeric.Real,
                    Format = "F0",
                    ReadOnly = true
                });
                // Same layout as the F7 column, giving the header "F8\r\n30-130cm".
                treeMeasurementgrid.Columns.Add(new ColumnMetadata(ColumnF8)
                {
                    Label = LblF8.Label + "\r\n" + ColumnF8.Label,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ColumnType = ColumnType.Text,
                    Index = index++,
                    Width = 90,
                    NumericType = Numeric.Real,
                    Format = "F0",
                    ReadOnly = true
                });
                // Same layout again, giving the header "F9\r\n>130cm"; it is the only column whose
                // Index is not incremented.
                treeMeasurementgrid.Columns.Add(new ColumnMetadata(ColumnF9)
                {
                    Label = LblF9.Label + "\r\n" + ColumnF9.Label,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    ColumnType = ColumnType.Text,
                    Index = index,
                    Width = 90,
                    NumericType = Numeric.Real,
                    Format = "F0",
                    ReadOnly = true
                });
                return treeMeasurementgrid;
            }
        }

        /// <summary>
        /// Binds the same PlotRadius member as CbPlotRadius, but as an entry box with no Enabled
        /// rule, so it stays editable whatever the site purpose is.
        /// </summary>
        public ControlMetadata TbPspRadius
        {
            get
            {
                var pspRadius = new ControlMetadata(
                    ClassMetadata.PlotRadius)
                                {
                                    Label = "Plot Radius",
                                    ToolTip =
                                        new TextToolTip("Enter Plot Radius"),
                                    Format = "F2"
                                };
                return pspRadius;
            }
        }

        /// <summary>
        /// Its "SPP" label and tooltip feed the species grid column built from it.
        /// </summary>
        public ControlMetadata TreeSpecies
        {
            get
            {
                var treeSpecies = new ControlMetadata(
                    ClassMetadata.TreeSpecies)
                                  {
                                      Label = "SPP",
                                      ToolTip = new TextToolTip("Enter Species"),
                                  };
                return treeSpecies;
            }
        } 

        #endregion

        #endregion
    }
}
