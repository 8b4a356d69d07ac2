/*
 * Sets up the tree loss indicator grid on the tree detail screen, with its label and bound
 * property. The columns it adds depend on the current site purpose read from
 * _DataGlobal.SitePurpose. Because the grid is rebuilt on every read of TreeLossIndicatorsGrid, a
 * change in site purpose shows up the next time the grid is requested.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    public class TreeLossIndicatorVmsViewMetadata : TreeLossIndicatorVmViewMetadata
    {
        /// <summary>
        /// Both the screen Label and Property are fixed here; the grid below binds to the same
        /// "TreeLossIndicators" property.
        /// </summary>
        public TreeLossIndicatorVmsViewMetadata()
        {
            Label = "Tree Loss Indicators";
            Property = "TreeLossIndicators";
        }

        /// <summary>
        /// At most 5 rows; the grid is shown only when the site purpose has tree detail damage and
        /// loss.
        /// </summary>
        public GridMetadata TreeLossIndicatorsGrid
        {
            get
            {
                var index = 0;

                var gridMetadata = new GridMetadata
                {
                    MaxRows = 5,
                    Label = "Loss Indicators",
                    Name = "Tree Loss Indicator",
                    Property = "TreeLossIndicators",
                    IsVisible = _DataGlobal.SitePurpose.HasTreeDetailDamageAndLoss(),
                    Section = 22
                };

                // Code always takes index 0 and section 5.
                gridMetadata.Columns.Add(new ColumnMetadata(Code)
                {
                    ColumnVisibility = ColumnVisibility.Frozen,
                    AutoSize = AutoSize.AllCells,
                    Index = index++,
                    Section = 5,
                    Width = 50
                });

                // PSP sites use TreeLossIndicatorLocation and other purposes use LocationFrom.
                // Only the chosen branch runs, so index moves on once and the location column
                // always takes index 1.
                var locationColumnName = _DataGlobal.SitePurpose.IsPsp() ?
                        new ColumnMetadata(TreeLossIndicatorLocation)
                        {
                            ColumnVisibility = ColumnVisibility.Frozen,
                            AutoSize = AutoSize.AllCells,
                            Index = index++,
                            Section = 5,
                            Width = 63
                        } :
                    new ColumnMetadata(LocationFrom)
                    {
                        ColumnVisibility = ColumnVisibility.Frozen,
                        AutoSize = AutoSize.AllCells,
                        Index = index++,
                        Section = 5,
                        Width = 63
                    };

                gridMetadata.Columns.Add(locationColumnName);

                // CMI, NFI and VRI sites also get LocationTo at index 2 and Frequency at index 3.
                // Frequency sets no Section or Width, so it keeps whatever the copied metadata
                // holds. For other purposes the grid has just two columns.
                if (_DataGlobal.SitePurpose.IsCmi() || _DataGlobal.SitePurpose.IsNfi() ||
                        _DataGlobal.SitePurpose.IsVri())
                {
                    gridMetadata.Columns.Add(new ColumnMetadata(LocationTo)
                    {
                        AutoSize = AutoSize.AllCells,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = index++,
                        Section = 5,
                        Width = 63
                    });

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
