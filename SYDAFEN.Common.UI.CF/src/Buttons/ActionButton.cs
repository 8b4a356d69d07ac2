/*
 * Defines a MetadataButton subclass whose ShowState hook does nothing unless a subclass overrides
 * it.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Enum;

namespace SYDAFEN.Common.UI.Buttons
{
    public class ActionButton : MetadataButton
    {
        public virtual void ShowState()
        { }
    }
}
