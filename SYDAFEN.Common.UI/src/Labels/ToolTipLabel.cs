/*
 * A themed label that shows the current tool tip broadcast through IToolTipChange. The constructor
 * resolves the service and subscribes, and Dispose unsubscribes. While the label and its parent
 * are alive, each payload is moved onto the UI thread when needed and skipped when it equals the
 * last one shown. Otherwise it sets the text color by error type and the text, and it can also
 * raise an error message.
 */
namespace SYDAFEN.Common.UI.Labels
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Domain.Enum;
    using EventAggregator.ToolTip;
    using Processor.View.Core;
    using Textboxes;
    using Utility.DependencyInjection;

    public class ToolTipLabel : Label
    {
        /// <summary>
        /// Holds the values of the last payload shown; each new payload is compared with it and
        /// skipped when equal.
        /// </summary>
        private ToolTipPayload prevPayload = new ToolTipPayload { ToolTip = "empty tooltip" };
        private bool _disposed = false;
        private IToolTipChange _toolTipChange;

        public ToolTipLabel()
        {
            // Any failure while resolving or subscribing is swallowed, leaving the label
            // unsubscribed but still given its anchor and height below.
            try
            {
                _toolTipChange = Injector.Resolve<IToolTipChange>();

                BackColor = Theme.ReverseBackColor;
                ForeColor = Theme.ReverseForeColor;
                TextAlign = ContentAlignment.MiddleCenter;

                _toolTipChange.Subscribe( OnToolTipChanged );
            }
            catch
            {
                // ignore
            }

            Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Height = 29;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && _toolTipChange != null )
            {
                _toolTipChange.Unsubscribe();
                _toolTipChange = null;
            }
            
            // Set even when not disposing, so a callback that still arrives is ignored by the
            // check in OnToolTipChanged.
            _disposed = true;
            base.Dispose( disposing );
        }

        public void OnToolTipChanged( ToolTipPayload toolTipPayload )
        {
            try
            {
                if( !_disposed &&
                    Parent != null && 
                    !Parent.IsDisposed && 
                    Parent.Handle != IntPtr.Zero )
                {
                    // Broadcasts may arrive on another thread; BeginInvoke queues the update on
                    // the label's UI thread without waiting for it.
                    if( InvokeRequired )
                    {
                        BeginInvoke( new Action<ToolTipPayload>( OnToolTipChangedInternal ), new object[] { toolTipPayload } );
                    }
                    else
                    {
                        OnToolTipChangedInternal( toolTipPayload );
                    }
                }
            }
            catch
            {
                // continue on, try to recover
            }
        }

        private void OnToolTipChangedInternal( ToolTipPayload toolTipPayload )
        {
            if( toolTipPayload == null || prevPayload.Equals( toolTipPayload ) )
            {
                return;
            }

            // The fields are copied into the label's own instance rather than keeping the sender's
            // object, so later changes to that object don't alter what the next payload is
            // compared with.
            prevPayload.Exclaim = toolTipPayload.Exclaim;
            prevPayload.ErrorType = toolTipPayload.ErrorType;
            prevPayload.ToolTip = toolTipPayload.ToolTip;

            if( toolTipPayload.ErrorType.HasValue )
            {
                switch( toolTipPayload.ErrorType.Value )
                {
                    case ErrorType.None:
                        if( ForeColor != Theme.ReverseForeColor )
                        {
                            ForeColor = Theme.ReverseForeColor;
                        }

                        break;
                    case ErrorType.Warning:
                        ForeColor = Theme.WarningForeColor;
                        break;
                    case ErrorType.Error:
                        ForeColor = Theme.ErrorBackColor;
                        break;
                    case ErrorType.Fatal:
                        ForeColor = Theme.FatalForeColor;
                        break;
                    default:
                        break;
                }
            }
            else if( ForeColor != Theme.ReverseForeColor )
            {
                ForeColor = Theme.ReverseForeColor;
            }

            if( Text != toolTipPayload.ToolTip )
            {
                Text = toolTipPayload.ToolTip;
                // Refresh is queued behind the current message rather than run inline, repainting
                // once the text change has been handled.
                BeginInvoke( new Action( Refresh ) );
            }

            if( toolTipPayload.Exclaim )
            {
                // An exclaimed payload also shows its text through Msg.Error.
                Msg.Error( toolTipPayload.ToolTip );
            }
        }
    }
}
