/*
 * Derives the sample-tree to tree-details-list mapping by inverting the resolved
 * TreeDetailsListToSiteTreeViewMapping, so each of its destinations becomes a source here.
 */
using System.Linq;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility.DependencyInjection;


namespace SYDAFEN.Common.UI.View.Mappings
{
    public class SiteTreeToTreeDetailsListViewMapping : ViewMapping
    {
        public override ViewMappingKey Key => new ViewMappingKey("Sample Tree", "Tree Details List");

        protected override ControlInfoDictionary LoadControlMapping()
        {
            var mapping = Injector.Resolve<TreeDetailsListToSiteTreeViewMapping>().ControlMapping;
            var destinations = mapping.Values;
            var sources = mapping.Keys;

            var controlMapping = new ControlInfoDictionary();
            // Pairs entries by position in Values and Keys, which relies on both enumerating in
            // the same order.
            for (var i = 0; i < sources.Count; i++)
                controlMapping.Add(destinations.ElementAt(i), sources.ElementAt(i));

            return controlMapping;
        }
    }
}
