/*
 * Maps controls from the tree details list view to the sample tree view by linking the list grid
 * to five target controls.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
namespace SYDAFEN.Common.UI.View.Mappings
{
    public class TreeDetailsListToSiteTreeViewMapping : ViewMapping
    {
        /// <summary>
        /// A new key is built on every read, going from the source view name to the target view
        /// name.
        /// </summary>
        public override ViewMappingKey Key => new ViewMappingKey("Tree Details List", "Sample Tree");

        protected override ControlInfoDictionary LoadControlMapping()
        {
            var controlInfoDictionary = new ControlInfoDictionary();
            var fromView = new TreeDetailsListViewMetadata();
            var toView = new SiteTreeViewMetadata();
            var treeDetailsGridControlInfo = fromView.TreeDetailsListGrid;
            // Each key pairs the source grid with one target control, and its value names that
            // target control alone. The same pattern repeats for tagging sector number, total
            // height, azimuth and distance.
            controlInfoDictionary.Add(new ControlInfo(treeDetailsGridControlInfo, toView.Number), new ControlInfo(toView.Number));
            controlInfoDictionary.Add(new ControlInfo(treeDetailsGridControlInfo, toView.TaggingSectorNumber), new ControlInfo(toView.TaggingSectorNumber));
            controlInfoDictionary.Add(new ControlInfo(treeDetailsGridControlInfo, toView.TotalHeight), new ControlInfo(toView.TotalHeight));
            controlInfoDictionary.Add(new ControlInfo(treeDetailsGridControlInfo, toView.Azimuth), new ControlInfo(toView.Azimuth));
            controlInfoDictionary.Add(new ControlInfo(treeDetailsGridControlInfo, toView.Distance), new ControlInfo(toView.Distance));
            return controlInfoDictionary;
        }
    }
}
