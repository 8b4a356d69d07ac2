/*
 * Tooltip whose text is always an empty string.
 */
namespace SYDAFEN.Common.Processor.View.ToolTip
{
    public class BlankToolTip : TextToolTip
    {

        public BlankToolTip()
            : base(string.Empty)
        {

        }

    }
}
