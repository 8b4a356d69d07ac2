/*
 * A dialog whose camera button creates a Camera, passes this form to TakePicture and then shows
 * the Camera's message in the result label. A second button closes the dialog. Neither constructor
 * builds the controls: they are created in the Initialize override, so lblResult and the buttons
 * exist only after Initialize has run.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using System;
using System.Windows.Forms;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;

namespace SYDAFEN.Mobile.UI.Camera
{
    public partial class FormCamera : MetadataDialog
    {
        public FormCamera()
        {
        }

        public FormCamera(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursorChangedEvent, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider)
            : base(domainProcessor, dataGlobal, global, waitCursorChangedEvent, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
        }

        /// <summary>
        /// Despite its name, the designer attaches this handler to btnCamera. A new Camera is made
        /// on every click, and its message is read only after TakePicture returns.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Camera camera;
            camera = new Camera();
            camera.TakePicture(this);
            lblResult.Text = string.Format("Result: {0}", camera.message);
        }

        /// <summary>
        /// The designer attaches this handler to the Close button.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Initialize()
        {
                InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
