/*
 * Builds control-to-control mappings between another tree list grid and the tree details list
 * grid, keyed by from and to view names that subclasses supply. Both directions share LoadMapping:
 * the first five columns pair by index and one more column pairs across an offset.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.Processor.View.Core;

namespace SYDAFEN.Common.UI.View.Mappings
{
    public class OtherTreeListViewToTreeDetailsListViewMapping : ViewMapping
    {
        protected virtual string FromViewName { get; set; }

        /// <summary>
        /// A new key is built on each read from the current names.
        /// </summary>
        public override ViewMappingKey Key { get { return new ViewMappingKey(FromViewName, ToViewName); } }

        protected virtual string ToViewName { get; set; }

        protected ControlInfoDictionary LoadListViewToTreeListMapping(GridMetadata from)
        {
            var to = new TreeDetailsListViewMetadata().TreeDetailsListGrid;
            return LoadMapping(from, to, 0);
        }

        private ControlInfoDictionary LoadMapping(GridMetadata from, GridMetadata to, int fromtoOffset)
        {
            var mapping = new ControlInfoDictionary();

            for (var index = 0; index < 5; index++)
                mapping.Add(new ControlInfo(from, index), new ControlInfo(to, index));

            // With offset 0, from column 5 maps to column 7; with offset 2, from column 7 maps to
            // column 5, so both directions pair the same two columns.
            mapping.Add(new ControlInfo(from, 5 + fromtoOffset), new ControlInfo(to, 7 - fromtoOffset));

            return mapping;
        }

        protected ControlInfoDictionary LoadTreeListToOtherListMapping(GridMetadata to)
        {
            var from = new TreeDetailsListViewMetadata().TreeDetailsListGrid;
            return LoadMapping(from, to, 2);
        }
    }
}
