using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.DependencyInjection.Factory;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Labels
{
    /// <summary>
    /// Defines the <see cref="ToolTipLabel" /> class.
    /// </summary>
    public partial class ToolTipLabel : Label
    {
        #region Fields
        private bool _disposed;
        private IToolTipChange _toolTipChange;
        #endregion

        /// <summary>
        /// Seeded with a non-empty payload so the first real tooltip always differs from the
        /// previous one.
        /// </summary>
        private ToolTipPayload prevPayload = new ToolTipPayload() { ToolTip = "empty tooltip" };

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolTipLabel"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Dependency Injection")]
        public ToolTipLabel()
        {
            // Any failure while resolving the service or applying the theme is swallowed, leaving
            // the label with default colours and size.
            try
            {
                _toolTipChange = Injector.Resolve<IToolTipChange>();

                this.BackColor = Theme.ReverseBackColor;
                this.ForeColor = Theme.ReverseForeColor;

                this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.Location = Theme.ZeroPoint;
                // The fixed 640 width fits the handheld screen; the anchors below stretch it with
                // the parent after that.
                this.Width = 640;
                this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            }
            catch { }
            // Set outside the try so the label still docks to the bottom, 29 pixels high, even if
            // setup failed.
            this.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Height = 29;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_toolTipChange != null)
                {
                    _toolTipChange = null;
                }
            }
            // Marked disposed before the base call so a tooltip event arriving during teardown is
            // ignored.
            _disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called when the event has been raised by the event aggregator.
        /// </summary>
        /// <param name="toolTipPayload">The payload sent to all listeners.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void OnToolTipChanged(ToolTipPayload toolTipPayload)
        {
            try
            {
                // Skips updates once this label or its parent is gone; reading Parent.Handle on a
                // disposed parent would throw, and a null Parent throws here too, which the catch
                // absorbs.
                if (!_disposed && !Parent.IsDisposed && Parent.Handle != IntPtr.Zero)
                {
                    if (InvokeRequired)
                    {
                        // Events may arrive on a worker thread; BeginInvoke queues the update onto
                        // the UI thread without blocking the publisher.
                        BeginInvoke(new Action<ToolTipPayload>(OnToolTipChangedInternal), new object[] { toolTipPayload });
                    }
                    else
                    {
                        OnToolTipChangedInternal(toolTipPayload);
                    }
                }
            }
            catch { }                       
        }
    }
}
