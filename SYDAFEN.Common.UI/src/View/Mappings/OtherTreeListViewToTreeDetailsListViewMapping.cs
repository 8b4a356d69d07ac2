/*
 * Builds column mappings between another list grid and the tree details list grid, in either
 * direction. Subclasses set FromViewName and ToViewName, which form Key.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;


namespace SYDAFEN.Common.UI.View.Mappings
{
    public abstract class OtherTreeListViewToTreeDetailsListViewMapping : ViewMapping
    {
        protected virtual string FromViewName { get; set; }

        /// <summary>
        /// The key is rebuilt from the two names on each read.
        /// </summary>
        public override ViewMappingKey Key => new ViewMappingKey(FromViewName, ToViewName);

        protected virtual string ToViewName { get; set; }

        protected abstract override ControlInfoDictionary LoadControlMapping();

        protected ControlInfoDictionary LoadListViewToTreeListMapping(GridMetadata from)
        {
            var to = new TreeDetailsListViewMetadata().TreeDetailsListGrid;
            return LoadMapping(from, to, 0);
        }

        /// <summary>
        /// Pairs columns 0 to 4 index for index, then adds one extra pair chosen by fromtoOffset.
        /// With offset 0, source column 5 maps to target column 7. With offset 2, source column 7
        /// maps to target column 5, so the two directions undo each other.
        /// </summary>
        private ControlInfoDictionary LoadMapping(GridMetadata from, GridMetadata to, int fromtoOffset)
        {
            var controlMapping = new ControlInfoDictionary();

            for (var i = 0; i < 5; i++)
                controlMapping.Add(new ControlInfo(from, i), new ControlInfo(to, i));

            controlMapping.Add(new ControlInfo(from, 5 + fromtoOffset), new ControlInfo(to, 7 - fromtoOffset));

            return controlMapping;
        }

        protected ControlInfoDictionary LoadTreeListToOtherListMapping(GridMetadata to)
        {
            var from = new TreeDetailsListViewMetadata().TreeDetailsListGrid;
            return LoadMapping(from, to, 2);
        }
    }
}
