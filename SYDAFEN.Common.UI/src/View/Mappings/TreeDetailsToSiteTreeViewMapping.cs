/*
 * Builds the table that carries tree number, tagging sector, total height, azimuth and distance
 * from the Tree Details view to the Sample Tree view, each entry pairing a control from one view's
 * metadata with the same field on the other.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;


namespace SYDAFEN.Common.UI.View.Mappings
{
    public class TreeDetailsToSiteTreeViewMapping : ViewMapping
    {
        /// <summary>
        /// The first name matches the view whose metadata supplies the source controls below.
        /// </summary>
        public override ViewMappingKey Key => new ViewMappingKey("Tree Details", "Sample Tree");

        /// <summary>
        /// Fields carried from Tree Details to Sample Tree; SiteTreeToTreeDetailsViewMapping
        /// inverts this table, so any change here also changes the reverse direction.
        /// </summary>
        protected override ControlInfoDictionary LoadControlMapping()
        {
            var controlMapping = new ControlInfoDictionary();

            var from = new TreeDetailsViewMetadata();
            var to = new SiteTreeViewMetadata();

            // Each key is a Tree Details control, and its value is the Sample Tree control that
            // receives it.
            controlMapping.Add(new ControlInfo(from.Number), new ControlInfo(to.Number));
            controlMapping.Add(new ControlInfo(from.TaggingSectorNumber), new ControlInfo(to.TaggingSectorNumber));
            controlMapping.Add(new ControlInfo(from.TotalHeight), new ControlInfo(to.TotalHeight));
            controlMapping.Add(new ControlInfo(from.Azimuth), new ControlInfo(to.Azimuth));
            controlMapping.Add(new ControlInfo(from.Distance), new ControlInfo(to.Distance));

            return controlMapping;
        }
    }
}
