namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    partial class FormCoarseWoodyDebris
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCoarseWoodyDebris));
            this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._lblAzimuth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTitle = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTotalLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCwdObservedLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbAzimuth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbTotalLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbCwdObservedLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._dgvSmallWoodyDebris = new SYDAFEN.Common.Grid.Ecology.SmallWoodyDebrisGrid();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._dgvCoarseWoodyDebris = new SYDAFEN.Common.Grid.Ecology.CoarseWoodyDebrisPiecesGrid();
            this._tbSwdObservedLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblSwdObservedLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSmallWoodyDebris)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCoarseWoodyDebris)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(0, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(640, 29);
            this._lblToolTip.Text = "This is the toolTip";
            this._lblToolTip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblAzimuth
            // 
            this._lblAzimuth.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblAzimuth.Location = new System.Drawing.Point(4, 62);
            this._lblAzimuth.Name = "_lblAzimuth";
            this._lblAzimuth.Size = new System.Drawing.Size(54, 25);
            this._lblAzimuth.Text = "Azm.";
            // 
            // _lblTitle
            // 
            this._lblTitle.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblTitle.Location = new System.Drawing.Point(115, 32);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(412, 22);
            this._lblTitle.Text = "Coarse Woody Debris Transect 1";
            // 
            // _lblTotalLength
            // 
            this._lblTotalLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTotalLength.Location = new System.Drawing.Point(113, 62);
            this._lblTotalLength.Name = "_lblTotalLength";
            this._lblTotalLength.Size = new System.Drawing.Size(85, 30);
            this._lblTotalLength.Text = "Tot. Len.";
            // 
            // _lblCwdObservedLength
            // 
            this._lblCwdObservedLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCwdObservedLength.Location = new System.Drawing.Point(254, 62);
            this._lblCwdObservedLength.Name = "_lblCwdObservedLength";
            this._lblCwdObservedLength.Size = new System.Drawing.Size(137, 32);
            this._lblCwdObservedLength.Text = "CWD Obs. Len.";
            // 
            // _tbAzimuth
            // 
            this._tbAzimuth.AllowFocus = true;
            this._tbAzimuth.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbAzimuth.Location = new System.Drawing.Point(58, 58);
            this._tbAzimuth.Name = "_tbAzimuth";
            this._tbAzimuth.Size = new System.Drawing.Size(50, 35);
            this._tbAzimuth.TabIndex = 11;
            this._tbAzimuth.Text = "359";
            // 
            // _tbTotalLength
            // 
            this._tbTotalLength.AllowFocus = true;
            this._tbTotalLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbTotalLength.Location = new System.Drawing.Point(198, 58);
            this._tbTotalLength.Name = "_tbTotalLength";
            this._tbTotalLength.Size = new System.Drawing.Size(50, 35);
            this._tbTotalLength.TabIndex = 12;
            this._tbTotalLength.Text = "99.9";
            // 
            // _tbCwdObservedLength
            // 
            this._tbCwdObservedLength.AllowFocus = true;
            this._tbCwdObservedLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbCwdObservedLength.Location = new System.Drawing.Point(391, 58);
            this._tbCwdObservedLength.Name = "_tbCwdObservedLength";
            this._tbCwdObservedLength.Size = new System.Drawing.Size(50, 35);
            this._tbCwdObservedLength.TabIndex = 13;
            this._tbCwdObservedLength.Text = "99.9";
            // 
            // _dgvSmallWoodyDebris
            // 
            this._dgvSmallWoodyDebris.AllowF4 = false;
            this._dgvSmallWoodyDebris.AllowFocus = true;
            this._dgvSmallWoodyDebris.AllowUserToAddRows = false;
            this._dgvSmallWoodyDebris.AllowUserToDeleteRows = false;
            this._dgvSmallWoodyDebris.AutoGenerateColumns = false;
            this._dgvSmallWoodyDebris.AutoSize = false;
            this._dgvSmallWoodyDebris.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            this._dgvSmallWoodyDebris.BackColor = System.Drawing.Color.Black;
            this._dgvSmallWoodyDebris.BorderPen = null;
            this._dgvSmallWoodyDebris.CannotAddRows = false;
            this._dgvSmallWoodyDebris.CellPaintingHandled = false;
            this._dgvSmallWoodyDebris.ColumnHeadersDefaultCellStyle = null;
            this._dgvSmallWoodyDebris.ColumnHeadersHeight = 0;
            this._dgvSmallWoodyDebris.ContextMenuShowing = false;
            this._dgvSmallWoodyDebris.CurrentCell = null;
            this._dgvSmallWoodyDebris.CurrentSection = null;
            this._dgvSmallWoodyDebris.DividerPen = null;
            this._dgvSmallWoodyDebris.FirstViewRow = null;
            this._dgvSmallWoodyDebris.GotFocusThroughMouseClick = false;
            this._dgvSmallWoodyDebris.Initialized = false;
            this._dgvSmallWoodyDebris.InsertingRow = false;
            this._dgvSmallWoodyDebris.Location = new System.Drawing.Point(3, 386);
            this._dgvSmallWoodyDebris.MaxNumRowsInView = 0;
            this._dgvSmallWoodyDebris.MaxScrollingPanelColumnIndex = 0;
            this._dgvSmallWoodyDebris.Name = "_dgvSmallWoodyDebris";
            this._dgvSmallWoodyDebris.ReadOnly = false;
            this._dgvSmallWoodyDebris.RowHeadersVisible = false;
            this._dgvSmallWoodyDebris.RowHeight = 35;
            this._dgvSmallWoodyDebris.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvSmallWoodyDebris.ShowToolTips = false;
            this._dgvSmallWoodyDebris.Size = new System.Drawing.Size(273, 93);
            this._dgvSmallWoodyDebris.StringFormat = null;
            this._dgvSmallWoodyDebris.TabIndex = 17;
            this._dgvSmallWoodyDebris.Transect = null;
            this._dgvSmallWoodyDebris.TurboMode = false;
            this._dgvSmallWoodyDebris.Undoing = false;
            this._dgvSmallWoodyDebris.ViewRows = ((System.Collections.Generic.List<SYDAFEN.Mobile.Grid.Row.DataGridViewRow>)(resources.GetObject("_dgvSmallWoodyDebris.ViewRows")));
            this._dgvSmallWoodyDebris.Click += new System.EventHandler(this._dgvSmallWoodyDebris_Click);
            // 
            // _tbComments
            // 
            this._tbComments.AllowFocus = true;
            this._tbComments.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbComments.Location = new System.Drawing.Point(310, 386);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(325, 80);
            this._tbComments.TabIndex = 21;
            this._tbComments.Text = "I want to know what this shows 9999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999";
            // 
            // _dgvCoarseWoodyDebris
            // 
            this._dgvCoarseWoodyDebris.AllowF4 = false;
            this._dgvCoarseWoodyDebris.AllowFocus = true;
            this._dgvCoarseWoodyDebris.AllowUserToAddRows = false;
            this._dgvCoarseWoodyDebris.AllowUserToDeleteRows = false;
            this._dgvCoarseWoodyDebris.AutoGenerateColumns = false;
            this._dgvCoarseWoodyDebris.AutoSize = false;
            this._dgvCoarseWoodyDebris.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            this._dgvCoarseWoodyDebris.BackColor = System.Drawing.Color.Black;
            this._dgvCoarseWoodyDebris.BorderPen = null;
            this._dgvCoarseWoodyDebris.CannotAddRows = false;
            this._dgvCoarseWoodyDebris.CellPaintingHandled = false;
            this._dgvCoarseWoodyDebris.ColumnHeadersDefaultCellStyle = null;
            this._dgvCoarseWoodyDebris.ColumnHeadersHeight = 0;
            this._dgvCoarseWoodyDebris.ContextMenuShowing = false;
            this._dgvCoarseWoodyDebris.CurrentCell = null;
            this._dgvCoarseWoodyDebris.CurrentSection = null;
            this._dgvCoarseWoodyDebris.DividerPen = null;
            this._dgvCoarseWoodyDebris.FirstViewRow = null;
            this._dgvCoarseWoodyDebris.GotFocusThroughMouseClick = false;
            this._dgvCoarseWoodyDebris.Initialized = false;
            this._dgvCoarseWoodyDebris.InsertingRow = false;
            this._dgvCoarseWoodyDebris.Location = new System.Drawing.Point(3, 93);
            this._dgvCoarseWoodyDebris.MaxNumRowsInView = 0;
            this._dgvCoarseWoodyDebris.MaxScrollingPanelColumnIndex = 0;
            this._dgvCoarseWoodyDebris.Name = "_dgvCoarseWoodyDebris";
            this._dgvCoarseWoodyDebris.PlotMeasurement = null;
            this._dgvCoarseWoodyDebris.ReadOnly = false;
            this._dgvCoarseWoodyDebris.RowHeadersVisible = false;
            this._dgvCoarseWoodyDebris.RowHeight = 35;
            this._dgvCoarseWoodyDebris.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvCoarseWoodyDebris.ShowToolTips = false;
            this._dgvCoarseWoodyDebris.Size = new System.Drawing.Size(604, 270);
            this._dgvCoarseWoodyDebris.StringFormat = null;
            this._dgvCoarseWoodyDebris.TabIndex = 15;
            this._dgvCoarseWoodyDebris.Transect = null;
            this._dgvCoarseWoodyDebris.TurboMode = false;
            this._dgvCoarseWoodyDebris.Undoing = false;
            this._dgvCoarseWoodyDebris.ViewRows = ((System.Collections.Generic.List<SYDAFEN.Mobile.Grid.Row.DataGridViewRow>)(resources.GetObject("_dgvCoarseWoodyDebris.ViewRows")));
            // 
            // _tbSwdObservedLength
            // 
            this._tbSwdObservedLength.AllowFocus = true;
            this._tbSwdObservedLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbSwdObservedLength.Location = new System.Drawing.Point(584, 58);
            this._tbSwdObservedLength.Name = "_tbSwdObservedLength";
            this._tbSwdObservedLength.Size = new System.Drawing.Size(50, 35);
            this._tbSwdObservedLength.TabIndex = 14;
            this._tbSwdObservedLength.Text = "99.9";
            // 
            // _lblSwdObservedLength
            // 
            this._lblSwdObservedLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblSwdObservedLength.Location = new System.Drawing.Point(441, 61);
            this._lblSwdObservedLength.Name = "_lblSwdObservedLength";
            this._lblSwdObservedLength.Size = new System.Drawing.Size(137, 29);
            this._lblSwdObservedLength.Text = "SWD Obs. Len.";
            // 
            // FormCoarseWoodyDebris
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._tbSwdObservedLength);
            this.Controls.Add(this._lblSwdObservedLength);
            this.Controls.Add(this._dgvSmallWoodyDebris);
            this.Controls.Add(this._dgvCoarseWoodyDebris);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._tbCwdObservedLength);
            this.Controls.Add(this._tbTotalLength);
            this.Controls.Add(this._tbAzimuth);
            this.Controls.Add(this._lblCwdObservedLength);
            this.Controls.Add(this._lblTotalLength);
            this.Controls.Add(this._lblTitle);
            this.Controls.Add(this._lblAzimuth);
            this.Controls.Add(this._lblToolTip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "FormCoarseWoodyDebris";
            ((System.ComponentModel.ISupportInitialize)(this._dgvSmallWoodyDebris)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCoarseWoodyDebris)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblToolTip;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAzimuth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTitle;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTotalLength;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCwdObservedLength;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbAzimuth;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTotalLength;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbCwdObservedLength;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbComments;
        private SYDAFEN.Common.Grid.Ecology.CoarseWoodyDebrisPiecesGrid _dgvCoarseWoodyDebris;
        private SYDAFEN.Common.Grid.Ecology.SmallWoodyDebrisGrid _dgvSmallWoodyDebris;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSwdObservedLength;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSwdObservedLength;
    }
}
