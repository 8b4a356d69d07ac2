/*
 * Describes the Shrubs data-entry view: its messages, its tooltip and the grid used to tally
 * shrubs. The measurement status control comes from a plot measurement metadata object that this
 * class holds.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class ShrubsViewMetadata : ClassViewMetadata<ShrubTallyMetadata>
    {
        /// <summary>
        /// Created in the constructor and used only to expose its MeasurementStatus control.
        /// </summary>
        private readonly PlotMeasurementViewMetadata _plotMeasurementMetadata;

        #region Constructors

        /// <summary>
        /// Tag and the tooltip both reuse the label text.
        /// </summary>
        public ShrubsViewMetadata()
        {
            ErrorMsg = "Unable to save the Shrubs data.";
            Label = "Shrubs";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Shrubs ...";
            _plotMeasurementMetadata = new PlotMeasurementViewMetadata();
        }

        #endregion

        #region Properties

        public ControlMetadata MeasurementStatus
        {
            get { return _plotMeasurementMetadata.MeasurementStatus; }
        }

        public GridMetadata ShrubTalliesGrid
        {
            // Each access builds a new grid. Its columns get the indexes 0 to 4 in the order they
            // are added. The last column takes index without incrementing it, because no column
            // follows. All five columns are frozen. The number column is disabled and read-only,
            // and the status column is a toggling code button.
            get
            {
                var index = 0;
                var grid = new GridMetadata { Name = "Shrubs", Section = 10 };
                var m = new ShrubTallyMetadata();

                grid.Columns.Add(new ColumnMetadata(m.Number) { Index = index++, ColumnVisibility = ColumnVisibility.Frozen, Enabled = false, ReadOnly = true, ToolTip = new TextToolTip("The number of the entry."), Width = 70 });
                grid.Columns.Add(new ColumnMetadata(m.Species) { Index = index++, ColumnVisibility = ColumnVisibility.Frozen, ToolTip = new TextToolTip("Enter the species."), Width = 100 });
                grid.Columns.Add(new ColumnMetadata(m.Extance) { Index = index++, ColumnType = ColumnType.CodeButton, IsToggle = true, ColumnVisibility = ColumnVisibility.Frozen, ToolTip = new TextToolTip("Enter the status."), Width = 70 });
                grid.Columns.Add(new ColumnMetadata(m.BasalDiameterClass) { Index = index++, ColumnVisibility = ColumnVisibility.Frozen, ToolTip = new TextToolTip("Enter the basal diameter class."), Width = 70 });
                grid.Columns.Add(new ColumnMetadata(m.Frequency) { Index = index, ColumnVisibility = ColumnVisibility.Frozen, ToolTip = new TextToolTip("Enter the frequency."), Width = 70 });

                return grid;
            }
        }

        #endregion
    }
}
