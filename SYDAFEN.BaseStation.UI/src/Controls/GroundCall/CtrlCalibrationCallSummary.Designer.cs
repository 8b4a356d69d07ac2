namespace SYDAFEN.BaseStation.UI.Controls.GroundCall
{
    partial class CtrlCalibrationCallSummary
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._dgvOcularLayers = new SYDAFEN.Common.Grid.GroundCall.OcularLayersGrid();
            this._dgvCalculatedLayers = new SYDAFEN.Common.Grid.GroundCall.CalculatedLayersGrid();
            this._dgvTotals = new SYDAFEN.Common.Grid.GroundCall.TotalsGrid();
            ((System.ComponentModel.ISupportInitialize)(this._dgvOcularLayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCalculatedLayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvTotals)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgvOcularLayers
            // 
            this._dgvOcularLayers.AllowUserToResizeColumns = false;
            this._dgvOcularLayers.AllowUserToResizeRows = false;
            this._dgvOcularLayers.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvOcularLayers.CodeContextMenuShowing = false;
            this._dgvOcularLayers.CurrentSection = null;
            this._dgvOcularLayers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvOcularLayers.Location = new System.Drawing.Point(3, 220);
            this._dgvOcularLayers.Name = "_dgvOcularLayers";
            this._dgvOcularLayers.Size = new System.Drawing.Size(634, 220);
            this._dgvOcularLayers.TabIndex = 1;
            this._dgvOcularLayers.Undoing = false;
            // 
            // _dgvCalculatedLayers
            // 
            this._dgvCalculatedLayers.AllowUserToResizeColumns = false;
            this._dgvCalculatedLayers.AllowUserToResizeRows = false;
            this._dgvCalculatedLayers.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvCalculatedLayers.CodeContextMenuShowing = false;
            this._dgvCalculatedLayers.CurrentSection = null;
            this._dgvCalculatedLayers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvCalculatedLayers.Location = new System.Drawing.Point(3, 6);
            this._dgvCalculatedLayers.Name = "_dgvCalculatedLayers";
            this._dgvCalculatedLayers.Size = new System.Drawing.Size(585, 205);
            this._dgvCalculatedLayers.TabIndex = 2;
            // 
            // _dgvTotals
            // 
            this._dgvTotals.AllowUserToResizeColumns = false;
            this._dgvTotals.AllowUserToResizeRows = false;
            this._dgvTotals.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvTotals.CodeContextMenuShowing = false;
            this._dgvTotals.CurrentSection = null;
            this._dgvTotals.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvTotals.Location = new System.Drawing.Point(3, 6);
            this._dgvTotals.Name = "_dgvTotals";
            this._dgvTotals.Size = new System.Drawing.Size(345, 63);
            this._dgvTotals.TabIndex = 3;
            // 
            // CtrlCalibrationCallSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._dgvTotals);
            this.Controls.Add(this._dgvOcularLayers);
            this.Controls.Add(this._dgvCalculatedLayers);
            this.Name = "CtrlCalibrationCallSummary";
            this.Size = new System.Drawing.Size(640, 480);
            ((System.ComponentModel.ISupportInitialize)(this._dgvOcularLayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCalculatedLayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvTotals)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private SYDAFEN.Common.Grid.GroundCall.TotalsGrid _dgvTotals;
        private SYDAFEN.Common.Grid.GroundCall.CalculatedLayersGrid _dgvCalculatedLayers;
        private SYDAFEN.Common.Grid.GroundCall.OcularLayersGrid _dgvOcularLayers;
    }
}
