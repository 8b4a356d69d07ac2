/*
 * Lets the user pick a ground-call plot number, then opens the tree-details list for that plot or
 * sends the user back to the plot cluster view, depending on the plot's measurement status. The
 * list of plot numbers is filled on load. The dialog is placed at the point given to the
 * constructor. Enter and Esc run the same handlers as OK and Cancel, and both paths close the
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Linq;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.GroundCall;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using System.Drawing;

namespace SYDAFEN.BaseStation.UI.Dialogs.Domain
{
    public partial class PlotNumberDlg : MetadataDialog
    {
        /// <summary>
        /// The caller's screen position, applied in OnLoad.
        /// </summary>
        private readonly Point _location;
        public PlotNumberDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
                         IToolTipChange toolTipChange, ILookupCache lookupCache, IActiveView activeView,
                         IViewMetadataProvider viewMetadataProvider, IViewManager viewManager, Point location)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView,
                   viewMetadataProvider)
        {
            // Kept so that OnOk can switch the main view after a choice.
            ViewManager = viewManager;
            _location = location;
        }

        protected override void Initialize()
        {
            // Creates the designer controls before the base initialization runs.
            InitializeComponent();
            
            base.Initialize();
        }


        private void OnCancel(object sender, EventArgs e)
        {
            Close();
        }

        protected override bool OnEnterKey()
        {
            // Enter runs the same parse and status checks as clicking OK.
            OnOk(_btnOk, EventArgs.Empty);
            return true;
        }

        protected override bool OnEsc()
        {
            // Esc closes the dialog without changing the stored tree plot number or the view.
            OnCancel(_btnCancel, EventArgs.Empty);
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            _btnOk.Click += OnOk;
            _btnCancel.Click += OnCancel;
            // Only the ground-call site's tree plot numbers (category GC) are offered; the list is rebuilt on every load.
            _cbPlotNumber.DataSource = new BindingList<int>(_DomainProcessor.PlotNumbers(PlotCategory.GC).ToList());
            // Set after the base load, so the caller's point replaces the designer's center-screen
            // start position.
            Location = _location;
        }

        private void OnOk(object sender, EventArgs e)
        {
            // The list is bound to plain ints, so Text is the selected number; an empty list
            // leaves Text empty and nothing is done.
            int plotNumber;
            if (!int.TryParse(_cbPlotNumber.Text, out plotNumber))
            {
                return;
            }
            // Finds the plot by number among the current visit's plot clusters; First throws if no
            // plot matches. For example, choosing 3 when its status is "COL" stores 3 and opens
            // the tree list for plot 3.
            if (_DomainProcessor.PlotClusterVms(SiteVisitSequence.Current).First(p => p.Number==plotNumber).MeasurementStatus=="COL")
            {
                // Stored globally, then passed with measurement type TM as the view's plotNumber
                // parameter.
                _Global.TreePlotNumber = plotNumber;
                ViewManager.SwitchToView<CtrlTreeDetailsList>(
                    Injector.IsParameter(PlotMeasurementType.TM, "plotMeasurementType"),
                    Injector.IsParameter(_Global.TreePlotNumber, "plotNumber"));
            }
            else
            {
                Msg.Warn("Plot Status is not set to 'COLLECTED'.  Set status before adding trees.");
                ViewManager.SwitchToView<CtrlPlotClusterGroundCall>();
            }

            // Both branches reach this line, so the dialog closes whether or not the status check
            // passes.
            Close();
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The cast requires the metadata loaded for this dialog to be a
            // PlotNumberViewMetadata.
            var metadata = (PlotNumberViewMetadata)_Metadata;

            _btnCancel.SetMetadata(metadata.BtnCancel);
            _btnOk.SetMetadata(metadata.BtnOk);
            _lblPlotNumber.SetMetadata(metadata.PlotNumber);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
