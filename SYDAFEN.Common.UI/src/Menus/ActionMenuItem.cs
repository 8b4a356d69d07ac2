/*
 * Metadata menu item that keeps the metadata's tooltip and, in ShowState, switches to the wait
 * cursor and shows that tooltip's text. The tooltip-change and wait-cursor services are resolved
 * on first use and then kept.
 */
using System.Windows.Forms;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.DependencyInjection;
namespace SYDAFEN.Common.UI.Menus
{
	public class ActionMenuItem : MetadataMenuItem
	{
		protected IToolTip _ToolTip;
		private IToolTipChange _toolTipChange;
		private IWaitCursor _waitCursor;
		protected IToolTipChange ToolTipChange
		{
			get
			{
				if (_toolTipChange == null)
				{
					_toolTipChange = Injector.Resolve<IToolTipChange>();
				}
				return _toolTipChange;
			}
		}
		protected IWaitCursor WaitCursor
		{
			get
			{
				if (_waitCursor == null)
				{
					_waitCursor = Injector.Resolve<IWaitCursor>();
				}
				return _waitCursor;
			}
		}
		public override void SetMetadata(ControlMetadata metadata)
		{
			base.SetMetadata(metadata);
			_ToolTip = metadata.ToolTip;
		}
		public virtual void ShowState()
		{
			WaitCursor.Wait();
			if (_ToolTip != null)
			{
				// The text is computed with a null value; an empty or null result leaves the
				// current tooltip unchanged.
				var state = _ToolTip.Text(null, this);
				if (!string.IsNullOrEmpty(state))
				{
					ToolTipChange.Set(state);
				}
			}
		}
	}
}
