/*
 * Shows and edits one visit's range measurement: a plot shape code, two collected checkboxes and a
 * weight for graminoids and for forbs. Initialize builds the controls and then runs base setup,
 * and SetMetadata attaches each label and input to its field of RangeMeasurementViewMetadata. On
 * load, the inputs are bound to the range measurement for the current SiteVisitSequence, the
 * weight boxes are enabled or cleared, and only then are the checkbox handlers attached. Saving,
 * validating and the dirty check all go through _Global, so the form keeps no measurement state of
 * its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.Checkboxes;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;

namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    /// <summary>
    /// Every measurement object is looked up from _Global by SiteVisitSequence rather than held in
    /// a field.
    /// </summary>
    public class FormRangeMeasurementVri : ToggleForm
    {
        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private IContainer components;
        private ToolTipLabel _lblToolTip;
        private MetadataLabel _lblPlotSize;
        private CodeComboBox _cbPlotSize;
        private MetadataCheckBox _chkGraminoidsNotCollected;
        private MetadataLabel _lblGraminoidsWeight;
        private MetadataTextBox _tbGraminoidsWeight;
        private MetadataTextBox _tbForbsWeight;
        private MetadataLabel _lblForbsWeight;
        private MetadataCheckBox _chkForbsCollected;

        /// <summary>
        /// Parameterless constructor used by the Windows Forms designer; it builds the controls
        /// only.
        /// </summary>
        public FormRangeMeasurementVri()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every dependency goes straight to the base form, and this constructor adds no work of
        /// its own.
        /// </summary>
        public FormRangeMeasurementVri(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
                                       IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator,
                                       ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider,
                                       IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider,
                                       ViewInfo viewInfo, ValidationResult validationResult,
                                       SiteVisitSequence? siteVisitSequence) : base(domainProcessor, dataGlobal, global, waitCursor,
                                       toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo,
                                       viewMappingProvider, viewInfo, validationResult, siteVisitSequence)
        {
        }

        /// <summary>
        /// Returning true, together with CommentSources and CommentsTitleText, turns on comment
        /// editing for this view.
        /// </summary>
        public override bool CanShowComments
        {
            get { return true; }
        }

        /// <summary>
        /// A new list is built on every read, so the sources always reflect the measurements
        /// _Global holds at that moment.
        /// </summary>
        public override List<CommentSource> CommentSources
        {
            get
            {
                List<CommentSource> commentSources = new List<CommentSource>();
                // Plot comments come from the plot check measurement of both visits, with index
                // -1; range comments use index 0. Both visits are passed so either visit's
                // comments can be reached.
                commentSources.Add(new CommentSource("Plot", "Plot", 
                    _Global.PlotMeasurement(PlotMeasurementType.RS, SiteVisitSequence.Current), 
                    _Global.PlotMeasurement(PlotMeasurementType.RS, SiteVisitSequence.Previous), 
                    string.Empty, -1, SiteVisitSequence));
                // This source takes Metadata.Label as its name, so it needs
                // RangeMeasurementViewMetadata to be set first.
                commentSources.Add(new CommentSource(Metadata.Label, Metadata.Label,
                                      _Global.RangeMeasurement(SiteVisitSequence.Current),
                                      _Global.RangeMeasurement(SiteVisitSequence.Previous), string.Empty, 0, SiteVisitSequence));
                return commentSources;
            }
        }

        public override string CommentsTitleText
        {
            get { return "Range Comments"; }
        }

        /// <summary>
        /// The array holds one id and is rebuilt on each read from the plot measurement's
        /// RangeMeasurement.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // Only the range measurement's id identifies this view's instance.
                return new Guid[] {
                    PlotMeasurement.RangeMeasurement.Id
                };
            }
        }

        protected override bool IsDirty
        {
            get
            {
                // Dirty if either the first-visit transects or the current visit's plot check
                // measurement still need saving. The transects are always checked on the first
                // visit, whatever SiteVisitSequence is.
                bool isDirty = _Global.Transects(SiteVisitSequence.Current).MustSave || PlotMeasurement.MustSave;
                return isDirty;
            }
        }

        /// <summary>
        /// This repeats on every read the cast that SetMetadata does, and throws in the same case.
        /// </summary>
        protected RangeMeasurementViewMetadata Metadata
        {
            get { return (RangeMeasurementViewMetadata)_Metadata; }
        }

        private PlotMeasurement PlotMeasurement
        {
            // This is resolved on every access for the current SiteVisitSequence and is never
            // cached, so it follows a change of visit.
            get { return _Global.PlotMeasurement(PlotMeasurementType.RS, SiteVisitSequence); }
        }

        /// <summary>
        /// This is looked up again on each access, but BindSource reads it only once, so the
        /// binding keeps the object that was current at load time.
        /// </summary>
        private RangeMeasurement RangeMeasurement
        {
            get { return _Global.RangeMeasurement(SiteVisitSequence); }
        }

        /// <summary>
        /// The string is returned unchanged and exactly as written.
        /// </summary>
        public override string View
        {
            get { return "Range Neasurement Vri"; }
        }

        /// <summary>
        /// The plot shape combo box and both checkboxes are bound too, not only the weight boxes.
        /// </summary>
        private void BindSource()
        {
            // A new binding source is built on each load around the current visit's range
            // measurement; all five inputs share it.
            var bindingSource = new BindingSource {DataSource = RangeMeasurement};

            _tbForbsWeight.Bind(bindingSource);
            _tbGraminoidsWeight.Bind(bindingSource);
            _chkForbsCollected.Bind(bindingSource);
            _chkGraminoidsNotCollected.Bind(bindingSource);
            _cbPlotSize.Bind(bindingSource);
        }

        /// <summary>
        /// Both handlers call the same method, so toggling either checkbox recomputes both weight
        /// boxes.
        /// </summary>
        private void ForbsCollectedOnCheckStateChanged(object sender, EventArgs e)
        {
            SetControlsEnabled();
        }

        private void GraminoidsCollectedOnCheckStateChanged(object sender, EventArgs e)
        {
            SetControlsEnabled();
        }

        protected override void Initialize()
        {
            // The controls are created before base initialization runs so that they exist when the
            // base class uses them.
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// The result of base.OnEsc is ignored; the return value of true comes from this method
        /// alone.
        /// </summary>
        protected override bool OnEsc()
        {
            base.OnEsc();
            // Esc always leaves for the home or validation screen and reports the key as handled.
            ViewManager.ShowHomeOrValidationResults();
            return true;
        }

        /// <summary>
        /// PreOnLoad and PostOnLoad bracket the whole load sequence, with binding and handler setup
        /// in between.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            this.PreOnLoad();
            base.OnLoad(sender, e);

            BindSource();
            // This runs after BindSource so the enabled state and cleared weights match the loaded
            // values, and before the handlers are attached so this first pass is not repeated by
            // them.
            SetControlsEnabled();
            // Handlers are attached only after binding, so checkbox changes made while binding do
            // not re-run SetControlsEnabled.
            _chkForbsCollected.CheckStateChanged += ForbsCollectedOnCheckStateChanged;
            _chkGraminoidsNotCollected.CheckStateChanged += GraminoidsCollectedOnCheckStateChanged;
            this.PostOnLoad();
        }

        protected override bool OnSave()
        {
            // The save result goes back to the base form, which decides what a failed save means.
            bool saveSuccessful = _Global.SaveRangeMeasurement();
            return saveSuccessful;
        }

        /// <summary>
        /// As with saving, the result goes unchanged to the base form.
        /// </summary>
        protected override bool OnValidate()
        {
            bool validationSuccessful = _Global.ValidateRangeMeasurement();
            return validationSuccessful;
        }

        /// <summary>
        /// Each weight box is enabled only while its checkbox is checked. When it is disabled, its
        /// text is set to null so no weight stays on screen for an item that was not collected.
        /// </summary>
        private void SetControlsEnabled()
        {
            // For example, when the forbs box is unchecked, Checked is false, so the weight box is
            // disabled and its text becomes null.
            _tbForbsWeight.Enabled = _chkForbsCollected.Checked;
            if (!_tbForbsWeight.Enabled)
            {
                _tbForbsWeight.Text = null;
            }

            // The graminoids weight follows _chkGraminoidsNotCollected, the checkbox whose caption
            // is "Graminoids Collected".
            _tbGraminoidsWeight.Enabled = _chkGraminoidsNotCollected.Checked;
            if (!_tbGraminoidsWeight.Enabled)
            {
                _tbGraminoidsWeight.Text = null;
            }
        }

        /// <summary>
        /// Base metadata setup runs first, and then each label shares a metadata field with its
        /// input, so the two show the same field.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The cast throws if the form was given metadata of another type.
            var metadata = (RangeMeasurementViewMetadata) _Metadata;
            _lblPlotSize.SetMetadata(metadata.PlotSegment);
            // The plot shape label and combo box both take the PlotSegment field.
            _cbPlotSize.SetMetadata(metadata.PlotSegment);
            _lblGraminoidsWeight.SetMetadata(metadata.GraminoidsWeight);
            _tbGraminoidsWeight.SetMetadata(metadata.GraminoidsWeight);
            _chkGraminoidsNotCollected.SetMetadata(metadata.GraminoidsNotCollected);
            _lblForbsWeight.SetMetadata(metadata.ForbsWeight);
            _tbForbsWeight.SetMetadata(metadata.ForbsWeight);
            // The forbs checkbox takes the ForbsNotCollected field.
            _chkForbsCollected.SetMetadata(metadata.ForbsNotCollected);
        }

        #region Windows Form Designer Code
        /// <summary>
        /// The container is released before the base form disposes, and only on an explicit
        /// dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Base disposal runs in every case, whether or not the container was set.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the nine controls, sets fonts, positions and tab order, and adds them to the
        /// form while layout is suspended. The weight boxes begin with the design-time text
        /// "9999.9". The tooltip label runs across the top of the form. Tab indexes run 2, 3, 7, 9
        /// and 10 across the five inputs, from plot shape down to forbs weight.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._lblPlotSize = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbPlotSize = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._chkGraminoidsNotCollected = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._lblGraminoidsWeight = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbGraminoidsWeight = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbForbsWeight = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblForbsWeight = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._chkForbsCollected = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this.SuspendLayout();
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(0, -1);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(663, 29);
            this._lblToolTip.Text = "This is the toolTip";
            this._lblToolTip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPlotSize
            // 
            this._lblPlotSize.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblPlotSize.Location = new System.Drawing.Point(145, 49);
            this._lblPlotSize.Name = "_lblPlotSize";
            this._lblPlotSize.Size = new System.Drawing.Size(100, 23);
            this._lblPlotSize.Text = "Plot Shape:";
            this._lblPlotSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbPlotSize
            // 
            this._cbPlotSize.AllowFocus = true;
            this._cbPlotSize.Codes = null;
            this._cbPlotSize.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._cbPlotSize.HotKeyMap = null;
            this._cbPlotSize.IsBound = false;
            this._cbPlotSize.Location = new System.Drawing.Point(281, 44);
            this._cbPlotSize.LookupCodes = null;
            this._cbPlotSize.Name = "_cbPlotSize";
            this._cbPlotSize.Size = new System.Drawing.Size(121, 35);
            this._cbPlotSize.TabIndex = 2;
            // 
            // _chkGraminoidsNotCollected
            // 
            this._chkGraminoidsNotCollected.AllowFocus = true;
            this._chkGraminoidsNotCollected.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._chkGraminoidsNotCollected.Location = new System.Drawing.Point(159, 97);
            this._chkGraminoidsNotCollected.Name = "_chkGraminoidsNotCollected";
            this._chkGraminoidsNotCollected.Size = new System.Drawing.Size(278, 30);
            this._chkGraminoidsNotCollected.TabIndex = 3;
            this._chkGraminoidsNotCollected.Text = "Graminoids Collected";
            // 
            // _lblGraminoidsWeight
            // 
            this._lblGraminoidsWeight.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblGraminoidsWeight.Location = new System.Drawing.Point(159, 154);
            this._lblGraminoidsWeight.Name = "_lblGraminoidsWeight";
            this._lblGraminoidsWeight.Size = new System.Drawing.Size(176, 23);
            this._lblGraminoidsWeight.Text = "Graminoids Weight:";
            this._lblGraminoidsWeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tbGraminoidsWeight
            // 
            this._tbGraminoidsWeight.AllowFocus = true;
            this._tbGraminoidsWeight.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbGraminoidsWeight.Location = new System.Drawing.Point(358, 153);
            this._tbGraminoidsWeight.Multiline = true;
            this._tbGraminoidsWeight.Name = "_tbGraminoidsWeight";
            this._tbGraminoidsWeight.Size = new System.Drawing.Size(79, 30);
            this._tbGraminoidsWeight.TabIndex = 7;
            this._tbGraminoidsWeight.Text = "9999.9";
            // 
            // _tbForbsWeight
            // 
            this._tbForbsWeight.AllowFocus = true;
            this._tbForbsWeight.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbForbsWeight.Location = new System.Drawing.Point(358, 261);
            this._tbForbsWeight.Multiline = true;
            this._tbForbsWeight.Name = "_tbForbsWeight";
            this._tbForbsWeight.Size = new System.Drawing.Size(79, 30);
            this._tbForbsWeight.TabIndex = 10;
            this._tbForbsWeight.Text = "9999.9";
            // 
            // _lblForbsWeight
            // 
            this._lblForbsWeight.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblForbsWeight.Location = new System.Drawing.Point(159, 262);
            this._lblForbsWeight.Name = "_lblForbsWeight";
            this._lblForbsWeight.Size = new System.Drawing.Size(176, 23);
            this._lblForbsWeight.Text = "Forbs Weight:";
            this._lblForbsWeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _chkForbsCollected
            // 
            this._chkForbsCollected.AllowFocus = true;
            this._chkForbsCollected.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._chkForbsCollected.Location = new System.Drawing.Point(159, 205);
            this._chkForbsCollected.Name = "_chkForbsCollected";
            this._chkForbsCollected.Size = new System.Drawing.Size(278, 30);
            this._chkForbsCollected.TabIndex = 9;
            this._chkForbsCollected.Text = "Forbs Collected";
            // 
            // FormRangeMeasurementVri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._tbForbsWeight);
            this.Controls.Add(this._lblForbsWeight);
            this.Controls.Add(this._chkForbsCollected);
            this.Controls.Add(this._tbGraminoidsWeight);
            this.Controls.Add(this._lblGraminoidsWeight);
            this.Controls.Add(this._chkGraminoidsNotCollected);
            this.Controls.Add(this._cbPlotSize);
            this.Controls.Add(this._lblPlotSize);
            this.Controls.Add(this._lblToolTip);
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "FormRangeMeasurementVri";
            this.Text = "Range Measurement";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
