/*
 * Lets the user pick a ground-call plot number and then routes by that plot's measurement status:
 * a plot with status "COL" opens the tree details list, and any other status shows a warning and
 * opens the ground-call plot cluster form. Loading wires the buttons and fills the list from the
 * domain processor. Enter and Esc go through the same handlers as OK and Cancel. A _showing flag
 * keeps OnOk from running twice while it switches views and closes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.GroundCall;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Mobile.UI.Forms.TreeDetail;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.UI.View;

namespace SYDAFEN.Mobile.UI.Dialogs.Domain
{
    public partial class DlgPlotNumber : MetadataDialog
    {
        /// <summary>
        /// The parameterless constructor builds the controls at once; the injected constructor
        /// leaves that to Initialize.
        /// </summary>
        public DlgPlotNumber()
        {
            InitializeComponent();
        }

        public DlgPlotNumber(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, 
                             IWaitCursor waitCursor, IToolTipChange toolTipChange, ILookupCache lookupCache,
                             IActiveView activeView, IViewMetadataProvider viewMetadataProvider, IViewManager viewManager)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            ViewManager = viewManager;
        }

        protected override void Initialize()
        {
            // The designer controls are built first so they already exist when the base
            // initialization continues.
            InitializeComponent();
            base.Initialize();
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            // The handlers are attached on load rather than in the designer code, so a click
            // before load does nothing.
            _btnOk.Click += OnOk;
            _btnCancel.Click += OnCancel;

            // The list is filled with the ground-call site's tree plot numbers (category GC); the
            // selected text is later parsed as an int.
            _cbPlotNumber.DataSource = new BindingList<int>(_DomainProcessor.PlotNumbers(PlotCategory.GC).ToList());
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // This cast throws InvalidCastException if the dialog was given metadata of another
            // type; the three controls then take their settings from it.
            PlotNumberViewMetadata metadata = (PlotNumberViewMetadata)_Metadata;
            _btnCancel.SetMetadata(metadata.BtnCancel);
            _btnOk.SetMetadata(metadata.BtnOk);
            _lblPlotNumber.SetMetadata(metadata.PlotNumber);
        }

        /// <summary>
        /// This flag is set while OnOk runs, so a second click or Enter during the view switch is
        /// ignored until the queued reset clears it.
        /// </summary>
        bool _showing;
        private void OnOk(object sender, EventArgs e)
        {
            if (!_showing)
            {
                _showing = true;
                // An empty list leaves the text empty, and nothing is done.
                int plotNumber;
                // If parsing fails, the flag is reset so a later attempt can still run.
                if (!int.TryParse(_cbPlotNumber.Text, out plotNumber))
                {
                    _showing = false;
                    return;
                }

                // First throws InvalidOperationException when no cluster in the current visit has
                // this number, for example when 3 is chosen but only clusters 1 and 2 exist.
                PlotClusterVm pcVm = _DomainProcessor.PlotClusterVms(SiteVisitSequence.Current).First(p => p.Number == plotNumber);
                if (pcVm.MeasurementStatus == "COL")
                {
                    // The number is stored in the global and also passed, with measurement type
                    // TM, as named parameters to the tree details view.
                    _Global.TreePlotNumber = plotNumber;
                    ViewManager.SwitchToView<FormTreeDetailsList>(Injector.IsParameter(PlotMeasurementType.TM, "plotMeasurementType"),
                                                     Injector.IsParameter(_Global.TreePlotNumber, "plotNumber"));
                }
                else
                {
                    Msg.Warn("Plot Status is not set to 'COLLECTED'.  Set status before adding trees.");
                    ViewManager.SwitchToView<FormPlotClusterGroundCall>();
                }
                // The dialog closes after either branch has switched views.
                Close();

                // The reset is queued with BeginInvoke so it runs only after pending messages are
                // handled. An Enter or click already queued from this same action is still
                // ignored.
                BeginInvoke((Action)(() => 
                {
                    _showing = false;

                }));
            }
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Cancel chooses no plot and returns to the home view.
            Close();
            ViewManager.ShowHomeView();
        }

        protected override bool OnEnterKey()
        {
            // Enter takes the same path as OK, including the reentry guard.
            OnOk(_btnOk, EventArgs.Empty);
            return true;
        }

        protected override bool OnEsc()
        {
            // Esc behaves exactly like Cancel.
            OnCancel(_btnCancel, EventArgs.Empty);
            return true;
        }
    }
}
