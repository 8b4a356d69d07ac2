/*
 * Shows and edits one sample tree's measurements and flags, bound to the tree view model held in
 * the shared _Global.TreeDetail. When an instance id is given, the constructor picks that tree
 * from the current-visit plot. OnLoad then binds commands in the base, binds every field to the
 * current tree, applies read-only and plot-type rules, and attaches checkbox click handlers. Key
 * handlers open calculators on Enter, the tree details view on F5, the tree list on Ctrl+F5, and a
 * Home prompt on Esc. The command form can switch to another tree through the leading-species
 * dialog, after which the fields are rebound to it.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.UI.Controls.TreeDetail
{
    /// <summary>
    /// The control keeps no tree of its own: the current tree, the tree collection and the
    /// site-tree flags are all read from _Global, so changes made there are what the bindings and
    /// lookups below work from.
    /// </summary>
    public class CtrlSiteTree : BaseStation.UI.Controls.Core.CommandedControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SYDAFEN.BaseStation.UI.Controls.TreeDetail.CtrlSiteTree"/> class.
        /// </summary>
        public CtrlSiteTree() : base()
        {
            // This constructor only builds the child controls and sets no instance id, so the tree
            // lookup done by the instance constructor does not happen here.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SYDAFEN.BaseStation.UI.Controls.TreeDetail.CtrlSiteTree"/> class.
        /// </summary>
        public CtrlSiteTree(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ICommandControllerProvider commandControllerProvider) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, commandControllerProvider) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SYDAFEN.BaseStation.UI.Controls.TreeDetail.CtrlSiteTree"/> class.
        /// </summary>
        public CtrlSiteTree(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, ICommandControllerProvider commandControllerProvider, IViewMappingProvider viewMappingProvider, Guid? instanceId, string instanceType) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, commandControllerProvider, viewMappingProvider, instanceId, instanceType)
        {
            // With an instance id, the shared TreeDetail is set to this tree's view model as held
            // by the Normal visit of the same plot type and number. Single throws if that plot
            // holds no tree with this Id.
            if (instanceId != null)
            {
                // Reading CurrentTree may itself fill _Global.TreeDetail by looking up this
                // control's instance id in TreeDetails. Its PlotMeasurementId and Id are then used
                // below.
                var tree = CurrentTree;
                // The domain processor supplies the plot's measurement type and plot number, which
                // the next lookup needs.
                var plot = _DomainProcessor.PlotMeasurement(tree.PlotMeasurementId);
                // The plot is fetched again through _Global so the tree comes from the
                // Normal-sequence plot, not from the instance the domain processor returned.
                plot = _Global.PlotMeasurement(plot.MeasurementType, SiteVisitSequence.Current, plot.PlotNumber);

                // This replaces whatever CurrentTree cached a moment ago. Later reads of
                // CurrentTree keep this tree only while its InstanceIds include this control's
                // instance id.
                _Global.TreeDetail = plot.TreeDetailVms.Single(td => td.Id == tree.Id);

            }
        }

        #endregion

        /// <summary>
        /// Gets the current tree.
        /// </summary>
        public TreeDetailVm CurrentTree
        {
            get
            {
                // The cached tree is reused only while its InstanceIds contain this control's
                // instance id. Otherwise it is looked up again in TreeDetails, and Single throws
                // if no tree, or more than one, has that id.
                if (_Global.TreeDetail == null || !_Global.TreeDetail.InstanceIds.Any(id => id == _InstanceId))
                {
                    // Example: with instance id G, a cached tree whose InstanceIds lack G is
                    // dropped, and the entry in TreeDetails whose Id is G becomes the shared tree.
                    _Global.TreeDetail = TreeDetails.Single(td => td.Id == _InstanceId);
                }
                // The shared value is returned, so every member of this control works on the same
                // tree object that _Global holds.
                return _Global.TreeDetail;
            }
            // Within this control, only the leading-species command in ShowCommandForm uses this
            // setter.
            private set
            {
                // The value passed in is used only for its Id. The stored tree is always the
                // matching entry from TreeDetails, and nothing is replaced when the Id already
                // matches.
                if (_Global.TreeDetail == null || _Global.TreeDetail.Id != value.Id)
                    _Global.TreeDetail = TreeDetails.Single(td => td.Id == value.Id);
            }
        }

        /// <summary>
        /// The instance ids always come from the current tree, so they follow any switch made
        /// through the leading-species dialog.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds => CurrentTree.InstanceIds;

        /// <summary>
        /// The collection is read from _Global on every access and is not cached here, so each
        /// lookup sees the collection as it is at that moment.
        /// </summary>
        private SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<TreeDetailVm> TreeDetails => _Global.TreeDetails;

        /// <summary>
        /// The view name is a fixed string returned to the base class.
        /// </summary>
        public override string View => "Sample Tree";

        #region Bind to Source
        /// <summary>
        /// Binds the data, metadata, and events.
        /// </summary>
        private void BindSource()
        {
            // A new binding source wraps whichever tree is current at the time of the call.
            // Calling this again rebinds every field to that tree.
            BindingSource bindingSource = new BindingSource() { DataSource = CurrentTree };

            // Bind takes no property name, so each control chooses its own bound property. Because
            // all of them share one binding source, they all read and write the same tree.
            _tbTaggingSect.Bind(bindingSource);
            _tbDbh.Bind(bindingSource);
            _tbTreeNumber.Bind(bindingSource);
            _tbSpecies.Bind(bindingSource);
            _tbCrownClass.Bind(bindingSource);
            _tbAzimuth.Bind(bindingSource);
            _tbDistance.Bind(bindingSource);
            _tbDiameterAtBoringHeight.Bind(bindingSource);
            _tbTotalHeight.Bind(bindingSource);
            _tbAgeMeasurementHeight.Bind(bindingSource);
            _tbMissingAge.Bind(bindingSource);
            _tbMissingAgeLab.Bind(bindingSource);
            _tbMicroscopeAge.Bind(bindingSource);
            _tbProratedLength.Bind(bindingSource);
            _tbBoringAge.Bind(bindingSource);

            // The six sample-type checkboxes are bound like the text boxes. Their click handlers
            // are attached separately, in OnLoad.
            _ckIsTopHeightTree.Bind(bindingSource);
            _ckIsVeteran.Bind(bindingSource);
            _ckIsLeadingSpeciesTree.Bind(bindingSource);
            _ckIsSecondSpeciesTree.Bind(bindingSource);
            _cKIsOtherTree.Bind(bindingSource);
            _ckIsExtraTree.Bind(bindingSource);

            // The out-of-plot warning is bound to Visible, so it appears only for trees the data
            // marks as outside the plot.
            _lblIsOutOfPlot.Bind("Visible", bindingSource);

            // The age-measure code button and the three suitability code buttons use the same
            // binding source as the fields above.
            _btnAgeMeasure.Bind(bindingSource);
            _btnIsSuitableForSiteIndex.Bind(bindingSource);
            _btnIsSuitableForHeight.Bind(bindingSource);
            _btnIsSuitableForAge.Bind(bindingSource);
        }
        #endregion Bind to Source

        #region Override
        /// <summary>
        /// This is called when the controller is first loaded for the first time.
        /// </summary>
        protected override void Initialize()
        {
            // Base initialization runs first, and the child controls are built after it.
            base.Initialize();

            InitializeComponent();
        }

        /// <summary>
        /// Called when the control key and the f5 key is pressed together.
        /// </summary>
        /// <returns><c>true</c> if the key was handled otherwise we will check the base.</returns>
        protected override bool OnCtrlF5()
        {
            // Ctrl+F5 leaves this view for the tree list. Returning true stops any further
            // handling of the key.
            SwitchToTreeView();
            return true;
        }

        /// <summary>
        /// Called when the enter key is pressed.
        /// </summary>
        /// <returns><c>true</c> if the key was handled otherwise we will check the base.</returns>
        protected override bool OnEnterKey()
        {
            // The calculators open only when the base class did not handle Enter. Each opens only
            // while its own box has focus.
            var result = base.OnEnterKey();

            // if the base didn't handle it.
            if (!result)
            {
                // if we are on the total height then pop up the calculator.
                if (_tbTotalHeight.Focused)
                {
                    // The height calculator is shown, but no result is read from it here. Enter
                    // still counts as handled whatever the dialog returns.
                    Show<HeightCalcDlg>();
                    result = true;
                }
                // if we are on the distance then pop up the calculator.
                if (_tbDistance.Focused)
                {
                    // The slope calculator is opened in horizontal-only mode, and only its
                    // horizontal distance is used.
                    var dlg = Injector.Resolve<SlopeDistanceCalcDlg>(Injector.IsParameter(true, "onlyHorizontalCalculation"));

                    // The distance box is left untouched unless the dialog closes with OK.
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The as cast yields null when Value holds some other type, and the check
                        // below treats that the same as no result.
                        var slopeHorizontalDistance = dlg.Value as SYDAFEN.Common.ViewModel.Model.Utility.SlopeHorizontalDistance;

                        // The box keeps its old text when the dialog gives no result or no
                        // horizontal distance.
                        if (slopeHorizontalDistance != null && slopeHorizontalDistance.HorizontalDistance != null)
                        {
                            // The ?? 0f only unwraps the nullable. The null case was already ruled
                            // out by the check above.
                            var horizontalDistance = slopeHorizontalDistance.HorizontalDistance ?? 0f;
                            // A horizontal distance of 0.001 or less clears the box instead of
                            // writing a number. For example, 0.0004 gives an empty field, while
                            // 12.35 is written with the distance field's metadata format.
                            _tbDistance.Text = horizontalDistance > 0.001f ? horizontalDistance.ToString(_tbDistance.Metadata.Format) : string.Empty;
                        }
                    }
                }
            }
            // Returns true when a calculator box had focus, even if its dialog was cancelled.
            // Otherwise it passes on whatever the base returned, which is false when no box had
            // focus.
            return result;
        }

        /// <summary>
        /// Called when escape is pressed.
        /// </summary>
        /// <returns><c>true</c> if the key was handled otherwise we will check the base.</returns>
        protected override bool OnEsc()
        {
            // Site tree candidate selection is switched off before the prompt, so it stays off
            // even when the user answers No.
            _Global.SelectingSiteTreeCandidates = false;

            if (Msg.YN("Do you want to exit to the Home screen?\r\nTap 'No' then press F5 to return to the tree list."))
            {
                // The value the base handler returns is ignored, since Esc is reported as handled
                // in both branches.
                base.OnEsc();
            }

            // Esc always counts as handled. The base handler runs only after the user confirms
            // leaving for Home.
            return true;
        }

        /// <summary>
        /// Called when the f5 key is pressed.
        /// </summary>
        /// <returns><c>true</c> if the key was handled otherwise we will check the base.</returns>
        protected override bool OnF5()
        {
            // F5 opens the tree details view for the current tree.
            ViewManager.Select(DynamicView(_ViewMetadataProvider.ViewType("Tree Details"), "Tree Details", CurrentTree.Id, typeof(TreeDetailVm)));

            // F5 always reports handled, and ShowCommandForm relies on this when it forwards its
            // F5 action here.
            return true;
        }

        /// <summary>
        /// Called when the control first loads.  Make sure to call the base OnLoad.  The base binds any properties of type<see cref="ICommand"/> to the corresponding control of type <see cref="ICommandButton"/> (they must have the same name).
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            // PreOnLoad and PostOnLoad bracket the whole load sequence, so anything they do runs
            // before the base load and after the handlers are attached.
            PreOnLoad();

            // The base OnLoad binds command properties to command buttons before the data is bound
            // here.
            base.OnLoad(sender, e);

            // Bind the data, metadata and events.
            BindSource();

            // Read-only is set after binding so it applies to the controls as bound to the current
            // tree.
            ReadOnly = CurrentTree.IsReadOnly;

            // Subscribe to events.
            EnableSampleTypeOptions();

            // The click handlers are attached once, here. Rebinding after a tree switch does not
            // attach them again.
            _ckIsExtraTree.Click += SampleTypeCheckboxClick;
            _ckIsLeadingSpeciesTree.Click += SampleTypeCheckboxClick;
            _cKIsOtherTree.Click += SampleTypeCheckboxClick;
            _ckIsSecondSpeciesTree.Click += SampleTypeCheckboxClick;
            _ckIsTopHeightTree.Click += SampleTypeCheckboxClick;
            _ckIsVeteran.Click += SampleTypeCheckboxClick;

            // Runs after binding, read-only state, option visibility and click handlers are all in
            // place.
            PostOnLoad();
        }
        
        /// <summary>
        /// Shows the tooltip the checkbox.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SampleTypeCheckboxClick(object sender, EventArgs e)
        {
            (sender as SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox).ShowTooltip();
        }

        /// <summary>
        /// Enables the sample type options.
        /// </summary>
        private void EnableSampleTypeOptions()
        {
            // Auxiliary-plot trees hide and disable the Other, Second-species and Top-height
            // options. Only Leading, Extra and Veteran remain available to them.
            var isAux = CurrentTree.PlotMeasurementType.IsAuxiliaryTreePlotMeasurement();

            // based off current type hide/show other options
            _cKIsOtherTree.Visible = _ckIsSecondSpeciesTree.Visible = _ckIsTopHeightTree.Visible = !isAux;

            // Enabled is set for the three hidden options as well, so a hidden option is also
            // disabled.
            _cKIsOtherTree.Enabled = _ckIsTopHeightTree.Enabled = !isAux;

            _ckIsSecondSpeciesTree.Enabled = !isAux;
        }

        /// <summary>
        /// Gives each label, box, checkbox and code button its entry from the site tree view
        /// metadata.
        /// </summary>
        protected override void SetMetadata()
        {
            // The base SetMetadata runs before _Metadata is read and cast below.
            base.SetMetadata();

            // The cast throws unless this view's metadata is SiteTreeViewMetadata.
            var view = (SiteTreeViewMetadata)_Metadata;

            // Each label and its box get the same metadata entry, so their captions and rules stay
            // paired.
            _lblDbh.SetMetadata(view.Diameter);
            _tbDbh.SetMetadata(view.Diameter);
            _lblTaggingSect.SetMetadata(view.TaggingSectorNumber);
            _tbTaggingSect.SetMetadata(view.TaggingSectorNumber);

            // The checkboxes have no separate labels, so each one takes its metadata entry on its
            // own.
            _ckIsTopHeightTree.SetMetadata(view.IsTopHeightTree);
            _ckIsVeteran.SetMetadata(view.IsVeteran);
            _ckIsLeadingSpeciesTree.SetMetadata(view.IsLeadingSpeciesTree);
            _ckIsSecondSpeciesTree.SetMetadata(view.IsSecondSpeciesTree);
            _cKIsOtherTree.SetMetadata(view.IsOtherTree);
            _ckIsExtraTree.SetMetadata(view.IsExtraTree);

            // The out-of-plot label has no partner box. Its visibility comes from the Visible
            // binding in BindSource.
            _lblIsOutOfPlot.SetMetadata(view.IsOutOfPlot);
            _tbTreeNumber.SetMetadata(view.Number);
            _lblTreeNumber.SetMetadata(view.Number);
            _lblSpecies.SetMetadata(view.Species);
            _tbSpecies.SetMetadata(view.Species);
            _tbCrownClass.SetMetadata(view.CrownClass);
            _lblCrownClass.SetMetadata(view.CrownClass);

            // Each suitability code button is paired with its caption label, using the same entry
            // for both.
            _lblIsSuitableForSiteIndex.SetMetadata(view.IsSuitableForSite);
            _btnIsSuitableForSiteIndex.SetMetadata(view.IsSuitableForSite);
            _lblAzimuth.SetMetadata(view.Azimuth);
            _tbAzimuth.SetMetadata(view.Azimuth);
            _lblDistance.SetMetadata(view.Distance);
            _tbDistance.SetMetadata(view.Distance);
            _lblBoringDiameter.SetMetadata(view.DiameterAtBoringHeight);
            _tbDiameterAtBoringHeight.SetMetadata(view.DiameterAtBoringHeight);
            _lblTotalHeight.SetMetadata(view.TotalHeight);
            _tbTotalHeight.SetMetadata(view.TotalHeight);

            _lblIsSuitableForHeight.SetMetadata(view.IsSuitableForHeight);
            _btnIsSuitableForHeight.SetMetadata(view.IsSuitableForHeight);
            _lblAgeMeasurementHeight.SetMetadata(view.AgeMeasurementHeight);
            _tbAgeMeasurementHeight.SetMetadata(view.AgeMeasurementHeight);
            _lblAgeMeasure.SetMetadata(view.AgeMeasure);
            _btnAgeMeasure.SetMetadata(view.AgeMeasure);

            _lblMicroscopeAge.SetMetadata(view.MicroscopeAge);
            _tbMicroscopeAge.SetMetadata(view.MicroscopeAge);

            _lbMissingAge.SetMetadata(view.AgeCoreMissedYears);
            _tbMissingAge.SetMetadata(view.AgeCoreMissedYears);

            _lbMissingAgeLab.SetMetadata(view.AgeCoreMissedYearsLab);
            _tbMissingAgeLab.SetMetadata(view.AgeCoreMissedYearsLab);

            _lblProratedLength.SetMetadata(view.ProratedLength);
            _tbProratedLength.SetMetadata(view.ProratedLength);
            
            _lblIsSuitableForAge.SetMetadata(view.IsSuitableForAge);
            _btnIsSuitableForAge.SetMetadata(view.IsSuitableForAge);
            _lblBoringAge.SetMetadata(view.BoringAge);
            _tbBoringAge.SetMetadata(view.BoringAge);
            _lblIsOutOfPlot.SetMetadata(view.IsOutOfPlot);
        }

        /// <summary>
        /// Shows the command form.
        /// </summary>
        /// <param name="handled">if set to <c>true</c> [handled].</param>
        /// <param name="status">The status.</param>
        /// <returns>The command action.</returns>
        protected override SYDAFEN.Common.UI.Forms.Command.CommandAction ShowCommandForm(out bool handled, SYDAFEN.Common.UI.Controller.Core.CommandFormStatus status = null)
        {
            // The base command form handles the shared actions first. The switch below runs only
            // for actions it leaves unhandled, and the action is returned in every case.
            var action = base.ShowCommandForm(out handled, status);

            if (!handled)
            {
                switch (action)
                {
                    // Note and State break without setting handled, so the caller sees them as
                    // unhandled.
                    case SYDAFEN.Common.UI.Forms.Command.CommandAction.Note:
                    case SYDAFEN.Common.UI.Forms.Command.CommandAction.State:
                        break;
                    // The current tree's read-only flag is passed to the dialog as its isReadOnly
                    // parameter.
                    case SYDAFEN.Common.UI.Forms.Command.CommandAction.LeadingSpecies:
                        var dlg = Show<SYDAFEN.BaseStation.UI.Dialogs.Tool.CmiLeadingSpeciesListDlg>(Injector.IsParameter(CurrentTree.IsReadOnly, "isReadOnly"));

                        // The view switches only when the dialog returns OK with a tree other than
                        // the current one. Cancelling, or picking the same tree, leaves the
                        // bindings alone.
                        if (dlg.DialogResult == DialogResult.OK && CurrentTree.Id != dlg.SelectedTreeMeasurementInstanceId )
                        {
                            // OnlyShowSiteTrees is false only while the chosen tree is looked up.
                            // Its earlier value is restored afterwards, so the setting is
                            // unchanged once the switch is done.
                            var onlyShowSiteTrees = _Global.OnlyShowSiteTrees;
                            _Global.OnlyShowSiteTrees = false;
                            // First picks the chosen tree. The setter then replaces
                            // _Global.TreeDetail only when the Id differs, which the condition
                            // above has already ensured.
                            CurrentTree = TreeDetails.First(td => td.Id == dlg.SelectedTreeMeasurementInstanceId);
                            _Global.OnlyShowSiteTrees = onlyShowSiteTrees;

                            // Rebinding is posted to the message queue so it runs after this
                            // command handling returns. It rebuilds the binding source for the new
                            // tree and reapplies the visibility rules for its plot type.
                            BeginInvoke(new Action(() =>
                            {
                                EnableSampleTypeOptions();
                                BindSource();
                            }));
                        }


                        // This case counts as handled whatever the dialog result, so the command
                        // goes no further.
                        handled = true;
                        break;
                    // F2, F3, F8 and F9 are forwarded to the matching key handler, and handled
                    // takes whatever that handler returns.
                    case SYDAFEN.Common.UI.Forms.Command.CommandAction.F2:
                        handled = OnF2();
                        break;
                    case SYDAFEN.Common.UI.Forms.Command.CommandAction.F3:
                        handled = OnF3();
                        break;
                    // The F5 action reuses OnF5, which always returns true, so this action always
                    // ends up handled.
                    case SYDAFEN.Common.UI.Forms.Command.CommandAction.F5:
                        handled = OnF5();
                        break;
                    case SYDAFEN.Common.UI.Forms.Command.CommandAction.Detail:
                        handled = true;
                        // Detail switches to the notes view for this tree, passing its Id and type
                        // name as the instance.
                        ViewManager.SwitchToView<CtrlTreeNotes>(Injector.IsParameter(CurrentTree.Id, "instanceId"), Injector.IsParameter(typeof(TreeDetailVm).Name, "instanceType"));
                        break;
                    case SYDAFEN.Common.UI.Forms.Command.CommandAction.F8:
                        handled = OnF8();
                        break;
                    case SYDAFEN.Common.UI.Forms.Command.CommandAction.F9:
                        handled = OnF9();
                        break;
                    // Any other action stays unhandled and is simply returned to the caller.
                    default:
                        break;
                }
            }

            return action;
        }

        #endregion Override

        /// <summary>
        /// Switches to tree view.
        /// </summary>
        private void SwitchToTreeView()
        {
            // Ctrl+F5 opens the tree list with the current tree's Id, which the Esc prompt tells
            // users to use instead of leaving.
            ViewManager.Select(DynamicView(_ViewMetadataProvider.ViewType("Tree Details List"), "Tree Details List", CurrentTree.Id, typeof(TreeDetailVm)));
        }

        #region Form Generated Code
        private readonly System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.Control and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal always runs, whether or not there are components to release.
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is a design method.
        /// </summary>
        private void InitializeComponent()
        {
            this._ckIsVeteran = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._lbMissingAge = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbMissingAge = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbDbh = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblDbh = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbTaggingSect = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTaggingSect = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbDistance = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblDistance = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnAgeMeasure = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._tbCrownClass = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblIsOutOfPlot = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnIsSuitableForSiteIndex = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._lblIsSuitableForSiteIndex = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbBoringAge = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblBoringAge = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblMicroscopeAge = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblAgeMeasure = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblAgeMeasurementHeight = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblIsSuitableForAge = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._ckIsExtraTree = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._cKIsOtherTree = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._ckIsSecondSpeciesTree = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._ckIsLeadingSpeciesTree = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._ckIsTopHeightTree = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._lblCrownClass = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbAgeMeasurementHeight = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblSpecies = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbAzimuth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblAzimuth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnIsSuitableForAge = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnIsSuitableForHeight = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._tbProratedLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTotalHeight = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblIsSuitableForHeight = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbMicroscopeAge = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbDiameterAtBoringHeight = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblProratedLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblBoringDiameter = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbTotalHeight = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbSpecies = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbTreeNumber = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTreeNumber = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblHorizontalDistance = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lbMissingAgeLab = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbMissingAgeLab = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.SuspendLayout();
            // 
            // _ckIsVeteran
            // 
            this._ckIsVeteran.AllowFocus = true;
            this._ckIsVeteran.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ckIsVeteran.Location = new System.Drawing.Point(539, 37);
            this._ckIsVeteran.Margin = new System.Windows.Forms.Padding(4);
            this._ckIsVeteran.Name = "_ckIsVeteran";
            this._ckIsVeteran.Size = new System.Drawing.Size(73, 41);
            this._ckIsVeteran.TabIndex = 5;
            this._ckIsVeteran.Tag = "siteextraflag";
            this._ckIsVeteran.Text = "V";
            // 
            // _lbMissingAge
            // 
            this._lbMissingAge.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbMissingAge.Location = new System.Drawing.Point(385, 316);
            this._lbMissingAge.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lbMissingAge.Name = "_lbMissingAge";
            this._lbMissingAge.Size = new System.Drawing.Size(103, 47);
            this._lbMissingAge.TabIndex = 134;
            this._lbMissingAge.Text = "Missing Years";
            this._lbMissingAge.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // _tbMissingAge
            // 
            this._tbMissingAge.AllowFocus = true;
            this._tbMissingAge.BackColor = System.Drawing.SystemColors.Window;
            this._tbMissingAge.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbMissingAge.Location = new System.Drawing.Point(416, 374);
            this._tbMissingAge.Margin = new System.Windows.Forms.Padding(4);
            this._tbMissingAge.MaxLength = 3;
            this._tbMissingAge.Name = "_tbMissingAge";
            this._tbMissingAge.Size = new System.Drawing.Size(43, 27);
            this._tbMissingAge.TabIndex = 23;
            this._tbMissingAge.Tag = "borehtage";
            this._tbMissingAge.Text = "1234";
            // 
            // _tbDbh
            // 
            this._tbDbh.AllowFocus = true;
            this._tbDbh.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbDbh.Location = new System.Drawing.Point(51, 255);
            this._tbDbh.Margin = new System.Windows.Forms.Padding(4);
            this._tbDbh.MaxLength = 4;
            this._tbDbh.Name = "_tbDbh";
            this._tbDbh.Size = new System.Drawing.Size(47, 27);
            this._tbDbh.TabIndex = 13;
            this._tbDbh.Tag = "boringdiam";
            this._tbDbh.Text = "45.6";
            // 
            // _lblDbh
            // 
            this._lblDbh.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDbh.Location = new System.Drawing.Point(36, 221);
            this._lblDbh.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblDbh.Name = "_lblDbh";
            this._lblDbh.Size = new System.Drawing.Size(71, 21);
            this._lblDbh.TabIndex = 132;
            this._lblDbh.Text = "DBH";
            this._lblDbh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbTaggingSect
            // 
            this._tbTaggingSect.AllowFocus = true;
            this._tbTaggingSect.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbTaggingSect.Location = new System.Drawing.Point(367, 141);
            this._tbTaggingSect.Margin = new System.Windows.Forms.Padding(4);
            this._tbTaggingSect.MaxLength = 3;
            this._tbTaggingSect.Name = "_tbTaggingSect";
            this._tbTaggingSect.Size = new System.Drawing.Size(47, 27);
            this._tbTaggingSect.TabIndex = 10;
            this._tbTaggingSect.Tag = "treenumber";
            this._tbTaggingSect.Text = "14";
            // 
            // _lblTaggingSect
            // 
            this._lblTaggingSect.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTaggingSect.Location = new System.Drawing.Point(348, 92);
            this._lblTaggingSect.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblTaggingSect.Name = "_lblTaggingSect";
            this._lblTaggingSect.Size = new System.Drawing.Size(83, 43);
            this._lblTaggingSect.TabIndex = 114;
            this._lblTaggingSect.Text = "Tagging Sect.";
            this._lblTaggingSect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbDistance
            // 
            this._tbDistance.AllowFocus = true;
            this._tbDistance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbDistance.Location = new System.Drawing.Point(545, 141);
            this._tbDistance.Margin = new System.Windows.Forms.Padding(4);
            this._tbDistance.MaxLength = 3;
            this._tbDistance.Name = "_tbDistance";
            this._tbDistance.Size = new System.Drawing.Size(56, 27);
            this._tbDistance.TabIndex = 12;
            this._tbDistance.Tag = "distance";
            this._tbDistance.Text = "10.1";
            // 
            // _lblDistance
            // 
            this._lblDistance.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDistance.Location = new System.Drawing.Point(537, 108);
            this._lblDistance.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblDistance.Name = "_lblDistance";
            this._lblDistance.Size = new System.Drawing.Size(89, 27);
            this._lblDistance.TabIndex = 111;
            this._lblDistance.Text = "Distance";
            // 
            // _btnAgeMeasure
            // 
            this._btnAgeMeasure.AllowFocus = true;
            this._btnAgeMeasure.Codes = null;
            this._btnAgeMeasure.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnAgeMeasure.Location = new System.Drawing.Point(103, 373);
            this._btnAgeMeasure.Margin = new System.Windows.Forms.Padding(4);
            this._btnAgeMeasure.Name = "_btnAgeMeasure";
            this._btnAgeMeasure.Size = new System.Drawing.Size(99, 28);
            this._btnAgeMeasure.TabIndex = 20;
            // 
            // _tbCrownClass
            // 
            this._tbCrownClass.AllowFocus = true;
            this._tbCrownClass.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbCrownClass.Location = new System.Drawing.Point(277, 141);
            this._tbCrownClass.Margin = new System.Windows.Forms.Padding(4);
            this._tbCrownClass.MaxLength = 4;
            this._tbCrownClass.Name = "_tbCrownClass";
            this._tbCrownClass.Size = new System.Drawing.Size(45, 27);
            this._tbCrownClass.TabIndex = 9;
            this._tbCrownClass.TabStop = false;
            this._tbCrownClass.Tag = "crownclass";
            this._tbCrownClass.Text = "D";
            // 
            // _lblIsOutOfPlot
            // 
            this._lblIsOutOfPlot.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblIsOutOfPlot.ForeColor = System.Drawing.Color.Red;
            this._lblIsOutOfPlot.Location = new System.Drawing.Point(319, 6);
            this._lblIsOutOfPlot.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblIsOutOfPlot.Name = "_lblIsOutOfPlot";
            this._lblIsOutOfPlot.Size = new System.Drawing.Size(185, 22);
            this._lblIsOutOfPlot.TabIndex = 69;
            this._lblIsOutOfPlot.Text = "TREE IS OUT OF PLOT";
            this._lblIsOutOfPlot.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _btnIsSuitableForSiteIndex
            // 
            this._btnIsSuitableForSiteIndex.AllowFocus = true;
            this._btnIsSuitableForSiteIndex.Codes = null;
            this._btnIsSuitableForSiteIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this._btnIsSuitableForSiteIndex.Location = new System.Drawing.Point(576, 254);
            this._btnIsSuitableForSiteIndex.Margin = new System.Windows.Forms.Padding(4);
            this._btnIsSuitableForSiteIndex.Name = "_btnIsSuitableForSiteIndex";
            this._btnIsSuitableForSiteIndex.Size = new System.Drawing.Size(61, 28);
            this._btnIsSuitableForSiteIndex.TabIndex = 19;
            this._btnIsSuitableForSiteIndex.Tag = "sitesuitsi";
            this._btnIsSuitableForSiteIndex.Text = "?";
            // 
            // _lblIsSuitableForSiteIndex
            // 
            this._lblIsSuitableForSiteIndex.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblIsSuitableForSiteIndex.Location = new System.Drawing.Point(566, 198);
            this._lblIsSuitableForSiteIndex.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblIsSuitableForSiteIndex.Name = "_lblIsSuitableForSiteIndex";
            this._lblIsSuitableForSiteIndex.Size = new System.Drawing.Size(84, 44);
            this._lblIsSuitableForSiteIndex.TabIndex = 71;
            this._lblIsSuitableForSiteIndex.Text = "Suitable for SI?";
            this._lblIsSuitableForSiteIndex.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbBoringAge
            // 
            this._tbBoringAge.AllowFocus = true;
            this._tbBoringAge.BackColor = System.Drawing.SystemColors.Window;
            this._tbBoringAge.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbBoringAge.Location = new System.Drawing.Point(324, 374);
            this._tbBoringAge.Margin = new System.Windows.Forms.Padding(4);
            this._tbBoringAge.MaxLength = 3;
            this._tbBoringAge.Name = "_tbBoringAge";
            this._tbBoringAge.Size = new System.Drawing.Size(55, 27);
            this._tbBoringAge.TabIndex = 22;
            this._tbBoringAge.Tag = "borehtage";
            this._tbBoringAge.Text = "1234";
            // 
            // _lblBoringAge
            // 
            this._lblBoringAge.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblBoringAge.Location = new System.Drawing.Point(322, 316);
            this._lblBoringAge.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBoringAge.Name = "_lblBoringAge";
            this._lblBoringAge.Size = new System.Drawing.Size(57, 47);
            this._lblBoringAge.TabIndex = 85;
            this._lblBoringAge.Text = "Field Age";
            this._lblBoringAge.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblMicroscopeAge
            // 
            this._lblMicroscopeAge.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblMicroscopeAge.Location = new System.Drawing.Point(484, 316);
            this._lblMicroscopeAge.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblMicroscopeAge.Name = "_lblMicroscopeAge";
            this._lblMicroscopeAge.Size = new System.Drawing.Size(74, 47);
            this._lblMicroscopeAge.TabIndex = 91;
            this._lblMicroscopeAge.Text = "Office Age";
            this._lblMicroscopeAge.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblAgeMeasure
            // 
            this._lblAgeMeasure.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAgeMeasure.Location = new System.Drawing.Point(113, 316);
            this._lblAgeMeasure.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblAgeMeasure.Name = "_lblAgeMeasure";
            this._lblAgeMeasure.Size = new System.Drawing.Size(84, 47);
            this._lblAgeMeasure.TabIndex = 92;
            this._lblAgeMeasure.Text = "Measure Code";
            this._lblAgeMeasure.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblAgeMeasurementHeight
            // 
            this._lblAgeMeasurementHeight.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAgeMeasurementHeight.Location = new System.Drawing.Point(216, 192);
            this._lblAgeMeasurementHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblAgeMeasurementHeight.Name = "_lblAgeMeasurementHeight";
            this._lblAgeMeasurementHeight.Size = new System.Drawing.Size(65, 50);
            this._lblAgeMeasurementHeight.TabIndex = 93;
            this._lblAgeMeasurementHeight.Text = "Bored Height";
            // 
            // _lblIsSuitableForAge
            // 
            this._lblIsSuitableForAge.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblIsSuitableForAge.Location = new System.Drawing.Point(475, 198);
            this._lblIsSuitableForAge.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblIsSuitableForAge.Name = "_lblIsSuitableForAge";
            this._lblIsSuitableForAge.Size = new System.Drawing.Size(83, 44);
            this._lblIsSuitableForAge.TabIndex = 95;
            this._lblIsSuitableForAge.Text = "Suitable for Age?";
            // 
            // _ckIsExtraTree
            // 
            this._ckIsExtraTree.AllowFocus = true;
            this._ckIsExtraTree.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ckIsExtraTree.Location = new System.Drawing.Point(443, 37);
            this._ckIsExtraTree.Margin = new System.Windows.Forms.Padding(4);
            this._ckIsExtraTree.Name = "_ckIsExtraTree";
            this._ckIsExtraTree.Size = new System.Drawing.Size(73, 41);
            this._ckIsExtraTree.TabIndex = 4;
            this._ckIsExtraTree.Tag = "siteextraflag";
            this._ckIsExtraTree.Text = "X";
            // 
            // _cKIsOtherTree
            // 
            this._cKIsOtherTree.AllowFocus = true;
            this._cKIsOtherTree.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cKIsOtherTree.Location = new System.Drawing.Point(347, 37);
            this._cKIsOtherTree.Margin = new System.Windows.Forms.Padding(4);
            this._cKIsOtherTree.Name = "_cKIsOtherTree";
            this._cKIsOtherTree.Size = new System.Drawing.Size(73, 41);
            this._cKIsOtherTree.TabIndex = 3;
            this._cKIsOtherTree.Tag = "siteotherflag";
            this._cKIsOtherTree.Text = "O";
            // 
            // _ckIsSecondSpeciesTree
            // 
            this._ckIsSecondSpeciesTree.AllowFocus = true;
            this._ckIsSecondSpeciesTree.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ckIsSecondSpeciesTree.Location = new System.Drawing.Point(251, 37);
            this._ckIsSecondSpeciesTree.Margin = new System.Windows.Forms.Padding(4);
            this._ckIsSecondSpeciesTree.Name = "_ckIsSecondSpeciesTree";
            this._ckIsSecondSpeciesTree.Size = new System.Drawing.Size(73, 41);
            this._ckIsSecondSpeciesTree.TabIndex = 2;
            this._ckIsSecondSpeciesTree.Tag = "sitesecondflag";
            this._ckIsSecondSpeciesTree.Text = "S";
            // 
            // _ckIsLeadingSpeciesTree
            // 
            this._ckIsLeadingSpeciesTree.AllowFocus = true;
            this._ckIsLeadingSpeciesTree.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ckIsLeadingSpeciesTree.Location = new System.Drawing.Point(155, 37);
            this._ckIsLeadingSpeciesTree.Margin = new System.Windows.Forms.Padding(4);
            this._ckIsLeadingSpeciesTree.Name = "_ckIsLeadingSpeciesTree";
            this._ckIsLeadingSpeciesTree.Size = new System.Drawing.Size(73, 41);
            this._ckIsLeadingSpeciesTree.TabIndex = 1;
            this._ckIsLeadingSpeciesTree.Tag = "siteleadflag";
            this._ckIsLeadingSpeciesTree.Text = "L";
            // 
            // _ckIsTopHeightTree
            // 
            this._ckIsTopHeightTree.AllowFocus = true;
            this._ckIsTopHeightTree.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ckIsTopHeightTree.Location = new System.Drawing.Point(59, 37);
            this._ckIsTopHeightTree.Margin = new System.Windows.Forms.Padding(4);
            this._ckIsTopHeightTree.Name = "_ckIsTopHeightTree";
            this._ckIsTopHeightTree.Size = new System.Drawing.Size(73, 41);
            this._ckIsTopHeightTree.TabIndex = 0;
            this._ckIsTopHeightTree.Tag = "sitetopflag";
            this._ckIsTopHeightTree.Text = "T";
            // 
            // _lblCrownClass
            // 
            this._lblCrownClass.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCrownClass.Location = new System.Drawing.Point(260, 92);
            this._lblCrownClass.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblCrownClass.Name = "_lblCrownClass";
            this._lblCrownClass.Size = new System.Drawing.Size(80, 43);
            this._lblCrownClass.TabIndex = 96;
            this._lblCrownClass.Text = "Crown Class";
            this._lblCrownClass.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbAgeMeasurementHeight
            // 
            this._tbAgeMeasurementHeight.AllowFocus = true;
            this._tbAgeMeasurementHeight.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbAgeMeasurementHeight.Location = new System.Drawing.Point(220, 255);
            this._tbAgeMeasurementHeight.Margin = new System.Windows.Forms.Padding(4);
            this._tbAgeMeasurementHeight.MaxLength = 3;
            this._tbAgeMeasurementHeight.Name = "_tbAgeMeasurementHeight";
            this._tbAgeMeasurementHeight.Size = new System.Drawing.Size(47, 27);
            this._tbAgeMeasurementHeight.TabIndex = 15;
            this._tbAgeMeasurementHeight.Tag = "boredheight";
            this._tbAgeMeasurementHeight.Text = "5.2";
            // 
            // _lblSpecies
            // 
            this._lblSpecies.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSpecies.Location = new System.Drawing.Point(188, 108);
            this._lblSpecies.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblSpecies.Name = "_lblSpecies";
            this._lblSpecies.Size = new System.Drawing.Size(71, 27);
            this._lblSpecies.TabIndex = 98;
            this._lblSpecies.Text = "Species";
            // 
            // _tbAzimuth
            // 
            this._tbAzimuth.AllowFocus = true;
            this._tbAzimuth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbAzimuth.Location = new System.Drawing.Point(465, 141);
            this._tbAzimuth.Margin = new System.Windows.Forms.Padding(4);
            this._tbAzimuth.MaxLength = 3;
            this._tbAzimuth.Name = "_tbAzimuth";
            this._tbAzimuth.Size = new System.Drawing.Size(47, 27);
            this._tbAzimuth.TabIndex = 11;
            this._tbAzimuth.Tag = "stemazimuth";
            this._tbAzimuth.Text = "240";
            // 
            // _lblAzimuth
            // 
            this._lblAzimuth.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAzimuth.Location = new System.Drawing.Point(449, 108);
            this._lblAzimuth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblAzimuth.Name = "_lblAzimuth";
            this._lblAzimuth.Size = new System.Drawing.Size(89, 27);
            this._lblAzimuth.TabIndex = 100;
            this._lblAzimuth.Text = "Azimuth";
            // 
            // _btnIsSuitableForAge
            // 
            this._btnIsSuitableForAge.AllowFocus = true;
            this._btnIsSuitableForAge.Codes = null;
            this._btnIsSuitableForAge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnIsSuitableForAge.Location = new System.Drawing.Point(484, 254);
            this._btnIsSuitableForAge.Margin = new System.Windows.Forms.Padding(4);
            this._btnIsSuitableForAge.Name = "_btnIsSuitableForAge";
            this._btnIsSuitableForAge.Size = new System.Drawing.Size(61, 28);
            this._btnIsSuitableForAge.TabIndex = 18;
            this._btnIsSuitableForAge.Tag = "sitesuitage";
            this._btnIsSuitableForAge.Text = "?";
            // 
            // _btnIsSuitableForHeight
            // 
            this._btnIsSuitableForHeight.AllowFocus = true;
            this._btnIsSuitableForHeight.Codes = null;
            this._btnIsSuitableForHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnIsSuitableForHeight.Location = new System.Drawing.Point(385, 254);
            this._btnIsSuitableForHeight.Margin = new System.Windows.Forms.Padding(4);
            this._btnIsSuitableForHeight.Name = "_btnIsSuitableForHeight";
            this._btnIsSuitableForHeight.Size = new System.Drawing.Size(61, 28);
            this._btnIsSuitableForHeight.TabIndex = 17;
            this._btnIsSuitableForHeight.Tag = "sitesuitheight";
            this._btnIsSuitableForHeight.Text = "?";
            // 
            // _tbProratedLength
            // 
            this._tbProratedLength.AllowFocus = true;
            this._tbProratedLength.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbProratedLength.Location = new System.Drawing.Point(224, 374);
            this._tbProratedLength.Margin = new System.Windows.Forms.Padding(4);
            this._tbProratedLength.MaxLength = 1;
            this._tbProratedLength.Name = "_tbProratedLength";
            this._tbProratedLength.Size = new System.Drawing.Size(64, 27);
            this._tbProratedLength.TabIndex = 21;
            this._tbProratedLength.Tag = "proratelen";
            this._tbProratedLength.Text = "123.4";
            this._tbProratedLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _lblTotalHeight
            // 
            this._lblTotalHeight.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTotalHeight.Location = new System.Drawing.Point(300, 221);
            this._lblTotalHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblTotalHeight.Name = "_lblTotalHeight";
            this._lblTotalHeight.Size = new System.Drawing.Size(71, 21);
            this._lblTotalHeight.TabIndex = 104;
            this._lblTotalHeight.Text = "Length";
            // 
            // _lblIsSuitableForHeight
            // 
            this._lblIsSuitableForHeight.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblIsSuitableForHeight.Location = new System.Drawing.Point(381, 195);
            this._lblIsSuitableForHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblIsSuitableForHeight.Name = "_lblIsSuitableForHeight";
            this._lblIsSuitableForHeight.Size = new System.Drawing.Size(75, 47);
            this._lblIsSuitableForHeight.TabIndex = 105;
            this._lblIsSuitableForHeight.Text = "Suitable for Ht?";
            this._lblIsSuitableForHeight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbMicroscopeAge
            // 
            this._tbMicroscopeAge.AllowFocus = true;
            this._tbMicroscopeAge.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbMicroscopeAge.Location = new System.Drawing.Point(497, 374);
            this._tbMicroscopeAge.Margin = new System.Windows.Forms.Padding(4);
            this._tbMicroscopeAge.MaxLength = 3;
            this._tbMicroscopeAge.Name = "_tbMicroscopeAge";
            this._tbMicroscopeAge.Size = new System.Drawing.Size(47, 27);
            this._tbMicroscopeAge.TabIndex = 24;
            this._tbMicroscopeAge.Tag = "countedboredhtage";
            this._tbMicroscopeAge.Text = "1234";
            // 
            // _tbDiameterAtBoringHeight
            // 
            this._tbDiameterAtBoringHeight.AllowFocus = true;
            this._tbDiameterAtBoringHeight.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbDiameterAtBoringHeight.Location = new System.Drawing.Point(131, 255);
            this._tbDiameterAtBoringHeight.Margin = new System.Windows.Forms.Padding(4);
            this._tbDiameterAtBoringHeight.MaxLength = 4;
            this._tbDiameterAtBoringHeight.Name = "_tbDiameterAtBoringHeight";
            this._tbDiameterAtBoringHeight.Size = new System.Drawing.Size(41, 27);
            this._tbDiameterAtBoringHeight.TabIndex = 14;
            this._tbDiameterAtBoringHeight.Tag = "boringdiam";
            this._tbDiameterAtBoringHeight.Text = "45.6";
            // 
            // _lblProratedLength
            // 
            this._lblProratedLength.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblProratedLength.Location = new System.Drawing.Point(229, 316);
            this._lblProratedLength.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblProratedLength.Name = "_lblProratedLength";
            this._lblProratedLength.Size = new System.Drawing.Size(76, 47);
            this._lblProratedLength.TabIndex = 108;
            this._lblProratedLength.Text = "Prorate Length";
            // 
            // _lblBoringDiameter
            // 
            this._lblBoringDiameter.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblBoringDiameter.Location = new System.Drawing.Point(103, 196);
            this._lblBoringDiameter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBoringDiameter.Name = "_lblBoringDiameter";
            this._lblBoringDiameter.Size = new System.Drawing.Size(105, 46);
            this._lblBoringDiameter.TabIndex = 109;
            this._lblBoringDiameter.Text = "Boring (OB) Diam.";
            this._lblBoringDiameter.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbTotalHeight
            // 
            this._tbTotalHeight.AllowFocus = true;
            this._tbTotalHeight.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbTotalHeight.Location = new System.Drawing.Point(304, 255);
            this._tbTotalHeight.Margin = new System.Windows.Forms.Padding(4);
            this._tbTotalHeight.MaxLength = 4;
            this._tbTotalHeight.Name = "_tbTotalHeight";
            this._tbTotalHeight.Size = new System.Drawing.Size(47, 27);
            this._tbTotalHeight.TabIndex = 16;
            this._tbTotalHeight.Tag = "sitetreelength";
            this._tbTotalHeight.Text = "86.5";
            // 
            // _tbSpecies
            // 
            this._tbSpecies.AllowFocus = true;
            this._tbSpecies.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbSpecies.Location = new System.Drawing.Point(183, 141);
            this._tbSpecies.Margin = new System.Windows.Forms.Padding(4);
            this._tbSpecies.MaxLength = 4;
            this._tbSpecies.Name = "_tbSpecies";
            this._tbSpecies.Size = new System.Drawing.Size(69, 27);
            this._tbSpecies.TabIndex = 8;
            this._tbSpecies.TabStop = false;
            this._tbSpecies.Tag = "treespecies";
            this._tbSpecies.Text = "FDI";
            // 
            // _tbTreeNumber
            // 
            this._tbTreeNumber.AllowFocus = true;
            this._tbTreeNumber.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbTreeNumber.Location = new System.Drawing.Point(108, 141);
            this._tbTreeNumber.Margin = new System.Windows.Forms.Padding(4);
            this._tbTreeNumber.MaxLength = 3;
            this._tbTreeNumber.Name = "_tbTreeNumber";
            this._tbTreeNumber.Size = new System.Drawing.Size(47, 27);
            this._tbTreeNumber.TabIndex = 7;
            this._tbTreeNumber.TabStop = false;
            this._tbTreeNumber.Tag = "treenumber";
            this._tbTreeNumber.Text = "14";
            // 
            // _lblTreeNumber
            // 
            this._lblTreeNumber.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTreeNumber.Location = new System.Drawing.Point(93, 92);
            this._lblTreeNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblTreeNumber.Name = "_lblTreeNumber";
            this._lblTreeNumber.Size = new System.Drawing.Size(71, 43);
            this._lblTreeNumber.TabIndex = 110;
            this._lblTreeNumber.Text = "Tree No.";
            this._lblTreeNumber.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblHorizontalDistance
            // 
            this._lblHorizontalDistance.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblHorizontalDistance.ForeColor = System.Drawing.SystemColors.ControlText;
            this._lblHorizontalDistance.Location = new System.Drawing.Point(516, 125);
            this._lblHorizontalDistance.Name = "_lblHorizontalDistance";
            this._lblHorizontalDistance.Size = new System.Drawing.Size(60, 22);
            this._lblHorizontalDistance.TabIndex = 106;
            this._lblHorizontalDistance.Text = "Distance";
            // 
            // _lbMissingAgeLab
            // 
            this._lbMissingAgeLab.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbMissingAgeLab.Location = new System.Drawing.Point(562, 316);
            this._lbMissingAgeLab.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lbMissingAgeLab.Name = "_lbMissingAgeLab";
            this._lbMissingAgeLab.Size = new System.Drawing.Size(103, 47);
            this._lbMissingAgeLab.TabIndex = 136;
            this._lbMissingAgeLab.Text = "Lab Missing Years";
            this._lbMissingAgeLab.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // _tbMissingAgeLab
            // 
            this._tbMissingAgeLab.AllowFocus = true;
            this._tbMissingAgeLab.BackColor = System.Drawing.SystemColors.Window;
            this._tbMissingAgeLab.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbMissingAgeLab.Location = new System.Drawing.Point(588, 373);
            this._tbMissingAgeLab.Margin = new System.Windows.Forms.Padding(4);
            this._tbMissingAgeLab.MaxLength = 3;
            this._tbMissingAgeLab.Name = "_tbMissingAgeLab";
            this._tbMissingAgeLab.Size = new System.Drawing.Size(43, 27);
            this._tbMissingAgeLab.TabIndex = 25;
            this._tbMissingAgeLab.Tag = "borehtage";
            this._tbMissingAgeLab.Text = "1234";
            // 
            // CtrlSiteTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lbMissingAgeLab);
            this.Controls.Add(this._tbMissingAgeLab);
            this.Controls.Add(this._ckIsVeteran);
            this.Controls.Add(this._lbMissingAge);
            this.Controls.Add(this._tbMissingAge);
            this.Controls.Add(this._tbDbh);
            this.Controls.Add(this._lblDbh);
            this.Controls.Add(this._tbTaggingSect);
            this.Controls.Add(this._lblTaggingSect);
            this.Controls.Add(this._tbDistance);
            this.Controls.Add(this._lblDistance);
            this.Controls.Add(this._btnAgeMeasure);
            this.Controls.Add(this._tbCrownClass);
            this.Controls.Add(this._lblIsOutOfPlot);
            this.Controls.Add(this._btnIsSuitableForSiteIndex);
            this.Controls.Add(this._lblIsSuitableForSiteIndex);
            this.Controls.Add(this._tbBoringAge);
            this.Controls.Add(this._lblBoringAge);
            this.Controls.Add(this._lblMicroscopeAge);
            this.Controls.Add(this._lblAgeMeasure);
            this.Controls.Add(this._lblAgeMeasurementHeight);
            this.Controls.Add(this._lblIsSuitableForAge);
            this.Controls.Add(this._ckIsExtraTree);
            this.Controls.Add(this._cKIsOtherTree);
            this.Controls.Add(this._ckIsSecondSpeciesTree);
            this.Controls.Add(this._ckIsLeadingSpeciesTree);
            this.Controls.Add(this._ckIsTopHeightTree);
            this.Controls.Add(this._lblCrownClass);
            this.Controls.Add(this._tbAgeMeasurementHeight);
            this.Controls.Add(this._lblSpecies);
            this.Controls.Add(this._tbAzimuth);
            this.Controls.Add(this._lblAzimuth);
            this.Controls.Add(this._btnIsSuitableForAge);
            this.Controls.Add(this._btnIsSuitableForHeight);
            this.Controls.Add(this._tbProratedLength);
            this.Controls.Add(this._lblTotalHeight);
            this.Controls.Add(this._lblIsSuitableForHeight);
            this.Controls.Add(this._tbMicroscopeAge);
            this.Controls.Add(this._tbDiameterAtBoringHeight);
            this.Controls.Add(this._lblProratedLength);
            this.Controls.Add(this._lblBoringDiameter);
            this.Controls.Add(this._tbTotalHeight);
            this.Controls.Add(this._tbSpecies);
            this.Controls.Add(this._tbTreeNumber);
            this.Controls.Add(this._lblTreeNumber);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlSiteTree";
            this.Size = new System.Drawing.Size(2505, 1868);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Generated Properties
        /// <summary>
        /// These child controls are created in InitializeComponent. The label fields receive
        /// metadata in SetMetadata, and the input fields are also bound to the current tree in
        /// BindSource.
        /// </summary>
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTreeNumber;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnAgeMeasure;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnIsSuitableForAge;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnIsSuitableForHeight;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnIsSuitableForSiteIndex;
        /// <summary>
        /// The sample-type checkboxes share the SampleTypeCheckboxClick handler. The Other,
        /// Second-species and Top-height boxes are hidden and disabled for auxiliary-plot trees.
        /// </summary>
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _ckIsExtraTree;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _ckIsLeadingSpeciesTree;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _cKIsOtherTree;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _ckIsSecondSpeciesTree;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _ckIsTopHeightTree;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAgeMeasure;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAgeMeasurementHeight;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAzimuth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBoringAge;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBoringDiameter;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCrownClass;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDistance;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblHorizontalDistance;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblIsOutOfPlot;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblIsSuitableForAge;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblIsSuitableForHeight;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblMicroscopeAge;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblProratedLength;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSpecies;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTotalHeight;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbAgeMeasurementHeight;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbAzimuth;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbBoringAge;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbCrownClass;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbDiameterAtBoringHeight;
        /// <summary>
        /// When Enter is pressed here, this box receives the horizontal distance from the slope
        /// calculator.
        /// </summary>
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbDistance;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbMicroscopeAge;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbProratedLength;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSpecies;
        /// <summary>
        /// Pressing Enter while this box has focus opens the height calculator.
        /// </summary>
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTotalHeight;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTreeNumber;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTaggingSect;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTaggingSect;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblIsSuitableForSiteIndex;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbDbh;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDbh;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbMissingAge;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lbMissingAge;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _ckIsVeteran;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lbMissingAgeLab;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbMissingAgeLab;
        #endregion
    }
}
