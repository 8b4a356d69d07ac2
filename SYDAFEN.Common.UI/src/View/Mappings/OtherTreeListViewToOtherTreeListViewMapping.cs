/*
 * A base for mappings between two grids of matching layout. Subclasses supply Key and
 * LoadControlMapping, and LoadListViewMapping pairs each column with the same index in the target
 * grid.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;


namespace SYDAFEN.Common.UI.View.Mappings
{
    public abstract class OtherTreeListViewToOtherTreeListViewMapping : ViewMapping
    {
        public abstract override ViewMappingKey Key { get; }

        protected abstract override ControlInfoDictionary LoadControlMapping();

        protected ControlInfoDictionary LoadListViewMapping(GridMetadata from, GridMetadata to)
        {
            var controlMapping = new ControlInfoDictionary();

            // Only columns 0 to 4 are paired; any later columns get no mapping.
            for (var i = 0; i < 5; i++)
                controlMapping.Add(new ControlInfo(from, i), new ControlInfo(to, i));

            return controlMapping;
        }
    }
}
