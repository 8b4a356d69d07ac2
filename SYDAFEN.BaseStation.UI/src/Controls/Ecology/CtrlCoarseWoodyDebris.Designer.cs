using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    partial class CtrlCoarseWoodyDebris
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._dgvCoarseWoodyDebris = new SYDAFEN.Common.Grid.Ecology.CoarseWoodyDebrisPiecesGrid();
            this._tbTotalLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTotalLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbCwdObservedLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblCwdObservedLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbAzimuth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTitle = new System.Windows.Forms.Label();
            this._lblAzimuth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._dgvSmallWoodyDebris = new SYDAFEN.Common.Grid.Ecology.SmallWoodyDebrisGrid();
            this._lblSmallWoodyDebrisGrid = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbSwdObservedLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblSwdObservedLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCoarseWoodyDebris)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSmallWoodyDebris)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgvCoarseWoodyDebris
            // 
            this._dgvCoarseWoodyDebris.AllowUserToResizeColumns = false;
            this._dgvCoarseWoodyDebris.AllowUserToResizeRows = false;
            this._dgvCoarseWoodyDebris.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvCoarseWoodyDebris.CodeContextMenuShowing = false;
            this._dgvCoarseWoodyDebris.CurrentSection = null;
            this._dgvCoarseWoodyDebris.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvCoarseWoodyDebris.Location = new System.Drawing.Point(4, 55);
            this._dgvCoarseWoodyDebris.Name = "_dgvCoarseWoodyDebris";
            this._dgvCoarseWoodyDebris.PlotMeasurement = null;
            this._dgvCoarseWoodyDebris.Size = new System.Drawing.Size(632, 320);
            this._dgvCoarseWoodyDebris.TabIndex = 4;
            this._dgvCoarseWoodyDebris.Transect = null;
            this._dgvCoarseWoodyDebris.Undoing = false;
            // 
            // _tbTotalLength
            // 
            this._tbTotalLength.AllowFocus = true;
            this._tbTotalLength.Location = new System.Drawing.Point(232, 30);
            this._tbTotalLength.Name = "_tbTotalLength";
            this._tbTotalLength.Size = new System.Drawing.Size(30, 20);
            this._tbTotalLength.TabIndex = 1;
            this._tbTotalLength.Text = "99.9";
            // 
            // _lblTotalLength
            // 
            this._lblTotalLength.Location = new System.Drawing.Point(156, 33);
            this._lblTotalLength.Name = "_lblTotalLength";
            this._lblTotalLength.Size = new System.Drawing.Size(70, 13);
            this._lblTotalLength.TabIndex = 4;
            this._lblTotalLength.Text = "Total Length:";
            this._lblTotalLength.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // _tbCwdObservedLength
            // 
            this._tbCwdObservedLength.AllowFocus = true;
            this._tbCwdObservedLength.Location = new System.Drawing.Point(402, 29);
            this._tbCwdObservedLength.Name = "_tbCwdObservedLength";
            this._tbCwdObservedLength.Size = new System.Drawing.Size(28, 20);
            this._tbCwdObservedLength.TabIndex = 2;
            this._tbCwdObservedLength.Text = "99.9";
            // 
            // _lblCwdObservedLength
            // 
            this._lblCwdObservedLength.Location = new System.Drawing.Point(286, 32);
            this._lblCwdObservedLength.Name = "_lblCwdObservedLength";
            this._lblCwdObservedLength.Size = new System.Drawing.Size(110, 13);
            this._lblCwdObservedLength.TabIndex = 2;
            this._lblCwdObservedLength.Text = "CWD Observed Len.:";
            this._lblCwdObservedLength.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // _tbAzimuth
            // 
            this._tbAzimuth.AllowFocus = true;
            this._tbAzimuth.Location = new System.Drawing.Point(105, 29);
            this._tbAzimuth.Name = "_tbAzimuth";
            this._tbAzimuth.Size = new System.Drawing.Size(27, 20);
            this._tbAzimuth.TabIndex = 0;
            this._tbAzimuth.Text = "359";
            // 
            // _lblTitle
            // 
            this._lblTitle.AutoSize = true;
            this._lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTitle.Location = new System.Drawing.Point(202, 7);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(238, 16);
            this._lblTitle.TabIndex = 9;
            this._lblTitle.Text = "Coarse Woody Debris Transect 1";
            this._lblTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // _lblAzimuth
            // 
            this._lblAzimuth.Location = new System.Drawing.Point(52, 31);
            this._lblAzimuth.Name = "_lblAzimuth";
            this._lblAzimuth.Size = new System.Drawing.Size(47, 13);
            this._lblAzimuth.TabIndex = 10;
            this._lblAzimuth.Text = "Azimuth:";
            // 
            // _dgvSmallWoodyDebris
            // 
            this._dgvSmallWoodyDebris.AllowUserToResizeColumns = false;
            this._dgvSmallWoodyDebris.AllowUserToResizeRows = false;
            this._dgvSmallWoodyDebris.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvSmallWoodyDebris.CodeContextMenuShowing = false;
            this._dgvSmallWoodyDebris.CurrentSection = null;
            this._dgvSmallWoodyDebris.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvSmallWoodyDebris.Location = new System.Drawing.Point(4, 397);
            this._dgvSmallWoodyDebris.Name = "_dgvSmallWoodyDebris";
            this._dgvSmallWoodyDebris.Size = new System.Drawing.Size(273, 63);
            this._dgvSmallWoodyDebris.SmallWoodyDebrisMeasurement = null;
            this._dgvSmallWoodyDebris.TabIndex = 5;
            this._dgvSmallWoodyDebris.Transect = null;
            this._dgvSmallWoodyDebris.Undoing = false;
            // 
            // _lblSmallWoodyDebrisGrid
            // 
            this._lblSmallWoodyDebrisGrid.AutoSize = true;
            this._lblSmallWoodyDebrisGrid.Location = new System.Drawing.Point(61, 380);
            this._lblSmallWoodyDebrisGrid.Name = "_lblSmallWoodyDebrisGrid";
            this._lblSmallWoodyDebrisGrid.Size = new System.Drawing.Size(127, 13);
            this._lblSmallWoodyDebrisGrid.TabIndex = 12;
            this._lblSmallWoodyDebrisGrid.Text = "Small Woody Debris Tally";
            // 
            // _tbSwdObservedLength
            // 
            this._tbSwdObservedLength.AllowFocus = true;
            this._tbSwdObservedLength.Location = new System.Drawing.Point(564, 29);
            this._tbSwdObservedLength.Name = "_tbSwdObservedLength";
            this._tbSwdObservedLength.Size = new System.Drawing.Size(28, 20);
            this._tbSwdObservedLength.TabIndex = 3;
            this._tbSwdObservedLength.Text = "99.9";
            // 
            // _lblSwdObservedLength
            // 
            this._lblSwdObservedLength.Location = new System.Drawing.Point(448, 32);
            this._lblSwdObservedLength.Name = "_lblSwdObservedLength";
            this._lblSwdObservedLength.Size = new System.Drawing.Size(110, 13);
            this._lblSwdObservedLength.TabIndex = 16;
            this._lblSwdObservedLength.Text = "SWD Observed Len.:";
            this._lblSwdObservedLength.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // _lblComments
            // 
            this._lblComments.Location = new System.Drawing.Point(415, 380);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(114, 13);
            this._lblComments.TabIndex = 7;
            this._lblComments.Text = "Transect Comments:";
            this._lblComments.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // _tbComments
            // 
            this._tbComments.AllowFocus = true;
            this._tbComments.Location = new System.Drawing.Point(283, 397);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(353, 80);
            this._tbComments.TabIndex = 6;
            this._tbComments.Text = "359";
            // 
            // CtrlCoarseWoodyDebris
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tbSwdObservedLength);
            this.Controls.Add(this._lblSwdObservedLength);
            this.Controls.Add(this._lblSmallWoodyDebrisGrid);
            this.Controls.Add(this._dgvSmallWoodyDebris);
            this.Controls.Add(this._lblAzimuth);
            this.Controls.Add(this._lblTitle);
            this.Controls.Add(this._tbAzimuth);
            this.Controls.Add(this._tbTotalLength);
            this.Controls.Add(this._lblTotalLength);
            this.Controls.Add(this._tbCwdObservedLength);
            this.Controls.Add(this._lblCwdObservedLength);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._dgvCoarseWoodyDebris);
            this.Name = "CtrlCoarseWoodyDebris";
            this.Size = new System.Drawing.Size(640, 480);
            ((System.ComponentModel.ISupportInitialize)(this._dgvCoarseWoodyDebris)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSmallWoodyDebris)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbAzimuth;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTotalLength;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTotalLength;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbCwdObservedLength;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCwdObservedLength;
        private SYDAFEN.Common.Grid.Ecology.CoarseWoodyDebrisPiecesGrid _dgvCoarseWoodyDebris;
        private System.Windows.Forms.Label _lblTitle;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAzimuth;
        private SYDAFEN.Common.Grid.Ecology.SmallWoodyDebrisGrid _dgvSmallWoodyDebris;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSmallWoodyDebrisGrid;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSwdObservedLength;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSwdObservedLength;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblComments;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbComments;
        #endregion
    }
}
