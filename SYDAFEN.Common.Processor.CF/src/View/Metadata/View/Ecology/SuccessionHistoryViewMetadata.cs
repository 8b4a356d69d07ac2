/*
 * Describes how the succession additional screen presents SuccessionHistoryMetadata. The
 * constructor sets the screen's label, tag, tooltip and messages, and each property getter returns
 * a new button, label, control or grid metadata object on every read. The two grids take their
 * columns from other view metadata classes, TreeCoverOriginViewMetadata for origins and
 * SuccessionHistoryTreatmentViewMetadata for treatments. Each column gets a width, a tooltip and,
 * where set, a lookup source. Origin columns use the width constant 88 and treatment columns use
 * 84. The F2, F3 and F12 function-key buttons are also described here, with the F12 notes button
 * hidden.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    /// <summary>
    /// Represents Section FM.
    /// </summary>
    public class SuccessionHistoryViewMetadata : ClassViewMetadata<SuccessionHistoryMetadata>
    {
        #region Fields (3)

        // Keep these in sync with those in the designer code.
        private const int COL_WIDTH = 88;
        /// <summary>
        /// COL_WIDTH2 sizes every treatments grid column, while COL_WIDTH sizes every origins grid
        /// column.
        /// </summary>
        private const int COL_WIDTH2 = 84;
        private const int SEQ_WIDTH = 70;
        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes an instance of <see cref="SuccessionHistoryViewMetadata"/>.
        /// </summary>
        public SuccessionHistoryViewMetadata()
        {
            ErrorMsg = "Unable to save the Succession Additional data.";
            // Label is set before Tag and ToolTip because both copy its current value.
            Label = "Succession Additional";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Succession Additional ...";
        }

        #endregion Constructors

        #region Properties (10)

        /// <summary>
        /// Returns metadata for a button that represents F12.
        /// </summary>
        public ButtonMetadata BtnF12Comments
        {
            get
            {
                // IsVisible is false, so this notes button is described but not shown.
                return new ButtonMetadata
                {
                    IsVisible = false,
                    Label = "Notes F12",
                    ToolTip = new TextToolTip("Press to add note")
                };
            }
        }

        /// <summary>
        /// Returns metadata for a button that represents F2.
        /// </summary>
        public ButtonMetadata BtnF2Add
        {
            get
            {
                return new ButtonMetadata
                {
                    Label = "Add F2",
                    ToolTip = new TextToolTip("Press to add row to current grid")
                };
            }
        }

        /// <summary>
        /// Returns metadata for a button that represents F3.
        /// </summary>
        public ButtonMetadata BtnF3Delete
        {
            get
            {
                return new ButtonMetadata
                {
                    Label = "Delete F3",
                    ToolTip = new TextToolTip("Press to delete row from current grid")
                };
            }
        }

        /// <summary>
        /// Returns the metadata for a label representing the plot tree treatment.
        /// </summary>
        public ControlMetadata LblPlotTreeTreatment
        {
            get
            {
                // Plain label with no ClassMetadata member, section or tooltip.
                return new ControlMetadata
                {
                    Label = "Plot Tree Treatment"
                };
            }
        }

        /// <summary>
        /// Returns the metadata for a label representing the tree cover origin.
        /// </summary>
        public ControlMetadata LblTreeCoverOrigin
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "Tree Cover Origin"
                };
            }
        }

        /// <summary>
        /// Returns metadata for a grid representing origins for this class.
        /// </summary>
        public GridMetadata OriginsGridMetadata
        {
            get
            {
                // Counter for column positions: origin takes 0, range type takes 1, and year reads
                // index without incrementing to take 2.
                var index = 0;
                // MaxRows caps the origins grid at 10 rows; the treatments grid sets no cap.
                var metadata = new GridMetadata
                {
                    MaxRows = 10,
                    Name = "Succession History Origins",
                    Section = 20
                };

                // Column definitions come from a new TreeCoverOriginViewMetadata, so its
                // properties are evaluated again on each read of this grid.
                var classViewMetadata = new TreeCoverOriginViewMetadata();

                // Only this first column sets its own Section, 21, which is one past the grid's
                // section 20; the treatments grid follows the same pattern with 30 and 31.
                metadata.Columns.Add(new ColumnMetadata(classViewMetadata.Origin)
                {
                    Index = index++,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    AutoSize = AutoSize.NotSet,
                    ColumnType = ColumnType.Text,
                    Width = COL_WIDTH,
                    HasTool = true,
                    ToolTip = new TextToolTip("Select origin."),
                    Section = 21,
                    LookupSource = "VegetativeCoverOrigin"
                });

                // Origin and range type each name a different LookupSource and set HasTool, while
                // the year column has neither.
                metadata.Columns.Add(new ColumnMetadata(classViewMetadata.RangeType)
                {
                    Index = index++,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    AutoSize = AutoSize.NotSet,
                    ColumnType = ColumnType.Text,
                    ToolTip = new TextToolTip("Select range type."),
                    HasTool = true,
                    Width = COL_WIDTH,
                    LookupSource = "VegetativeRegeneration"
                });

                // All three origin columns are frozen, typed as text and fixed at COL_WIDTH 88,
                // with AutoSize left NotSet.
                metadata.Columns.Add(new ColumnMetadata(classViewMetadata.Year)
                {
                    Index = index,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    AutoSize = AutoSize.NotSet,
                    ColumnType = ColumnType.Text,
                    ToolTip = new TextToolTip("Enter the regen year."),
                    Width = COL_WIDTH
                });

                return metadata;
            }
        }

        /// <summary>
        /// Returns metadata for the stand structure.
        /// </summary>
        public ControlMetadata StandStructure
        {
            get
            {
                // Placed in section 10, a lower number than the grids' 20 and 30.
                return new ControlMetadata(ClassMetadata.StandStructure)
                {
                    Label = "Stand Structure:",
                    Section = 10
                };
            }
        }

        /// <summary>
        /// Returns metadata for the succession stage.
        /// </summary>
        public ControlMetadata SuccessionStage
        {
            get
            {
                // Sets no Section, unlike StandStructure.
                return new ControlMetadata(ClassMetadata.SuccessionStage)
                {
                    Label = "Succession Stage:"
                };
            }
        }

        /// <summary>
        /// Returns metadata for a grid representing treatments for this class.
        /// </summary>
        public GridMetadata TreatmentsGridMetadata
        {
            get
            {
                // Same counting as the origins grid: treatment type takes 0, year takes 1 and
                // percent takes 2.
                var index = 0;
                var metadata = new GridMetadata
                {
                    Name = "Succession History Treatments",
                    Section = 30
                };

                // Columns come from a new SuccessionHistoryTreatmentViewMetadata instance on each
                // read.
                var classViewMetadata = new SuccessionHistoryTreatmentViewMetadata();

                // Only the treatment type column has a lookup source and HasTool; year and percent
                // are plain text columns at width 84.
                metadata.Columns.Add(new ColumnMetadata(classViewMetadata.TreatmentType)
                {
                    Index = index++,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    AutoSize = AutoSize.NotSet,
                    ColumnType = ColumnType.Text,
                    ToolTip = new TextToolTip("Select the treatment type."),
                    HasTool = true,
                    Width = COL_WIDTH2,
                    Section = 31,
                    LookupSource = "PlotTreatmentType"
                });

                metadata.Columns.Add(new ColumnMetadata(classViewMetadata.TreatmentYear)
                {
                    Index = index++,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    AutoSize = AutoSize.NotSet,
                    ColumnType = ColumnType.Text,
                    ToolTip = new TextToolTip("Enter the treatment year."),
                    Width = COL_WIDTH2
                });

                metadata.Columns.Add(new ColumnMetadata(classViewMetadata.TreatmentPercent)
                {
                    Index = index,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    AutoSize = AutoSize.NotSet,
                    ColumnType = ColumnType.Text,
                    ToolTip = new TextToolTip("Enter the extend percent."),
                    Width = COL_WIDTH2
                });

                return metadata;
            }
        }

        /// <summary>
        /// Returns the metadata for a wetland class.
        /// </summary>
        public ControlMetadata WetlandClass
        {
            get
            {
                // Only the ClassMetadata member is passed, and no label, section or tooltip is set
                // here.
                var metadata = new ControlMetadata(ClassMetadata.WetlandClass);

                return metadata;
            }

        }

        #endregion Properties
    }
}
