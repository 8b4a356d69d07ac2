using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using SYDAFEN.Common.Grid.Site;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Mobile.Grid;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Common.UI.Textboxes;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    public partial class FormAccessNotes : EditMetadataForm
    {
        private IContainer components = null;
        private AccessNotesGrid _dgvAccessNotes;
        private MetadataButton _btnDelete;
        private ToolTipLabel _lblToolTip;        
        private MetadataButton _btnInsertBelow;
        private MetadataButton _btnResetToZero;
        private MetadataButton _btnInsertAbove;
        private MetadataTextBox _tbComments;
        private MetadataLabel _lblComments;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        // Component Designer generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAccessNotes));
            this._dgvAccessNotes = new AccessNotesGrid();
            this._btnDelete = new MetadataButton();
            this._lblToolTip = new ToolTipLabel();
            this._btnInsertBelow = new MetadataButton();
            this._btnResetToZero = new MetadataButton();
            this._btnInsertAbove = new MetadataButton();
            this._tbComments = new MetadataTextBox();
            this._lblComments = new MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvAccessNotes)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgvAccessNotes
            // 
            this._dgvAccessNotes.AllowF4 = false;
            this._dgvAccessNotes.AllowFocus = true;
            this._dgvAccessNotes.AllowUserToAddRows = false;
            this._dgvAccessNotes.AllowUserToDeleteRows = false;
            this._dgvAccessNotes.AutoGenerateColumns = false;
            this._dgvAccessNotes.AutoSize = false;
            this._dgvAccessNotes.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            this._dgvAccessNotes.BackColor = System.Drawing.Color.Black;
            this._dgvAccessNotes.BorderPen = null;
            this._dgvAccessNotes.CannotAddRows = false;
            this._dgvAccessNotes.CellPaintingHandled = false;
            this._dgvAccessNotes.ColumnHeadersDefaultCellStyle = null;
            this._dgvAccessNotes.ColumnHeadersHeight = 0;
            this._dgvAccessNotes.ContextMenuShowing = false;
            this._dgvAccessNotes.CurrentCell = null;
            this._dgvAccessNotes.CurrentSection = null;
            this._dgvAccessNotes.DividerPen = null;
            this._dgvAccessNotes.FirstViewRow = null;
            this._dgvAccessNotes.GotFocusThroughMouseClick = false;
            this._dgvAccessNotes.Initialized = false;
            this._dgvAccessNotes.InsertingRow = false;
            this._dgvAccessNotes.Location = new System.Drawing.Point(4, 34);
            this._dgvAccessNotes.MaxNumRowsInView = 0;
            this._dgvAccessNotes.MaxScrollingPanelColumnIndex = 0;
            this._dgvAccessNotes.Name = "_dgvAccessNotes";
            this._dgvAccessNotes.ReadOnly = true;
            this._dgvAccessNotes.RowHeadersVisible = false;
            this._dgvAccessNotes.RowHeight = 35;
            this._dgvAccessNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvAccessNotes.ShowToolTips = false;
            this._dgvAccessNotes.Size = new System.Drawing.Size(190, 396);
            this._dgvAccessNotes.StringFormat = null;
            this._dgvAccessNotes.TabIndex = 94;
            this._dgvAccessNotes.TurboMode = false;
            this._dgvAccessNotes.Undoing = false;
            // 
            // _lblToolTip
            // 
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(2, 1);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(637, 30);
            this._lblToolTip.Text = "Access Notes";
            // 
            // _btnResetToZero
            // 
            this._btnResetToZero.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnResetToZero.Location = new System.Drawing.Point(4, 426);
            this._btnResetToZero.Name = "_btnResetToZero";
            this._btnResetToZero.Size = new System.Drawing.Size(153, 51);
            this._btnResetToZero.TabIndex = 99;
            this._btnResetToZero.Text = "Reset to 0 (F2)";
            // 
            // _btnInsertAbove
            // 
            this._btnInsertAbove.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnInsertAbove.Location = new System.Drawing.Point(165, 426);
            this._btnInsertAbove.Name = "_btnInsertAbove";
            this._btnInsertAbove.Size = new System.Drawing.Size(153, 51);
            this._btnInsertAbove.TabIndex = 100;
            this._btnInsertAbove.Text = "Ins. Above (F3)";
            // 
            // _btnInsertBelow
            // 
            this._btnInsertBelow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnInsertBelow.Location = new System.Drawing.Point(326, 426);
            this._btnInsertBelow.Name = "_btnInsertBelow";
            this._btnInsertBelow.Size = new System.Drawing.Size(153, 51);
            this._btnInsertBelow.TabIndex = 101;
            this._btnInsertBelow.Text = "Ins. Below (F5)";
            // 
            // _btnDelete
            // 
            this._btnDelete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnDelete.Location = new System.Drawing.Point(487, 426);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(150, 51);
            this._btnDelete.TabIndex = 102;
            this._btnDelete.Text = "Delete (F6)";
            // 
            // _tbComments
            // 
            this._tbComments.Location = new System.Drawing.Point(222, 100);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(406, 300);
            this._tbComments.TabIndex = 95;
            // 
            // _lblComments
            // 
            this._lblComments.Location = new System.Drawing.Point(222, 52);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(308, 40);
            this._lblComments.Text = "metadataLabel1";
            // 
            // FormAccessNotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._btnInsertAbove);
            this.Controls.Add(this._btnResetToZero);
            this.Controls.Add(this._btnInsertBelow);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._btnDelete);
            this.Controls.Add(this._dgvAccessNotes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormAccessNotes";
            this.Text = "FormAccessNotes";
            ((System.ComponentModel.ISupportInitialize)(this._dgvAccessNotes)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
