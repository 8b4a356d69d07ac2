using System.Windows.Forms;
using SYDAFEN.Common.Grid.Site;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;

namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    partial class CtrlSmallTreeTally
    {
        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _cbRadius = new MetadataComboBox();
            _cbPartialPlotReason = new CodeComboBox();
            _cbPlotSegment = new CodeComboBox();
            _lblTitle = new MetadataLabel();
            _lblEscape = new MetadataLabel();
            _btnF6 = new MetadataButton();
            _grid = new SmallTreeTallyVmGrid();
            _lblRadius = new MetadataLabel();
            _lblPlotSize = new MetadataLabel();
            _lblPlotType = new MetadataLabel();
            _cbDataPresence = new CodeComboBox();
            _lblDataPresence = new MetadataLabel();
            _tbPspRadius = new MetadataTextBox();
            _lblToggleStatus = new MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(_grid)).BeginInit();
            SuspendLayout();
            // 
            // _cbRadius
            // 
            _cbRadius.AllowFocus = true;
            _cbRadius.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbRadius.Font = new System.Drawing.Font("Segoe UI", 9F);
            _cbRadius.IsBound = false;
            _cbRadius.Location = new System.Drawing.Point(470, 87);
            _cbRadius.Name = "_cbRadius";
            _cbRadius.Size = new System.Drawing.Size(89, 28);
            _cbRadius.TabIndex = 3;
            // 
            // _cbPartialPlotReason
            // 
            _cbPartialPlotReason.AllowFocus = true;
            _cbPartialPlotReason.Codes = null;
            _cbPartialPlotReason.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbPartialPlotReason.Font = new System.Drawing.Font("Segoe UI", 9F);
            _cbPartialPlotReason.HotKeyMap = null;
            _cbPartialPlotReason.IsBound = false;
            _cbPartialPlotReason.Location = new System.Drawing.Point(470, 153);
            _cbPartialPlotReason.LookupCodes = null;
            _cbPartialPlotReason.Name = "_cbPartialPlotReason";
            _cbPartialPlotReason.Size = new System.Drawing.Size(89, 28);
            _cbPartialPlotReason.TabIndex = 7;
            _cbPartialPlotReason.UseCodeDescriptionForDisplay = false;
            // 
            // _cbPlotSegment
            // 
            _cbPlotSegment.AllowFocus = true;
            _cbPlotSegment.Codes = null;
            _cbPlotSegment.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbPlotSegment.Font = new System.Drawing.Font("Segoe UI", 9F);
            _cbPlotSegment.HotKeyMap = null;
            _cbPlotSegment.IsBound = false;
            _cbPlotSegment.Location = new System.Drawing.Point(470, 120);
            _cbPlotSegment.LookupCodes = null;
            _cbPlotSegment.Name = "_cbPlotSegment";
            _cbPlotSegment.Size = new System.Drawing.Size(89, 28);
            _cbPlotSegment.TabIndex = 6;
            _cbPlotSegment.UseCodeDescriptionForDisplay = false;
            // 
            // _lblTitle
            // 
            _lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            _lblTitle.Location = new System.Drawing.Point(6, 7);
            _lblTitle.Name = "_lblTitle";
            _lblTitle.Size = new System.Drawing.Size(250, 23);
            _lblTitle.TabIndex = 7;
            _lblTitle.Text = "Small Tree Dot Tally";
            // 
            // _lblEscape
            // 
            _lblEscape.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            _lblEscape.Location = new System.Drawing.Point(6, 292);
            _lblEscape.Name = "_lblEscape";
            _lblEscape.Size = new System.Drawing.Size(581, 23);
            _lblEscape.TabIndex = 9;
            _lblEscape.Text = "  Frequency: Press Enter to Increase, Press Space Bar to Decrease.";
            _lblEscape.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _btnF6
            // 
            _btnF6.AllowFocus = true;
            _btnF6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            _btnF6.Location = new System.Drawing.Point(508, 234);
            _btnF6.Name = "_btnF6";
            _btnF6.Size = new System.Drawing.Size(57, 54);
            _btnF6.TabIndex = 9;
            _btnF6.Tag = "cmiresidualflag";
            _btnF6.Text = "+  F6";
            // 
            // _grid
            // 
            _grid.AllowFocus = false;
            _grid.AllowUserToResizeColumns = false;
            _grid.AllowUserToResizeRows = false;
            _grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            _grid.CodeContextMenuShowing = false;
            _grid.CurrentSection = null;
            _grid.EditMode = DataGridViewEditMode.EditOnEnter;
            _grid.Location = new System.Drawing.Point(6, 35);
            _grid.MaxRows = int.MaxValue;
            _grid.Name = "_grid";
            _grid.PlotMeasurement = null;
            _grid.ScrollBars = ScrollBars.None;
            _grid.Size = new System.Drawing.Size(380, 242);
            _grid.TabIndex = 0;
            _grid.Undoing = false;
            // 
            // _lblRadius
            // 
            _lblRadius.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblRadius.Location = new System.Drawing.Point(395, 88);
            _lblRadius.Name = "_lblRadius";
            _lblRadius.Size = new System.Drawing.Size(69, 19);
            _lblRadius.TabIndex = 31;
            _lblRadius.Text = "Radius:";
            _lblRadius.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblPlotSize
            // 
            _lblPlotSize.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblPlotSize.Location = new System.Drawing.Point(395, 122);
            _lblPlotSize.Name = "_lblPlotSize";
            _lblPlotSize.Size = new System.Drawing.Size(69, 19);
            _lblPlotSize.TabIndex = 29;
            _lblPlotSize.Text = "Plot Size:";
            _lblPlotSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblPlotType
            // 
            _lblPlotType.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblPlotType.Location = new System.Drawing.Point(394, 150);
            _lblPlotType.Name = "_lblPlotType";
            _lblPlotType.Size = new System.Drawing.Size(70, 41);
            _lblPlotType.TabIndex = 30;
            _lblPlotType.Text = "Plot Type:";
            _lblPlotType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbDataPresence
            // 
            _cbDataPresence.AllowFocus = true;
            _cbDataPresence.Codes = null;
            _cbDataPresence.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbDataPresence.Font = new System.Drawing.Font("Segoe UI", 9F);
            _cbDataPresence.HotKeyMap = null;
            _cbDataPresence.IsBound = false;
            _cbDataPresence.Location = new System.Drawing.Point(450, 16);
            _cbDataPresence.LookupCodes = null;
            _cbDataPresence.Name = "_cbDataPresence";
            _cbDataPresence.Size = new System.Drawing.Size(109, 28);
            _cbDataPresence.TabIndex = 1;
            _cbDataPresence.UseCodeDescriptionForDisplay = false;
            // 
            // _lblDataPresence
            // 
            _lblDataPresence.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            _lblDataPresence.Location = new System.Drawing.Point(392, 16);
            _lblDataPresence.Name = "_lblDataPresence";
            _lblDataPresence.Size = new System.Drawing.Size(52, 25);
            _lblDataPresence.TabIndex = 42;
            _lblDataPresence.Text = "Data:";
            _lblDataPresence.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tbPspRadius
            // 
            _tbPspRadius.AllowFocus = true;
            _tbPspRadius.Font = new System.Drawing.Font("Segoe UI", 9F);
            _tbPspRadius.Location = new System.Drawing.Point(410, 200);
            _tbPspRadius.Name = "_tbPspRadius";
            _tbPspRadius.Size = new System.Drawing.Size(63, 27);
            _tbPspRadius.TabIndex = 4;
            _tbPspRadius.Text = "PSP size";
            // 
            // _lblToggleStatus
            // 
            _lblToggleStatus.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            _lblToggleStatus.Location = new System.Drawing.Point(2, 328);
            _lblToggleStatus.Name = "_lblToggleStatus";
            _lblToggleStatus.Size = new System.Drawing.Size(581, 23);
            _lblToggleStatus.TabIndex = 43;
            _lblToggleStatus.Text = "Press F10 to Toggle";
            _lblToggleStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CtrlSmallTreeTally
            // 
            BackColor = System.Drawing.Color.White;
            Controls.Add(_lblToggleStatus);
            Controls.Add(_lblDataPresence);
            Controls.Add(_cbDataPresence);
            Controls.Add(_tbPspRadius);
            Controls.Add(_cbRadius);
            Controls.Add(_lblRadius);
            Controls.Add(_cbPartialPlotReason);
            Controls.Add(_cbPlotSegment);
            Controls.Add(_lblPlotType);
            Controls.Add(_lblPlotSize);
            Controls.Add(_lblTitle);
            Controls.Add(_lblEscape);
            Controls.Add(_btnF6);
            Controls.Add(_grid);
            DoubleBuffered = true;
            Margin = new Padding(4, 5, 4, 5);
            MinimumSize = new System.Drawing.Size(200, 200);
            Name = "CtrlSmallTreeTally";
            Size = new System.Drawing.Size(590, 357);
            ((System.ComponentModel.ISupportInitialize)(_grid)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Methods

        #region Fields

        private Common.UI.Buttons.MetadataButton _btnF6;
        private MetadataComboBox _cbRadius;
        private SmallTreeTallyVmGrid _grid;
        private MetadataLabel _lblEscape;
        private MetadataLabel _lblTitle;
        private CodeComboBox _cbPlotSegment;
        private CodeComboBox _cbPartialPlotReason;
        private MetadataLabel _lblPlotType;
        private MetadataLabel _lblPlotSize;
        private MetadataLabel _lblRadius;
        private CodeComboBox _cbDataPresence;
        private MetadataLabel _lblDataPresence;
        private MetadataTextBox _tbPspRadius;
        private MetadataLabel _lblToggleStatus;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Fields
    }
}
