/*
 * Defines the control mapping used when the tree details list view maps onto itself.
 * LoadControlMapping builds one ControlInfo per tree detail field, each naming the list grid and
 * one field from the tree detail metadata, and stores that same instance as both key and value, so
 * every grid column maps to itself. Seventeen fields are added, from Number through
 * MeasurementAnomaly.
 */
namespace SYDAFEN.Common.UI.View.Mappings
{
    using Processor.View.Core;
    using Processor.View.Metadata.View.TreeDetail;

    public class TreeDetailsListToTreeDetailsListViewMapping : OtherTreeListViewToOtherTreeListViewMapping
    {
        /// <summary>
        /// Source and target view names are the same, matching the identity pairs built below.
        /// </summary>
        public override ViewMappingKey Key { get { return new ViewMappingKey("Tree Details List", "Tree Details List"); } }

        protected override ControlInfoDictionary LoadControlMapping()
        {
            var treeDetailListSummaryMapping = new ControlInfoDictionary();

            // The tree detail view metadata only supplies field identifiers; every entry is placed
            // in the list grid, not in that view.
            var treeDetailView = new TreeDetailsViewMetadata();
            var line = new TreeDetailsListViewMetadata();

            var treeDetailGridMetadata = line.TreeDetailsListGrid;

            // Using one instance as key and value makes each entry an identity pair; another
            // column is added the same way, with a new ControlInfo for the grid and that field.
            var controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.Number);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.TaggingSectorNumber);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.SiteSectorNumber);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.Species);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.TreeExtantStance);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.Diameter);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.DiameterSource);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.TotalHeight);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.HeightSource);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.CrownClass);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.HeightToLiveCrown);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.IsBrokenTop);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.Azimuth);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.SlopeDistance);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.Slope);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.Distance);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            controlInfo = new ControlInfo(treeDetailGridMetadata, treeDetailView.MeasurementAnomaly);
            treeDetailListSummaryMapping.Add(controlInfo, controlInfo);

            // The dictionary is built anew on each call, so callers that need it more than once
            // get separate instances unless the base class keeps the first.
            return treeDetailListSummaryMapping;
        }
    }
}
