/*
 * Tooltip whose message template is the empty string.
 */
namespace SYDAFEN.Common.Processor.View.ToolTip
{
  public class BlankToolTip : TextToolTip
  {
    #region Constructors

    #region Public

    public BlankToolTip() : base(string.Empty)
    {
    }

    #endregion

    #endregion

  }
}
