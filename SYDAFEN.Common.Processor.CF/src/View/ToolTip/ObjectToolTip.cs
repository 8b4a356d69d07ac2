/*
 * Builds tooltip text from the context object, not the value. ToolTipFunc, or Convert.ToString
 * when no function is set, produces a string that fills slot {0} of the template when one exists.
 * Template "Tree {0}" with context 12 and no function gives "Tree 12".
 */
using System;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.ToolTip
{
  public class ObjectToolTip : TextToolTip
  {
    #region Construct

    #region Public

    public ObjectToolTip(string msgTemplate) : base(msgTemplate)
    {
    }

    public ObjectToolTip(string msgTemplate, Func<object, string> toolTipFunc) : base(msgTemplate)
    {
      ToolTipFunc = toolTipFunc;
    }

    /// <summary>
    /// With a null template, the text is the function's result unchanged.
    /// </summary>
    public ObjectToolTip(Func<object, string> toolTipFunc) : base(null)
    {
      ToolTipFunc = toolTipFunc;
    }

    #endregion

    #endregion

    #region Properties

    protected Func<object, string> ToolTipFunc { get; private set; }

    #endregion

    #region Public
    public override string Text(object value, object context)
    {
      string toolTip = ToolTipFunc != null ? ToolTipFunc(context) : Convert.ToString(context);
      string text = _Msg != null ? string.Format(_Msg, toolTip) : toolTip;
      return text;
    }

    #endregion
  }
}
