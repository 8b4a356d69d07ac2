/*
 * Builds the mapping from the tree details view to the list view by inverting the list-to-details
 * mapping resolved from the injector, so both directions share one set of control pairs.
 */
using System.Linq;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.View.Mappings
{
    using Processor.View.Core;
    using Processor.View.Metadata.View.TreeDetail;

    public class TreeDetailsToTreeDetailsListViewMapping : ViewMapping
    {
        public override ViewMappingKey Key { get { return new ViewMappingKey("Tree Details", "Tree Details List"); } }

        protected override ControlInfoDictionary LoadControlMapping()
        {
            var treeDetailSummaryToListMapping = Injector.Resolve<TreeDetailsListToTreeDetailsViewMapping>();
            var reverseMap = treeDetailSummaryToListMapping.ControlMapping;
            var treeDetailsListViewControls = reverseMap.Values;
            var moveTreeDetailControls = reverseMap.Keys;

            var controlMapping = new ControlInfoDictionary();
            // Pairs the i-th value with the i-th key, so it relies on Keys and Values enumerating
            // in the same order.
            for (int i = 0; i < moveTreeDetailControls.Count; i++)
            {
                controlMapping.Add(treeDetailsListViewControls.ElementAt(i), moveTreeDetailControls.ElementAt(i));
            }

            return controlMapping;
        }
    }
}
