using System;
using System.Linq;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.GroundCall;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;

namespace SYDAFEN.BaseStation.UI.Controls.GroundCall
{
    public class CtrlCalibrationCall : EditMetadataControl
    {
        private readonly System.ComponentModel.IContainer components;

        #region Fields

        private Common.UI.Labels.MetadataLabel _lblShrubs;
        private Common.UI.Labels.MetadataLabel _lblShrubHeight;
        private Common.UI.Labels.MetadataLabel _lblShrubCrownClosurePercent;
        private Common.UI.Textboxes.MetadataTextBox _tbShrubHeight;
        private Common.UI.Textboxes.MetadataTextBox _tbShrubCrownClosurePercent;
        private Common.UI.Labels.MetadataLabel _lblSitePositionMeso;
        private Common.UI.Labels.MetadataLabel _lblHerbs;
        private Common.UI.Labels.MetadataLabel _lblHerbCoverType;
        private Common.UI.Labels.MetadataLabel _lblHerbCoverPercent;
        private Common.UI.Labels.MetadataLabel _lblBryoidCoverPercent;
        private Common.UI.Textboxes.MetadataTextBox _tbHerbCoverPercent;
        private Common.UI.Textboxes.MetadataTextBox _tbBryoidCoverPercent;
        private Common.UI.Labels.MetadataLabel _lblSoilRegime;
        private Common.UI.Textboxes.MetadataTextBox _tbSitePositionMeso;
        private Common.UI.Textboxes.MetadataTextBox _tbHerbCoverType;
        private Common.UI.Textboxes.MetadataTextBox _tbSoilMoistureRegime;
        private Common.UI.Labels.MetadataLabel _lblSoilMoistureRegime;
        private Common.UI.Textboxes.MetadataTextBox _tbSoilNutrientRegime;
        private Common.UI.Labels.MetadataLabel _lblSoilNutrientRegime;
        private Common.Grid.GroundCall.NonVegetatedCoversGrid _dgvNonVegetatedCovers;
        private Common.UI.Labels.MetadataLabel _lblNonVegetatedCover;

        #endregion

        #region Constructors

        public CtrlCalibrationCall()
        {
            InitializeComponent();
        }

        public CtrlCalibrationCall(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IViewMappingProvider viewMappingProvider
            ) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider)
        {
        }

        public CtrlCalibrationCall(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IViewMappingProvider viewMappingProvider,
            Guid? instanceId,
            string instanceType
            ) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        {
        }

        #endregion

        #region Properties

        private CalibrationCall CalibrationCall => _Global.CalibrationCall;

        public override System.Collections.Generic.IEnumerable<Guid> InstanceIds => CalibrationCall.InstanceIds.Concat(CalibrationCall.NonVegetatedCovers.InstanceIds);

        protected CalibrationCallViewMetadata Metadata => (CalibrationCallViewMetadata)_Metadata;

        public override string View => "Ground Call Ecology";

        #endregion

        #region Methods

        private void BindSource()
        {
            var source = new System.Windows.Forms.BindingSource { DataSource = CalibrationCall };

            _tbSitePositionMeso.Bind(source);
            _tbShrubHeight.Bind(source);
            _tbShrubCrownClosurePercent.Bind(source);
            _tbHerbCoverType.Bind(source);
            _tbHerbCoverPercent.Bind(source);
            _tbBryoidCoverPercent.Bind(source);
            _tbSoilMoistureRegime.Bind(source);
            _tbSoilNutrientRegime.Bind(source);
            _dgvNonVegetatedCovers.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.NonVegetatedCover>)CalibrationCall.NonVegetatedCovers);
        }
        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();

            base.OnLoad(sender, e);

            _dgvNonVegetatedCovers.CalibrationCallId = CalibrationCall.Id;

            _dgvNonVegetatedCovers.OnLoad();

            BindSource();

            PostOnLoad();
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            _lblShrubs.SetMetadata(Metadata.LblShrubs);
            _lblHerbs.SetMetadata(Metadata.LblHerbs);
            _lblSoilRegime.SetMetadata(Metadata.LblSoilRegime);

            _lblSitePositionMeso.SetMetadata(Metadata.SitePositionMeso);
            _tbSitePositionMeso.SetMetadata(Metadata.SitePositionMeso);
            _lblShrubHeight.SetMetadata(Metadata.ShrubHeight);
            _tbShrubHeight.SetMetadata(Metadata.ShrubHeight);
            _lblShrubCrownClosurePercent.SetMetadata(Metadata.ShrubCrownClosurePercent);
            _tbShrubCrownClosurePercent.SetMetadata(Metadata.ShrubCrownClosurePercent);
            _lblHerbCoverType.SetMetadata(Metadata.HerbCoverType);
            _tbHerbCoverType.SetMetadata(Metadata.HerbCoverType);
            _lblHerbCoverPercent.SetMetadata(Metadata.HerbCoverPercent);
            _tbHerbCoverPercent.SetMetadata(Metadata.HerbCoverPercent);
            _lblBryoidCoverPercent.SetMetadata(Metadata.BryoidCoverPercent);
            _tbBryoidCoverPercent.SetMetadata(Metadata.BryoidCoverPercent);
            _lblSoilMoistureRegime.SetMetadata(Metadata.SoilMoistureRegime);
            _tbSoilMoistureRegime.SetMetadata(Metadata.SoilMoistureRegime);
            _lblSoilNutrientRegime.SetMetadata(Metadata.SoilNutrientRegime);
            _tbSoilNutrientRegime.SetMetadata(Metadata.SoilNutrientRegime);

            _dgvNonVegetatedCovers.SetMetadata(Metadata.MomVegetatedCoverGrid);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._lblShrubs = new Common.UI.Labels.MetadataLabel();
            this._lblShrubHeight = new Common.UI.Labels.MetadataLabel();
            this._lblShrubCrownClosurePercent = new Common.UI.Labels.MetadataLabel();
            this._tbShrubHeight = new Common.UI.Textboxes.MetadataTextBox();
            this._tbShrubCrownClosurePercent = new Common.UI.Textboxes.MetadataTextBox();
            this._lblSitePositionMeso = new Common.UI.Labels.MetadataLabel();
            this._lblHerbs = new Common.UI.Labels.MetadataLabel();
            this._lblHerbCoverType = new Common.UI.Labels.MetadataLabel();
            this._lblHerbCoverPercent = new Common.UI.Labels.MetadataLabel();
            this._lblBryoidCoverPercent = new Common.UI.Labels.MetadataLabel();
            this._tbHerbCoverPercent = new Common.UI.Textboxes.MetadataTextBox();
            this._tbBryoidCoverPercent = new Common.UI.Textboxes.MetadataTextBox();
            this._lblSoilRegime = new Common.UI.Labels.MetadataLabel();
            this._tbSitePositionMeso = new Common.UI.Textboxes.MetadataTextBox();
            this._tbHerbCoverType = new Common.UI.Textboxes.MetadataTextBox();
            this._tbSoilMoistureRegime = new Common.UI.Textboxes.MetadataTextBox();
            this._lblSoilMoistureRegime = new Common.UI.Labels.MetadataLabel();
            this._tbSoilNutrientRegime = new Common.UI.Textboxes.MetadataTextBox();
            this._lblSoilNutrientRegime = new Common.UI.Labels.MetadataLabel();
            this._dgvNonVegetatedCovers = new Common.Grid.GroundCall.NonVegetatedCoversGrid();
            this._lblNonVegetatedCover = new Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvNonVegetatedCovers)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblShrubs
            // 
            this._lblShrubs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblShrubs.Location = new System.Drawing.Point(152, 180);
            this._lblShrubs.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblShrubs.Name = "_lblShrubs";
            this._lblShrubs.Size = new System.Drawing.Size(53, 16);
            this._lblShrubs.TabIndex = 4;
            this._lblShrubs.Text = "Shrubs";
            // 
            // _lblShrubHeight
            // 
            this._lblShrubHeight.Location = new System.Drawing.Point(102, 206);
            this._lblShrubHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblShrubHeight.Name = "_lblShrubHeight";
            this._lblShrubHeight.Size = new System.Drawing.Size(51, 16);
            this._lblShrubHeight.TabIndex = 5;
            this._lblShrubHeight.Text = "Height";
            // 
            // _lblShrubCrownClosurePercent
            // 
            this._lblShrubCrownClosurePercent.Location = new System.Drawing.Point(201, 206);
            this._lblShrubCrownClosurePercent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblShrubCrownClosurePercent.Name = "_lblShrubCrownClosurePercent";
            this._lblShrubCrownClosurePercent.Size = new System.Drawing.Size(71, 16);
            this._lblShrubCrownClosurePercent.TabIndex = 6;
            this._lblShrubCrownClosurePercent.Text = "Closure %";
            // 
            // _tbShrubHeight
            // 
            this._tbShrubHeight.AllowFocus = true;
            this._tbShrubHeight.Location = new System.Drawing.Point(106, 235);
            this._tbShrubHeight.Margin = new System.Windows.Forms.Padding(4);
            this._tbShrubHeight.Name = "_tbShrubHeight";
            this._tbShrubHeight.Size = new System.Drawing.Size(41, 22);
            this._tbShrubHeight.TabIndex = 3;
            this._tbShrubHeight.Text = "99.9";
            // 
            // _tbShrubCrownClosurePercent
            // 
            this._tbShrubCrownClosurePercent.AllowFocus = true;
            this._tbShrubCrownClosurePercent.Location = new System.Drawing.Point(213, 235);
            this._tbShrubCrownClosurePercent.Margin = new System.Windows.Forms.Padding(4);
            this._tbShrubCrownClosurePercent.Name = "_tbShrubCrownClosurePercent";
            this._tbShrubCrownClosurePercent.Size = new System.Drawing.Size(44, 22);
            this._tbShrubCrownClosurePercent.TabIndex = 4;
            this._tbShrubCrownClosurePercent.Text = "100";
            // 
            // _lblSitePositionMeso
            // 
            this._lblSitePositionMeso.Location = new System.Drawing.Point(30, 58);
            this._lblSitePositionMeso.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblSitePositionMeso.Name = "_lblSitePositionMeso";
            this._lblSitePositionMeso.Size = new System.Drawing.Size(82, 56);
            this._lblSitePositionMeso.TabIndex = 9;
            this._lblSitePositionMeso.Text = "Site Position Meso";
            this._lblSitePositionMeso.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblHerbs
            // 
            this._lblHerbs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblHerbs.Location = new System.Drawing.Point(152, 279);
            this._lblHerbs.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblHerbs.Name = "_lblHerbs";
            this._lblHerbs.Size = new System.Drawing.Size(47, 16);
            this._lblHerbs.TabIndex = 11;
            this._lblHerbs.Text = "Herbs";
            // 
            // _lblHerbCoverType
            // 
            this._lblHerbCoverType.Location = new System.Drawing.Point(56, 309);
            this._lblHerbCoverType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblHerbCoverType.Name = "_lblHerbCoverType";
            this._lblHerbCoverType.Size = new System.Drawing.Size(83, 16);
            this._lblHerbCoverType.TabIndex = 12;
            this._lblHerbCoverType.Text = "Cover Type";
            // 
            // _lblHerbCoverPercent
            // 
            this._lblHerbCoverPercent.Location = new System.Drawing.Point(160, 309);
            this._lblHerbCoverPercent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblHerbCoverPercent.Name = "_lblHerbCoverPercent";
            this._lblHerbCoverPercent.Size = new System.Drawing.Size(61, 16);
            this._lblHerbCoverPercent.TabIndex = 13;
            this._lblHerbCoverPercent.Text = "Cover %";
            // 
            // _lblBryoidCoverPercent
            // 
            this._lblBryoidCoverPercent.Location = new System.Drawing.Point(244, 309);
            this._lblBryoidCoverPercent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBryoidCoverPercent.Name = "_lblBryoidCoverPercent";
            this._lblBryoidCoverPercent.Size = new System.Drawing.Size(63, 16);
            this._lblBryoidCoverPercent.TabIndex = 14;
            this._lblBryoidCoverPercent.Text = "Bryoid %";
            // 
            // _tbHerbCoverPercent
            // 
            this._tbHerbCoverPercent.AllowFocus = true;
            this._tbHerbCoverPercent.Location = new System.Drawing.Point(164, 337);
            this._tbHerbCoverPercent.Margin = new System.Windows.Forms.Padding(4);
            this._tbHerbCoverPercent.Name = "_tbHerbCoverPercent";
            this._tbHerbCoverPercent.Size = new System.Drawing.Size(44, 22);
            this._tbHerbCoverPercent.TabIndex = 6;
            this._tbHerbCoverPercent.Text = "100";
            // 
            // _tbBryoidCoverPercent
            // 
            this._tbBryoidCoverPercent.AllowFocus = true;
            this._tbBryoidCoverPercent.Location = new System.Drawing.Point(248, 338);
            this._tbBryoidCoverPercent.Margin = new System.Windows.Forms.Padding(4);
            this._tbBryoidCoverPercent.Name = "_tbBryoidCoverPercent";
            this._tbBryoidCoverPercent.Size = new System.Drawing.Size(44, 22);
            this._tbBryoidCoverPercent.TabIndex = 7;
            this._tbBryoidCoverPercent.Text = "100";
            // 
            // _lblSoilRegime
            // 
            this._lblSoilRegime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSoilRegime.Location = new System.Drawing.Point(227, 81);
            this._lblSoilRegime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblSoilRegime.Name = "_lblSoilRegime";
            this._lblSoilRegime.Size = new System.Drawing.Size(84, 16);
            this._lblSoilRegime.TabIndex = 18;
            this._lblSoilRegime.Text = "Soil Regime";
            // 
            // _tbSitePositionMeso
            // 
            this._tbSitePositionMeso.AllowFocus = true;
            this._tbSitePositionMeso.Location = new System.Drawing.Point(59, 123);
            this._tbSitePositionMeso.Margin = new System.Windows.Forms.Padding(4);
            this._tbSitePositionMeso.Name = "_tbSitePositionMeso";
            this._tbSitePositionMeso.Size = new System.Drawing.Size(25, 22);
            this._tbSitePositionMeso.TabIndex = 0;
            this._tbSitePositionMeso.Text = "1";
            // 
            // _tbHerbCoverType
            // 
            this._tbHerbCoverType.AllowFocus = true;
            this._tbHerbCoverType.Location = new System.Drawing.Point(77, 337);
            this._tbHerbCoverType.Margin = new System.Windows.Forms.Padding(4);
            this._tbHerbCoverType.Name = "_tbHerbCoverType";
            this._tbHerbCoverType.Size = new System.Drawing.Size(35, 22);
            this._tbHerbCoverType.TabIndex = 5;
            this._tbHerbCoverType.Text = "HG";
            // 
            // _tbSoilMoistureRegime
            // 
            this._tbSoilMoistureRegime.AllowFocus = true;
            this._tbSoilMoistureRegime.Location = new System.Drawing.Point(204, 123);
            this._tbSoilMoistureRegime.Margin = new System.Windows.Forms.Padding(4);
            this._tbSoilMoistureRegime.Name = "_tbSoilMoistureRegime";
            this._tbSoilMoistureRegime.Size = new System.Drawing.Size(21, 22);
            this._tbSoilMoistureRegime.TabIndex = 1;
            this._tbSoilMoistureRegime.Text = "1";
            // 
            // _lblSoilMoistureRegime
            // 
            this._lblSoilMoistureRegime.Location = new System.Drawing.Point(192, 102);
            this._lblSoilMoistureRegime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblSoilMoistureRegime.Name = "_lblSoilMoistureRegime";
            this._lblSoilMoistureRegime.Size = new System.Drawing.Size(63, 16);
            this._lblSoilMoistureRegime.TabIndex = 23;
            this._lblSoilMoistureRegime.Text = "Moisture";
            // 
            // _tbSoilNutrientRegime
            // 
            this._tbSoilNutrientRegime.AllowFocus = true;
            this._tbSoilNutrientRegime.Location = new System.Drawing.Point(299, 123);
            this._tbSoilNutrientRegime.Margin = new System.Windows.Forms.Padding(4);
            this._tbSoilNutrientRegime.Name = "_tbSoilNutrientRegime";
            this._tbSoilNutrientRegime.Size = new System.Drawing.Size(21, 22);
            this._tbSoilNutrientRegime.TabIndex = 2;
            this._tbSoilNutrientRegime.Text = "A";
            // 
            // _lblSoilNutrientRegime
            // 
            this._lblSoilNutrientRegime.Location = new System.Drawing.Point(287, 102);
            this._lblSoilNutrientRegime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblSoilNutrientRegime.Name = "_lblSoilNutrientRegime";
            this._lblSoilNutrientRegime.Size = new System.Drawing.Size(59, 16);
            this._lblSoilNutrientRegime.TabIndex = 25;
            this._lblSoilNutrientRegime.Text = "Nutrient";
            // 
            // _dgvNonVegetatedCovers
            // 
            this._dgvNonVegetatedCovers.AllowFocus = false;
            this._dgvNonVegetatedCovers.AllowUserToResizeColumns = false;
            this._dgvNonVegetatedCovers.AllowUserToResizeRows = false;
            this._dgvNonVegetatedCovers.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvNonVegetatedCovers.CalibrationCallId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvNonVegetatedCovers.CodeContextMenuShowing = false;
            this._dgvNonVegetatedCovers.CurrentSection = null;
            this._dgvNonVegetatedCovers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvNonVegetatedCovers.Location = new System.Drawing.Point(452, 58);
            this._dgvNonVegetatedCovers.Margin = new System.Windows.Forms.Padding(4);
            this._dgvNonVegetatedCovers.MaxRows = int.MaxValue;
            this._dgvNonVegetatedCovers.Name = "_dgvNonVegetatedCovers";
            this._dgvNonVegetatedCovers.Size = new System.Drawing.Size(229, 335);
            this._dgvNonVegetatedCovers.TabIndex = 8;
            this._dgvNonVegetatedCovers.Undoing = false;
            // 
            // _lblNonVegetatedCover
            // 
            this._lblNonVegetatedCover.Location = new System.Drawing.Point(492, 38);
            this._lblNonVegetatedCover.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblNonVegetatedCover.Name = "_lblNonVegetatedCover";
            this._lblNonVegetatedCover.Size = new System.Drawing.Size(147, 16);
            this._lblNonVegetatedCover.TabIndex = 28;
            this._lblNonVegetatedCover.Text = "Non-Vegetated Cover";
            // 
            // CtrlCalibrationCall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblNonVegetatedCover);
            this.Controls.Add(this._dgvNonVegetatedCovers);
            this.Controls.Add(this._tbSoilNutrientRegime);
            this.Controls.Add(this._lblSoilNutrientRegime);
            this.Controls.Add(this._tbSoilMoistureRegime);
            this.Controls.Add(this._lblSoilMoistureRegime);
            this.Controls.Add(this._tbHerbCoverType);
            this.Controls.Add(this._tbSitePositionMeso);
            this.Controls.Add(this._lblSoilRegime);
            this.Controls.Add(this._tbBryoidCoverPercent);
            this.Controls.Add(this._tbHerbCoverPercent);
            this.Controls.Add(this._lblBryoidCoverPercent);
            this.Controls.Add(this._lblHerbCoverPercent);
            this.Controls.Add(this._lblHerbCoverType);
            this.Controls.Add(this._lblHerbs);
            this.Controls.Add(this._lblSitePositionMeso);
            this.Controls.Add(this._tbShrubCrownClosurePercent);
            this.Controls.Add(this._tbShrubHeight);
            this.Controls.Add(this._lblShrubCrownClosurePercent);
            this.Controls.Add(this._lblShrubHeight);
            this.Controls.Add(this._lblShrubs);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlCalibrationCall";
            this.Size = new System.Drawing.Size(853, 591);
            ((System.ComponentModel.ISupportInitialize)(this._dgvNonVegetatedCovers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
