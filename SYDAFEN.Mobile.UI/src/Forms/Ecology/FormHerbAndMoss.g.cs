namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    using System.Linq;
    using System.Windows.Forms;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Numerics;

    /// <summary>
    /// This form collects layer cover for C, Dh, Dw, and Dr layers.
    /// </summary>
    public class FormHerbAndMoss : SYDAFEN.Mobile.UI.Forms.Core.ToggleForm
    {
        /// <summary>
        /// Herb And Moss comments tag
        /// </summary>
        private const string _COMMENTS_LABEL = "Herb And Moss";

        private System.ComponentModel.IContainer components;
        private SYDAFEN.Common.Grid.Ecology.VegetativePlotItemVmGrid _dgvVegetativePlotItemVm;
        private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblToolTip;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblF5HerbAndMoss;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblOverallCoverLayer;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDr;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDw;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDh;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblC;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDr_2;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerDrCalculatedPercent;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerDrEstimatePercent;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDw_2;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDh_2;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblC_2;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerDwCalculatedPercent;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerDwEstimatePercent;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerDhCalculatedPercent;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLayerCalculatedPercent;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerDhEstimatePercent;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerCCalculatedPercent;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerCEstimatePercent;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLayerEstimatePercent;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormHerbAndMoss"/> class.
        /// </summary>
        public FormHerbAndMoss()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormHerbAndMoss"/> class.
        /// </summary>
        /// <param name="domainProcessor">The domain processor.</param>
        /// <param name="dataGlobal">The data global.</param>
        /// <param name="global">The global.</param>
        /// <param name="waitCursor">The wait cursor.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="validator">The validator.</param>
        /// <param name="lookupCache">The lookup cache.</param>
        /// <param name="viewMetadataProvider">The view metadata provider.</param>
        /// <param name="activeView">The active view.</param>
        /// <param name="undo">The undo.</param>
        /// <param name="viewMappingProvider">The view mapping provider.</param>
        /// <param name="viewInfo">The view information.</param>
        /// <param name="validationResult">The validation result.</param>
        /// <param name="siteVisitSequence">The site visit sequence.</param>
        public FormHerbAndMoss(
            SYDAFEN.Common.Processor.Core.IDomainProcessor domainProcessor,
            SYDAFEN.Common.Domain.Core.IDataGlobal dataGlobal,
            SYDAFEN.Common.Processor.Data.IGlobal global,
            SYDAFEN.Common.UI.EventAggregator.WaitCursor.IWaitCursor waitCursor,
            SYDAFEN.Common.UI.EventAggregator.ToolTip.IToolTipChange toolTip,
            SYDAFEN.Common.Processor.Validation.Core.IValidator validator,
            SYDAFEN.Common.Domain.LookUp.ILookupCache lookupCache,
            SYDAFEN.Common.Processor.View.Metadata.Core.IViewMetadataProvider viewMetadataProvider,
            SYDAFEN.Common.Processor.EventAggregator.ActiveView.IActiveView activeView,
            SYDAFEN.Common.UI.EventAggregator.UndoRedo.IUndo undo,
            SYDAFEN.Common.Processor.View.Core.IViewMappingProvider viewMappingProvider,
            SYDAFEN.Common.UI.View.ViewInfo viewInfo,
            SYDAFEN.Common.Domain.Data.ValidationResult validationResult,
            SYDAFEN.Common.Domain.Enum.SiteVisitSequence? siteVisitSequence)
            : base(
                domainProcessor,
                dataGlobal,
                global,
                waitCursor,
                toolTip,
                validator,
                lookupCache,
                viewMetadataProvider,
                activeView,
                undo,
                viewMappingProvider,
                viewInfo,
                validationResult,
                siteVisitSequence)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance can show comments.
        /// </summary>
        public override bool CanShowComments
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the comments title text.
        /// </summary>
        /// <value>
        /// The comments title text.
        /// </value>
        public override string CommentsTitleText
        {
            get
            {
                return "Herb and Moss Comments";
            }
        }

        /// <summary>
        /// Gets the grid vms.
        /// </summary>
        /// <value>
        /// The grid vms.
        /// </value>
        private SYDAFEN.Common.ViewModel.Model.Ecology.VegetativePlotItemVmCollection GridVms { get { return _Global.VegetativePlotItemVms(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.HAM, SiteVisitSequence); } }

        /// <summary>
        /// Gets the instance ids.
        /// </summary>
        /// <value>
        /// The instance ids.
        /// </value>
        public override System.Collections.Generic.IEnumerable<System.Guid> InstanceIds
        {
            get
            {
                var result = new System.Collections.Generic.List<System.Guid>();

                if (SummaryVm != null)
                {
                    result.Add(SummaryVm.Id);
                }

                if (GridVms != null)
                {
                    foreach (var item in GridVms)
                    {
                        result.Add(item.Id);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        protected override bool IsDirty
        {
            get
            {
                return _Global.MustSavePlotMeasurement(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.HAM, null) || _Global.MustSavePlotMeasurement(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.HAM, null);
            }
        }

        /// <summary>
        /// Gets the plot measurement.
        /// </summary>
        private SYDAFEN.Common.Domain.Data.PlotMeasurement PlotMeasurement { get { return _Global.PlotMeasurement(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.HAM, SiteVisitSequence); } }

        /// <summary>
        /// Gets the summary vm.
        /// </summary>
        private SYDAFEN.Common.ViewModel.Model.Ecology.VegetativeLayerSummaryVm SummaryVm { get { return _Global.VegetativeLayerSummaryVm(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.HAM, SiteVisitSequence); } }

        /// <summary>
        /// Gets the view name.
        /// </summary>
        public override string View { get { return _COMMENTS_LABEL; } }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }

        /// <summary>
        /// Handles the CellValueChanged event of the _dgvVegetativePlotItemVm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void OnCellValueChanged(object sender, SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs e)
        {
            SetTotalMeasurePercent();
        }

        /// <summary>
        /// What to do when this instance is escaped.
        /// </summary>
        /// <returns>
        /// A value indicating whether the event is handled or not.
        /// </returns>
        protected override bool OnEsc()
        {
            base.OnEsc();

            ViewManager.ShowHomeOrValidationResults();
            return true;
        }

        /// <summary>
        /// What to do when F5 is pressed.
        /// </summary>
        /// <returns>
        /// A value indicating whether the event is handled or not.
        /// </returns>
        protected override bool OnF5()
        {
            ViewManager.SwitchToView<FormTreeAndShrub>();
            Close();

            return true;
        }

        /// <summary>
        /// What to do on load.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected override void OnLoad(object sender, System.EventArgs e)
        {
            base.OnLoad(sender, e);

            _dgvVegetativePlotItemVm.PlotMeasurement = PlotMeasurement;
            _dgvVegetativePlotItemVm.AutoSize = false;

            SetBindings();
            SetTotalMeasurePercent();
            SetupComments();
            _dgvVegetativePlotItemVm.CellValueChanged += OnCellValueChanged;
            _dgvVegetativePlotItemVm.RowsRemoved += OnRowRemoved;
        }

        /// <summary>
        /// Handles the RowRemoved event of the _dgvVegetativePlotItemVm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewRowsRemovedEventArgs"/> instance containing the event data.</param>
        private void OnRowRemoved(object sender, SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewRowsRemovedEventArgs e)
        {
            SetTotalMeasurePercent();
        }

        /// <summary>
        /// What to do when this instance is saved.
        /// </summary>
        /// <returns>
        /// A value indicating whether the event is handled or not.
        /// </returns>
        protected override bool OnSave()
        {
            var result = 
                _Global.SavePlotMeasurement(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.HAM, null) && 
                _Global.SavePlotMeasurement(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.HAM, null);

            return result;
        }

        /// <summary>
        /// What to do when this instance is validated.
        /// </summary>
        /// <returns>
        /// The result from the validation.
        /// </returns>
        protected override bool OnValidate()
        {
            var result = 
                _Global.ValidatePlotMeasurement(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.HAM, null) && 
                _Global.ValidatePlotMeasurement(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.HAM, null);

            return result;
        }

        /// <summary>
        /// Set the bindings.
        /// </summary>
        private void SetBindings()
        {
            BindingSource binding = new BindingSource() { DataSource = SummaryVm };

            _tbLayerCEstimatePercent.Bind(binding);
            _tbLayerCCalculatedPercent.Bind(binding);
            _tbLayerDhEstimatePercent.Bind(binding);
            _tbLayerDhCalculatedPercent.Bind(binding);
            _tbLayerDwEstimatePercent.Bind(binding);
            _tbLayerDwCalculatedPercent.Bind(binding);
            _tbLayerDrEstimatePercent.Bind(binding);
            _tbLayerDrCalculatedPercent.Bind(binding);

            _dgvVegetativePlotItemVm.BindSource(GridVms);
        }

        /// <summary>
        /// Sets the metadata of the grid, labels and text boxes.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            SYDAFEN.Common.Processor.View.Metadata.View.Ecology.HamTasViewMetadata vm = (SYDAFEN.Common.Processor.View.Metadata.View.Ecology.HamTasViewMetadata)_Metadata;

            _dgvVegetativePlotItemVm.SetMetadata(vm.HamGridMetadata);

            // Layer Estimate Percent
            _lblLayerEstimatePercent.SetMetadata(vm.LblEstimatedTotalPercent);
            _tbLayerCEstimatePercent.SetMetadata(vm.HerbsEstimatedPercentage);

            // Layer Calculated Percent
            _lblLayerCalculatedPercent.SetMetadata(vm.LblMeasuredTotalPercent);
            _tbLayerCCalculatedPercent.SetMetadata(vm.HerbsMeasuredPercentage);
            _tbLayerDhEstimatePercent.SetMetadata(vm.SoilEstimatedPercentage);
            _tbLayerDhCalculatedPercent.SetMetadata(vm.SoilMeasuredPercentage);
            _tbLayerDwEstimatePercent.SetMetadata(vm.WoodEstimatedPercentage);
            _tbLayerDwCalculatedPercent.SetMetadata(vm.WoodMeasuredPercentage);
            _tbLayerDrEstimatePercent.SetMetadata(vm.RockEstimatedPercentage);
            _tbLayerDrCalculatedPercent.SetMetadata(vm.RockMeasuredPercentage);

            _lblOverallCoverLayer.SetMetadata(vm.LblOverallCoverLayer);
            _lblC.SetMetadata(vm.LblC);
            _lblC_2.SetMetadata(vm.LblC_2);
            _lblDh.SetMetadata(vm.LblDh);
            _lblDh_2.SetMetadata(vm.LblDh_2);
            _lblDw.SetMetadata(vm.LblDw);
            _lblDw_2.SetMetadata(vm.LblDw_2);
            _lblDr.SetMetadata(vm.LblDr);
            _lblDr_2.SetMetadata(vm.LblDr_2);

            _lblF5HerbAndMoss.SetMetadata(vm.LblF5HerbAndMoss);
        }

        /// <summary>
        /// Sets the total measure percent.
        /// </summary>
        private void SetTotalMeasurePercent()
        {
            _tbLayerCCalculatedPercent.Text = GetTotalMeasuredPercent("C");
            _tbLayerDhCalculatedPercent.Text = GetTotalMeasuredPercent("DH");
            _tbLayerDrCalculatedPercent.Text = GetTotalMeasuredPercent("DR");
            _tbLayerDwCalculatedPercent.Text = GetTotalMeasuredPercent("DW");
        }

        /// <summary>
        /// Gets the total measured percent of a forest cover layer.
        /// </summary>
        /// <param name="forestCoverLayer">The forest cover layer.</param>
        private string GetTotalMeasuredPercent(string forestCoverLayer)
        {
            return GridVms.SelectMany(vm => vm.Coverages).Where(coverage => coverage.ForestCoverLayer == forestCoverLayer).Sum(coverage => coverage.Percentage).FloatToCodedString();
        }

        /// <summary>
        /// Sets up comment sources
        /// </summary>
        private void SetupComments()
        {
            var summary = new SYDAFEN.Common.UI.Forms.Comments.CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, _Global.PlotMeasurement(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.HAM, SYDAFEN.Common.Domain.Enum.SiteVisitSequence.Current), _Global.PlotMeasurement(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.HAM, SYDAFEN.Common.Domain.Enum.SiteVisitSequence.Previous), string.Empty, 0, SiteVisitSequence);

            CommentSources.Clear();
            CommentSources.Add(summary);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this._dgvVegetativePlotItemVm = new SYDAFEN.Common.Grid.Ecology.VegetativePlotItemVmGrid();
            this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._lblF5HerbAndMoss = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblOverallCoverLayer = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDr = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDw = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDh = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblC = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDr_2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbLayerDrCalculatedPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbLayerDrEstimatePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblDw_2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDh_2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblC_2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbLayerDwCalculatedPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbLayerDwEstimatePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbLayerDhCalculatedPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblLayerCalculatedPercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbLayerDhEstimatePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbLayerCCalculatedPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbLayerCEstimatePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblLayerEstimatePercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.SuspendLayout();
            // 
            // _dgvVegetativePlotItemVm
            // 
            this._dgvVegetativePlotItemVm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this._dgvVegetativePlotItemVm.Location = new System.Drawing.Point(40, 197);
            this._dgvVegetativePlotItemVm.Name = "_dgvVegetativePlotItemVm";
            this._dgvVegetativePlotItemVm.RowHeadersVisible = false;
            this._dgvVegetativePlotItemVm.Size = new System.Drawing.Size(552, 250);
            this._dgvVegetativePlotItemVm.TabIndex = 8;
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Location = new System.Drawing.Point(0, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(640, 30);
            // 
            // _lblF5HerbAndMoss
            // 
            this._lblF5HerbAndMoss.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblF5HerbAndMoss.Location = new System.Drawing.Point(5, 453);
            this._lblF5HerbAndMoss.Name = "_lblF5HerbAndMoss";
            this._lblF5HerbAndMoss.Size = new System.Drawing.Size(632, 26);
            this._lblF5HerbAndMoss.Text = "F5 - Tree and Shrub";
            this._lblF5HerbAndMoss.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblOverallCoverLayer
            // 
            this._lblOverallCoverLayer.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblOverallCoverLayer.Location = new System.Drawing.Point(5, 34);
            this._lblOverallCoverLayer.Name = "_lblOverallCoverLayer";
            this._lblOverallCoverLayer.Size = new System.Drawing.Size(388, 23);
            this._lblOverallCoverLayer.Text = "Overall Cover 10m plot:";
            this._lblOverallCoverLayer.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _lblDr
            // 
            this._lblDr.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblDr.Location = new System.Drawing.Point(458, 68);
            this._lblDr.Name = "_lblDr";
            this._lblDr.Size = new System.Drawing.Size(66, 25);
            this._lblDr.Text = "Dr layer";
            this._lblDr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblDw
            // 
            this._lblDw.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblDw.Location = new System.Drawing.Point(366, 66);
            this._lblDw.Name = "_lblDw";
            this._lblDw.Size = new System.Drawing.Size(66, 25);
            this._lblDw.Text = "Dw layer";
            this._lblDw.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblDh
            // 
            this._lblDh.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblDh.Location = new System.Drawing.Point(274, 66);
            this._lblDh.Name = "_lblDh";
            this._lblDh.Size = new System.Drawing.Size(70, 25);
            this._lblDh.Text = "Dh layer";
            this._lblDh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblC
            // 
            this._lblC.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblC.Location = new System.Drawing.Point(183, 66);
            this._lblC.Name = "_lblC";
            this._lblC.Size = new System.Drawing.Size(80, 27);
            this._lblC.Text = "C layer";
            this._lblC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblDr_2
            // 
            this._lblDr_2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this._lblDr_2.Location = new System.Drawing.Point(453, 163);
            this._lblDr_2.Name = "_lblDr_2";
            this._lblDr_2.Size = new System.Drawing.Size(70, 25);
            this._lblDr_2.Text = "Rock";
            this._lblDr_2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbLayerDrCalculatedPercent
            // 
            this._tbLayerDrCalculatedPercent.AllowFocus = true;
            this._tbLayerDrCalculatedPercent.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbLayerDrCalculatedPercent.Location = new System.Drawing.Point(459, 129);
            this._tbLayerDrCalculatedPercent.Name = "_tbLayerDrCalculatedPercent";
            this._tbLayerDrCalculatedPercent.Size = new System.Drawing.Size(61, 23);
            this._tbLayerDrCalculatedPercent.TabIndex = 7;
            this._tbLayerDrCalculatedPercent.Tag = "_tbLayerDrCalculatedPercent";
            // 
            // _tbLayerDrEstimatePercent
            // 
            this._tbLayerDrEstimatePercent.AllowFocus = true;
            this._tbLayerDrEstimatePercent.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbLayerDrEstimatePercent.Location = new System.Drawing.Point(459, 99);
            this._tbLayerDrEstimatePercent.Name = "_tbLayerDrEstimatePercent";
            this._tbLayerDrEstimatePercent.Size = new System.Drawing.Size(61, 23);
            this._tbLayerDrEstimatePercent.TabIndex = 3;
            this._tbLayerDrEstimatePercent.Tag = "_tbLayerDrEstimatedPercent";
            // 
            // _lblDw_2
            // 
            this._lblDw_2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this._lblDw_2.Location = new System.Drawing.Point(363, 163);
            this._lblDw_2.Name = "_lblDw_2";
            this._lblDw_2.Size = new System.Drawing.Size(70, 25);
            this._lblDw_2.Text = "Wood";
            this._lblDw_2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblDh_2
            // 
            this._lblDh_2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this._lblDh_2.Location = new System.Drawing.Point(274, 163);
            this._lblDh_2.Name = "_lblDh_2";
            this._lblDh_2.Size = new System.Drawing.Size(70, 25);
            this._lblDh_2.Text = "Soil";
            this._lblDh_2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblC_2
            // 
            this._lblC_2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this._lblC_2.Location = new System.Drawing.Point(186, 163);
            this._lblC_2.Name = "_lblC_2";
            this._lblC_2.Size = new System.Drawing.Size(70, 25);
            this._lblC_2.Text = "Herb";
            this._lblC_2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbLayerDwCalculatedPercent
            // 
            this._tbLayerDwCalculatedPercent.AllowFocus = true;
            this._tbLayerDwCalculatedPercent.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbLayerDwCalculatedPercent.Location = new System.Drawing.Point(369, 129);
            this._tbLayerDwCalculatedPercent.Name = "_tbLayerDwCalculatedPercent";
            this._tbLayerDwCalculatedPercent.Size = new System.Drawing.Size(61, 23);
            this._tbLayerDwCalculatedPercent.TabIndex = 6;
            this._tbLayerDwCalculatedPercent.Tag = "_tbLayerDwCalculatedPercent";
            // 
            // _tbLayerDwEstimatePercent
            // 
            this._tbLayerDwEstimatePercent.AllowFocus = true;
            this._tbLayerDwEstimatePercent.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbLayerDwEstimatePercent.Location = new System.Drawing.Point(369, 99);
            this._tbLayerDwEstimatePercent.Name = "_tbLayerDwEstimatePercent";
            this._tbLayerDwEstimatePercent.Size = new System.Drawing.Size(61, 23);
            this._tbLayerDwEstimatePercent.TabIndex = 2;
            this._tbLayerDwEstimatePercent.Tag = "_tbLayerDwEstimatedPercent";
            // 
            // _tbLayerDhCalculatedPercent
            // 
            this._tbLayerDhCalculatedPercent.AllowFocus = true;
            this._tbLayerDhCalculatedPercent.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbLayerDhCalculatedPercent.Location = new System.Drawing.Point(279, 129);
            this._tbLayerDhCalculatedPercent.Name = "_tbLayerDhCalculatedPercent";
            this._tbLayerDhCalculatedPercent.Size = new System.Drawing.Size(61, 23);
            this._tbLayerDhCalculatedPercent.TabIndex = 5;
            this._tbLayerDhCalculatedPercent.Tag = "_tbLayerDhCalculatedPercent";
            // 
            // _lblLayerCalculatedPercent
            // 
            this._lblLayerCalculatedPercent.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Bold);
            this._lblLayerCalculatedPercent.Location = new System.Drawing.Point(10, 130);
            this._lblLayerCalculatedPercent.Name = "_lblLayerCalculatedPercent";
            this._lblLayerCalculatedPercent.Size = new System.Drawing.Size(175, 18);
            this._lblLayerCalculatedPercent.Text = "Layer Calculated%:";
            this._lblLayerCalculatedPercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tbLayerDhEstimatePercent
            // 
            this._tbLayerDhEstimatePercent.AllowFocus = true;
            this._tbLayerDhEstimatePercent.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbLayerDhEstimatePercent.Location = new System.Drawing.Point(279, 99);
            this._tbLayerDhEstimatePercent.Name = "_tbLayerDhEstimatePercent";
            this._tbLayerDhEstimatePercent.Size = new System.Drawing.Size(61, 23);
            this._tbLayerDhEstimatePercent.TabIndex = 1;
            this._tbLayerDhEstimatePercent.Tag = "_tbLayerDhEstimatedPercent";
            // 
            // _tbLayerCCalculatedPercent
            // 
            this._tbLayerCCalculatedPercent.AllowFocus = true;
            this._tbLayerCCalculatedPercent.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbLayerCCalculatedPercent.Location = new System.Drawing.Point(192, 129);
            this._tbLayerCCalculatedPercent.Name = "_tbLayerCCalculatedPercent";
            this._tbLayerCCalculatedPercent.Size = new System.Drawing.Size(61, 23);
            this._tbLayerCCalculatedPercent.TabIndex = 4;
            this._tbLayerCCalculatedPercent.Tag = "_tbLayerCCalculatedPercent";
            // 
            // _tbLayerCEstimatePercent
            // 
            this._tbLayerCEstimatePercent.AllowFocus = true;
            this._tbLayerCEstimatePercent.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbLayerCEstimatePercent.Location = new System.Drawing.Point(192, 99);
            this._tbLayerCEstimatePercent.Name = "_tbLayerCEstimatePercent";
            this._tbLayerCEstimatePercent.Size = new System.Drawing.Size(61, 23);
            this._tbLayerCEstimatePercent.TabIndex = 0;
            this._tbLayerCEstimatePercent.Tag = "_tbLayerCEstimatedPercent";
            // 
            // _lblLayerEstimatePercent
            // 
            this._lblLayerEstimatePercent.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Bold);
            this._lblLayerEstimatePercent.Location = new System.Drawing.Point(10, 101);
            this._lblLayerEstimatePercent.Name = "_lblLayerEstimatePercent";
            this._lblLayerEstimatePercent.Size = new System.Drawing.Size(175, 18);
            this._lblLayerEstimatePercent.Text = "Layer Estimate%:";
            this._lblLayerEstimatePercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FormHerbAndMoss
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._lblLayerEstimatePercent);
            this.Controls.Add(this._lblDr_2);
            this.Controls.Add(this._tbLayerDrCalculatedPercent);
            this.Controls.Add(this._tbLayerDrEstimatePercent);
            this.Controls.Add(this._lblDw_2);
            this.Controls.Add(this._lblDh_2);
            this.Controls.Add(this._lblC_2);
            this.Controls.Add(this._tbLayerDwCalculatedPercent);
            this.Controls.Add(this._tbLayerDwEstimatePercent);
            this.Controls.Add(this._tbLayerDhCalculatedPercent);
            this.Controls.Add(this._lblLayerCalculatedPercent);
            this.Controls.Add(this._tbLayerDhEstimatePercent);
            this.Controls.Add(this._tbLayerCCalculatedPercent);
            this.Controls.Add(this._tbLayerCEstimatePercent);
            this.Controls.Add(this._lblDr);
            this.Controls.Add(this._lblDw);
            this.Controls.Add(this._lblDh);
            this.Controls.Add(this._lblC);
            this.Controls.Add(this._lblOverallCoverLayer);
            this.Controls.Add(this._lblF5HerbAndMoss);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._dgvVegetativePlotItemVm);
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "FormHerbAndMoss";
            this.Text = "Herb and Moss";
            this.ResumeLayout(false);
        }
        #endregion

    }
}
