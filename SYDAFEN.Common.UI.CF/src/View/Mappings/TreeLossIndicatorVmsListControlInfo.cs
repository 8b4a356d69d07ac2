/*
 * Control info for the tree loss indicator list. Its property suffix is the position of the
 * selected loss indicator within the current tree detail's indicator list. The four constructors
 * only forward to ControlInfo.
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
        public TreeLossIndicatorVmsListControlInfo(string name, string property)
            : base(name, property)
        {
        }

        public TreeLossIndicatorVmsListControlInfo(ControlMetadata metadata) 
            : base(metadata)
        {
        }

        public TreeLossIndicatorVmsListControlInfo(GridMetadata metadata, string propertyPrefix)
            : base(metadata, propertyPrefix)
        {
        }

        public TreeLossIndicatorVmsListControlInfo(GridMetadata metadata, int columnIndex)
            : base(metadata, columnIndex)
        {
        }

        public override string PropertySuffix
        {
            get
            {
                // The suffix stays "0" when no loss indicator is selected.
                var index = 0;
                if (Global.TreeLossIndicator != null)
                {
                    // Searches Global.TreeDetail.TreeLossIndicators for the entry equal to
                    // Global.TreeLossIndicator.
                    index = Global.TreeDetail.TreeLossIndicators.IndexOf(td => td == Global.TreeLossIndicator);
                    // A negative result is clamped to 0, so the suffix is never negative. For
                    // example, -1 gives "0" and 2 gives "2".
                    if (index < 0)
                    {
                        index = 0;
                    }
                }

                return index.ToString();
            }
        }
    }
}
