/*
 * A WinForms screen that shows one tree plot cluster of category TD for the site visit sequence
 * the control was built with. The PlotCluster property fetches that cluster from _Global once and
 * caches it. On load, the status combo is filled, the validation list is set, every data control
 * is bound to a BindingSource over the cluster, the radius box is overwritten, and one comment
 * source is built. SetMetadata gives each child control its part of the view metadata. Hiding the
 * control unflags, validates and saves every cluster held in _Global, and Accept in the command
 * form returns to site navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.Checkboxes;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.BaseStation.UI.Controls.Site {
    /// <summary>
    /// Screen for the single walkthrough plot cluster of the selected site visit. It binds cluster
    /// fields to metadata-driven controls, and it validates and saves all plot clusters when it is
    /// hidden.
    /// </summary>
    public class CtrlPlotCluster : CommandedToggleControl {
        /// <summary>
        /// Passed as both of the first two CommentSource arguments in SetupComments.
        /// </summary>
        private const string _COMMENTS_LABEL = "Plot Measurement";
        /// <summary>
        /// Null until PlotCluster is first read. Nothing in this class resets it, so one control
        /// instance keeps the same cluster across reloads.
        /// </summary>
        private PlotClusterVm _plotCluster;

        /// <summary>
        /// Builds the child controls at once. The other constructors do not call
        /// InitializeComponent themselves; their controls are built by the Initialize override.
        /// </summary>
        public CtrlPlotCluster() {
            InitializeComponent();
        }

        /// <summary>
        /// The sequence passed here decides in PlotCluster whether the current-visit cluster is
        /// created or an existing cluster from that visit is read.
        /// </summary>
        public CtrlPlotCluster(IDomainProcessor domainProcessor, IDataGlobal dataGlobal,
           IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTipChange, IValidator validator, ILookupCache lookupCache,
           IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ICommandControllerProvider commandControllerProvider,
           SiteVisitSequence siteVisitSequence)
           : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, commandControllerProvider, siteVisitSequence) {
            // Nothing to do.
        }

        /// <summary>
        /// Passes the instance id and type to the base and takes no sequence argument.
        /// </summary>
        public CtrlPlotCluster(IDomainProcessor domainProcessor, IDataGlobal dataGlobal,
           IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTipChange, IValidator validator, ILookupCache lookupCache,
           IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ICommandControllerProvider commandControllerProvider,
           Guid? instanceId, string instanceType)
           : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, commandControllerProvider, instanceId, instanceType) {
            // Nothing to do.
        }

        /// <summary>
        /// Comments are always available on this screen.
        /// </summary>
        public override bool CanShowComments {
            // A fixed true means the comments command is never hidden by this screen.
            get {
                return true;
            }
        }

        /// <summary>
        /// Fixed title for the comments form, which differs from the "Plot Measurement" label given
        /// to the comment source.
        /// </summary>
        public override string CommentsTitleText {
            get {
                return "Plot Cluster Comments";
            }
        }

        /// <summary>
        /// Reading this property loads or creates the cluster on first use.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds {
            get {
                return PlotCluster.InstanceIds;
            }
        }

        private PlotClusterVm PlotCluster {
            get {
                if (_plotCluster == null) {
                    // Loads once and caches for the life of the control. For the current visit the
                    // cluster is created if it is missing. For an earlier visit the category must
                    // already exist in the dictionary and hold at least one cluster, otherwise
                    // First or the indexer throws.
                    _plotCluster = (SiteVisitSequence == SiteVisitSequence.Current)
                       ? _Global.GetOrCreateTreePlotCluster(PlotCategory.TD)
                       : _Global.GetTreePlotClusters(SiteVisitSequence)[PlotCategory.TD].First();
                }

                return _plotCluster;
            }
        }

        /// <summary>
        /// A fixed view name handed to the base class.
        /// </summary>
        public override string View {
            get {
                return "Plot Cluster Cmi";
            }
        }

        /// <summary>
        /// Replaces the base's Initialize with a version that builds the designer controls first.
        /// </summary>
        protected override void Initialize() {
            // Controls must exist before base.Initialize, which may touch them, for example
            // through SetMetadata.
            InitializeComponent();

            base.Initialize();
        }

        protected override void OnLoad(object sender, EventArgs e) {
            // Order matters here. The base load runs between the pre and post hooks, and the
            // record, bindings and comments are set up before the toggle label and PostOnLoad.
            PreOnLoad();

            base.OnLoad(sender, e);

            SetInitialRecordPosition();

            SetupComments();

            // Stays empty unless the hint applies, so the designer text "F10 - Toggle Status" is
            // always cleared on load.
            var toggleStatus = string.Empty;
            // The F10 hint appears only for the general, non-instance view on a revisit. It names
            // the sequence the toggle switches to: "Previous" while on current, and "Current"
            // otherwise.
            if (!_InstanceId.HasValue && !_Global.IsCurrentSiteVisitEstablishment) {
                // For example, a revisit shown on SiteVisitSequence.Current with no instance id
                // sets the label to "F10-Toggle : Previous".
                toggleStatus = "F10-Toggle : " + ((SiteVisitSequence != SiteVisitSequence.Current)
                    ? "Current"
                    : "Previous");
            }

            // Runs on every load, so the label follows the current sequence and visit state.
            _lblToggleStatus.Text = toggleStatus;

            PostOnLoad();
        }

        protected override void OnVisibleChanged(object sender, EventArgs e) {
            if (!Visible) {
                // Clears the placeholder flag on every cluster of every category, not only this
                // screen's, before validation runs. Placeholders are therefore validated and saved
                // like any other cluster once this screen is hidden.
                _Global.PlotClusters.Values.SelectMany(pc => pc).ForEach(pc => {
                    pc.IsPlaceHolder = false;
                });
                // Saves only when every cluster passes validation. The control still hides when
                // validation fails, and nothing is written in that case.
                if (_Global.ValidatePlotClusters()) { 
                    var returnValue = _Global.SavePlotClusters();
                }
            }

            // The base handler runs after the save, and it runs both when the control is shown and
            // when it is hidden.
            base.OnVisibleChanged(sender, e);
        }

        /// <summary>
        /// Fills the status combo from the "MeasurementStatus" lookup codes and shows the
        /// description of the cluster's stored status.
        /// </summary>
        private void SetDataPresenceCombo() {
            // The "NOC" status is left out of the choices. If the stored status is "NOC" or is not
            // in the list, the combo text is left as it is. SingleOrDefault throws if two codes
            // share the stored value.
            List<SYDAFEN.Common.Utility.Lookup.Code> codeList = _LookupCache.Codes("MeasurementStatus").Where(code => code.Value != "NOC").ToList();
            // The list, now without "NOC", is set as the data source before the stored value is
            // looked up, so the text set below names an entry that exists in the combo.
            _cbDataPresence.DataSource = codeList;
            SYDAFEN.Common.Utility.Lookup.Code measurementStatus = codeList.SingleOrDefault(code => code.Value == PlotCluster.MeasurementStatus);
            if (measurementStatus != null) {
                _cbDataPresence.Text = measurementStatus.Description;
            }
        }

        /// <summary>
        /// Prepares the cluster and the controls for display. OnLoad calls it after the base load
        /// and before the comments are set up.
        /// </summary>
        private void SetInitialRecordPosition() {
            // The combo needs its data source before SetupBinding binds it.
            // SetupFormControlsDisplay must run after binding so its radius text replaces whatever
            // the binding wrote.
            SetDataPresenceCombo();

            // Stores the fixed label "IPC" on the cluster together with its one valid plot number;
            // both are set before binding.
            SetPlotNumbersValidateList("IPC");

            // Setup data bindings.
            SetupBinding();

            // Set up the form controls that are calculated as part of the form
            // instead of the data.
            SetupFormControlsDisplay();
        }

        /// <summary>
        /// Gives each child control its part of the view metadata. It runs inside base.Initialize,
        /// after InitializeComponent has created the controls.
        /// </summary>
        protected override void SetMetadata() {
            base.SetMetadata();

            // The cast fails unless the metadata for this view is PlotClusterVmViewMetadata.
            PlotClusterVmViewMetadata viewMetadata = (PlotClusterVmViewMetadata)_Metadata;

            // The checkbox, the offset pin and radius labels and the three measurement text boxes
            // each receive their own metadata entry.
            _chkWalk.SetMetadata(viewMetadata.ChkWalk);

            _lblAzim.SetMetadata(viewMetadata.LblAzim);
            _lblDist.SetMetadata(viewMetadata.LblDist);
            _lblOffsetPin.SetMetadata(viewMetadata.LblOffsetPin);
            _lblRadius.SetMetadata(viewMetadata.TbRadius);
            

            _tbRadius.SetMetadata(viewMetadata.TbRadius);
            _tbPinAzim.SetMetadata(viewMetadata.TbPinAzim);
            _tbPinDist.SetMetadata(viewMetadata.TbPinDist);

            // The status combo and its label share the MeasurementStatus entry, just as the aspect
            // and slope boxes share theirs with their labels.
            _cbDataPresence.SetMetadata(viewMetadata.MeasurementStatus);
            _lblDataPresence.SetMetadata(viewMetadata.MeasurementStatus);

            _lblToggleStatus.SetMetadata(viewMetadata.LblToggleStatus);

            _lblPlotAspect.SetMetadata(viewMetadata.PlotAspect);
            _tbPlotAspect.SetMetadata(viewMetadata.PlotAspect);
            _lblPlotSlope.SetMetadata(viewMetadata.PlotSlope);
            _tbPlotSlope.SetMetadata(viewMetadata.PlotSlope);
            _tbSubPlotArea.SetMetadata(viewMetadata.TbSubPlotArea);
            _tbSubplotRadius.SetMetadata(viewMetadata.TbSubPlotRadius);
        }

        /// <summary>
        /// Writes onto the cached cluster, so the values stay on that object after the screen
        /// closes.
        /// </summary>
        private void SetPlotNumbersValidateList(string label) {
            // A null plot number becomes 0. The list always holds exactly one entry, this
            // cluster's number.
            PlotCluster.PlotNumbersList = new int[] { PlotCluster.Number ?? 0 };
            // The label is stored beside the number list on the same cluster object.
            PlotCluster.PlotCategoryLabel = label;
        }

        /// <summary>
        /// Binds each data control to the cached cluster; labels receive metadata only and are not
        /// bound.
        /// </summary>
        private void SetupBinding() {
            // A new binding source is made on each load and points at the cached cluster.
            BindingSource bindingSource = new BindingSource { DataSource = PlotCluster };

            // All controls share one binding source, so they all show and edit the same cluster
            // object.
            _chkWalk.Bind(bindingSource);

            _tbRadius.Bind(bindingSource);
            _tbPinAzim.Bind(bindingSource);
            _tbPinDist.Bind(bindingSource);
            // The combo already has its code list as data source from SetDataPresenceCombo when it
            // is bound here.
            _cbDataPresence.Bind(bindingSource);
            _tbPlotAspect.Bind(bindingSource);
            _tbPlotSlope.Bind(bindingSource);
            _tbSubPlotArea.Bind(bindingSource);
            _tbSubplotRadius.Bind(bindingSource);
        }

        /// <summary>
        /// Rebuilds the single comment source on each load from the current and previous
        /// walkthrough clusters.
        /// </summary>
        private void SetupComments() {
            // Always passes the current-visit cluster and the previous-visit cluster, whatever
            // sequence is shown. The previous one is null when this visit is an establishment.
            // Otherwise Single throws unless exactly one previous walkthrough cluster exists.
            CommentSource plotMeasurementCommentSource = new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL,
               _Global.GetOrCreateTreePlotCluster(PlotCategory.TD),
               _Global.IsCurrentSiteVisitEstablishment ? null : _Global.GetTreePlotClusters(SiteVisitSequence.Previous)[PlotCategory.TD].Single(),
               string.Empty, 0, SiteVisitSequence
               );

            // Replaces any earlier sources so a reload does not add duplicates.
            CommentSources.Clear();
            // After this line CommentSources holds exactly one entry.
            CommentSources.Add(plotMeasurementCommentSource);
        }

        /// <summary>
        /// Sets the radius box to a fixed value that is not read from the cluster.
        /// </summary>
        private void SetupFormControlsDisplay() {
            // Shows the value as "11.28" with two decimals and the current culture's separator.
            // The box is made read-only so the user cannot edit it.
            _tbRadius.Text = string.Format("{0:n2}", 11.28f);
            _tbRadius.ReadOnly = true;
        }

        /// <summary>
        /// Lets the base command form handle the action first, then handles Accept and Cancel
        /// itself.
        /// </summary>
        protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status = null) {
            CommandAction commandAction = base.ShowCommandForm(out handled, status);

            // Only actions the base form left unhandled are dealt with here. Accept returns to
            // site navigation and Cancel is consumed without leaving. Any other action is passed
            // back unhandled.
            if (!handled) {
                // Only Accept and Cancel are matched here; every other action passes through with
                // handled left false.
                switch (commandAction) {
                    case CommandAction.Accept:
                        // Leaves this screen for the site navigation view; leaving hides this
                        // control, which runs the validate-and-save step in OnVisibleChanged.
                        ViewManager.SwitchToView<CtrlSiteNavigation>();

                        handled = true;

                        break;
                    // Cancel is marked handled but no view is switched, so the user stays on this
                    // screen.
                    case CommandAction.Cancel:
                        handled = true;

                        break;
                }
            }

            // The action is returned in every case, so the caller can still act on actions that
            // were left unhandled.
            return commandAction;
        }

        /// <summary>
        /// The usual WinForms dispose pattern: components is disposed only on an explicit Dispose
        /// and only when a container exists, and then the base disposes.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            _tbPlotAspect = new MetadataTextBox();
            _tbPlotSlope = new MetadataTextBox();
            _lblPlotAspect = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblPlotSlope = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblDataPresence = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _cbDataPresence = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            _lblToggleStatus = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _tbRadius = new MetadataTextBox();
            _tbPinDist = new MetadataTextBox();
            _tbPinAzim = new MetadataTextBox();
            _lblOffsetPin = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblDist = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblAzim = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _chkWalk = new MetadataCheckBox();
            _lblRadius = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lbSubPlotRadius = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblSubPlotArea = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _tbSubPlotArea = new MetadataTextBox();
            _tbSubplotRadius = new MetadataTextBox();
            SuspendLayout();

            // 
            // _tbPlotAspect
            // 
            _tbPlotAspect.AllowFocus = true;
            _tbPlotAspect.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _tbPlotAspect.Location = new System.Drawing.Point(309, 101);
            _tbPlotAspect.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            _tbPlotAspect.Name = "_tbPlotAspect";
            _tbPlotAspect.Size = new System.Drawing.Size(41, 27);
            _tbPlotAspect.TabIndex = 4;
            _tbPlotAspect.Text = "359";
            // 
            // _tbPlotSlope
            // 
            _tbPlotSlope.AllowFocus = true;
            _tbPlotSlope.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _tbPlotSlope.Location = new System.Drawing.Point(139, 101);
            _tbPlotSlope.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            _tbPlotSlope.Name = "_tbPlotSlope";
            _tbPlotSlope.Size = new System.Drawing.Size(44, 27);
            _tbPlotSlope.TabIndex = 3;
            _tbPlotSlope.Text = "999";
            // 
            // _lblPlotAspect
            //         
            _lblPlotAspect.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblPlotAspect.Location = new System.Drawing.Point(228, 102);
            _lblPlotAspect.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblPlotAspect.Name = "_lblPlotAspect";
            _lblPlotAspect.Size = new System.Drawing.Size(76, 28);
            _lblPlotAspect.TabIndex = 201;
            _lblPlotAspect.Text = "Aspect";
            _lblPlotAspect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPlotSlope
            // 
            _lblPlotSlope.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblPlotSlope.Location = new System.Drawing.Point(21, 102);
            _lblPlotSlope.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblPlotSlope.Name = "_lblPlotSlope";
            _lblPlotSlope.Size = new System.Drawing.Size(97, 28);
            _lblPlotSlope.TabIndex = 200;
            _lblPlotSlope.Text = "Slope %";
            _lblPlotSlope.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            //_lblDataPresence
            //
            _lblDataPresence.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblDataPresence.Location = new System.Drawing.Point(36, 169);
            _lblDataPresence.Name = "_lblDataPresence";
            _lblDataPresence.Size = new System.Drawing.Size(85, 25);
            _lblDataPresence.TabIndex = 197;
            _lblDataPresence.Text = "Status";
            _lblDataPresence.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            //  _cbDataPresence
            //  
            _cbDataPresence.AllowFocus = true;
            _cbDataPresence.Codes = null;
            _cbDataPresence.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _cbDataPresence.HotKeyMap = null;
            _cbDataPresence.IsBound = false;
            _cbDataPresence.Location = new System.Drawing.Point(39, 208);
            _cbDataPresence.LookupCodes = null;
            _cbDataPresence.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            _cbDataPresence.Name = "_cbDataPresence";
            _cbDataPresence.Size = new System.Drawing.Size(109, 28);
            _cbDataPresence.TabIndex = 5;
            _cbDataPresence.UseCodeDescriptionForDisplay = false;
            // 
            // _lblToggleStatus
            // 
            _lblToggleStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblToggleStatus.Location = new System.Drawing.Point(60, 368);
            _lblToggleStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblToggleStatus.Name = "_lblToggleStatus";
            _lblToggleStatus.Size = new System.Drawing.Size(199, 23);
            _lblToggleStatus.TabIndex = 194;
            _lblToggleStatus.Text = "F10 - Toggle Status";
            _lblToggleStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _tbRadius
            // 
            _tbRadius.AllowFocus = true;
            _tbRadius.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _tbRadius.Location = new System.Drawing.Point(268, 53);
            _tbRadius.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            _tbRadius.Name = "_tbRadius";
            _tbRadius.Size = new System.Drawing.Size(83, 27);
            _tbRadius.TabIndex = 1;
            // 
            // _tbPinDist
            // 
            _tbPinDist.AllowFocus = true;
            _tbPinDist.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _tbPinDist.Location = new System.Drawing.Point(289, 209);
            _tbPinDist.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            _tbPinDist.Name = "_tbPinDist";
            _tbPinDist.Size = new System.Drawing.Size(75, 27);
            _tbPinDist.TabIndex = 7;
            // 
            // _tbPinAzim
            // 
            _tbPinAzim.AllowFocus = true;
            _tbPinAzim.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _tbPinAzim.Location = new System.Drawing.Point(171, 209);
            _tbPinAzim.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            _tbPinAzim.Name = "_tbPinAzim";
            _tbPinAzim.Size = new System.Drawing.Size(75, 27);
            _tbPinAzim.TabIndex = 6;
            // 
            // _lblOffsetPin
            // 
            _lblOffsetPin.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            _lblOffsetPin.Location = new System.Drawing.Point(171, 148);
            _lblOffsetPin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblOffsetPin.Name = "_lblOffsetPin";
            _lblOffsetPin.Size = new System.Drawing.Size(192, 22);
            _lblOffsetPin.TabIndex = 29;
            _lblOffsetPin.Text = "Offset Pin";
            _lblOffsetPin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblDist
            // 
            _lblDist.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblDist.Location = new System.Drawing.Point(289, 171);
            _lblDist.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblDist.Name = "_lblDist";
            _lblDist.Size = new System.Drawing.Size(73, 34);
            _lblDist.TabIndex = 30;
            _lblDist.Text = "Dist.";
            _lblDist.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblAzim
            // 
            _lblAzim.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblAzim.Location = new System.Drawing.Point(171, 171);
            _lblAzim.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblAzim.Name = "_lblAzim";
            _lblAzim.Size = new System.Drawing.Size(76, 34);
            _lblAzim.TabIndex = 28;
            _lblAzim.Text = "Azim.";
            _lblAzim.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _chkWalk
            // 
            _chkWalk.AllowFocus = true;
            _chkWalk.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _chkWalk.Location = new System.Drawing.Point(405, 52);
            _chkWalk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            _chkWalk.Name = "_chkWalk";
            _chkWalk.Size = new System.Drawing.Size(195, 26);
            _chkWalk.TabIndex = 2;
            _chkWalk.Text = "WalkthroughTree Plot";
            // 
            // _lblRadius
            // 
            _lblRadius.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblRadius.Location = new System.Drawing.Point(252, 20);
            _lblRadius.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblRadius.Name = "_lblRadius";
            _lblRadius.Size = new System.Drawing.Size(124, 26);
            _lblRadius.TabIndex = 17;
            _lblRadius.Text = "Plot Radius";
            _lblRadius.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lbSubPlotRadius
            // 
            _lbSubPlotRadius.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lbSubPlotRadius.Location = new System.Drawing.Point(35, 246);
            _lbSubPlotRadius.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lbSubPlotRadius.Name = "_lbSubPlotRadius";
            _lbSubPlotRadius.Size = new System.Drawing.Size(97, 50);
            _lbSubPlotRadius.TabIndex = 205;
            _lbSubPlotRadius.Text = "Subplot Radius";
            _lbSubPlotRadius.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblSubPlotArea
            // 
            _lblSubPlotArea.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblSubPlotArea.Location = new System.Drawing.Point(146, 246);
            _lblSubPlotArea.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblSubPlotArea.Name = "_lblSubPlotArea";
            _lblSubPlotArea.Size = new System.Drawing.Size(85, 50);
            _lblSubPlotArea.TabIndex = 204;
            _lblSubPlotArea.Text = "Subplot Area";
            _lblSubPlotArea.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbSubPlotArea
            // 
            _tbSubPlotArea.AllowFocus = true;
            _tbSubPlotArea.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _tbSubPlotArea.Location = new System.Drawing.Point(158, 305);
            _tbSubPlotArea.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            _tbSubPlotArea.Name = "_tbSubPlotArea";
            _tbSubPlotArea.Size = new System.Drawing.Size(75, 27);
            _tbSubPlotArea.TabIndex = 203;
            // 
            // _tbSubplotRadius
            // 
            _tbSubplotRadius.AllowFocus = true;
            _tbSubplotRadius.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _tbSubplotRadius.Location = new System.Drawing.Point(46, 305);
            _tbSubplotRadius.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            _tbSubplotRadius.Name = "_tbSubplotRadius";
            _tbSubplotRadius.Size = new System.Drawing.Size(75, 27);
            _tbSubplotRadius.TabIndex = 206;
            // 
            // CtrlPlotCluster
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(_tbSubplotRadius);
            Controls.Add(_lbSubPlotRadius);
            Controls.Add(_lblSubPlotArea);
            Controls.Add(_tbSubPlotArea);
            Controls.Add(_tbPlotAspect);
            Controls.Add(_tbPlotSlope);
            Controls.Add(_lblPlotAspect);
            Controls.Add(_lblPlotSlope);
            Controls.Add(_lblDataPresence);
            Controls.Add(_cbDataPresence);
            Controls.Add(_lblToggleStatus);
            Controls.Add(_tbRadius);
            Controls.Add(_tbPinDist);
            Controls.Add(_tbPinAzim);
            Controls.Add(_lblOffsetPin);
            Controls.Add(_lblDist);
            Controls.Add(_lblAzim);
            Controls.Add(_chkWalk);
            Controls.Add(_lblRadius);
            Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            Name = "CtrlPlotCluster";
            Size = new System.Drawing.Size(821, 565);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code

        private readonly System.ComponentModel.IContainer components = null;

        #region Field

        /// <summary>
        /// Child controls created in InitializeComponent. Text boxes, the checkbox and the combo
        /// are bound in SetupBinding, while the labels only receive metadata.
        /// </summary>
        private MetadataCheckBox _chkWalk;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAzim;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblRadius;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDist;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblOffsetPin;
        private MetadataTextBox _tbPinAzim;
        private MetadataTextBox _tbPinDist;
        private MetadataTextBox _tbRadius;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblToggleStatus;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDataPresence;
        private CodeComboBox _cbDataPresence;
        private MetadataTextBox _tbPlotAspect;
        private MetadataTextBox _tbPlotSlope;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotAspect;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotSlope;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lbSubPlotRadius;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSubPlotArea;
        private MetadataTextBox _tbSubPlotArea;
        private MetadataTextBox _tbSubplotRadius;
        
        #endregion Field
    }
}
