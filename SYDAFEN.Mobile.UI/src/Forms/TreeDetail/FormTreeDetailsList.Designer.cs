using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Grid.Core;
using SYDAFEN.Common.Grid.TreeDetail;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Mobile.Grid;

namespace SYDAFEN.Mobile.UI.Forms.TreeDetail {
    public partial class FormTreeDetailsList {
        //==========================================================
        #region Methods

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // This method is required for Windows Forms designer support.
        // Do not change the method contents inside the source code editor.

        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTreeDetailsList));

            this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._lblRowInfo = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._dgvTreeDetails = new SYDAFEN.Common.Grid.TreeDetail.TreeDetailsGrid();
            this._tbNotes = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTreeNotes = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnNotes = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._dgvTreeDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(170, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(470, 28);
            this._lblToolTip.Text = "ToolTips";
            this._lblToolTip.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _lblRowInfo
            // 
            this._lblRowInfo.BackColor = System.Drawing.Color.Black;
            this._lblRowInfo.ForeColor = System.Drawing.Color.White;
            this._lblRowInfo.Location = new System.Drawing.Point(0, 0);
            this._lblRowInfo.Name = "_lblRowInfo";
            this._lblRowInfo.Size = new System.Drawing.Size(170, 28);
            // 
            // _dgvTreeDetails
            // 
            this._dgvTreeDetails.AllowF4 = false;
            this._dgvTreeDetails.AllowFocus = true;
            this._dgvTreeDetails.AllowUserToAddRows = false;
            this._dgvTreeDetails.AllowUserToDeleteRows = false;
            this._dgvTreeDetails.AutoGenerateColumns = false;
            this._dgvTreeDetails.AutoSize = false;
            this._dgvTreeDetails.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            this._dgvTreeDetails.BackColor = System.Drawing.Color.Black;
            this._dgvTreeDetails.BorderPen = null;
            this._dgvTreeDetails.CannotAddRows = false;
            this._dgvTreeDetails.CellPaintingHandled = false;
            this._dgvTreeDetails.ColumnHeadersDefaultCellStyle = null;
            this._dgvTreeDetails.ColumnHeadersHeight = 0;
            this._dgvTreeDetails.ContextMenuShowing = false;
            this._dgvTreeDetails.CurrentCell = null;
            this._dgvTreeDetails.CurrentSection = null;
            this._dgvTreeDetails.DividerPen = null;
            this._dgvTreeDetails.FirstViewRow = null;
            this._dgvTreeDetails.GotFocusThroughMouseClick = false;
            this._dgvTreeDetails.Initialized = false;
            this._dgvTreeDetails.InsertingRow = false;
            this._dgvTreeDetails.Location = new System.Drawing.Point(0, 30);
            this._dgvTreeDetails.MaxNumRowsInView = 0;
            this._dgvTreeDetails.MaxScrollingPanelColumnIndex = 0;
            this._dgvTreeDetails.Name = "_dgvTreeDetails";
            this._dgvTreeDetails.PlotMeasurement = null;
            this._dgvTreeDetails.ReadOnly = false;
            this._dgvTreeDetails.RowHeadersVisible = false;
            this._dgvTreeDetails.RowHeight = 35;
            this._dgvTreeDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvTreeDetails.ShowToolTips = false;
            this._dgvTreeDetails.Size = new System.Drawing.Size(610, 380);
            this._dgvTreeDetails.StringFormat = null;
            this._dgvTreeDetails.TabIndex = 2;
            this._dgvTreeDetails.TurboMode = false;
            this._dgvTreeDetails.Undoing = true;
            this._dgvTreeDetails.ViewRows = ((System.Collections.Generic.List<SYDAFEN.Mobile.Grid.Row.DataGridViewRow>)(resources.GetObject("_dgvTreeDetails.ViewRows")));
            // 
            // _lblTreeNotes
            // 
            this._lblTreeNotes.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblTreeNotes.Location = new System.Drawing.Point(0, 422);
            this._lblTreeNotes.Name = "_lblTreeNotes";
            this._lblTreeNotes.Size = new System.Drawing.Size(74, 45);
            this._lblTreeNotes.Text = "Tree Notes";
            this._lblTreeNotes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tbNotes
            // 
            this._tbNotes.AcceptsReturn = true;
            this._tbNotes.AllowFocus = true;
            this._tbNotes.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbNotes.Location = new System.Drawing.Point(75, 425);
            this._tbNotes.MaxLength = 4000;
            this._tbNotes.Multiline = true;
            this._tbNotes.Name = "_tbNotes";
            this._tbNotes.ScrollBars = ScrollBars.Vertical;
            this._tbNotes.Size = new System.Drawing.Size(560, 53);
            this._tbNotes.TabIndex = 11;
            this._tbNotes.Text = "notes go\r\nhere\r\nand there";
            this._tbNotes.WordWrap = true;
            // 
            // _btnNotes
            // 
            this._btnNotes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnNotes.Location = new System.Drawing.Point(608, 425);
            this._btnNotes.Name = "_btnNotes";
            this._btnNotes.Size = new System.Drawing.Size(32, 38);
            this._btnNotes.TabIndex = 13;
            this._btnNotes.TabStop = false;
            this._btnNotes.Tag = "notesButton";
            this._btnNotes.Text = "...";
            // 
            // FormTreeDetailsList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._btnNotes);
            this.Controls.Add(this._lblRowInfo);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._dgvTreeDetails);
            this.Controls.Add(this._lblTreeNotes);
            this.Controls.Add(this._tbNotes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormTreeDetailsList";
            ((System.ComponentModel.ISupportInitialize)(this._dgvTreeDetails)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        #region Properties

        private TreeDetailsGrid _dgvTreeDetails;
        private MetadataTextBox _tbNotes;
        private MetadataLabel _lblTreeNotes;
        private Button _btnNotes;

        #endregion


        #region Fields

        private System.ComponentModel.IContainer components;

        #endregion

        private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblToolTip;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblRowInfo;
    }
}
