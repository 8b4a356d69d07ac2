/*
 * Tooltip whose text comes from the context object, through a supplied function or plain string
 * conversion, and is then optionally placed into a format template.
 */
using System;

namespace SYDAFEN.Common.Processor.View.ToolTip
{

    public class ObjectToolTip : TextToolTip
    {

        public ObjectToolTip(string msgTemplate)
            : base(msgTemplate)
        {

        }

        public ObjectToolTip(string msgTemplate, Func<object, string> toolTipFunc)
            : base(msgTemplate)
        {
            ToolTipFunc = toolTipFunc;
        }

        public ObjectToolTip(Func<object, string> toolTipFunc)
            : base(null)
        {
            ToolTipFunc = toolTipFunc;
        }

        protected Func<object, string> ToolTipFunc { get; private set; }

        public override string Text(object value, object context)
        {
            // Text comes from context, not value; with no function, it is the context's string
            // form.
            var toolTip = ToolTipFunc != null ? ToolTipFunc(context) : Convert.ToString(context);
            if (_Msg == null)
                return toolTip;
            return string.Format(_Msg, toolTip);
        }
    }
}
