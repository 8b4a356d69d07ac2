/*
 * Describes the damage agents grid for tree detail. The constructor sets the view label, and each
 * read of the grid property builds new grid metadata whose visibility is checked against the
 * current site purpose at that moment.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    /// <summary>
    /// Damage agents grid with agent and severity columns.
    /// </summary>
    public class TreeDamagesViewMetadata : TreeDamageViewMetadata
    {
        public TreeDamagesViewMetadata()
        {
            Label = "Damage Agents";
        }

        /// <summary>
        /// Built anew on each access, so visibility follows the site purpose at read time and
        /// changes made to a returned grid are not kept.
        /// </summary>
        public GridMetadata TreeDamagesGrid
        {
            get
            {
                // Indices run 0 for the agent and 1 for the severity.
                var index = 0;
                // The Columns initializer has no new, so it adds to the collection GridMetadata
                // already holds, in listed order with the agent first.
                return new GridMetadata
                {
                    Label = "Damage Agents",
                    MaxRows = 5,
                    Name = "Tree Damage",
                    Property = "TreeDamages",
                    Section = 23,
                    IsVisible = _DataGlobal.SitePurpose.HasTreeDetailDamageAndLoss(),
                    Columns =
                    {
                        new ColumnMetadata(DamageAgent)
                        {
                            ColumnVisibility = ColumnVisibility.Frozen,
                            AutoSize = AutoSize.AllCells,
                            Index = index++,
                            Section = 5,
                            Width = 50
                        },
                        new ColumnMetadata(SeverityRatingValue)
                        {
                            ColumnVisibility = ColumnVisibility.Frozen,
                            AutoSize = AutoSize.AllCells,
                            Index = index,
                            Section = 5,
                            Width = 50
                        }
                    }
                };
            }
        }
    }
}
