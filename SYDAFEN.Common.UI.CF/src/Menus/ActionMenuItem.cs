/*
 * A menu item that keeps the tooltip from its ControlMetadata. When ShowState runs, it switches to
 * the wait cursor and publishes the tooltip text. The tooltip-change and wait-cursor services are
 * resolved through Injector on first use and then cached in fields.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Menus
{
	public class ActionMenuItem : MetadataMenuItem
	{
		#region Constructors

		public ActionMenuItem() 
            :base()
		{
		}

		#endregion

        #region Properties

        /// <summary>
        /// This is set only by SetMetadata. Until then it is null, and ShowState shows the wait
        /// cursor without any tooltip.
        /// </summary>
        protected IToolTip _ToolTip;

        private IToolTipChange _toolTipChange;
        protected IToolTipChange ToolTipChange
        {
            get
            {
                // The service is resolved once on first access and then reused from the field.
                return (this._toolTipChange ?? (this._toolTipChange = Injector.Resolve<IToolTipChange>()));
            }
        }

        private IWaitCursor _waitCursor;
        protected IWaitCursor WaitCursor
        {
            get
            {
                return (this._waitCursor ?? (this._waitCursor = Injector.Resolve<IWaitCursor>()));
            }
        }

        #endregion
        #region Methods

        public override void SetMetadata(ControlMetadata metadata)
		{
			base.SetMetadata(metadata);

			this._ToolTip = metadata.ToolTip;
		}

		public virtual void ShowState()
		{
			this.WaitCursor.Wait();
			if (this._ToolTip != null) 
			{
				// No value is passed, and this menu item is the source object.
				var toolTipText = this._ToolTip.Text(null, this);
				// If the text is null or empty, the tooltip shown now stays as it is; it is not
				// cleared.
				if (!string.IsNullOrEmpty(toolTipText))
				{
					this.ToolTipChange.Set(toolTipText);
				}
			}
		}

		#endregion
	}
}
