/*
 * Builds tooltip text for code selectors. When the context is a Code, the text combines the
 * blank-separated field name with the code's value and description. Otherwise the text asks the
 * user to pick one.
 */
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.ToolTip
{
    public class SimpleCodeToolTip : TextToolTip
    {
        public SimpleCodeToolTip() : base("{0} Value:{1} Desc.:{2}") { }

        public override string Text(object value, object context)
        {
            var code = context as Code;
            // The value must be a string, because a direct cast of any other type throws.
            var name = ((string)value).BlankSeparated();

            var text = code != null
                ? string.Format(_Msg, name, code.Value, code.Description)
                : string.Format("Select a {0}.", name);
            return text;
        }
    }
}
