/*
 * Shows one sample tree's measurements from a plot and lets the user edit them through
 * metadata-driven text boxes, checkboxes and code buttons. The tree lives in shared global state:
 * _InstanceId picks it, SetCurrentTree and CurrentTree load it into _Global.TreeDetail, and Reload
 * binds every control to it without recording the load as a user change. SetMetadata configures
 * each control and its label from SiteTreeViewMetadata, and OnLoad then binds the tree and hides
 * some flags for auxiliary plot measurements. Keys and the command form route to the height and
 * slope calculators, the leading-species picker, saving, and switching to the tree list or detail
 * view, where each switch saves first and then closes this form. OnSave saves the whole plot
 * measurement and flags edited trees, their plot and its cluster entry for re-validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.UI.Checkboxes;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Utility;
using SYDAFEN.Mobile.UI.Dialogs.Tool;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Common.UI.Forms;


namespace SYDAFEN.Mobile.UI.Forms.TreeDetail
{
    /// <summary>
    /// Holds no tree data in fields of its own; the selected id is the inherited _InstanceId, and
    /// the tree and its collection are read from _Global on every access.
    /// </summary>
    public class FormSiteTree : CommandedForm
    {
        #region Constructors

        /// <summary>
        /// Only the controls are created here; unlike the other constructor, no tree is resolved
        /// and no read-only state is set.
        /// </summary>
        public FormSiteTree()
        {
            InitializeComponent();
        }


        /// <summary>
        /// All services go to the base form, and this class reads them back through inherited
        /// members such as _DomainProcessor, _Global and _InstanceId. When validationResult is not
        /// null, _DomainProcessor must implement ITreeListJumpProcessor or the cast below throws.
        /// </summary>
        public FormSiteTree(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ICommandControllerProvider commandControllerProvider, SYDAFEN.Common.UI.View.ViewInfo viewInfo, ValidationResult validationResult)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, commandControllerProvider, viewInfo, validationResult)
        {
            // When the form is opened from a validation result, the pager is moved to the page
            // holding that tree before the current tree is resolved below.
            if (validationResult != null)
            {
                ((ITreeListJumpProcessor)_DomainProcessor).GotoPageForTreeValidationId(validationResult.InstanceId);
            }


            // With a null _InstanceId, the tree already in _Global is kept and its id is adopted,
            // so the form still opens on a tree.
            SetCurrentTree(_InstanceId);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Makes the given tree current in the global state. With a null id, the tree already held
        /// globally is kept, and its id is adopted. If both are null, _InstanceId is left unchanged
        /// and CurrentTree loads from it. ReadOnly always follows the resolved tree.
        /// </summary>
        public void SetCurrentTree(Guid? instanceId)
        {
            if (instanceId != null)
            {
                // The global is updated before _InstanceId so that CurrentTree, read below,
                // returns the newly chosen tree and does not lazily reload an old one.
                _Global.SetTreeDetail(instanceId.Value);
                _InstanceId = instanceId;
            }
            else if (_Global.TreeDetail != null)
            {
                // Only the id is copied here; the global tree itself is not reloaded.
                _InstanceId = _Global.TreeDetail.Id;
            }

            // Reading CurrentTree may load the tree from _InstanceId when the global holds none,
            // so this line can change global state.
            ReadOnly = CurrentTree.IsReadOnly;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each access goes to _Global, so after SetCurrentTree or a change made elsewhere this
        /// property reflects the new tree immediately.
        /// </summary>
        public TreeDetailVm CurrentTree
        {
            get
            {
                // Lazily loads the tree from _InstanceId when the global holds none, so this
                // getter can change global state.
                if (_Global.TreeDetail == null)
                {
                    _Global.SetTreeDetail(_InstanceId);
                }

                return _Global.TreeDetail;
            }
        }

        /// <summary>
        /// The ids come from the current tree, so they change whenever another tree is made
        /// current.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get { return CurrentTree.InstanceIds; }
        }

        protected override bool IsDirty
        {
            // Dirty means the shared tree collection needs saving. This covers every tree in it,
            // not just the one shown, and it is false when no collection is loaded.
            get { return TreeDetails != null && TreeDetails.MustSave; }
        }

        /// <summary>
        /// Shared with other views through _Global; IsDirty and OnSave read it directly and never
        /// cache it.
        /// </summary>
        private IIdSelfTrackingCollection<TreeDetailVm> TreeDetails
        {
            get { return _Global.TreeDetails; }
        }

        /// <summary>
        /// The same text is set as the tooltip in OnLoad.
        /// </summary>
        public override String View
        {
            get { return "Sample Tree"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs through BindUntracked in Reload. Each control binds to the shared BindingSource, so
        /// calling it again after a tree switch rebinds every control to the new tree.
        /// </summary>
        private void BindSource()
        {
            // A fresh BindingSource is built for each bind, so every control follows the current
            // tree after a reload.
            var bindingSource = new BindingSource { DataSource = CurrentTree };
            _ckIsVeteran.Bind(bindingSource);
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

            _ckIsTopHeightTree.Bind(bindingSource);
            _ckIsLeadingSpeciesTree.Bind(bindingSource);
            _ckIsSecondSpeciesTree.Bind(bindingSource);
            _cKIsOtherTree.Bind(bindingSource);
            _ckIsExtraTree.Bind(bindingSource);
            // The label's Visible property is bound, so the out-of-plot warning shows or hides
            // with the tree's data.
            _lblIsOutOfPlot.Bind("Visible", bindingSource);

            _btnAgeMeasure.Bind(bindingSource);
            _btnIsSuitableForSiteIndex.Bind(bindingSource);
            _btnIsSuitableForHeight.Bind(bindingSource);
            _btnIsSuitableForAge.Bind(bindingSource);
        }

        /// <summary>
        /// Controls are created before base.Initialize runs, so anything the base does with the
        /// controls finds them in place.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Ctrl+F5 opens the list view and F5 opens the detail view; both go through
        /// SwitchToTreeForm, so both save first and both do nothing while the validation view is
        /// showing.
        /// </summary>
        protected override Boolean OnCtrlF5()
        {
            SwitchToTreeForm("Tree Details List");
            return true;
        }

        protected override Boolean OnEnterKey()
        {
            // In read-only mode, Enter is reported as handled so that neither the base form nor
            // the calculators act on it.
            if (ReadOnly)
            {
                return true;
            }

            // The base form gets first claim on Enter; its result decides whether a calculator may
            // open.
            var handled = base.OnEnterKey();

            // The calculators open only when the base form did not consume Enter. Each calculator
            // is tied to the field that has focus.
            if (!handled)
            {
                // The two focus checks are independent, but only one control can have focus at a
                // time, so at most one calculator opens per key press.
                if (_tbTotalHeight.Focused)
                {
                    // isReadOnly is passed as false because the read-only case already returned
                    // above.
                    Show<HeightCalcDlg>(Injector.IsParameter(false, "isReadOnly"));
                    handled = true;
                }

                if (_tbDistance.Focused)
                {
                    // The slope dialog is limited to horizontal calculation. Its result is written
                    // into the text box, not directly into the tree.
                    var slopedlg = Injector.Resolve<SlopeDistanceCalcDlg>(Injector.IsParameter(true, "onlyHorizontalCalculation"));
                    // Cancelling the dialog leaves the distance text and handled unchanged.
                    if (slopedlg.ShowDialog() == DialogResult.OK)
                    {
                        // A Value of any other type, or null, gives null here, and the text box is
                        // left alone.
                        var slopeHorizontalDist = slopedlg.Value as SlopeHorizontalDistance;
                        if (slopeHorizontalDist != null)
                        {
                            // A dialog that returns OK without a horizontal distance leaves the
                            // existing text untouched.
                            if (slopeHorizontalDist.HorizontalDistance != null)
                            {
                                // The ?? 0 cannot take effect here because the null case was
                                // already excluded.
                                var val = slopeHorizontalDist.HorizontalDistance ?? 0;
                                // A calculated horizontal distance of 0.001 or less leaves the box
                                // empty instead of showing a zero. For example, 0.0004 gives empty
                                // text, while 12.34 is written using the field's metadata format.
                                _tbDistance.Text = val > 0.001F ? val.ToString(_tbDistance.Metadata.Format) : String.Empty;
                            }
                        }
                    }
                }
            }

            // False only when the base form did not handle Enter and neither calculator field had
            // focus.
            return handled;
        }

        protected override bool OnEsc()
        {
            // Esc is always reported as handled. Answering No keeps the user on this screen.
            if (Msg.YN("Do you want exit to the Home screen?\r\nTap 'No' then press F5 to return to the tree list."))
            {
                // The base Esc handling runs only after the user confirms, and its return value is
                // not used.
                base.OnEsc();
                // The tree list is reset to show the plot's trees before leaving for the home or
                // validation screen.
                _Global.TreeListShowPlotTrees();
                ViewManager.ShowHomeOrValidationResults();
            }

            return true;
        }

        protected override Boolean OnF10()
        {
            // The save-and-reopen step is skipped for establishment visits and read-only trees,
            // but F10 is still reported as handled.
            if (!_Global.IsCurrentSiteVisitEstablishment && !ReadOnly)
            {
                // The wait cursor is started here and is not stopped by this method.
                _WaitCursor.Wait();

                Save();
                // The same tree is opened in a new instance of this view before this one closes,
                // so the screen rebinds to freshly saved data.
                ViewManager.SwitchToView<FormSiteTree>(Injector.IsParameter(_InstanceId, "instanceId"));
                // Close comes after SwitchToView, so this form is still open while the new
                // instance is set up.
                Close();
            }

            return true;
        }

        protected override Boolean OnF5()
        {
            // Same path as Ctrl+F5 but to the detail view; true is returned even when the
            // validation view blocks the switch.
            SwitchToTreeForm("Tree Details");

            return true;
        }

        protected override void OnLoad(Object sender, EventArgs e)
        {
            // PreOnLoad runs before the base load and PostOnLoad runs last, after binding and the
            // event hookups.
            PreOnLoad();
            base.OnLoad(sender, e);
            _ToolTip.Set("Sample Tree");
            // Binding happens before the auxiliary check below, which reads CurrentTree and so
            // needs the tree resolved.
            Reload();

            // For auxiliary tree plot measurements, the top-height, second-species and other flags
            // are both hidden and disabled. This keeps them from being set by focus or keyboard.
            if (EnumExtension.IsAuxiliaryTreePlotMeasurement(CurrentTree.PlotMeasurementType))
            {
                // The chained assignment sets all six properties to false; nothing in this form
                // sets them back to true for non-auxiliary measurements.
                _ckIsSecondSpeciesTree.Visible = _cKIsOtherTree.Visible = _ckIsTopHeightTree.Visible = _ckIsSecondSpeciesTree.Enabled = _cKIsOtherTree.Enabled = _ckIsTopHeightTree.Enabled = false;
            }
            // Clicking any sample-type or veteran checkbox shows that checkbox's tooltip.
            _ckIsExtraTree.Click += SampleTypeCheckboxClick;
            // Handlers are added on each OnLoad call, so a second load would attach them twice.
            _ckIsLeadingSpeciesTree.Click += SampleTypeCheckboxClick;
            _cKIsOtherTree.Click += SampleTypeCheckboxClick;
            _ckIsSecondSpeciesTree.Click += SampleTypeCheckboxClick;
            _ckIsTopHeightTree.Click += SampleTypeCheckboxClick;
            _ckIsVeteran.Click += SampleTypeCheckboxClick;
            PostOnLoad();
        }

        /// <summary>
        /// Shared by the six checkboxes hooked up in OnLoad; the sender is always one of them.
        /// </summary>
        private void SampleTypeCheckboxClick(object sender, EventArgs e)
        {
            (sender as MetadataCheckBox).ShowTooltip();
        }

        /// <summary>
        /// Saves the whole plot measurement of the current tree's type, not only the tree shown,
        /// and then marks what needs validating.
        /// </summary>
        protected override Boolean OnSave()
        {
            // The changed trees are collected before the plot is saved, and ToList runs the query
            // now rather than lazily afterwards. The list therefore reflects the trees as edited,
            // not their state after SavePlotMeasurement.
            var treeMeasurementsToValidate = TreeDetails.Where(td => td.ItemInTreeMustValidate()).ToList();

            // The save result is returned whether or not re-validation is flagged below, so a
            // failed save still marks changed trees for validation.
            var success = _Global.SavePlotMeasurement(_Global.TreeDetail.PlotMeasurementType, null);

            // When no tree needed validation, no flags change and only the save result is
            // returned.
            if (treeMeasurementsToValidate.Any())
            {
                // The plot measurement is looked up again after the save, by the current tree's
                // measurement type.
                var pm = _Global.PlotMeasurement(_Global.TreeDetail.PlotMeasurementType);

                // Re-validate the Plot Measurement if a tree was changed
                pm.MustValidate = true;
                // Both the plot measurement and its tree collection are flagged, so validation is
                // rerun at both levels and not only for the individual trees.
                pm.TreeDetailVms.MustValidate = true;

                // Re-validate all modified (created, updated, deleted, removed from page) trees
                treeMeasurementsToValidate
                    .ForEach(mv => mv.SetTreeMustValidate(true));

                // Single throws if the category holds no cluster with this id, or more than one,
                // so the plot must appear exactly once in PlotClusters for its category.
                var visitPlotVm = _Global.PlotClusters[pm.Category].Single(pc => pc.Id == pm.Id);
                // This marks the plot's entry in the cluster list, which is separate from the plot
                // measurement flagged above.
                visitPlotVm.MustValidate = true;
            }

            // The value from SavePlotMeasurement is returned whether or not any flags were set.
            return success;
        }

        protected override Boolean OnValidate()
        {
            // This form adds no checks of its own and never blocks on validation.
            return true;
        }

        /// <summary>
        /// Used at load and after the leading-species picker selects a different tree; in both
        /// cases the value in _InstanceId decides which tree is bound.
        /// </summary>
        private void Reload()
        {
            // Because _InstanceId is already set, this writes that tree into _Global and refreshes
            // ReadOnly from it.
            SetCurrentTree(_InstanceId);
            // Rebinding goes through BindUntracked, so loading the controls is not recorded as a
            // user change.
            BindUntracked(CurrentTree, BindSource);
        }


        /// <summary>
        /// Each label and its input control receive the same metadata entry, so the pair shares the
        /// caption and rules of one field. For example, _lblDistance and _tbDistance both use
        /// meta.Distance, and OnEnterKey reads that entry's Format.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();
            // The metadata must be SiteTreeViewMetadata; any other type throws at this cast.
            var meta = (SiteTreeViewMetadata)_Metadata;

            // The veteran checkbox and _tbDbh have no metadata-bound label here; _lblDbh keeps its
            // designer text.
            _ckIsVeteran.SetMetadata(meta.IsVeteran);
            _tbTaggingSect.SetMetadata(meta.TaggingSectorNumber);
            _lblTaggingSect.SetMetadata(meta.TaggingSectorNumber);
            _tbDbh.SetMetadata(meta.Diameter);
            _ckIsTopHeightTree.SetMetadata(meta.IsTopHeightTree);
            _ckIsLeadingSpeciesTree.SetMetadata(meta.IsLeadingSpeciesTree);
            _ckIsSecondSpeciesTree.SetMetadata(meta.IsSecondSpeciesTree);
            _cKIsOtherTree.SetMetadata(meta.IsOtherTree);
            _ckIsExtraTree.SetMetadata(meta.IsExtraTree);
            _lblIsOutOfPlot.SetMetadata(meta.IsOutOfPlot);
            _tbTreeNumber.SetMetadata(meta.Number);
            _lblTreeNumber.SetMetadata(meta.Number);
            _lblSpecies.SetMetadata(meta.Species);
            _tbSpecies.SetMetadata(meta.Species);
            _tbCrownClass.SetMetadata(meta.CrownClass);
            _lblCrownClass.SetMetadata(meta.CrownClass);
            _lblIsSuitableForSiteIndex.SetMetadata(meta.IsSuitableForSite);
            _btnIsSuitableForSiteIndex.SetMetadata(meta.IsSuitableForSite);
            _lblAzimuth.SetMetadata(meta.Azimuth);
            _tbAzimuth.SetMetadata(meta.Azimuth);
            _lblDistance.SetMetadata(meta.Distance);
            _tbDistance.SetMetadata(meta.Distance);
            _lblBoringDiameter.SetMetadata(meta.DiameterAtBoringHeight);
            _tbDiameterAtBoringHeight.SetMetadata(meta.DiameterAtBoringHeight);
            _lblTotalHeight.SetMetadata(meta.TotalHeight);
            _tbTotalHeight.SetMetadata(meta.TotalHeight);
            _lblIsSuitableForHeight.SetMetadata(meta.IsSuitableForHeight);
            _btnIsSuitableForHeight.SetMetadata(meta.IsSuitableForHeight);
            _lblAgeMeasurementHeight.SetMetadata(meta.AgeMeasurementHeight);
            _tbAgeMeasurementHeight.SetMetadata(meta.AgeMeasurementHeight);
            _lblAgeMeasure.SetMetadata(meta.AgeMeasure);
            _btnAgeMeasure.SetMetadata(meta.AgeMeasure);
            _lblMicroscopeAge.SetMetadata(meta.MicroscopeAge);
            _tbMicroscopeAge.SetMetadata(meta.MicroscopeAge);
            _lblMissingAge.SetMetadata(meta.AgeCoreMissedYears);
            _tbMissingAge.SetMetadata(meta.AgeCoreMissedYears);
            _lbMissingAgeLab.SetMetadata(meta.AgeCoreMissedYearsLab);
            _tbMissingAgeLab.SetMetadata(meta.AgeCoreMissedYearsLab);
            _lblProratedLength.SetMetadata(meta.ProratedLength);
            _tbProratedLength.SetMetadata(meta.ProratedLength);
            _lblIsSuitableForAge.SetMetadata(meta.IsSuitableForAge);
            _btnIsSuitableForAge.SetMetadata(meta.IsSuitableForAge);
            _lblBoringAge.SetMetadata(meta.BoringAge);
            _tbBoringAge.SetMetadata(meta.BoringAge);
        }

        /// <summary>
        /// Builds the command menu, lets the base form act on the chosen action, then handles the
        /// keys the base form left unhandled.
        /// </summary>
        protected override CommandAction ShowCommandForm(out Boolean handled, CommandFormStatus status)
        {
            // The incoming status is replaced by one built from the tree command handler using the
            // data globals.
            var thisStatus = new TreeCommandActionHandler().SetupCommandForm(_DataGlobal);

            // The base call sets handled; the switch below runs only when the base left it false.
            var action = base.ShowCommandForm(out handled, thisStatus);

            if (!handled)
            {
                // Any action without a case here also leaves handled false.
                switch (action)
                {
                // These keys are left unhandled here, so handled stays false for the caller.
                case CommandAction.f1:
                case CommandAction.f11:
                case CommandAction.f12:
                    break;

                case CommandAction.f8:
                    // The leading-species picker opens read-only when this tree is read-only.
                    var dlg = Show<DlgLeadingSpecies>(Injector.IsParameter(ReadOnly, "isReadOnly"));

                    // Only an OK result can change the tree; cancelling leaves the form as it was.
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        // The form reloads only when a different tree was picked. Choosing the
                        // current tree keeps any bindings and edits in place.
                        if (_InstanceId != dlg.SelectedTreeMeasurementInstanceId)
                        {
                            // _InstanceId is changed before Reload so that SetCurrentTree loads
                            // the picked tree into _Global.
                            _InstanceId = dlg.SelectedTreeMeasurementInstanceId;
                            Reload();
                        }
                    }

                    // F8 counts as handled even when the dialog was cancelled.
                    handled = true;
                    break;

                case CommandAction.f9:
                    // For F9 and F2 to F4, the inherited key handler's result becomes handled.
                    handled = OnF9();
                    break;

                case CommandAction.f2:
                    handled = OnF2();
                    break;

                case CommandAction.f3:
                    handled = OnF3();
                    break;

                case CommandAction.f4:
                    handled = OnF4();
                    break;

                case CommandAction.f5:
                    // Runs this form's F5 handler, which saves and opens the detail view unless
                    // the validation view is showing, and always returns true.
                    handled = OnF5();
                    break;

                // The command menu's f13 runs the F12 handler and is always treated as handled.
                case CommandAction.f13:
                    OnF12();
                    handled = true;
                    break;

                // The command menu's f16 runs the F8 handler.
                case CommandAction.f16:
                    handled = OnF8();
                    break;
                }
            }

            // The action is returned even when it was handled here, so the caller can still see
            // which command was chosen.
            return action;
        }

        /// <summary>
        /// Shared by F5, Ctrl+F5 and the f5 command; viewName picks both the view type and the
        /// title of the view to open.
        /// </summary>
        private void SwitchToTreeForm(String viewName)
        {
            // No switch happens while the validation view is showing. Nothing is saved and the
            // form stays open.
            if (!_Global.ValidationViewShowing)
            {
                // The wait cursor is started here and is not stopped by this method.
                _WaitCursor.Wait();

                // Saving before the new view is built lets the target view read the saved tree
                // collection.
                Save();
                // The target view is built for the current tree's id, so the list or detail view
                // opens on this tree.
                ViewManager.Select(DynamicView(_ViewMetadataProvider.ViewType(viewName), viewName, CurrentTree.Id, typeof(TreeDetailVm)));
                // Closes only after the new view has been selected, so some view is always
                // showing.
                Close();
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// When this box has focus, Enter opens the height calculator unless the form is read-only.
        /// </summary>
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTotalHeight;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSpecies;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTreeNumber;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTreeNumber;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBoringDiameter;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblProratedLength;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbMicroscopeAge;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblIsSuitableForHeight;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTotalHeight;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbProratedLength;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnIsSuitableForHeight;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnIsSuitableForAge;
        private System.Windows.Forms.ContextMenu mnuNav;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAzimuth;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbAgeMeasurementHeight;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDistance;
        /// <summary>
        /// When this box has focus, Enter opens the slope-distance calculator, and a positive
        /// result is written here using the Distance metadata format.
        /// </summary>
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbDistance;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbAzimuth;
        private SYDAFEN.Common.UI.Labels.ToolTipLabel lbTooltip;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSpecies;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCrownClass;
        /// <summary>
        /// This checkbox and the next three are set Visible and Enabled false in OnLoad for
        /// auxiliary plot measurements.
        /// </summary>
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _ckIsTopHeightTree;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _ckIsLeadingSpeciesTree;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _ckIsSecondSpeciesTree;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _cKIsOtherTree;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _ckIsExtraTree;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblIsSuitableForAge;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAgeMeasurementHeight;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnAgeMeasure;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAgeMeasure;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblMicroscopeAge;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBoringAge;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbBoringAge;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnIsSuitableForSiteIndex;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblIsSuitableForSiteIndex;
        /// <summary>
        /// Its Visible property is bound to the tree, so this red warning appears only when the
        /// tree data says so.
        /// </summary>
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblIsOutOfPlot;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbCrownClass;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbDiameterAtBoringHeight;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTaggingSect;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTaggingSect;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblMissingAge;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbMissingAge;
        /// <summary>
        /// Like the sample-type checkboxes, clicking it shows its tooltip.
        /// </summary>
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _ckIsVeteran;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDbh;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbDbh;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lbMissingAgeLab;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbMissingAgeLab;

        #endregion

        /// <summary>
        /// Only the designer container is disposed here; everything else is left to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here; the controls added to the form are left to
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base form always gets its own cleanup.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnuNav = new System.Windows.Forms.ContextMenu();
            this._lblDbh = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbDbh = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._ckIsVeteran = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._lblMissingAge = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbMissingAge = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbTaggingSect = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTaggingSect = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDistance = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbCrownClass = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblIsOutOfPlot = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnIsSuitableForSiteIndex = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._lblIsSuitableForSiteIndex = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbBoringAge = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblBoringAge = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblMicroscopeAge = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblAgeMeasure = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnAgeMeasure = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._lblAgeMeasurementHeight = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblIsSuitableForAge = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._ckIsExtraTree = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._cKIsOtherTree = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._ckIsSecondSpeciesTree = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._ckIsLeadingSpeciesTree = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._ckIsTopHeightTree = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._lblCrownClass = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSpecies = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.lbTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._tbAgeMeasurementHeight = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbDistance = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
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
            this._lbMissingAgeLab = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbMissingAgeLab = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.SuspendLayout();
            // 
            // _lblDbh
            // 
            this._lblDbh.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblDbh.Location = new System.Drawing.Point(11, 276);
            this._lblDbh.Name = "_lblDbh";
            this._lblDbh.Size = new System.Drawing.Size(74, 27);
            this._lblDbh.Text = "DBH";
            // 
            // _tbDbh
            // 
            this._tbDbh.AllowFocus = true;
            this._tbDbh.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbDbh.Location = new System.Drawing.Point(11, 309);
            this._tbDbh.MaxLength = 4;
            this._tbDbh.Name = "_tbDbh";
            this._tbDbh.Size = new System.Drawing.Size(64, 38);
            this._tbDbh.TabIndex = 13;
            this._tbDbh.TabStop = false;
            this._tbDbh.Tag = "treespecies";
            this._tbDbh.Text = "123.4";
            // 
            // _ckIsVeteran
            // 
            this._ckIsVeteran.AllowFocus = true;
            this._ckIsVeteran.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._ckIsVeteran.Location = new System.Drawing.Point(480, 46);
            this._ckIsVeteran.Name = "_ckIsVeteran";
            this._ckIsVeteran.Size = new System.Drawing.Size(84, 33);
            this._ckIsVeteran.TabIndex = 5;
            this._ckIsVeteran.Text = "V";
            // 
            // _lblMissingAge
            // 
            this._lblMissingAge.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblMissingAge.Location = new System.Drawing.Point(332, 364);
            this._lblMissingAge.Name = "_lblMissingAge";
            this._lblMissingAge.Size = new System.Drawing.Size(79, 46);
            this._lblMissingAge.Text = "Missing Age";
            this._lblMissingAge.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbMissingAge
            // 
            this._tbMissingAge.AllowFocus = true;
            this._tbMissingAge.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbMissingAge.Location = new System.Drawing.Point(342, 418);
            this._tbMissingAge.MaxLength = 3;
            this._tbMissingAge.Multiline = true;
            this._tbMissingAge.Name = "_tbMissingAge";
            this._tbMissingAge.Size = new System.Drawing.Size(57, 38);
            this._tbMissingAge.TabIndex = 23;
            this._tbMissingAge.Tag = "officeboredhtage";
            this._tbMissingAge.Text = "1234";
            this._tbMissingAge.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _tbTaggingSect
            // 
            this._tbTaggingSect.AllowFocus = true;
            this._tbTaggingSect.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbTaggingSect.Location = new System.Drawing.Point(251, 184);
            this._tbTaggingSect.Name = "_tbTaggingSect";
            this._tbTaggingSect.Size = new System.Drawing.Size(54, 38);
            this._tbTaggingSect.TabIndex = 10;
            this._tbTaggingSect.TabStop = false;
            // 
            // _lblTaggingSect
            // 
            this._lblTaggingSect.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTaggingSect.Location = new System.Drawing.Point(239, 129);
            this._lblTaggingSect.Name = "_lblTaggingSect";
            this._lblTaggingSect.Size = new System.Drawing.Size(81, 46);
            this._lblTaggingSect.Text = "Tagging Sect.";
            this._lblTaggingSect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblDistance
            // 
            this._lblDistance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblDistance.Location = new System.Drawing.Point(550, 152);
            this._lblDistance.Name = "_lblDistance";
            this._lblDistance.Size = new System.Drawing.Size(76, 22);
            this._lblDistance.Text = "Slope D";
            // 
            // _tbCrownClass
            // 
            this._tbCrownClass.AllowFocus = true;
            this._tbCrownClass.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbCrownClass.Location = new System.Drawing.Point(184, 184);
            this._tbCrownClass.MaxLength = 4;
            this._tbCrownClass.Name = "_tbCrownClass";
            this._tbCrownClass.Size = new System.Drawing.Size(35, 38);
            this._tbCrownClass.TabIndex = 9;
            this._tbCrownClass.TabStop = false;
            this._tbCrownClass.Tag = "crownclass";
            this._tbCrownClass.Text = "D";
            // 
            // _lblIsOutOfPlot
            // 
            this._lblIsOutOfPlot.ForeColor = System.Drawing.Color.Red;
            this._lblIsOutOfPlot.Location = new System.Drawing.Point(149, 86);
            this._lblIsOutOfPlot.Name = "_lblIsOutOfPlot";
            this._lblIsOutOfPlot.Size = new System.Drawing.Size(278, 32);
            this._lblIsOutOfPlot.Text = "TREE IS OUT OF PLOT";
            this._lblIsOutOfPlot.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _btnIsSuitableForSiteIndex
            // 
            this._btnIsSuitableForSiteIndex.AllowFocus = true;
            this._btnIsSuitableForSiteIndex.Codes = null;
            this._btnIsSuitableForSiteIndex.CodeText = null;
            this._btnIsSuitableForSiteIndex.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnIsSuitableForSiteIndex.HotKeyMap = null;
            this._btnIsSuitableForSiteIndex.Location = new System.Drawing.Point(547, 309);
            this._btnIsSuitableForSiteIndex.LookupCodes = null;
            this._btnIsSuitableForSiteIndex.Name = "_btnIsSuitableForSiteIndex";
            this._btnIsSuitableForSiteIndex.Size = new System.Drawing.Size(53, 38);
            this._btnIsSuitableForSiteIndex.TabIndex = 19;
            this._btnIsSuitableForSiteIndex.Tag = "sitesuitsi";
            this._btnIsSuitableForSiteIndex.Text = "?";
            // 
            // _lblIsSuitableForSiteIndex
            // 
            this._lblIsSuitableForSiteIndex.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblIsSuitableForSiteIndex.Location = new System.Drawing.Point(539, 257);
            this._lblIsSuitableForSiteIndex.Name = "_lblIsSuitableForSiteIndex";
            this._lblIsSuitableForSiteIndex.Size = new System.Drawing.Size(84, 46);
            this._lblIsSuitableForSiteIndex.Text = "SI Suitable?";
            this._lblIsSuitableForSiteIndex.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbBoringAge
            // 
            this._tbBoringAge.AllowFocus = true;
            this._tbBoringAge.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbBoringAge.Location = new System.Drawing.Point(253, 418);
            this._tbBoringAge.MaxLength = 3;
            this._tbBoringAge.Name = "_tbBoringAge";
            this._tbBoringAge.Size = new System.Drawing.Size(57, 38);
            this._tbBoringAge.TabIndex = 22;
            this._tbBoringAge.Tag = "borehtage";
            this._tbBoringAge.Text = "1234";
            // 
            // _lblBoringAge
            // 
            this._lblBoringAge.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblBoringAge.Location = new System.Drawing.Point(248, 363);
            this._lblBoringAge.Name = "_lblBoringAge";
            this._lblBoringAge.Size = new System.Drawing.Size(70, 47);
            this._lblBoringAge.Text = "Field Age";
            this._lblBoringAge.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblMicroscopeAge
            // 
            this._lblMicroscopeAge.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblMicroscopeAge.Location = new System.Drawing.Point(421, 364);
            this._lblMicroscopeAge.Name = "_lblMicroscopeAge";
            this._lblMicroscopeAge.Size = new System.Drawing.Size(85, 46);
            this._lblMicroscopeAge.Text = "Office Age";
            this._lblMicroscopeAge.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblAgeMeasure
            // 
            this._lblAgeMeasure.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblAgeMeasure.Location = new System.Drawing.Point(9, 362);
            this._lblAgeMeasure.Name = "_lblAgeMeasure";
            this._lblAgeMeasure.Size = new System.Drawing.Size(91, 48);
            this._lblAgeMeasure.Text = "Measure Code";
            this._lblAgeMeasure.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _btnAgeMeasure
            // 
            this._btnAgeMeasure.AllowFocus = true;
            this._btnAgeMeasure.Codes = null;
            this._btnAgeMeasure.CodeText = null;
            this._btnAgeMeasure.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._btnAgeMeasure.HotKeyMap = null;
            this._btnAgeMeasure.Location = new System.Drawing.Point(11, 418);
            this._btnAgeMeasure.LookupCodes = null;
            this._btnAgeMeasure.Name = "_btnAgeMeasure";
            this._btnAgeMeasure.Size = new System.Drawing.Size(87, 38);
            this._btnAgeMeasure.TabIndex = 20;
            // 
            // _lblAgeMeasurementHeight
            // 
            this._lblAgeMeasurementHeight.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblAgeMeasurementHeight.Location = new System.Drawing.Point(197, 257);
            this._lblAgeMeasurementHeight.Name = "_lblAgeMeasurementHeight";
            this._lblAgeMeasurementHeight.Size = new System.Drawing.Size(75, 46);
            this._lblAgeMeasurementHeight.Text = "Bored Height";
            // 
            // _lblIsSuitableForAge
            // 
            this._lblIsSuitableForAge.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblIsSuitableForAge.Location = new System.Drawing.Point(446, 257);
            this._lblIsSuitableForAge.Name = "_lblIsSuitableForAge";
            this._lblIsSuitableForAge.Size = new System.Drawing.Size(81, 46);
            this._lblIsSuitableForAge.Text = "Suitable for Age?";
            // 
            // _ckIsExtraTree
            // 
            this._ckIsExtraTree.AllowFocus = true;
            this._ckIsExtraTree.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._ckIsExtraTree.Location = new System.Drawing.Point(387, 46);
            this._ckIsExtraTree.Name = "_ckIsExtraTree";
            this._ckIsExtraTree.Size = new System.Drawing.Size(84, 33);
            this._ckIsExtraTree.TabIndex = 4;
            this._ckIsExtraTree.Tag = "siteextraflag";
            this._ckIsExtraTree.Text = "X";
            // 
            // _cKIsOtherTree
            // 
            this._cKIsOtherTree.AllowFocus = true;
            this._cKIsOtherTree.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._cKIsOtherTree.Location = new System.Drawing.Point(291, 46);
            this._cKIsOtherTree.Name = "_cKIsOtherTree";
            this._cKIsOtherTree.Size = new System.Drawing.Size(84, 33);
            this._cKIsOtherTree.TabIndex = 3;
            this._cKIsOtherTree.Tag = "siteotherflag";
            this._cKIsOtherTree.Text = "O";
            // 
            // _ckIsSecondSpeciesTree
            // 
            this._ckIsSecondSpeciesTree.AllowFocus = true;
            this._ckIsSecondSpeciesTree.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._ckIsSecondSpeciesTree.Location = new System.Drawing.Point(196, 46);
            this._ckIsSecondSpeciesTree.Name = "_ckIsSecondSpeciesTree";
            this._ckIsSecondSpeciesTree.Size = new System.Drawing.Size(84, 33);
            this._ckIsSecondSpeciesTree.TabIndex = 2;
            this._ckIsSecondSpeciesTree.Tag = "sitesecondflag";
            this._ckIsSecondSpeciesTree.Text = "S";
            // 
            // _ckIsLeadingSpeciesTree
            // 
            this._ckIsLeadingSpeciesTree.AllowFocus = true;
            this._ckIsLeadingSpeciesTree.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._ckIsLeadingSpeciesTree.Location = new System.Drawing.Point(100, 46);
            this._ckIsLeadingSpeciesTree.Name = "_ckIsLeadingSpeciesTree";
            this._ckIsLeadingSpeciesTree.Size = new System.Drawing.Size(84, 33);
            this._ckIsLeadingSpeciesTree.TabIndex = 1;
            this._ckIsLeadingSpeciesTree.Tag = "siteleadflag";
            this._ckIsLeadingSpeciesTree.Text = "L";
            // 
            // _ckIsTopHeightTree
            // 
            this._ckIsTopHeightTree.AllowFocus = true;
            this._ckIsTopHeightTree.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._ckIsTopHeightTree.Location = new System.Drawing.Point(7, 46);
            this._ckIsTopHeightTree.Name = "_ckIsTopHeightTree";
            this._ckIsTopHeightTree.Size = new System.Drawing.Size(84, 33);
            this._ckIsTopHeightTree.TabIndex = 0;
            this._ckIsTopHeightTree.Tag = "sitetopflag";
            this._ckIsTopHeightTree.Text = "T";
            // 
            // _lblCrownClass
            // 
            this._lblCrownClass.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCrownClass.Location = new System.Drawing.Point(168, 129);
            this._lblCrownClass.Name = "_lblCrownClass";
            this._lblCrownClass.Size = new System.Drawing.Size(66, 46);
            this._lblCrownClass.Text = "Crown Class";
            this._lblCrownClass.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblSpecies
            // 
            this._lblSpecies.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblSpecies.Location = new System.Drawing.Point(89, 151);
            this._lblSpecies.Name = "_lblSpecies";
            this._lblSpecies.Size = new System.Drawing.Size(74, 27);
            this._lblSpecies.Text = "Species";
            // 
            // lbTooltip
            // 
            this.lbTooltip.BackColor = System.Drawing.Color.Black;
            this.lbTooltip.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbTooltip.ForeColor = System.Drawing.Color.White;
            this.lbTooltip.Location = new System.Drawing.Point(0, 0);
            this.lbTooltip.Name = "lbTooltip";
            this.lbTooltip.Size = new System.Drawing.Size(640, 34);
            this.lbTooltip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbAgeMeasurementHeight
            // 
            this._tbAgeMeasurementHeight.AllowFocus = true;
            this._tbAgeMeasurementHeight.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbAgeMeasurementHeight.Location = new System.Drawing.Point(197, 309);
            this._tbAgeMeasurementHeight.MaxLength = 3;
            this._tbAgeMeasurementHeight.Name = "_tbAgeMeasurementHeight";
            this._tbAgeMeasurementHeight.Size = new System.Drawing.Size(60, 38);
            this._tbAgeMeasurementHeight.TabIndex = 15;
            this._tbAgeMeasurementHeight.Tag = "boredheight";
            this._tbAgeMeasurementHeight.Text = "5.2";
            // 
            // _tbDistance
            // 
            this._tbDistance.AllowFocus = true;
            this._tbDistance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbDistance.Location = new System.Drawing.Point(560, 184);
            this._tbDistance.MaxLength = 4;
            this._tbDistance.Name = "_tbDistance";
            this._tbDistance.Size = new System.Drawing.Size(62, 38);
            this._tbDistance.TabIndex = 12;
            this._tbDistance.Tag = "stemslopedist";
            this._tbDistance.Text = "99.9";
            // 
            // _tbAzimuth
            // 
            this._tbAzimuth.AllowFocus = true;
            this._tbAzimuth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbAzimuth.Location = new System.Drawing.Point(485, 184);
            this._tbAzimuth.MaxLength = 3;
            this._tbAzimuth.Name = "_tbAzimuth";
            this._tbAzimuth.Size = new System.Drawing.Size(55, 38);
            this._tbAzimuth.TabIndex = 11;
            this._tbAzimuth.Tag = "stemazimuth";
            this._tbAzimuth.Text = "240";
            // 
            // _lblAzimuth
            // 
            this._lblAzimuth.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblAzimuth.Location = new System.Drawing.Point(475, 152);
            this._lblAzimuth.Name = "_lblAzimuth";
            this._lblAzimuth.Size = new System.Drawing.Size(75, 26);
            this._lblAzimuth.Text = "Azimuth";
            // 
            // _btnIsSuitableForAge
            // 
            this._btnIsSuitableForAge.AllowFocus = true;
            this._btnIsSuitableForAge.Codes = null;
            this._btnIsSuitableForAge.CodeText = null;
            this._btnIsSuitableForAge.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnIsSuitableForAge.HotKeyMap = null;
            this._btnIsSuitableForAge.Location = new System.Drawing.Point(456, 309);
            this._btnIsSuitableForAge.LookupCodes = null;
            this._btnIsSuitableForAge.Name = "_btnIsSuitableForAge";
            this._btnIsSuitableForAge.Size = new System.Drawing.Size(59, 38);
            this._btnIsSuitableForAge.TabIndex = 18;
            this._btnIsSuitableForAge.Tag = "sitesuitage";
            this._btnIsSuitableForAge.Text = "?";
            // 
            // _btnIsSuitableForHeight
            // 
            this._btnIsSuitableForHeight.AllowFocus = true;
            this._btnIsSuitableForHeight.Codes = null;
            this._btnIsSuitableForHeight.CodeText = null;
            this._btnIsSuitableForHeight.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnIsSuitableForHeight.HotKeyMap = null;
            this._btnIsSuitableForHeight.Location = new System.Drawing.Point(359, 309);
            this._btnIsSuitableForHeight.LookupCodes = null;
            this._btnIsSuitableForHeight.Name = "_btnIsSuitableForHeight";
            this._btnIsSuitableForHeight.Size = new System.Drawing.Size(53, 38);
            this._btnIsSuitableForHeight.TabIndex = 17;
            this._btnIsSuitableForHeight.Tag = "sitesuitheight";
            this._btnIsSuitableForHeight.Text = "?";
            // 
            // _tbProratedLength
            // 
            this._tbProratedLength.AllowFocus = true;
            this._tbProratedLength.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbProratedLength.Location = new System.Drawing.Point(122, 418);
            this._tbProratedLength.MaxLength = 1;
            this._tbProratedLength.Multiline = true;
            this._tbProratedLength.Name = "_tbProratedLength";
            this._tbProratedLength.Size = new System.Drawing.Size(63, 38);
            this._tbProratedLength.TabIndex = 21;
            this._tbProratedLength.Tag = "proratelen";
            this._tbProratedLength.Text = "123.4";
            this._tbProratedLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _lblTotalHeight
            // 
            this._lblTotalHeight.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTotalHeight.Location = new System.Drawing.Point(277, 275);
            this._lblTotalHeight.Name = "_lblTotalHeight";
            this._lblTotalHeight.Size = new System.Drawing.Size(69, 28);
            this._lblTotalHeight.Text = "Length";
            // 
            // _lblIsSuitableForHeight
            // 
            this._lblIsSuitableForHeight.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblIsSuitableForHeight.Location = new System.Drawing.Point(351, 257);
            this._lblIsSuitableForHeight.Name = "_lblIsSuitableForHeight";
            this._lblIsSuitableForHeight.Size = new System.Drawing.Size(81, 46);
            this._lblIsSuitableForHeight.Text = "Suitable for Ht?";
            this._lblIsSuitableForHeight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbMicroscopeAge
            // 
            this._tbMicroscopeAge.AllowFocus = true;
            this._tbMicroscopeAge.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbMicroscopeAge.Location = new System.Drawing.Point(438, 418);
            this._tbMicroscopeAge.MaxLength = 3;
            this._tbMicroscopeAge.Multiline = true;
            this._tbMicroscopeAge.Name = "_tbMicroscopeAge";
            this._tbMicroscopeAge.Size = new System.Drawing.Size(57, 38);
            this._tbMicroscopeAge.TabIndex = 24;
            this._tbMicroscopeAge.Tag = "officeboredhtage";
            this._tbMicroscopeAge.Text = "1234";
            this._tbMicroscopeAge.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _tbDiameterAtBoringHeight
            // 
            this._tbDiameterAtBoringHeight.AllowFocus = true;
            this._tbDiameterAtBoringHeight.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbDiameterAtBoringHeight.Location = new System.Drawing.Point(102, 309);
            this._tbDiameterAtBoringHeight.MaxLength = 4;
            this._tbDiameterAtBoringHeight.Name = "_tbDiameterAtBoringHeight";
            this._tbDiameterAtBoringHeight.Size = new System.Drawing.Size(68, 38);
            this._tbDiameterAtBoringHeight.TabIndex = 14;
            this._tbDiameterAtBoringHeight.Tag = "boringdiam";
            this._tbDiameterAtBoringHeight.Text = "45.6";
            // 
            // _lblProratedLength
            // 
            this._lblProratedLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblProratedLength.Location = new System.Drawing.Point(120, 358);
            this._lblProratedLength.Name = "_lblProratedLength";
            this._lblProratedLength.Size = new System.Drawing.Size(80, 52);
            this._lblProratedLength.Text = "Prorate Length";
            // 
            // _lblBoringDiameter
            // 
            this._lblBoringDiameter.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblBoringDiameter.Location = new System.Drawing.Point(83, 258);
            this._lblBoringDiameter.Name = "_lblBoringDiameter";
            this._lblBoringDiameter.Size = new System.Drawing.Size(110, 45);
            this._lblBoringDiameter.Text = "Boring (OB) Diam.";
            this._lblBoringDiameter.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbTotalHeight
            // 
            this._tbTotalHeight.AllowFocus = true;
            this._tbTotalHeight.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbTotalHeight.Location = new System.Drawing.Point(277, 309);
            this._tbTotalHeight.MaxLength = 4;
            this._tbTotalHeight.Name = "_tbTotalHeight";
            this._tbTotalHeight.Size = new System.Drawing.Size(62, 38);
            this._tbTotalHeight.TabIndex = 16;
            this._tbTotalHeight.Tag = "sitetreelength";
            this._tbTotalHeight.Text = "86.5";
            // 
            // _tbSpecies
            // 
            this._tbSpecies.AllowFocus = true;
            this._tbSpecies.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbSpecies.Location = new System.Drawing.Point(89, 184);
            this._tbSpecies.MaxLength = 4;
            this._tbSpecies.Name = "_tbSpecies";
            this._tbSpecies.Size = new System.Drawing.Size(64, 38);
            this._tbSpecies.TabIndex = 8;
            this._tbSpecies.TabStop = false;
            this._tbSpecies.Tag = "treespecies";
            this._tbSpecies.Text = "FDI";
            // 
            // _tbTreeNumber
            // 
            this._tbTreeNumber.AllowFocus = true;
            this._tbTreeNumber.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbTreeNumber.Location = new System.Drawing.Point(11, 184);
            this._tbTreeNumber.MaxLength = 3;
            this._tbTreeNumber.Name = "_tbTreeNumber";
            this._tbTreeNumber.Size = new System.Drawing.Size(60, 38);
            this._tbTreeNumber.TabIndex = 7;
            this._tbTreeNumber.TabStop = false;
            this._tbTreeNumber.Tag = "treenumber";
            this._tbTreeNumber.Text = "14";
            // 
            // _lblTreeNumber
            // 
            this._lblTreeNumber.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTreeNumber.Location = new System.Drawing.Point(19, 123);
            this._lblTreeNumber.Name = "_lblTreeNumber";
            this._lblTreeNumber.Size = new System.Drawing.Size(53, 44);
            this._lblTreeNumber.Text = "Tree No.";
            this._lblTreeNumber.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lbMissingAgeLab
            // 
            this._lbMissingAgeLab.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lbMissingAgeLab.Location = new System.Drawing.Point(517, 363);
            this._lbMissingAgeLab.Name = "_lbMissingAgeLab";
            this._lbMissingAgeLab.Size = new System.Drawing.Size(101, 46);
            this._lbMissingAgeLab.Text = "Missing Age";
            this._lbMissingAgeLab.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbMissingAgeLab
            // 
            this._tbMissingAgeLab.AllowFocus = true;
            this._tbMissingAgeLab.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbMissingAgeLab.Location = new System.Drawing.Point(543, 418);
            this._tbMissingAgeLab.MaxLength = 3;
            this._tbMissingAgeLab.Multiline = true;
            this._tbMissingAgeLab.Name = "_tbMissingAgeLab";
            this._tbMissingAgeLab.Size = new System.Drawing.Size(57, 38);
            this._tbMissingAgeLab.TabIndex = 25;
            this._tbMissingAgeLab.Tag = "officeboredhtage";
            this._tbMissingAgeLab.Text = "1234";
            this._tbMissingAgeLab.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FormSiteTree
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._lbMissingAgeLab);
            this.Controls.Add(this._tbMissingAgeLab);
            this.Controls.Add(this._lblDbh);
            this.Controls.Add(this._tbDbh);
            this.Controls.Add(this._ckIsVeteran);
            this.Controls.Add(this._lblMissingAge);
            this.Controls.Add(this._tbMissingAge);
            this.Controls.Add(this._tbTaggingSect);
            this.Controls.Add(this._lblTaggingSect);
            this.Controls.Add(this._lblDistance);
            this.Controls.Add(this._tbCrownClass);
            this.Controls.Add(this._lblIsOutOfPlot);
            this.Controls.Add(this._btnIsSuitableForSiteIndex);
            this.Controls.Add(this._lblIsSuitableForSiteIndex);
            this.Controls.Add(this._tbBoringAge);
            this.Controls.Add(this._lblBoringAge);
            this.Controls.Add(this._lblMicroscopeAge);
            this.Controls.Add(this._lblAgeMeasure);
            this.Controls.Add(this._btnAgeMeasure);
            this.Controls.Add(this._lblAgeMeasurementHeight);
            this.Controls.Add(this._lblIsSuitableForAge);
            this.Controls.Add(this._ckIsExtraTree);
            this.Controls.Add(this._cKIsOtherTree);
            this.Controls.Add(this._ckIsSecondSpeciesTree);
            this.Controls.Add(this._ckIsLeadingSpeciesTree);
            this.Controls.Add(this._ckIsTopHeightTree);
            this.Controls.Add(this._lblCrownClass);
            this.Controls.Add(this._lblSpecies);
            this.Controls.Add(this.lbTooltip);
            this.Controls.Add(this._tbAgeMeasurementHeight);
            this.Controls.Add(this._tbDistance);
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
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormSiteTree";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
