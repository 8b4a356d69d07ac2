/*
 * Tooltip that formats a selected Code object with a name taken from the value, or prompts for a
 * selection when none is given.
 */
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.ToolTip
{
    public class SimpleCodeToolTip : TextToolTip
    {

        public SimpleCodeToolTip()
            : base("{0} Value:{1} Desc.:{2}")
        {
        }

        public override string Text(object value, object context)
        {
            var code = context as Code;
            var name = ((string) value).BlankSeparated(false);
            // The as cast turns a null or non-Code context into the prompt.
            return code == null
                ? string.Format("Select a {0}.", name)
                : string.Format(_Msg, name, code.Value, code.Description);
        }
    }
}
