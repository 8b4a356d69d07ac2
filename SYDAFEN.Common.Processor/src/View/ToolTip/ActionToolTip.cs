/*
 * Tooltip whose text is a fixed action string, whatever the value, the context or the message
 * template given to the base.
 */
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.ToolTip
{

    public class ActionToolTip : TextToolTip
    {
        protected readonly string _Action;

        public ActionToolTip(string msgTemplate, string actionTemplate)
            : base(msgTemplate)
        {
            _Action = actionTemplate;
        }

        public override string Text(object value, object context)
        {
            return _Action;
        }
    }
}
