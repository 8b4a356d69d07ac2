/*
 * A control info whose property suffix is the position of the current tree damage within the
 * current tree detail's damages, written as a string, so bindings address the selected damage
 * entry.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.View.Mappings
{
    public class TreeDamagesListControlInfo : ControlInfo
    {
        public TreeDamagesListControlInfo(string name, string property)
            : base(name, property)
        {
        }

        public TreeDamagesListControlInfo(ControlMetadata metadata)
            : base(metadata)
        {
        }

        public TreeDamagesListControlInfo(GridMetadata metadata, string propertyPrefix)
            : base(metadata, propertyPrefix)
        {
        }

        public TreeDamagesListControlInfo(GridMetadata metadata, int columnIndex)
        : base(metadata, columnIndex)
        {
        }

        /// <summary>
        /// For example, with no current damage the suffix is "0", and with the damage second in the
        /// list it is "1". A negative IndexOf result also gives "0". Global.TreeDetail must be set
        /// whenever Global.TreeDamage is.
        /// </summary>
        public override string PropertySuffix
        {
            get
            {
                var index = 0;

                if (Global.TreeDamage != null)
                {
                    index = Global.TreeDetail.TreeDamages.IndexOf(td => td == Global.TreeDamage);
                    if (index < 0) index = 0;
                }

                return index.ToString();
            }
        }
    }
}
