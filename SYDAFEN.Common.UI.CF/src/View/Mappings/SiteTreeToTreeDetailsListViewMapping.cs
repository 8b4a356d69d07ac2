/*
 * Defines the view mapping keyed by "Sample Tree" and "Tree Details List" by inverting the control
 * mapping of TreeDetailsListToSiteTreeViewMapping, so each control pair is swapped.
 */
using System.Linq;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.View.Mappings
{
    public class SiteTreeToTreeDetailsListViewMapping : ViewMapping
    {
        public override ViewMappingKey Key
        {
            get { return new ViewMappingKey("Sample Tree", "Tree Details List"); }
        }

        protected override ControlInfoDictionary LoadControlMapping()
        {
            var mapping = Injector.Resolve<TreeDetailsListToSiteTreeViewMapping>();
            var dictionary = mapping.ControlMapping;
            var keys = dictionary.Values;
            var values = dictionary.Keys;

            var invertedDictionary = new ControlInfoDictionary();

            // Relies on Keys and Values listing in matching order, so that position i pairs each
            // original value with its own key. For example, an entry A→B becomes B→A.
            for (var i = 0; i < values.Count; i++)
            {
                invertedDictionary
                    .Add(keys.ElementAt(i), values.ElementAt(i));
            }

            return invertedDictionary;
        }
    }
}
