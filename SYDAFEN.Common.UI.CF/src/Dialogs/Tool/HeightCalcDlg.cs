/*
 * Provides a tree height and crown calculator dialog. The user enters top, crown and ground slope
 * percentages, a distance and a correction. Each text change reruns the validation, which turns
 * both action buttons on or off. The computed total height, crown length and crown ratio sit in a
 * Crown object that a BindingSource shows in three labels. The copy action writes the values to
 * the global tree record and closes with OK, while close and Escape return Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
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

namespace SYDAFEN.Common.UI.Dialogs.Tool {
	public class HeightCalcDlg : MetadataDialog {
		#region Declarations

		/// <summary>
		/// Disposed in Dispose only when it is not null.
		/// </summary>
		private readonly System.ComponentModel.IContainer components;

		private MetadataButton
			_btnCalculate,
			_btnClose,
			_btnCopyToTree;

		private MetadataLabel
			_crownLength,
			_crownRatio,
			_lblCrownLength,
			_lblCrownPercent,
			_lblCrownRatio,
			_lblDistance,
			_lblHeightCorrection,
			_lblSlopePercent,
			_lblTopPercent,
			_lblTotalHeight;

		private MetadataTextBox
			_tbCrownPercent,
			_tbDistance,
			_tbHeightCorrection,
			_tbSlopePercent,
			_tbTopPercent;

		private MetadataLabel
			_totalHeight;

		private ToolTipLabel
			_lbTooltip;

		private PictureBox
			_pictureBox1;

		#endregion Declarations

		#region C'tor

		/// <summary>
		/// Builds the controls directly, with no injected services, so nothing here calls
		/// Initialize or seeds a Crown.
		/// </summary>
		public HeightCalcDlg() {
			InitializeComponent();
		}

		public HeightCalcDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
			IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView,
			IViewMetadataProvider viewMetadataProvider, bool isReadOnly) :
			base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView,
				viewMetadataProvider) {
			// Stored for the base dialog; this class never reads it.
			IsReadOnly = isReadOnly;
		}

		#endregion C'tor

		#region Properties

		/// <summary>
		/// The tree record in the global state: OnLoad reads it to seed the display, and
		/// CalculateHeight(true) writes to it.
		/// </summary>
		public TreeDetailVm CurrentTree {
			get { return _Global.TreeDetail; }
		}

		/// <summary>
		/// The binding source for the three result labels, so assigning its properties changes what
		/// they show. Initialize creates it, and OnLoad needs it before it binds.
		/// </summary>
		private Crown Crown { get; set; }
		/// <summary>
		/// Paired with CloseOnEscapeKey returning true, Escape closes the dialog as a Cancel, the
		/// same result as F2.
		/// </summary>
		protected override DialogResult EscKeyDialogResult {
			get { return DialogResult.Cancel; }
		}

		#endregion Properties

		#region Methods

		protected override void Initialize() {
			InitializeComponent();
			base.Initialize();

			// This must run before OnLoad, which reads and binds Crown.
			Crown = new Crown();
			_tbCrownPercent.Text = null;
			_tbDistance.Text = null;
			// The float is formatted in the current culture, the same culture that float.TryParse
			// and Convert.ToSingle use later to read it.
			_tbHeightCorrection.Text = (1.3f).ToString();
			_tbSlopePercent.Text = null;
			_tbTopPercent.Text = null;
		}

		protected override bool CloseOnEscapeKey() {
			return true;
		}

		protected override void OnLoad(object sender, EventArgs e) {
			base.OnLoad(sender, e);

			_btnCalculate.Click += OnCalculateClick;
			_btnCopyToTree.Click += OnCopyToTreeClick;
			_btnClose.Click += OnCloseClick;

			_tbDistance.TextChanged += OnTextChanged;
			_tbCrownPercent.TextChanged += OnTextChanged;
			_tbSlopePercent.TextChanged += OnTextChanged;
			_tbHeightCorrection.TextChanged += OnTextChanged;
			_tbTopPercent.TextChanged += OnTextChanged;

			// Seeds the display from the tree. For example, a total of 15.3 with 3.0 to the live
			// crown gives a length of 12.3 and a ratio of Round(12.3 / 15.3 * 100) = 80.
			Crown.TotalHeight = CurrentTree.TotalHeight;
			if (CurrentTree.TotalHeight.HasValue && CurrentTree.HeightToLiveCrown.HasValue) {
				Crown.Length = CurrentTree.TotalHeight.Value - CurrentTree.HeightToLiveCrown.Value;
				Crown.Ratio = Convert.ToInt32(Math.Round((Crown.Length.Value/CurrentTree.TotalHeight.Value)*100));
			}

			// Binding happens only after Crown holds its seeded values. Later changes to Crown,
			// made in CalculateHeight, reach the labels through this source.
			var bs = new BindingSource {
				DataSource = Crown
			};

			_crownLength.Bind(bs, "Length");
			_crownRatio.Bind(bs, "Ratio");
			_totalHeight.Bind(bs, "TotalHeight");

			// The boxes start empty apart from the correction, so validation fails here and both
			// buttons start disabled.
			EnableButtons();
		}


		#endregion Methods

		#region Key MANAGEMENT

		/// <summary>
		/// Each matched key runs the same handler as its button and sets Handled. The F-key
		/// handlers ignore whether the buttons are enabled.
		/// </summary>
		public override void OnKeyUp(object sender, KeyEventArgs e) {
			// F2 = 113, F4 = 115, F6 = 117 
			const int F2 = 113 + 121;
			const int F4 = 115 + 121;
			const int F6 = 117 + 121;

			int key = e.KeyValue;

			switch (key) {
				case F2:
					OnCloseClick(null, null);
					e.Handled = true;
					break;
				case F4:
					OnCalculateClick(null, null);
					e.Handled = true;
					break;
				case F6:
					OnCopyToTreeClick(null, null);
					e.Handled = true;
					break;
				case 13:
					// Without this line, the dialog will close if <Enter> is pressed!
					e.Handled = true;
					break;
				case 234 + 1:
				case 234 + 3:
					break;
			}
		}

		#endregion

		#region Metadata Processing

		protected override void SetMetadata() {
			base.SetMetadata();
			// Throws InvalidCastException if the metadata supplied is not HeightCalcViewMetadata.
			var viewMetadata = (HeightCalcViewMetadata) _Metadata;
			base.SetMetadata();

			// Each caption label and its value control get the same metadata entry.
			_btnCalculate.SetMetadata(viewMetadata.BtnCalculate);
			_btnClose.SetMetadata(viewMetadata.BtnClose);
			_btnCopyToTree.SetMetadata(viewMetadata.BtnCopyToTree);
			_lblCrownLength.SetMetadata(viewMetadata.CrownLength);
			_crownLength.SetMetadata(viewMetadata.CrownLength);
			_lblCrownRatio.SetMetadata(viewMetadata.CrownRatio);
			_crownRatio.SetMetadata(viewMetadata.CrownRatio);
			_lblDistance.SetMetadata(viewMetadata.Distance);
			_tbDistance.SetMetadata(viewMetadata.Distance);
			_lblHeightCorrection.SetMetadata(viewMetadata.HeightCorrection);
			_tbHeightCorrection.SetMetadata(viewMetadata.HeightCorrection);
			_lblSlopePercent.SetMetadata(viewMetadata.SlopePercent);
			_tbSlopePercent.SetMetadata(viewMetadata.SlopePercent);
			_lblTopPercent.SetMetadata(viewMetadata.TopPercent);
			_tbTopPercent.SetMetadata(viewMetadata.TopPercent);
			_lblTotalHeight.SetMetadata(viewMetadata.TotalHeight);
			_totalHeight.SetMetadata(viewMetadata.TotalHeight);
			_tbCrownPercent.SetMetadata(viewMetadata.CrownPercent);
			_lblCrownPercent.SetMetadata(viewMetadata.CrownPercent);
		}

		#endregion

		#region Helper Methods

		private void CalculateHeight(bool saveToTree) {
			// Nothing changes when validation fails, and this includes the tree record when
			// saveToTree is true.
			if (SlopesAreValid()) {
				int topSlopePercentage = Convert.ToInt32(_tbTopPercent.Text);
				int slopeInGrade = Convert.ToInt32(_tbSlopePercent.Text);

				// The ground slope is passed for two of the parameters.
				float heightResult = Calculations.TreeHeight(topSlopePercentage, slopeInGrade, slopeInGrade, Convert.ToSingle(_tbDistance.Text),
					Convert.ToSingle(_tbHeightCorrection.Text));

				Crown.TotalHeight = Convert.ToSingle(heightResult);
				if (string.IsNullOrEmpty(_tbCrownPercent.Text.Trim())) {
					Crown.Length = null;
					Crown.Ratio = null;
				}
				else {
					int crownPercentage = Convert.ToInt32(_tbCrownPercent.Text);
					// The crown length is the share of the slope span that lies above the crown,
					// times the height. For example, top 60, crown 20 and slope -10 with a height
					// of 15 give 40 / 70 * 15 = 8.57, and a ratio of Round(57.1) = 57.
					Crown.Length = (((float) topSlopePercentage - crownPercentage)
						/((float) topSlopePercentage - slopeInGrade))*Crown.TotalHeight;
					Crown.Ratio = Convert.ToInt32(Math.Round((Crown.Length.Value/Crown.TotalHeight.Value)*100));
					if (saveToTree) {
						// Convert.ToInt32 rounds to the nearest whole number: 15 - 8.57 = 6.43 is
						// stored as 6.
						CurrentTree.HeightToLiveCrown =
							Convert.ToInt32(Crown.TotalHeight - Crown.Length.Value);
					}
				}
				if (saveToTree) {
					CurrentTree.TotalHeight = Crown.TotalHeight;
				}
			}
		}

		private void EnableButtons() {
			// Both buttons share one state, and it is recomputed on load and on every text change.
			_btnCalculate.Enabled = _btnCopyToTree.Enabled = SlopesAreValid();
		}

		#endregion Helper Methods
		#region Event Handlers

		private void OnCalculateClick(object sender, EventArgs e) {
			OnF4();
		}
		

		/// <summary>
		/// //      ( Calc to slopes ) 
		/// </summary>
		protected override bool OnF4() {
			CalculateHeight(false);
			return true;
		}

		private void OnCloseClick(object sender, EventArgs e) {
			OnF2();
		}

		/// <summary>
		/// //     { Close without copy to tree } 
		/// </summary>
		protected override bool OnF2() {
			// DialogResult is set after Close, so callers read Cancel.
			Close();
			DialogResult = DialogResult.Cancel;
			return true;
		}

		private void OnCopyToTreeClick(object sender, EventArgs e) {
			OnF6();
		}

		/// <summary>
		/// //    { Copy to tree and close }
		/// </summary>
		protected override bool OnF6() {
			// The dialog closes with OK even when the inputs were invalid and nothing was copied.
			CalculateHeight(true);
			Close();
			DialogResult = DialogResult.OK;
			return true;
		}

		private void OnTextChanged(object sender, EventArgs e) {
			EnableButtons();
		}

		#endregion

		#region Validation

		/// <summary>
		/// Every field must be non-blank, and the slopes must fall strictly as top &gt; crown &gt;
		/// ground. Equal values fail. Slopes that are not whole numbers, or a distance or correction
		/// that is not a number, also fail.
		/// </summary>
		private bool SlopesAreValid() {
			// A blank or whitespace field fails the check before any parsing runs.
			bool slopesAreValid = !StringExtension.IsNullOrWhiteSpace(_tbTopPercent.Text) && !StringExtension.IsNullOrWhiteSpace(_tbDistance.Text)
				&& !StringExtension.IsNullOrWhiteSpace(_tbSlopePercent.Text) && !StringExtension.IsNullOrWhiteSpace(_tbTopPercent.Text)
				&& !StringExtension.IsNullOrWhiteSpace(_tbHeightCorrection.Text) && !StringExtension.IsNullOrWhiteSpace(_tbCrownPercent.Text);
			if (slopesAreValid) {
				int crownPercentage;
				int topPercentage;
				int slopePercentage;
				float distance;
				float correction;
				// The integer fields are trimmed first. A decimal such as 12.5 in a slope field
				// fails the parse.
				if (!int.TryParse(_tbCrownPercent.Text.Trim(), out crownPercentage)
					|| !int.TryParse(_tbTopPercent.Text.Trim(), out topPercentage)
					|| !int.TryParse(_tbSlopePercent.Text.Trim(), out slopePercentage)
					|| !float.TryParse(_tbDistance.Text, out distance)
					|| !float.TryParse(_tbHeightCorrection.Text, out correction)) {
					return false;
				}

				// Strict ordering: top 60, crown 20 and slope -10 pass, but top 60 with crown 60
				// fails. This also keeps the divisor top minus slope in CalculateHeight from being
				// zero.
				slopesAreValid = (topPercentage > crownPercentage) && (crownPercentage > slopePercentage);

				if (!slopesAreValid) {
					// The tooltip is set only for an ordering failure; failed parses and blank
					// fields return without a message.
					_ToolTip.Set("Slopes must be decreasing from top to bottom.", ErrorType.ValidationFailed);
				}
			}

			return slopesAreValid;
		}

		#endregion

		#region Component Designer Generated Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the controls and their fixed captions. The value labels show their designer
		/// text until binding replaces it. KeyPreview lets the form see key presses before the
		/// focused text box does.
		/// </summary>
		private void InitializeComponent() {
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
			this.BackColor = Color.White;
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

		#endregion Component Designer Generated Code
	}
}
