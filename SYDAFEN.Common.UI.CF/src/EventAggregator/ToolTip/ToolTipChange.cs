/*
 * Sends tooltip text to the ToolTipLabel found under the top-level control of the view that last
 * became active. The constructor subscribes to active-view changes, and each payload with a
 * control updates the cached label. Clear and the Set overloads wrap the text and error type in a
 * ToolTipPayload and hand it to that label. Until a view change has found a label, they do
 * nothing.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Labels;

namespace SYDAFEN.Common.UI.EventAggregator.ToolTip
{
  public class ToolTipChange : IToolTipChange
  {
    private ToolTipLabel _toolTipLabel;

    public ToolTipChange(IActiveView activeView)
    {
      activeView.Subscribe(OnActiveViewChange);
    }

    private void OnActiveViewChange(ActiveViewPayload payload)
    {
      if (payload != null && payload.Control != null)
      {
        var control = payload.Control;
        // Climbs Parent links to the outermost container so the label is searched for across the
        // whole form, not just near the active control.
        while (control.Parent != null)
        {
          control = control.Parent;
        }
        _toolTipLabel = control.GetChildControlOfType<ToolTipLabel>();
      }
    }

        /// <summary>
        /// Clears the current tool tip.
        /// </summary>
        public void Clear()
    {
      if( _toolTipLabel != null )
      {
        // Clearing sends empty text with ErrorType.None, so the error type is reset along with the
        // text.
        _toolTipLabel.OnToolTipChanged( new ToolTipPayload { ToolTip = string.Empty, ErrorType = ErrorType.None } );
      }
    }

    /// <summary>
    /// Sets the tooltip to the given string.
    /// </summary>
    /// <param name="toolTip"></param>
    public void Set(string toolTip)
    {
      if (_toolTipLabel != null)
      {
        _toolTipLabel.OnToolTipChanged(new ToolTipPayload() { ToolTip = toolTip, ErrorType = ErrorType.None});
      }
    }

        /// <summary>
        /// Sets the specified tool tip.
        /// </summary>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="error">The error.</param>
        public void Set(string toolTip, ErrorType error)
    {
      if( _toolTipLabel != null )
      {
        _toolTipLabel.OnToolTipChanged( new ToolTipPayload { ToolTip = toolTip, ErrorType = error} );
      }
    }
    /// <summary>
    /// Same as the two-argument Set, but also passes the exclaim flag through in the payload.
    /// </summary>
    public void Set(string toolTip, ErrorType error, bool exclaim)
    {
      if (_toolTipLabel != null)
      {
        _toolTipLabel.OnToolTipChanged(new ToolTipPayload { ToolTip = toolTip, ErrorType = error, Exclaim = exclaim });
      }
    }
  }
}
