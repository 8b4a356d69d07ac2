/*
 * Defines the Sample Tree to Tree Details view mapping as the reverse of
 * TreeDetailsToSiteTreeViewMapping, with each control pair's key and value swapped.
 */
using System.Linq;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.View.Mappings
{
    public class SiteTreeToTreeDetailsViewMapping : ViewMapping
    {
        public override ViewMappingKey Key
        {
            get { return new ViewMappingKey("Sample Tree", "Tree Details"); }
        }

        protected override ControlInfoDictionary LoadControlMapping()
        {
            var mapping = Injector.Resolve<TreeDetailsToSiteTreeViewMapping>().ControlMapping;
            var toVals = mapping.Values;
            var fromList = mapping.Keys;

            var controlMapping = new ControlInfoDictionary();

            // This relies on Keys and Values listing entries in the same order, so that index i
            // pairs each original key with its own value.
            for (var i = 0; i < fromList.Count; i ++)
                controlMapping.Add(toVals.ElementAt(i), fromList.ElementAt(i));

            return controlMapping;
        }
    }
}
