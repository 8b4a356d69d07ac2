using System;
using System.Windows.Forms;

namespace SYDAFEN.Common.Processor.View.ToolTip
{
    /// <summary>
    /// Uses a Control's text value for the tool tip value
    /// </summary>
    public class ControlToolTip : TextToolTip
    {
        /// <summary>
        /// Use the constructor to specify a message template that should contain a placeholder {0} for the control's text.
        /// If no override is specified the control's text is used as the tool tip
        /// </summary>
        public ControlToolTip(string msgTemplate) : base(msgTemplate) { }

        /// <summary>
        /// Use the ToolTipFunc to transform the control text (with an optional message template  before
        /// you set the tool tip.  
        /// </summary>
        public ControlToolTip(string msgTemplate, Func<string, string> toolTipFunc) : base(msgTemplate)
        {
            ToolTipFunc = toolTipFunc;
        }

        /// <summary>
        /// Use the ToolTipFunc to transform the control text  before
        /// you set the tool tip.  
        /// </summary>
        public ControlToolTip(Func<string, string> toolTipFunc) : base(null)
        {
            ToolTipFunc = toolTipFunc;
        }

        #region Properties

        protected Func<string, string> ToolTipFunc { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Constructs the ToolTip
        /// </summary>
        public override string Text(Object value, object context)
        {
            // The context must be a Control, otherwise the cast throws.
            string controlText = ((Control) context).Text;
            // The transform runs before the template, so the template wraps the transformed text.
            string tip = ToolTipFunc != null ? ToolTipFunc(controlText) : controlText;
            // Without a template the tip is the control text, after any transform, as it stands.
            string returnTip = _Msg != null ? String.Format(_Msg, tip) : tip;

            return returnTip;
        }

        #endregion
    }
}
