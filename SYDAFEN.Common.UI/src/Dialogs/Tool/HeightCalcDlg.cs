/*
 * Works out a tree's total height, crown length and crown ratio from percent readings for the top,
 * crown base and tree base, a distance and a height correction. OnLoad seeds a Crown object from
 * the global current tree and binds its Length, Ratio and TotalHeight to three value labels. Every
 * edit to an input re-runs SlopesAreValid, which enables Calculate and Copy to Tree together. F4
 * or Calculate recomputes into Crown alone. F6 or Copy to Tree also writes HeightToLiveCrown and
 * TotalHeight to the current tree and closes with OK. F2 or Close closes with Cancel.
 */
#region Imports

using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;

#endregion

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    public class HeightCalcDlg : MetadataDialog
    {
        #region Fields

        private readonly IContainer components;

        #region UI Controls

        /// <summary>
        /// Each button is wired in OnLoad to a handler that forwards to the matching function-key
        /// override, so a click and its key share one path.
        /// </summary>
        private MetadataButton _btnCalculate;
        private MetadataButton _btnClose;
        private MetadataButton _btnCopyToTree;

        /// <summary>
        /// _crownLength, _crownRatio and _totalHeight show values bound to Crown, while the _lbl
        /// fields beside them are captions.
        /// </summary>
        private MetadataLabel _crownLength;
        private MetadataLabel _crownRatio;

        private MetadataLabel _lblCrownLength;

        private MetadataLabel _lblCrownPercent;

        private MetadataLabel _lblCrownRatio;
        private MetadataLabel _lblDistance;
        private MetadataLabel _lblHeightCorrection;

        private MetadataLabel _lblSlopePercent;

        private MetadataLabel _lblTopPercent;
        private MetadataLabel _lblTotalHeight;

        /// <summary>
        /// The text boxes hold raw text that is parsed again on every validity check and on every
        /// calculation.
        /// </summary>
        private MetadataTextBox _tbCrownPercent;
        private MetadataTextBox _tbDistance;
        private MetadataTextBox _tbHeightCorrection;

        private MetadataTextBox _tbSlopePercent;

        private MetadataTextBox _tbTopPercent;

        private MetadataLabel _totalHeight;

        #endregion
        private ToolTipLabel _lbTooltip;
        private PictureBox _pictureBox1;

        #endregion


        #region Constructors
        /// <summary>
        /// This parameterless constructor is used by the Windows Forms designer.
        /// </summary>
        public HeightCalcDlg()
        {
            // Only the controls are built here. The services the base class needs are absent.
            InitializeComponent();
        }

        /// <summary>
        /// The services go to the base dialog, which uses them after construction through
        /// Initialize, OnLoad and SetMetadata.
        /// </summary>
        public HeightCalcDlg(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            ILookupCache lookupCache,
            IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider,
            bool isReadOnly)
            :
                base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            IsReadOnly = isReadOnly;
        }

        #endregion
        /// <summary>
        /// The tree is read from _Global on each access, so copying writes to whichever tree is
        /// current at that moment.
        /// </summary>
        public TreeDetailVm CurrentTree { get { return _Global.TreeDetail; } }

        /// <summary>
        /// Crown holds the displayed results. It is the binding source's data and the value read
        /// back when copying to the tree.
        /// </summary>
        private Crown Crown { get; set; }

        protected override DialogResult EscKeyDialogResult { get { return DialogResult.Cancel; } }

        #region Methods
        /// <summary>
        /// The controls are created here rather than in the constructor, before base.Initialize,
        /// which may use them.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();

            // A fresh Crown is made here because OnLoad and CalculateHeight dereference it.
            Crown = new Crown();
            
            // Empty boxes make SlopesAreValid fail, so both action buttons start disabled.
            _tbCrownPercent.Text = null;
            _tbDistance.Text = null;
            // This replaces the designer text with 1.3 formatted in the current culture.
            _tbHeightCorrection.Text = 1.3f.ToString();
            _tbSlopePercent.Text = null;
            _tbTopPercent.Text = null;
        }

        protected override bool CloseOnEscapeKey()
        {
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            _btnCalculate.Click += OnCalculateClick;
            _btnCopyToTree.Click += OnCopyToTreeClick;
            _btnClose.Click += OnCloseClick;

            // Every input re-runs the check on each edit, so the buttons follow the text as it is
            // typed.
            _tbDistance.TextChanged += OnTextChanged;
            _tbCrownPercent.TextChanged += OnTextChanged;
            _tbSlopePercent.TextChanged += OnTextChanged;
            _tbHeightCorrection.TextChanged += OnTextChanged;
            _tbTopPercent.TextChanged += OnTextChanged;

            // Crown is seeded from the tree before the binding source is made, so the result
            // labels first show the tree's current values.
            Crown.TotalHeight = CurrentTree.TotalHeight;

            // When the tree has no total height, length and ratio are not set here.
            if (CurrentTree.TotalHeight != null)
            {
                if (CurrentTree.HeightToLiveCrown != null)
                {
                    // Length is derived only when both heights exist. For example, a total of 15.3
                    // and a height to live crown of 3 give a length of 12.3 and a ratio of
                    // round(12.3 / 15.3 × 100) = 80.
                    Crown.Length = CurrentTree.TotalHeight.Value - CurrentTree.HeightToLiveCrown.Value;
                    Crown.Ratio = Convert.ToInt32(Math.Round(((Crown.Length.Value / CurrentTree.TotalHeight.Value) * 100)));
                }
            }

            // Binding runs after Crown is filled, so the labels pick up the values above straight
            // away.
            var bs = new BindingSource { DataSource = Crown };
            // The strings name Crown's properties, so renaming one of those properties means
            // updating the matching string here.
            _crownLength.Bind(bs, "Length");
            _crownRatio.Bind(bs, "Ratio");
            _totalHeight.Bind(bs, "TotalHeight");

            // Sets the first button state, which is disabled while any required box is still
            // empty.
            EnableButtons();
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The metadata must be a HeightCalcViewMetadata, or this cast throws.
            var md = (HeightCalcViewMetadata)_Metadata;

            base.SetMetadata();

            _btnCalculate.SetMetadata(md.BtnCalculate);
            _btnClose.SetMetadata(md.BtnClose);
            _btnCopyToTree.SetMetadata(md.BtnCopyToTree);

            // Each caption and its value or input control share one metadata entry.
            _lblCrownLength.SetMetadata(md.CrownLength);
            _crownLength.SetMetadata(md.CrownLength);

            _lblCrownRatio.SetMetadata(md.CrownRatio);
            _crownRatio.SetMetadata(md.CrownRatio);

            _lblDistance.SetMetadata(md.Distance);
            _tbDistance.SetMetadata(md.Distance);

            _lblHeightCorrection.SetMetadata(md.HeightCorrection);
            _tbHeightCorrection.SetMetadata(md.HeightCorrection);

            _lblSlopePercent.SetMetadata(md.SlopePercent);
            _tbSlopePercent.SetMetadata(md.SlopePercent);

            _lblTopPercent.SetMetadata(md.TopPercent);
            _tbTopPercent.SetMetadata(md.TopPercent);

            _lblTotalHeight.SetMetadata(md.TotalHeight);
            _totalHeight.SetMetadata(md.TotalHeight);

            _tbCrownPercent.SetMetadata(md.CrownPercent);
            _lblCrownPercent.SetMetadata(md.CrownPercent);
        }

        private void CalculateHeight(bool saveToTree)
        {
            // Nothing is recalculated or written unless the inputs pass the same check that
            // enables the buttons. This also ensures the text boxes are not blank before they are
            // converted.
            if (SlopesAreValid())
            {
                // SlopesAreValid has already parsed these readings with TryParse, so these
                // conversions do not throw.
                var topPercent = Convert.ToInt32(_tbTopPercent.Text);
                var slope = Convert.ToInt32(_tbSlopePercent.Text);
                // The same slope reading fills two of TreeHeight's arguments, and distance and
                // correction go in as single-precision values.
                var height = Calculations.TreeHeight(topPercent, slope, slope, Convert.ToSingle(_tbDistance.Text), Convert.ToSingle(_tbHeightCorrection.Text));

                // TotalHeight is set before the crown branch, which multiplies and divides by it.
                Crown.TotalHeight = Convert.ToSingle(height);

                // A blank crown reading clears the crown results, so that stale values are not
                // left showing beside the new height.
                if (string.IsNullOrEmpty(_tbCrownPercent.Text.Trim()))
                {
                    Crown.Length = null;
                    Crown.Ratio = null;
                }
                else
                {
                    // This reading was already checked to lie strictly between the top and slope
                    // readings, so slopeCalc falls strictly between 0 and 1.
                    var crown = Convert.ToInt32(_tbCrownPercent.Text);
                    // This is the share of the total height that lies between the crown-base and
                    // tree-base readings. For example, top 60, crown 20 and slope -10 give (60 -
                    // 20) / (60 - (-10)) = 40 / 70 ≈ 0.571. Casting to float before dividing keeps
                    // the fraction from being truncated to 0 by integer division.
                    var slopeCalc = (float)(topPercent - crown) / (topPercent - slope);

                    // With a total height of 15, a fraction of 0.571 gives a length of about 8.57.
                    // The ratio is then 57, and the value written back as HeightToLiveCrown is 15
                    // - 8.57 = 6.43, which becomes 6.
                    Crown.Length = slopeCalc * Crown.TotalHeight;
                    // Since Length is slopeCalc times the total, the ratio comes to
                    // round(slopeCalc × 100). For example, 0.571 gives 57.
                    Crown.Ratio = Convert.ToInt32(Math.Round((Crown.Length.Value / Crown.TotalHeight.Value) * 100));

                    // Convert.ToInt32 rounds to the nearest whole number, and an exact .5 goes to
                    // the even neighbour. The tree only gets this value when saveToTree is true,
                    // which only the F6 path passes.
                    if (saveToTree) CurrentTree.HeightToLiveCrown = Convert.ToInt32(Crown.TotalHeight - Crown.Length);
                }

                // TotalHeight is written after HeightToLiveCrown. Both writes use values that are
                // already final in Crown.
                if (saveToTree) CurrentTree.TotalHeight = Crown.TotalHeight;
            }
        }

        /// <summary>
        /// SlopesAreValid can also post an ordering error to the tooltip, so that message can
        /// appear as the user types.
        /// </summary>
        private void EnableButtons()
        {
            // Calculate and Copy to Tree share the same validity check, so they are always enabled
            // together.
            _btnCalculate.Enabled =
                _btnCopyToTree.Enabled = SlopesAreValid();
        }

        private void OnCalculateClick(object sender, EventArgs e)
        {
            OnF4();
        }

        /// <summary>
        /// Recalculates for display only, without touching the tree.
        /// </summary>
        protected override bool OnF4()
        {
            CalculateHeight(false);
            return true;
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            OnF2();
        }

        /// <summary>
        /// Closing this way leaves the tree unchanged and reports Cancel.
        /// </summary>
        protected override bool OnF2()
        {
            // Leaves the tree unchanged.
            Close();
            DialogResult = DialogResult.Cancel;
            return true;
        }

        private void OnCopyToTreeClick(object sender, EventArgs e)
        {
            OnF6();
        }

        /// <summary>
        /// The tree is updated before the dialog closes with OK.
        /// </summary>
        protected override bool OnF6()
        {
            // The calculation, and any write to the tree, happens before the dialog closes.
            CalculateHeight(true);
            Close();
            DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// All five input boxes share this handler.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        /// <summary>
        /// There are three stages: every box must be non-blank, the three percents must parse as
        /// integers and the distance and correction as floats, and then the percents must be in
        /// order. For example, top 60, crown 20 and slope -10 pass, while top 20 with crown 20
        /// fails the last stage.
        /// </summary>
        private bool SlopesAreValid()
        {
            var valid =
                !_tbTopPercent.Text.IsNullOrWhiteSpace() &&
                !_tbDistance.Text.IsNullOrWhiteSpace() &&
                !_tbSlopePercent.Text.IsNullOrWhiteSpace() &&
                !_tbTopPercent.Text.IsNullOrWhiteSpace() &&
                !_tbHeightCorrection.Text.IsNullOrWhiteSpace() &&
                !_tbCrownPercent.Text.IsNullOrWhiteSpace();

            // A reading that does not parse yet, such as a lone minus sign, waits as an empty box does.
            int crownPercent = 0, topPercent = 0, slopePercent = 0;
            // Integer readings are trimmed, so surrounding spaces or line breaks in the multiline
            // boxes do not block parsing. The float readings use the current culture, matching how
            // Initialize formats the 1.3 default.
            valid = valid &&
                int.TryParse(_tbCrownPercent.Text.Trim(), out crownPercent) &&
                int.TryParse(_tbTopPercent.Text.Trim(), out topPercent) &&
                int.TryParse(_tbSlopePercent.Text.Trim(), out slopePercent) &&
                float.TryParse(_tbDistance.Text, out _) &&
                float.TryParse(_tbHeightCorrection.Text, out _);

            if (valid)
            {
                // Readings must fall strictly from top to crown base to tree base, so equal values
                // also fail. This guarantees topPercent - slope is never zero when CalculateHeight
                // divides by it.
                valid = (topPercent) > (crownPercent) && (crownPercent) > (slopePercent);
                // Only an ordering failure posts a message. Blank or unparsable input just leaves
                // the buttons disabled.
                if (!valid)
                    _ToolTip.Set("Slopes must be decreasing from top to bottom.", SYDAFEN.Common.Domain.Enum.ErrorType.Error);
            }

            // Both EnableButtons and CalculateHeight take this result.
            return valid;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, and the base dialog
            // then releases its own resources.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeightCalcDlg));
            this._lbTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._lblCrownPercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._pictureBox1 = new System.Windows.Forms.PictureBox();
            this._lblHeightCorrection = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDistance = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSlopePercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTopPercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnCopyToTree = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnCalculate = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnClose = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._tbCrownPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbTopPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbDistance = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbSlopePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbHeightCorrection = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTotalHeight = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCrownLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCrownRatio = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._crownLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._crownRatio = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._totalHeight = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.SuspendLayout();
            // 
            // _lbTooltip
            // 
            this._lbTooltip.BackColor = System.Drawing.Color.Black;
            this._lbTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this._lbTooltip.ForeColor = System.Drawing.Color.White;
            this._lbTooltip.Location = new System.Drawing.Point(0, 0);
            this._lbTooltip.Name = "_lbTooltip";
            this._lbTooltip.Size = new System.Drawing.Size(347, 18);
            // 
            // _lblCrownPercent
            // 
            this._lblCrownPercent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblCrownPercent.Location = new System.Drawing.Point(17, 71);
            this._lblCrownPercent.Name = "_lblCrownPercent";
            this._lblCrownPercent.Size = new System.Drawing.Size(47, 16);
            this._lblCrownPercent.Text = "Crown %";
            this._lblCrownPercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _pictureBox1
            // 
            this._pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("_pictureBox1.Image")));
            this._pictureBox1.Location = new System.Drawing.Point(109, 26);
            this._pictureBox1.Name = "_pictureBox1";
            this._pictureBox1.Size = new System.Drawing.Size(103, 148);
            this._pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // _lblHeightCorrection
            // 
            this._lblHeightCorrection.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblHeightCorrection.Location = new System.Drawing.Point(219, 120);
            this._lblHeightCorrection.Name = "_lblHeightCorrection";
            this._lblHeightCorrection.Size = new System.Drawing.Size(63, 17);
            this._lblHeightCorrection.Text = "Correction";
            this._lblHeightCorrection.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblDistance
            // 
            this._lblDistance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblDistance.Location = new System.Drawing.Point(70, 108);
            this._lblDistance.Name = "_lblDistance";
            this._lblDistance.Size = new System.Drawing.Size(39, 17);
            this._lblDistance.Text = "Dist.";
            this._lblDistance.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblSlopePercent
            // 
            this._lblSlopePercent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblSlopePercent.Location = new System.Drawing.Point(5, 108);
            this._lblSlopePercent.Name = "_lblSlopePercent";
            this._lblSlopePercent.Size = new System.Drawing.Size(59, 17);
            this._lblSlopePercent.Text = "Slope %";
            this._lblSlopePercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblTopPercent
            // 
            this._lblTopPercent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblTopPercent.Location = new System.Drawing.Point(17, 29);
            this._lblTopPercent.Name = "_lblTopPercent";
            this._lblTopPercent.Size = new System.Drawing.Size(47, 17);
            this._lblTopPercent.Text = "Top %";
            this._lblTopPercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _btnCopyToTree
            // 
            this._btnCopyToTree.Location = new System.Drawing.Point(225, 197);
            this._btnCopyToTree.Name = "_btnCopyToTree";
            this._btnCopyToTree.Size = new System.Drawing.Size(77, 34);
            this._btnCopyToTree.TabIndex = 6;
            this._btnCopyToTree.TabStop = false;
            this._btnCopyToTree.Text = "Copy to Tree F6";
            // 
            // _btnCalculate
            // 
            this._btnCalculate.Location = new System.Drawing.Point(131, 197);
            this._btnCalculate.Name = "_btnCalculate";
            this._btnCalculate.Size = new System.Drawing.Size(77, 34);
            this._btnCalculate.TabIndex = 5;
            this._btnCalculate.TabStop = false;
            this._btnCalculate.Tag = "";
            this._btnCalculate.Text = "Calculate F4";
            // 
            // _btnClose
            // 
            this._btnClose.Location = new System.Drawing.Point(33, 197);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(77, 34);
            this._btnClose.TabIndex = 7;
            this._btnClose.TabStop = false;
            this._btnClose.Text = "Close, no Copy F2";
            // 
            // _tbCrownPercent
            // 
            this._tbCrownPercent.Location = new System.Drawing.Point(70, 71);
            this._tbCrownPercent.Name = "_tbCrownPercent";
            this._tbCrownPercent.Size = new System.Drawing.Size(35, 20);
            this._tbCrownPercent.TabIndex = 1;
            this._tbCrownPercent.Multiline = true;
            // 
            // _tbTopPercent
            // 
            this._tbTopPercent.Location = new System.Drawing.Point(70, 29);
            this._tbTopPercent.Name = "_tbTopPercent";
            this._tbTopPercent.Size = new System.Drawing.Size(35, 20);
            this._tbTopPercent.TabIndex = 0;
            this._tbTopPercent.Multiline = true;
            // 
            // _tbDistance
            // 
            this._tbDistance.Location = new System.Drawing.Point(70, 127);
            this._tbDistance.Name = "_tbDistance";
            this._tbDistance.Size = new System.Drawing.Size(35, 20);
            this._tbDistance.TabIndex = 3;
            this._tbDistance.Multiline = true;
            // 
            // _tbSlopePercent
            // 
            this._tbSlopePercent.Location = new System.Drawing.Point(5, 127);
            this._tbSlopePercent.Name = "_tbSlopePercent";
            this._tbSlopePercent.Size = new System.Drawing.Size(59, 20);
            this._tbSlopePercent.TabIndex = 2;
            this._tbSlopePercent.Multiline = true;
            // 
            // _tbHeightCorrection
            // 
            this._tbHeightCorrection.Location = new System.Drawing.Point(233, 138);
            this._tbHeightCorrection.Name = "_tbHeightCorrection";
            this._tbHeightCorrection.Size = new System.Drawing.Size(32, 20);
            this._tbHeightCorrection.TabIndex = 4;
            this._tbHeightCorrection.Text = "1.3";
            this._tbHeightCorrection.Multiline = true;
            // 
            // _lblTotalHeight
            // 
            this._lblTotalHeight.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblTotalHeight.Location = new System.Drawing.Point(213, 23);
            this._lblTotalHeight.Name = "_lblTotalHeight";
            this._lblTotalHeight.Size = new System.Drawing.Size(63, 17);
            this._lblTotalHeight.Text = "Total Ht:";
            // 
            // _lblCrownLength
            // 
            this._lblCrownLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblCrownLength.Location = new System.Drawing.Point(213, 53);
            this._lblCrownLength.Name = "_lblCrownLength";
            this._lblCrownLength.Size = new System.Drawing.Size(77, 17);
            this._lblCrownLength.Text = "Ht to live crown:";
            // 
            // _lblCrownRatio
            // 
            this._lblCrownRatio.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblCrownRatio.Location = new System.Drawing.Point(213, 83);
            this._lblCrownRatio.Name = "_lblCrownRatio";
            this._lblCrownRatio.Size = new System.Drawing.Size(72, 17);
            this._lblCrownRatio.Text = "Crown Ratio:";
            // 
            // _crownLength
            // 
            this._crownLength.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            this._crownLength.Location = new System.Drawing.Point(292, 53);
            this._crownLength.Name = "_crownLength";
            this._crownLength.Size = new System.Drawing.Size(31, 17);
            this._crownLength.Text = "12.4m";
            // 
            // _crownRatio
            // 
            this._crownRatio.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            this._crownRatio.Location = new System.Drawing.Point(286, 83);
            this._crownRatio.Name = "_crownRatio";
            this._crownRatio.Size = new System.Drawing.Size(37, 17);
            this._crownRatio.Text = "81%";
            // 
            // _totalHeight
            // 
            this._totalHeight.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            this._totalHeight.Location = new System.Drawing.Point(277, 23);
            this._totalHeight.Name = "_totalHeight";
            this._totalHeight.Size = new System.Drawing.Size(46, 17);
            this._totalHeight.Text = "15.3m";
            // 
            // HeightCalcDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.ClientSize = new System.Drawing.Size(329, 292);
            this.BackColor = System.Drawing.Color.White;
            this.KeyPreview = true;
            this.Controls.Add(this._totalHeight);
            this.Controls.Add(this._crownRatio);
            this.Controls.Add(this._crownLength);
            this.Controls.Add(this._lblCrownRatio);
            this.Controls.Add(this._lblCrownLength);
            this.Controls.Add(this._lblTotalHeight);
            this.Controls.Add(this._btnCopyToTree);
            this.Controls.Add(this._btnCalculate);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._tbCrownPercent);
            this.Controls.Add(this._lblCrownPercent);
            this.Controls.Add(this._pictureBox1);
            this.Controls.Add(this._tbTopPercent);
            this.Controls.Add(this._tbDistance);
            this.Controls.Add(this._tbSlopePercent);
            this.Controls.Add(this._lblHeightCorrection);
            this.Controls.Add(this._lblDistance);
            this.Controls.Add(this._tbHeightCorrection);
            this.Controls.Add(this._lblSlopePercent);
            this.Controls.Add(this._lblTopPercent);
            this.Controls.Add(this._lbTooltip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "HeightCalcDlg";
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
