/*
 * Adds a damage agents grid description to the single tree damage metadata. The grid reuses the
 * inherited DamageAgent and SeverityRatingValue metadata as its two columns.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    public class TreeDamagesViewMetadata : TreeDamageViewMetadata
    {
        public TreeDamagesViewMetadata()
        {
            Label = "Damage Agents";
        }

        /// <summary>
        /// A new grid is built on every read, so changes made to a returned grid are not kept. The
        /// grid allows up to five rows bound to TreeDamages, and it is visible only when the site
        /// purpose has tree detail damage and loss.
        /// </summary>
        public GridMetadata TreeDamagesGrid
        {
            get
            {
                // The post-increment gives DamageAgent index 0 and SeverityRatingValue index 1. A
                // column added later must continue the count.
                var index = 0;
                var grid = new GridMetadata
                {
                    Label = "Damage Agents",
                    MaxRows = 5,
                    Name = "Tree Damage",
                    Property = "TreeDamages",
                    Section = 23,
                    IsVisible = _DataGlobal.SitePurpose.HasTreeDetailDamageAndLoss()
                };

                grid.Columns.Add(new ColumnMetadata(DamageAgent)
                {
                    ColumnVisibility = ColumnVisibility.Frozen,
                    AutoSize = AutoSize.AllCells,
                    Index = index++,
                    Section = 5,
                    Width = 50
                });

                grid.Columns.Add(new ColumnMetadata(SeverityRatingValue)
                {
                    ColumnVisibility = ColumnVisibility.Frozen,
                    AutoSize = AutoSize.AllCells,
                    Index = index,
                    Section = 5,
                    Width = 50
                });

                return grid;
            }
        }
    }
}
