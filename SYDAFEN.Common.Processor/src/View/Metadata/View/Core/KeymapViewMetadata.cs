/*
 * Describes a keymap view with no caption: the constructor sets Label to an empty string, then
 * reuses that empty value for Tag and the tooltip text.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Core
{
    public class KeymapViewMetadata : ViewMetadata
    {
        #region  Constructors

        public KeymapViewMetadata() : base()
        {
            Label = string.Empty;
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }
        #endregion  Constructors

        #region Properties

        #endregion Properties
    }
}
