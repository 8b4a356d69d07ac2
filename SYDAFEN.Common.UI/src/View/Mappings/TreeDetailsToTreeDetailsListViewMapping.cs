/*
 * Reverses the list-to-details mapping. It resolves that mapping from the injector, reads its
 * ControlMapping and swaps each source and target. The result maps Tree Details controls back to
 * the list grid.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.View.Mappings
{
    public class TreeDetailsToTreeDetailsListViewMapping : ViewMapping
    {
        public override ViewMappingKey Key => new ViewMappingKey("Tree Details", "Tree Details List");

        protected override ControlInfoDictionary LoadControlMapping()
        {
            var invertedMapping = Injector.Resolve<TreeDetailsListToTreeDetailsViewMapping>().ControlMapping;
            var tos = invertedMapping.Values;
            var froms = invertedMapping.Keys;
            var controlMapping = new ControlInfoDictionary();
            // Pairs the i-th value with the i-th key, relying on Keys and Values listing in the
            // same order.
            for (var i = 0; i < froms.Count; i++)
            {
                controlMapping.Add(tos.ElementAt(i), froms.ElementAt(i));
            }

            return controlMapping;
        }
    }
}
