/*
 * Keeps the system cursor in step with wait-cursor events. It subscribes when constructed and
 * unsubscribes when disposed, and each event sets the cursor to wait or default.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.UI.EventAggregator.WaitCursor
{
	public class WaitCursorController : Disposable
	{
		#region Fields

		private readonly IWaitCursor _waitCursor;

		#endregion

		#region Constructors

		public WaitCursorController(IWaitCursor waitCursor)
		{
			_waitCursor = waitCursor;

			_waitCursor.Subscribe(OnWaitCursor);
		}

		#endregion

		#region Methods

		protected override void OnDisposing()
		{
			_waitCursor.Unsubscribe();
		}

		private void OnWaitCursor(bool showWaitCursor)
		{
            Cursor.Current = showWaitCursor ? Cursors.WaitCursor : Cursors.Default;
		}

		#endregion
	}
}
