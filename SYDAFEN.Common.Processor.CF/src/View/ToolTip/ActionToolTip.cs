/*
 * Tooltip that passes the message template to TextToolTip, but whose Text returns the stored
 * action template and ignores the value and context.
 */
using System;

namespace SYDAFEN.Common.Processor.View.ToolTip
{
    public class ActionToolTip : TextToolTip
    {
        protected readonly String _Action;

        public ActionToolTip(string msgTemplate, string actionTemplate) : base(msgTemplate)
        {
            _Action = actionTemplate;
        }

        public override string Text(object value, object context)
        {
            return _Action;
        }
    }
}
