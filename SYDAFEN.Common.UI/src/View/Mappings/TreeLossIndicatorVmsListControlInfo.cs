/*
 * ControlInfo for tree loss indicator columns. Its property suffix is the row index of the
 * selected loss indicator within the current tree detail's indicator list, which points the mapped
 * property at that row.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.View.Mappings
{
    public class TreeLossIndicatorVmsListControlInfo : ControlInfo
    {
        public TreeLossIndicatorVmsListControlInfo(string name, string property) : base(name, property)
        {
        }

        public TreeLossIndicatorVmsListControlInfo(ControlMetadata metadata) : base(metadata)
        {
        }

        public TreeLossIndicatorVmsListControlInfo(GridMetadata metadata, string propertyPrefix) : base(metadata, propertyPrefix)
        {
        }

        public TreeLossIndicatorVmsListControlInfo(GridMetadata metadata, int columnIndex) : base(metadata, columnIndex)
        {
        }

        public override string PropertySuffix
        {
            get
            {
                // Uses row 0 when no indicator is selected, or when IndexOf returns a negative
                // value because the selected one is not in the current tree's list. For example,
                // selecting the third indicator gives the suffix "2".
                var rowIndex = 0;
                if (Global.TreeLossIndicator != null)
                {
                    rowIndex = Global.TreeDetail.TreeLossIndicators.IndexOf(td => td == Global.TreeLossIndicator);
                    if (rowIndex < 0)
                    {
                        rowIndex = 0;
                    }
                }
                return rowIndex.ToString();
            }
        }
    }
}
