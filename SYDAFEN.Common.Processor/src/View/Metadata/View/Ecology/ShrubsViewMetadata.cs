/*
 * Supplies display metadata for a shrub tally screen. The constructor sets the save and error
 * messages and the captions. A measurement status control comes from plot measurement metadata,
 * and a five-column grid definition is built from shrub tally domain metadata. Each read of the
 * grid property assembles a new GridMetadata, so a caller can change what it receives without
 * affecting later reads.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class ShrubsViewMetadata : ClassViewMetadata<ShrubTallyMetadata>
    {
        #region Fields

        /// <summary>
        /// Created once per instance in the constructor, and MeasurementStatus reads through it on
        /// every call.
        /// </summary>
        private readonly PlotMeasurementViewMetadata _plotMeasurementMetadata;
        #endregion Fields

        #region Constructors

        public ShrubsViewMetadata()
        {
            ErrorMsg = "Unable to save the Shrubs data.";
            Label = "Shrubs";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Shrubs ...";

            _plotMeasurementMetadata = new PlotMeasurementViewMetadata();
        }

        #endregion Constructors

        #region  Properties
        public ControlMetadata MeasurementStatus
        {
            // Forwards to the held plot measurement metadata, so this screen uses that control's
            // settings unchanged.
            get { return _plotMeasurementMetadata.MeasurementStatus; }
        }
        public GridMetadata ShrubTalliesGrid
        {
            get
            {
                // Running column position: the first four columns take 0 to 3 through
                // post-increment, and Frequency takes 4.
                var colIdx = 0;
                var grid = new GridMetadata { Name = "Shrubs", Section = 10 };
                // A fresh domain metadata instance supplies the field description that each
                // ColumnMetadata is built from.
                var stallymetadata = new ShrubTallyMetadata();
                // The entry number is shown but is disabled and read-only, so it cannot be edited
                // in the grid.
                grid.Columns.Add(new ColumnMetadata(stallymetadata.Number)
                {
                    Index = colIdx++,
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    Enabled = false,
                    ReadOnly = true,
                    ToolTip = new TextToolTip("The number of the entry."),
                    Width = 70
                });
                grid.Columns.Add(new ColumnMetadata(stallymetadata.Species)
                {
                    Index = colIdx++,
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    ToolTip = new TextToolTip("Enter the species."),
                    Width = 100
                });
                // Status is rendered as a toggling code button rather than free text.
                grid.Columns.Add(new ColumnMetadata(stallymetadata.Extance)
                {
                    ColumnType = Core.ColumnType.CodeButton,
                    Index = colIdx++,
                    IsToggle = true,
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    ToolTip = new TextToolTip("Enter the status."),
                    Width = 70
                });
                grid.Columns.Add(new ColumnMetadata(stallymetadata.BasalDiameterClass)
                {
                    Index = colIdx++,
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    ToolTip = new TextToolTip("Enter the basal diameter class."),
                    Width = 70
                });
                // The last column reads colIdx without incrementing it; a column appended after it
                // needs colIdx++ here, or both would share index 4.
                grid.Columns.Add(new ColumnMetadata(stallymetadata.Frequency)
                {
                    Index = colIdx,
                    ColumnVisibility = Core.ColumnVisibility.Frozen,
                    ToolTip = new TextToolTip("Enter the frequency."),
                    Width = 70
                });

                return grid;
            }
        } 
        #endregion  Properties
    }
}
