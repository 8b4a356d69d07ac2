/*
 * Switches the WinForms cursor through the event aggregator. WaitCursorChange publishes true for
 * Wait and false for Default. WaitCursorController subscribes when constructed, sets
 * Cursor.Current for each message, and unsubscribes when disposed.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.UI.EventAggregator.WaitCursor
{
    public class WaitCursorChangedEvent : PubSubEvent<bool>
    {
    }

    public class WaitCursorChange : PayloadEvent<WaitCursorChangedEvent, bool>, IWaitCursor
    {
        public WaitCursorChange(IEventAggregator eventAggregator) : base(eventAggregator) {}
        public void Default() {Publish(false);}
        public void Wait() {Publish(true);}
    }

    public class WaitCursorController : Disposable
    {
        private readonly IWaitCursor _waitCursor;

        public WaitCursorController(IWaitCursor waitCursor)
        {
            _waitCursor = waitCursor;
            _waitCursor.Subscribe(OnWaitCursor);
        }

        protected override void OnDisposing()
        {
            // Unsubscribe takes no handler, so it removes the subscription made in the
            // constructor; until the controller is disposed it keeps reacting to messages.
            _waitCursor.Unsubscribe();
        }

        private void OnWaitCursor(bool showWaitCursor)
        {
            Cursor.Current = showWaitCursor ? Cursors.WaitCursor : Cursors.Default;
        }
    }
}
