/*
 * Maps five Sample Tree fields from the tree details list grid onto the matching controls of the
 * Sample Tree view. The key pairs the source view name with the target view name.
 * LoadControlMapping builds the source-to-target dictionary.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;

namespace SYDAFEN.Common.UI.View.Mappings
{
    public class TreeDetailsListToSiteTreeViewMapping : ViewMapping
    {
        public override ViewMappingKey Key =>
            new ViewMappingKey("Tree Details List", "Sample Tree");

        protected override ControlInfoDictionary LoadControlMapping()
        {
            var controlMapping = new ControlInfoDictionary();
            // Each source entry pairs the list grid with a Sample Tree field, so the same field
            // metadata names both the grid side and the target control.
            var fromGrid = new TreeDetailsListViewMetadata().TreeDetailsListGrid;
            var siteTree = new SiteTreeViewMetadata();
            controlMapping.Add(new ControlInfo(fromGrid, siteTree.Number), new ControlInfo(siteTree.Number));
            controlMapping.Add(new ControlInfo(fromGrid, siteTree.TaggingSectorNumber), new ControlInfo(siteTree.TaggingSectorNumber));
            controlMapping.Add(new ControlInfo(fromGrid, siteTree.TotalHeight), new ControlInfo(siteTree.TotalHeight));
            controlMapping.Add(new ControlInfo(fromGrid, siteTree.Azimuth), new ControlInfo(siteTree.Azimuth));
            controlMapping.Add(new ControlInfo(fromGrid, siteTree.Distance), new ControlInfo(siteTree.Distance));

            return controlMapping;
        }
    }
}
