/*
 * Maps the tree details list view onto itself. Each of 17 tree-detail fields is located in the
 * list grid and paired with itself, so it stays in place when data moves between two instances of
 * that view. This replaces the base's five-column LoadListViewMapping with an explicit list of
 * fields.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;


namespace SYDAFEN.Common.UI.View.Mappings
{
    public class TreeDetailsListToTreeDetailsListViewMapping : OtherTreeListViewToOtherTreeListViewMapping
    {
        public override ViewMappingKey Key => new ViewMappingKey("Tree Details List", "Tree Details List");

        protected override ControlInfoDictionary LoadControlMapping()
        {
            var controlMapping = new ControlInfoDictionary();

            // The detail view metadata supplies only the field descriptors used to find the
            // matching columns in the list grid.
            var viewMetadata = new TreeDetailsViewMetadata();
            var listMetadata = new TreeDetailsListViewMetadata().TreeDetailsListGrid;

            // The same ControlInfo instance serves as both key and value, because source and
            // destination are the same column.
            var from = new ControlInfo(listMetadata, viewMetadata.Number);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.TaggingSectorNumber);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.SiteSectorNumber);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.Species);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.TreeExtantStance);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.Diameter);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.DiameterSource);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.TotalHeight);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.HeightSource);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.CrownClass);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.HeightToLiveCrown);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.IsBrokenTop);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.Azimuth);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.SlopeDistance);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.Slope);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.Distance);
            controlMapping.Add(from, from);
            from = new ControlInfo(listMetadata, viewMetadata.MeasurementAnomaly);
            // Fields not listed above are not carried over by this mapping.
            controlMapping.Add(from, from);

            return controlMapping;
        }
    }
}
