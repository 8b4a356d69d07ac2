/*
 * Derives the sample-tree to tree-details mapping by inverting the resolved
 * TreeDetailsToSiteTreeViewMapping, so each of its destinations becomes a source and each source a
 * destination.
 */
using System.Linq;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;


namespace SYDAFEN.Common.UI.View.Mappings
{
    public class SiteTreeToTreeDetailsViewMapping : ViewMapping
    {
        public override ViewMappingKey Key => new ViewMappingKey("Sample Tree", "Tree Details");

        protected override ControlInfoDictionary LoadControlMapping()
        {
            var mapping = Injector.Resolve<TreeDetailsToSiteTreeViewMapping>().ControlMapping;
            var destinations = mapping.Values;
            var sources = mapping.Keys;

            var controlMapping = new ControlInfoDictionary();
            // Keys and Values are read by position and must enumerate in the same order for the
            // pairs to match.
            for (var i = 0; i < sources.Count; i++)
                controlMapping.Add(destinations.ElementAt(i), sources.ElementAt(i));

            return controlMapping;
        }
    }
}
