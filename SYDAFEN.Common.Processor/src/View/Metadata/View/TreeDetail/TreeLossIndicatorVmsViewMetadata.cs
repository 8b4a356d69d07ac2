/*
 * Describes the tree loss indicator list. It reuses the single-row controls it inherits and builds
 * a grid whose columns and visibility depend on the site purpose in _DataGlobal. The grid and all
 * its columns are rebuilt on every read, so the site purpose is checked again each time.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using static SYDAFEN.Common.Processor.View.Metadata.Core.ControlMetadata;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    public class TreeLossIndicatorVmsViewMetadata : TreeLossIndicatorVmViewMetadata
    {
        /// <summary>
        /// The base constructor runs first and copies the singular label into Tag and ToolTip. This
        /// constructor changes only Label and Property, so Tag and ToolTip keep "Tree Loss
        /// Indicator".
        /// </summary>
        public TreeLossIndicatorVmsViewMetadata()
        {
            Label = "Tree Loss Indicators";
            Property = "TreeLossIndicators";
        }

        public GridMetadata TreeLossIndicatorsGrid
        {
            get
            {
                // Columns are numbered in the order they are added, so the Index of each later
                // column depends on how many came before it.
                var index = 0;
                var gridMetadata = new GridMetadata
                {
                    MaxRows = 5, Label = "Loss Indicators", Name = "Tree Loss Indicator", Property = "TreeLossIndicators",
                    Section = 0x16,IsVisible = _DataGlobal.SitePurpose.HasTreeDetailDamageAndLoss()
                };

                gridMetadata.Columns.Add(new ColumnMetadata(Code)
                {
                    ColumnVisibility = ColumnVisibility.Frozen,
                    AutoSize = AutoSize.AllCells,
                    Index = index++,
                    Section = 0x5,
                    Width = 0x32
                });


                // Only one branch of the conditional runs, so index advances once. PSP sites get
                // the TreeLossIndicatorLocation column and all others get LocationFrom, and in
                // both cases the column takes Index 1.
                var locationColumn = (_DataGlobal.SitePurpose.IsPsp())
                   ? new ColumnMetadata(TreeLossIndicatorLocation)
                    {
                        ColumnVisibility = ColumnVisibility.Frozen,
                        AutoSize = AutoSize.AllCells,
                        Index = index++,
                        Section = 0x5,
                        Width = 0x3F
                    } :  new ColumnMetadata(LocationFrom)
                    {
                        ColumnVisibility = ColumnVisibility.Frozen,
                        AutoSize = AutoSize.AllCells,
                        Index = index++,
                        Section = 0x5,
                        Width = 0x3F
                    };
                gridMetadata.Columns.Add(locationColumn);

                // When the purpose is CMI, NFI or VRI, the grid gains LocationTo at Index 2 and
                // Frequency at Index 3, for four columns in all. Otherwise it has only the two
                // columns added above.
                if (_DataGlobal.SitePurpose.IsCmi() || _DataGlobal.SitePurpose.IsNfi() || _DataGlobal.SitePurpose.IsVri())
                {
                    gridMetadata.Columns.Add(new ColumnMetadata(LocationTo)
                    {
                        AutoSize = AutoSize.AllCells,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = index++,
                        Section = 0x5,
                        Width = 0x3F
                    });
                    // Frequency sets no Section or Width, so those stay at whatever defaults
                    // ColumnMetadata gives.
                    gridMetadata.Columns.Add(new ColumnMetadata(Frequency)
                    {
                        AutoSize = AutoSize.AllCells,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = index++
                    });
                }
                return gridMetadata;
            }
        }
    }
}
