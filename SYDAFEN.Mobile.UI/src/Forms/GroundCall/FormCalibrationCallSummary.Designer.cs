using System.Windows.Forms;

namespace SYDAFEN.Mobile.UI.Forms.GroundCall
{
    partial class FormCalibrationCallSummary
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Common.UI.Labels.ToolTipLabel _lblToolTip;
        private Common.Grid.GroundCall.CalculatedLayersGrid _dgvCalculatedLayers;
        private Common.Grid.GroundCall.OcularLayersGrid _dgvOcularLayers;
        private Common.Grid.GroundCall.TotalsGrid _dgvTotals;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCalibrationCallSummary));
            this._lblToolTip = new Common.UI.Labels.ToolTipLabel();
            this._dgvCalculatedLayers = new Common.Grid.GroundCall.CalculatedLayersGrid();
            this._dgvOcularLayers = new Common.Grid.GroundCall.OcularLayersGrid();
            this._dgvTotals = new Common.Grid.GroundCall.TotalsGrid();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCalculatedLayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvOcularLayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvTotals)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblToolTip
            // 
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(2, 1);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(637, 30);
            this._lblToolTip.Text = "Ground Call";
            // 
            // _dgvCalculatedLayers
            // 
            this._dgvCalculatedLayers.AllowF4 = false;
            this._dgvCalculatedLayers.AllowFocus = true;
            this._dgvCalculatedLayers.AllowUserToAddRows = false;
            this._dgvCalculatedLayers.AllowUserToDeleteRows = false;
            this._dgvCalculatedLayers.AutoGenerateColumns = false;
            this._dgvCalculatedLayers.AutoSize = false;
            this._dgvCalculatedLayers.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            this._dgvCalculatedLayers.BackColor = System.Drawing.Color.Black;
            this._dgvCalculatedLayers.CannotAddRows = false;
            this._dgvCalculatedLayers.CellPaintingHandled = false;
            this._dgvCalculatedLayers.ColumnHeadersHeight = 0;
            this._dgvCalculatedLayers.ContextMenuShowing = false;
            this._dgvCalculatedLayers.GotFocusThroughMouseClick = false;
            this._dgvCalculatedLayers.Initialized = false;
            this._dgvCalculatedLayers.InsertingRow = false;
            this._dgvCalculatedLayers.Location = new System.Drawing.Point(2, 33);
            this._dgvCalculatedLayers.MaxNumRowsInView = 0;
            this._dgvCalculatedLayers.MaxScrollingPanelColumnIndex = 0;
            this._dgvCalculatedLayers.Name = "_dgvCalculatedLayers";
            this._dgvCalculatedLayers.ReadOnly = false;
            this._dgvCalculatedLayers.RowHeadersVisible = false;
            this._dgvCalculatedLayers.RowHeight = 35;
            this._dgvCalculatedLayers.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvCalculatedLayers.ShowToolTips = false;
            this._dgvCalculatedLayers.Size = new System.Drawing.Size(605, 220);
            this._dgvCalculatedLayers.TabIndex = 1;
            this._dgvCalculatedLayers.TurboMode = false;
            this._dgvCalculatedLayers.Undoing = false;
            // 
            // _dgvOcularLayers
            // 
            this._dgvOcularLayers.AllowF4 = false;
            this._dgvOcularLayers.AllowFocus = true;
            this._dgvOcularLayers.AllowUserToAddRows = false;
            this._dgvOcularLayers.AllowUserToDeleteRows = false;
            this._dgvOcularLayers.AutoGenerateColumns = false;
            this._dgvOcularLayers.AutoSize = false;
            this._dgvOcularLayers.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            this._dgvOcularLayers.BackColor = System.Drawing.Color.Black;
            this._dgvOcularLayers.CannotAddRows = false;
            this._dgvOcularLayers.CellPaintingHandled = false;
            this._dgvOcularLayers.ColumnHeadersHeight = 0;
            this._dgvOcularLayers.ContextMenuShowing = false;
            this._dgvOcularLayers.GotFocusThroughMouseClick = false;
            this._dgvOcularLayers.Initialized = false;
            this._dgvOcularLayers.InsertingRow = false;
            this._dgvOcularLayers.Location = new System.Drawing.Point(2, 255);
            this._dgvOcularLayers.Name = "_dgvOcularLayers";
            this._dgvOcularLayers.ReadOnly = false;
            this._dgvOcularLayers.RowHeadersVisible = false;
            this._dgvOcularLayers.RowHeight = 35;
            this._dgvOcularLayers.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvOcularLayers.ShowToolTips = false;
            this._dgvOcularLayers.Size = new System.Drawing.Size(605, 200);
            this._dgvOcularLayers.TabIndex = 2;
            this._dgvOcularLayers.TurboMode = false;
            this._dgvOcularLayers.Undoing = false;
            // 
            // _dgvTotals
            // 
            this._dgvTotals.AllowF4 = false;
            this._dgvTotals.AllowFocus = true;
            this._dgvTotals.AllowUserToAddRows = false;
            this._dgvTotals.AllowUserToDeleteRows = false;
            this._dgvTotals.AutoGenerateColumns = false;
            this._dgvTotals.AutoSize = false;
            this._dgvTotals.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            this._dgvTotals.BackColor = System.Drawing.Color.Black;
            this._dgvTotals.CannotAddRows = false;
            this._dgvTotals.CellPaintingHandled = false;
            this._dgvTotals.ColumnHeadersHeight = 0;
            this._dgvTotals.ContextMenuShowing = false;
            this._dgvTotals.GotFocusThroughMouseClick = false;
            this._dgvTotals.Initialized = false;
            this._dgvTotals.InsertingRow = false;
            this._dgvTotals.Location = new System.Drawing.Point(2, 33);
            this._dgvTotals.MaxNumRowsInView = 0;
            this._dgvTotals.MaxScrollingPanelColumnIndex = 0;
            this._dgvTotals.Name = "_dgvTotals";
            this._dgvTotals.ReadOnly = false;
            this._dgvTotals.RowHeadersVisible = false;
            this._dgvTotals.RowHeight = 35;
            this._dgvTotals.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvTotals.ShowToolTips = false;
            this._dgvTotals.Size = new System.Drawing.Size(605, 100);
            this._dgvTotals.TabIndex = 4;
            this._dgvTotals.TurboMode = false;
            this._dgvTotals.Undoing = false;
            // 
            // FormCalibrationCallSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._dgvCalculatedLayers);
            this.Controls.Add(this._dgvOcularLayers);
            this.Controls.Add(this._lblToolTip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormCalibrationCallSummary";
            this.Text = "Ground Call Summary";
            ((System.ComponentModel.ISupportInitialize)(this._dgvCalculatedLayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvOcularLayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvTotals)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
