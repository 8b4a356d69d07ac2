/*
 * Builds a borderless 640x480 form with no control box: a top row showing a log's number, grade,
 * length and deduction percentage, a two-column deduction list, three labelled text boxes, and
 * three buttons captioned with function keys. The constructor creates and places every control in
 * one pass. KeyPreview is on, so the form sees key events before the focused control does.
 */
#pragma warning restore 1591

namespace SYDAFEN.Mobile.UI.Forms
{
    public class NetFactorDlg_designer : System.Windows.Forms.Form
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public NetFactorDlg_designer()
        {
            // Must run first, because the control fields stay null until it does.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit dispose, not on the finalizer
            // path where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths, so the base form still frees its handle and child controls.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblLog = new System.Windows.Forms.Label();
            this._lvDeductions = new System.Windows.Forms.ListView();
            this.DefectType = new System.Windows.Forms.ColumnHeader();
            this.PercentDefect = new System.Windows.Forms.ColumnHeader();
            this.lbTooltip = new System.Windows.Forms.Label();
            this._lblLogNumberValue = new System.Windows.Forms.Label();
            this._lblLogGradeValue = new System.Windows.Forms.Label();
            this._lblLogGrade = new System.Windows.Forms.Label();
            this._lblLogLengthValue = new System.Windows.Forms.Label();
            this._lblLogLength = new System.Windows.Forms.Label();
            this._lblTotalNFValue = new System.Windows.Forms.Label();
            this._lblTotalNF = new System.Windows.Forms.Label();
            this._lblDeduction = new System.Windows.Forms.Label();
            this._lblArg2 = new System.Windows.Forms.Label();
            this._lblArg3 = new System.Windows.Forms.Label();
            this._lblArg4 = new System.Windows.Forms.Label();
            this._tbArg2 = new System.Windows.Forms.TextBox();
            this._tbArg3 = new System.Windows.Forms.TextBox();
            this._tbArg4 = new System.Windows.Forms.TextBox();
            this._btnUpdate = new System.Windows.Forms.Button();
            this._btnDelete = new System.Windows.Forms.Button();
            this._btnResetToZero = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblLog
            // 
            this._lblLog.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLog.Location = new System.Drawing.Point(18, 34);
            this._lblLog.Name = "_lblLog";
            this._lblLog.Size = new System.Drawing.Size(49, 34);
            this._lblLog.Text = "Log";
            this._lblLog.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lvDeductions
            // 
            this._lvDeductions.Columns.Add(this.DefectType);
            this._lvDeductions.Columns.Add(this.PercentDefect);
            this._lvDeductions.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lvDeductions.FullRowSelect = true;
            this._lvDeductions.Location = new System.Drawing.Point(16, 71);
            this._lvDeductions.Name = "_lvDeductions";
            this._lvDeductions.Size = new System.Drawing.Size(609, 160);
            this._lvDeductions.TabIndex = 0;
            this._lvDeductions.View = System.Windows.Forms.View.Details;
            // 
            // DefectType
            // 
            this.DefectType.Text = "Type";
            this.DefectType.Width = 255;
            // 
            // PercentDefect
            // 
            this.PercentDefect.Text = "Value";
            this.PercentDefect.Width = 100;
            // 
            // lbTooltip
            // 
            this.lbTooltip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTooltip.BackColor = System.Drawing.Color.Black;
            this.lbTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbTooltip.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbTooltip.Location = new System.Drawing.Point(0, 0);
            this.lbTooltip.Name = "lbTooltip";
            this.lbTooltip.Size = new System.Drawing.Size(640, 31);
            this.lbTooltip.Text = "tooltip";
            // 
            // _lblLogNumberValue
            // 
            this._lblLogNumberValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogNumberValue.Location = new System.Drawing.Point(76, 34);
            this._lblLogNumberValue.Name = "_lblLogNumberValue";
            this._lblLogNumberValue.Size = new System.Drawing.Size(38, 34);
            this._lblLogNumberValue.Text = "1";
            // 
            // _lblLogGradeValue
            // 
            this._lblLogGradeValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogGradeValue.Location = new System.Drawing.Point(207, 34);
            this._lblLogGradeValue.Name = "_lblLogGradeValue";
            this._lblLogGradeValue.Size = new System.Drawing.Size(38, 34);
            this._lblLogGradeValue.Text = "1";
            // 
            // _lblLogGrade
            // 
            this._lblLogGrade.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogGrade.Location = new System.Drawing.Point(131, 34);
            this._lblLogGrade.Name = "_lblLogGrade";
            this._lblLogGrade.Size = new System.Drawing.Size(71, 34);
            this._lblLogGrade.Text = "Grade";
            this._lblLogGrade.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblLogLengthValue
            // 
            this._lblLogLengthValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogLengthValue.Location = new System.Drawing.Point(347, 34);
            this._lblLogLengthValue.Name = "_lblLogLengthValue";
            this._lblLogLengthValue.Size = new System.Drawing.Size(38, 34);
            this._lblLogLengthValue.Text = "1";
            // 
            // _lblLogLength
            // 
            this._lblLogLength.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblLogLength.Location = new System.Drawing.Point(261, 34);
            this._lblLogLength.Name = "_lblLogLength";
            this._lblLogLength.Size = new System.Drawing.Size(82, 34);
            this._lblLogLength.Text = "Length";
            this._lblLogLength.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblTotalNFValue
            // 
            this._lblTotalNFValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblTotalNFValue.Location = new System.Drawing.Point(581, 34);
            this._lblTotalNFValue.Name = "_lblTotalNFValue";
            this._lblTotalNFValue.Size = new System.Drawing.Size(51, 34);
            this._lblTotalNFValue.Text = "100";
            // 
            // _lblTotalNF
            // 
            this._lblTotalNF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblTotalNF.Location = new System.Drawing.Point(429, 34);
            this._lblTotalNF.Name = "_lblTotalNF";
            this._lblTotalNF.Size = new System.Drawing.Size(146, 34);
            this._lblTotalNF.Text = "Deduction %";
            this._lblTotalNF.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblDeduction
            // 
            this._lblDeduction.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblDeduction.Location = new System.Drawing.Point(16, 306);
            this._lblDeduction.Name = "_lblDeduction";
            this._lblDeduction.Size = new System.Drawing.Size(126, 30);
            this._lblDeduction.Text = "Deduction:";
            this._lblDeduction.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblArg2
            // 
            this._lblArg2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblArg2.Location = new System.Drawing.Point(156, 306);
            this._lblArg2.Name = "_lblArg2";
            this._lblArg2.Size = new System.Drawing.Size(140, 28);
            this._lblArg2.Text = "Arg 2 label";
            this._lblArg2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblArg3
            // 
            this._lblArg3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblArg3.Location = new System.Drawing.Point(314, 306);
            this._lblArg3.Name = "_lblArg3";
            this._lblArg3.Size = new System.Drawing.Size(140, 28);
            this._lblArg3.Text = "Arg 2 label";
            this._lblArg3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblArg4
            // 
            this._lblArg4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblArg4.Location = new System.Drawing.Point(474, 306);
            this._lblArg4.Name = "_lblArg4";
            this._lblArg4.Size = new System.Drawing.Size(140, 28);
            this._lblArg4.Text = "Arg 2 label";
            this._lblArg4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbArg2
            // 
            this._tbArg2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbArg2.Location = new System.Drawing.Point(195, 337);
            this._tbArg2.Name = "_tbArg2";
            this._tbArg2.Size = new System.Drawing.Size(64, 38);
            this._tbArg2.TabIndex = 2;
            this._tbArg2.Text = "99.0";
            // 
            // _tbArg3
            // 
            this._tbArg3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbArg3.Location = new System.Drawing.Point(351, 337);
            this._tbArg3.Name = "_tbArg3";
            this._tbArg3.Size = new System.Drawing.Size(64, 38);
            this._tbArg3.TabIndex = 3;
            this._tbArg3.Text = "99.0";
            // 
            // _tbArg4
            // 
            this._tbArg4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbArg4.Location = new System.Drawing.Point(515, 337);
            this._tbArg4.Name = "_tbArg4";
            this._tbArg4.Size = new System.Drawing.Size(64, 38);
            this._tbArg4.TabIndex = 4;
            this._tbArg4.Text = "99.0";
            // 
            // _btnUpdate
            // 
            this._btnUpdate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnUpdate.Location = new System.Drawing.Point(167, 394);
            this._btnUpdate.Name = "_btnUpdate";
            this._btnUpdate.Size = new System.Drawing.Size(144, 70);
            this._btnUpdate.TabIndex = 6;
            this._btnUpdate.TabStop = false;
            this._btnUpdate.Text = "Update F3";
            // 
            // _btnDelete
            // 
            this._btnDelete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnDelete.Location = new System.Drawing.Point(327, 394);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(144, 70);
            this._btnDelete.TabIndex = 7;
            this._btnDelete.TabStop = false;
            this._btnDelete.Text = "Del F4";
            // 
            // _btnResetToZero
            // 
            this._btnResetToZero.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnResetToZero.Location = new System.Drawing.Point(484, 393);
            this._btnResetToZero.Name = "_btnResetToZero";
            this._btnResetToZero.Size = new System.Drawing.Size(144, 70);
            this._btnResetToZero.TabIndex = 8;
            this._btnResetToZero.TabStop = false;
            this._btnResetToZero.Text = "NF=0 F5";
            // 
            // NetFactorDlg_designer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this._btnResetToZero);
            this.Controls.Add(this._btnDelete);
            this.Controls.Add(this._btnUpdate);
            this.Controls.Add(this._tbArg4);
            this.Controls.Add(this._tbArg3);
            this.Controls.Add(this._tbArg2);
            this.Controls.Add(this._lblArg4);
            this.Controls.Add(this._lblArg3);
            this.Controls.Add(this._lblArg2);
            this.Controls.Add(this._lblDeduction);
            this.Controls.Add(this._lblTotalNFValue);
            this.Controls.Add(this._lblTotalNF);
            this.Controls.Add(this._lblLogLengthValue);
            this.Controls.Add(this._lblLogLength);
            this.Controls.Add(this._lblLogGradeValue);
            this.Controls.Add(this._lblLogGrade);
            this.Controls.Add(this._lblLogNumberValue);
            this.Controls.Add(this.lbTooltip);
            this.Controls.Add(this._lvDeductions);
            this.Controls.Add(this._lblLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "NetFactorDlg_designer";
            this.Text = "Form1";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label _lblLog;
        /// <summary>
        /// Shows each deduction as a selectable full row under the Type and Value columns.
        /// </summary>
        private System.Windows.Forms.ListView _lvDeductions;
        private System.Windows.Forms.ColumnHeader DefectType;
        private System.Windows.Forms.ColumnHeader PercentDefect;
        /// <summary>
        /// A black banner across the top, anchored left and right so it stretches with the form's
        /// width.
        /// </summary>
        private System.Windows.Forms.Label lbTooltip;
        private System.Windows.Forms.Label _lblLogNumberValue;
        private System.Windows.Forms.Label _lblLogGradeValue;
        private System.Windows.Forms.Label _lblLogGrade;
        private System.Windows.Forms.Label _lblLogLengthValue;
        private System.Windows.Forms.Label _lblLogLength;
        private System.Windows.Forms.Label _lblTotalNFValue;
        private System.Windows.Forms.Label _lblTotalNF;
        private System.Windows.Forms.TextBox _tbArg1;
        private System.Windows.Forms.Label _lblArg1;
        private System.Windows.Forms.Label _lblDeduction;
        private System.Windows.Forms.Label _lblArg2;
        private System.Windows.Forms.Label _lblArg3;
        private System.Windows.Forms.Label _lblArg4;
        private System.Windows.Forms.TextBox _tbArg2;
        private System.Windows.Forms.TextBox _tbArg3;
        private System.Windows.Forms.TextBox _tbArg4;
        private System.Windows.Forms.Button _btnAdd;
        private System.Windows.Forms.Button _btnUpdate;
        private System.Windows.Forms.Button _btnDelete;
        private System.Windows.Forms.Button _btnResetToZero;
    }
}
#pragma warning restore 1591
