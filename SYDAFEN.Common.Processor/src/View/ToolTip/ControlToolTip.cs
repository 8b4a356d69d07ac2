/*
 * Tooltip built from the Text of the Windows Forms control passed as context, optionally
 * transformed by a function and then placed into a format template.
 */
using System;
using System.Windows.Forms;

namespace SYDAFEN.Common.Processor.View.ToolTip
{

    public class ControlToolTip : TextToolTip
    {

        public ControlToolTip(string msgTemplate) : base(msgTemplate)
        {

        }

        public ControlToolTip(string msgTemplate, Func<string, string> toolTipFunc) : base(msgTemplate)
        {
            ToolTipFunc = toolTipFunc;
        }

        public ControlToolTip(Func<string, string> toolTipFunc) : base(null)
        {
            ToolTipFunc = toolTipFunc;
        }

        protected Func<string, string> ToolTipFunc { get; private set; }

        public override string Text(object value, object context)
        {
            // The context must be a Control; other types fail the cast.
            var controlText = ((Control) context).Text;
            var toolTip = ToolTipFunc != null ? ToolTipFunc(controlText) : controlText;
            if (_Msg == null)
                return toolTip;
            // With template "Value: {0}" and control text "12", the result is "Value: 12".
            return string.Format(_Msg, toolTip);
        }
    }
}
