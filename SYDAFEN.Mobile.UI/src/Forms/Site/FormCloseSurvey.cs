/*
 * Shows a full-screen "Closing the sample..." label, then runs the close work once loading has
 * finished. When the save succeeds it disconnects every repository, clears the current site and
 * site visit ids and closes. When the save fails it shows the home view and closes, leaving the
 * ids set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    /// <summary>
    /// The last screen of a sample, reached by Esc on Home (through the validation list when results
    /// remain): saves what changed, lets go of the sample's database and closes, which leaves the
    /// main menu. When the save fails the sample stays open on Home.
    /// </summary>
    public class FormCloseSurvey : MetadataForm
    {
        private Label _lblClosing;

        public FormCloseSurvey()
        {
            // The parameterless constructor builds the label directly; the injecting constructor
            // leaves that to the Initialize override.
            InitializeComponent();
        }

        public FormCloseSurvey(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
            IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
        }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        private void InitializeComponent()
        {
            _lblClosing = new Label
            {
                Dock = DockStyle.Fill,
                Font = new Font("Tahoma", 12F, FontStyle.Bold),
                Text = "Closing the sample...",
                TextAlign = ContentAlignment.MiddleCenter
            };
            ClientSize = new Size(640, 480);
            Controls.Add(_lblClosing);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FormCloseSurvey";
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            // BeginInvoke queues CloseSurvey to run after OnLoad returns, so the form is not
            // closed from inside its own load handler.
            BeginInvoke(new Action(CloseSurvey));
        }

        private void CloseSurvey()
        {
            if (!ViewManager.SaveData(true))
            {
                ViewManager.ShowHomeView();
                Close();
                return;
            }

            // Repositories are released before the ids are cleared, and only after a successful
            // save, so a failed save leaves the open sample as it was.
            _DomainProcessor.DisconnectAllRepositories();
            _DataGlobal.SiteId = null;
            _Global.SiteVisitId = null;
            Close();
        }
    }
}
