namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    partial class PcNetFactorDlg 
    {
        private readonly System.ComponentModel.IContainer components;

        private global::System.Windows.Forms.ListView _lvDeductions;
        private global::System.Windows.Forms.ColumnHeader DefectType;
        private global::System.Windows.Forms.ColumnHeader PercentDefect;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTotalNFValue;

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTotalNF;

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLogLengthValue;

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLogLength;

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLogGradeValue;

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLogGrade;

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLogNumberValue;

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLog;

        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbArg3;

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblArg3;

        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbArg4;

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblArg4;

        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbArg2;

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblArg2;

        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbArg1;

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblArg1;

        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnResetToZero;

        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnDelete;

        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnUpdate;

        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnAdd;

        private SYDAFEN.Common.UI.Labels.ToolTipLabel lbTooltip;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDeduction;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._lvDeductions = new System.Windows.Forms.ListView();
            this.DefectType = new System.Windows.Forms.ColumnHeader();
            this.PercentDefect = new System.Windows.Forms.ColumnHeader();
            this._lblTotalNFValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTotalNF = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogLengthValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogGradeValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogGrade = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogNumberValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLog = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbArg3 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblArg3 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbArg4 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblArg4 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbArg2 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblArg2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbArg1 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblArg1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnResetToZero = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnDelete = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnUpdate = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnAdd = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this.lbTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._lblDeduction = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.SuspendLayout();
            // 
            // _lvDeductions
            // 
            this._lvDeductions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this._lvDeductions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.DefectType,
            this.PercentDefect});
            this._lvDeductions.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lvDeductions.FullRowSelect = true;
            this._lvDeductions.HideSelection = false;
            this._lvDeductions.Location = new System.Drawing.Point(2, 45);
            this._lvDeductions.Margin = new System.Windows.Forms.Padding(2);
            this._lvDeductions.Name = "_lvDeductions";
            this._lvDeductions.Size = new System.Drawing.Size(386, 98);
            this._lvDeductions.TabIndex = 0;
            this._lvDeductions.UseCompatibleStateImageBehavior = false;
            this._lvDeductions.View = System.Windows.Forms.View.Details;
            // 
            // DefectType
            // 
            this.DefectType.Text = "Type";
            this.DefectType.Width = 225;
            // 
            // PercentDefect
            // 
            this.PercentDefect.Text = "Value";
            this.PercentDefect.Width = 100;
            // 
            // _lblTotalNFValue
            // 
            this._lblTotalNFValue.Font = new System.Drawing.Font("Tahoma", 8F);
            this._lblTotalNFValue.Location = new System.Drawing.Point(343, 22);
            this._lblTotalNFValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblTotalNFValue.Name = "_lblTotalNFValue";
            this._lblTotalNFValue.Size = new System.Drawing.Size(38, 16);
            this._lblTotalNFValue.TabIndex = 0;
            this._lblTotalNFValue.Text = "100";
            // 
            // _lblTotalNF
            // 
            this._lblTotalNF.Font = new System.Drawing.Font("Tahoma", 8F);
            this._lblTotalNF.Location = new System.Drawing.Point(249, 22);
            this._lblTotalNF.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblTotalNF.Name = "_lblTotalNF";
            this._lblTotalNF.Size = new System.Drawing.Size(96, 16);
            this._lblTotalNF.TabIndex = 1;
            this._lblTotalNF.Text = "Deduction %:";
            this._lblTotalNF.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblLogLengthValue
            // 
            this._lblLogLengthValue.Font = new System.Drawing.Font("Tahoma", 8F);
            this._lblLogLengthValue.Location = new System.Drawing.Point(196, 22);
            this._lblLogLengthValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblLogLengthValue.Name = "_lblLogLengthValue";
            this._lblLogLengthValue.Size = new System.Drawing.Size(34, 19);
            this._lblLogLengthValue.TabIndex = 2;
            // 
            // _lblLogLength
            // 
            this._lblLogLength.Font = new System.Drawing.Font("Tahoma", 8F);
            this._lblLogLength.Location = new System.Drawing.Point(146, 22);
            this._lblLogLength.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblLogLength.Name = "_lblLogLength";
            this._lblLogLength.Size = new System.Drawing.Size(52, 18);
            this._lblLogLength.TabIndex = 3;
            this._lblLogLength.Text = "Length:";
            // 
            // _lblLogGradeValue
            // 
            this._lblLogGradeValue.Font = new System.Drawing.Font("Tahoma", 8F);
            this._lblLogGradeValue.Location = new System.Drawing.Point(112, 22);
            this._lblLogGradeValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblLogGradeValue.Name = "_lblLogGradeValue";
            this._lblLogGradeValue.Size = new System.Drawing.Size(12, 14);
            this._lblLogGradeValue.TabIndex = 4;
            this._lblLogGradeValue.Text = "Y";
            // 
            // _lblLogGrade
            // 
            this._lblLogGrade.Font = new System.Drawing.Font("Tahoma", 8F);
            this._lblLogGrade.Location = new System.Drawing.Point(69, 22);
            this._lblLogGrade.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblLogGrade.Name = "_lblLogGrade";
            this._lblLogGrade.Size = new System.Drawing.Size(44, 14);
            this._lblLogGrade.TabIndex = 5;
            this._lblLogGrade.Text = "Grade:";
            this._lblLogGrade.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblLogNumberValue
            // 
            this._lblLogNumberValue.Font = new System.Drawing.Font("Tahoma", 8F);
            this._lblLogNumberValue.Location = new System.Drawing.Point(47, 22);
            this._lblLogNumberValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblLogNumberValue.Name = "_lblLogNumberValue";
            this._lblLogNumberValue.Size = new System.Drawing.Size(15, 14);
            this._lblLogNumberValue.TabIndex = 6;
            this._lblLogNumberValue.Text = "1";
            // 
            // _lblLog
            // 
            this._lblLog.Font = new System.Drawing.Font("Tahoma", 8F);
            this._lblLog.Location = new System.Drawing.Point(7, 22);
            this._lblLog.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblLog.Name = "_lblLog";
            this._lblLog.Size = new System.Drawing.Size(34, 17);
            this._lblLog.TabIndex = 7;
            this._lblLog.Text = "Log:";
            this._lblLog.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tbArg3
            // 
            this._tbArg3.AllowFocus = true;
            this._tbArg3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._tbArg3.Location = new System.Drawing.Point(227, 211);
            this._tbArg3.Margin = new System.Windows.Forms.Padding(2);
            this._tbArg3.Name = "_tbArg3";
            this._tbArg3.Size = new System.Drawing.Size(45, 22);
            this._tbArg3.TabIndex = 3;
            this._tbArg3.Text = "99.9";
            // 
            // _lblArg3
            // 
            this._lblArg3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblArg3.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._lblArg3.Location = new System.Drawing.Point(200, 188);
            this._lblArg3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblArg3.Name = "_lblArg3";
            this._lblArg3.Size = new System.Drawing.Size(94, 18);
            this._lblArg3.TabIndex = 29;
            this._lblArg3.Text = "Arg 3 label (unit)";
            this._lblArg3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbArg4
            // 
            this._tbArg4.AllowFocus = true;
            this._tbArg4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._tbArg4.Location = new System.Drawing.Point(323, 211);
            this._tbArg4.Margin = new System.Windows.Forms.Padding(2);
            this._tbArg4.Name = "_tbArg4";
            this._tbArg4.Size = new System.Drawing.Size(33, 22);
            this._tbArg4.TabIndex = 4;
            this._tbArg4.Text = "99.9";
            // 
            // _lblArg4
            // 
            this._lblArg4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblArg4.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._lblArg4.Location = new System.Drawing.Point(295, 188);
            this._lblArg4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblArg4.Name = "_lblArg4";
            this._lblArg4.Size = new System.Drawing.Size(92, 18);
            this._lblArg4.TabIndex = 30;
            this._lblArg4.Text = "Arg 4 label (unit)";
            this._lblArg4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbArg2
            // 
            this._tbArg2.AllowFocus = true;
            this._tbArg2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._tbArg2.Location = new System.Drawing.Point(133, 211);
            this._tbArg2.Margin = new System.Windows.Forms.Padding(2);
            this._tbArg2.Name = "_tbArg2";
            this._tbArg2.Size = new System.Drawing.Size(45, 22);
            this._tbArg2.TabIndex = 2;
            this._tbArg2.Text = "99.9";
            // 
            // _lblArg2
            // 
            this._lblArg2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblArg2.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._lblArg2.Location = new System.Drawing.Point(111, 188);
            this._lblArg2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblArg2.Name = "_lblArg2";
            this._lblArg2.Size = new System.Drawing.Size(92, 18);
            this._lblArg2.TabIndex = 31;
            this._lblArg2.Text = "Arg 2 label (unit)";
            this._lblArg2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbArg1
            // 
            this._tbArg1.AllowFocus = true;
            this._tbArg1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._tbArg1.Location = new System.Drawing.Point(159, 154);
            this._tbArg1.Margin = new System.Windows.Forms.Padding(2);
            this._tbArg1.Name = "_tbArg1";
            this._tbArg1.Size = new System.Drawing.Size(45, 22);
            this._tbArg1.TabIndex = 1;
            this._tbArg1.Text = "99.9";
            // 
            // _lblArg1
            // 
            this._lblArg1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblArg1.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._lblArg1.Location = new System.Drawing.Point(10, 155);
            this._lblArg1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblArg1.Name = "_lblArg1";
            this._lblArg1.Size = new System.Drawing.Size(142, 18);
            this._lblArg1.TabIndex = 32;
            this._lblArg1.Text = "Log Diameter (cm):";
            this._lblArg1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _btnResetToZero
            // 
            this._btnResetToZero.AllowFocus = true;
            this._btnResetToZero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnResetToZero.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnResetToZero.Location = new System.Drawing.Point(288, 240);
            this._btnResetToZero.Margin = new System.Windows.Forms.Padding(2);
            this._btnResetToZero.Name = "_btnResetToZero";
            this._btnResetToZero.Size = new System.Drawing.Size(77, 51);
            this._btnResetToZero.TabIndex = 8;
            this._btnResetToZero.TabStop = false;
            this._btnResetToZero.Text = "NF=0\r\nF5";
            // 
            // _btnDelete
            // 
            this._btnDelete.AllowFocus = true;
            this._btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDelete.Enabled = false;
            this._btnDelete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnDelete.Location = new System.Drawing.Point(192, 240);
            this._btnDelete.Margin = new System.Windows.Forms.Padding(2);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(77, 51);
            this._btnDelete.TabIndex = 7;
            this._btnDelete.TabStop = false;
            this._btnDelete.Text = "Del\r\nF4";
            // 
            // _btnUpdate
            // 
            this._btnUpdate.AllowFocus = true;
            this._btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnUpdate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnUpdate.Location = new System.Drawing.Point(102, 240);
            this._btnUpdate.Margin = new System.Windows.Forms.Padding(2);
            this._btnUpdate.Name = "_btnUpdate";
            this._btnUpdate.Size = new System.Drawing.Size(77, 51);
            this._btnUpdate.TabIndex = 6;
            this._btnUpdate.TabStop = false;
            this._btnUpdate.Text = "Update\r\nF3";
            // 
            // _btnAdd
            // 
            this._btnAdd.AllowFocus = true;
            this._btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnAdd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnAdd.Location = new System.Drawing.Point(11, 240);
            this._btnAdd.Margin = new System.Windows.Forms.Padding(2);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(77, 51);
            this._btnAdd.TabIndex = 5;
            this._btnAdd.TabStop = false;
            this._btnAdd.Text = "Add\r\nF2";
            // 
            // lbTooltip
            // 
            this.lbTooltip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTooltip.BackColor = System.Drawing.Color.Black;
            this.lbTooltip.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lbTooltip.ForeColor = System.Drawing.Color.White;
            this.lbTooltip.Location = new System.Drawing.Point(0, 0);
            this.lbTooltip.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbTooltip.Name = "lbTooltip";
            this.lbTooltip.Size = new System.Drawing.Size(400, 21);
            this.lbTooltip.TabIndex = 34;
            this.lbTooltip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblDeduction
            // 
            this._lblDeduction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblDeduction.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._lblDeduction.Location = new System.Drawing.Point(7, 189);
            this._lblDeduction.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblDeduction.Name = "_lblDeduction";
            this._lblDeduction.Size = new System.Drawing.Size(87, 19);
            this._lblDeduction.TabIndex = 35;
            this._lblDeduction.Text = "Deduction:";
            this._lblDeduction.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PcNetFactorDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.ControlBox = false;
            this.Controls.Add(this._lblDeduction);
            this.Controls.Add(this._lblTotalNFValue);
            this.Controls.Add(this._lblTotalNF);
            this.Controls.Add(this._lblLogLengthValue);
            this.Controls.Add(this._lblLogLength);
            this.Controls.Add(this._lblLogGradeValue);
            this.Controls.Add(this._lblLogGrade);
            this.Controls.Add(this._lblLogNumberValue);
            this.Controls.Add(this._lblLog);
            this.Controls.Add(this._tbArg3);
            this.Controls.Add(this._lblArg3);
            this.Controls.Add(this._tbArg4);
            this.Controls.Add(this._lblArg4);
            this.Controls.Add(this._tbArg2);
            this.Controls.Add(this._lblArg2);
            this.Controls.Add(this._tbArg1);
            this.Controls.Add(this._lblArg1);
            this.Controls.Add(this._btnResetToZero);
            this.Controls.Add(this._btnDelete);
            this.Controls.Add(this._btnUpdate);
            this.Controls.Add(this._btnAdd);
            this.Controls.Add(this._lvDeductions);
            this.Controls.Add(this.lbTooltip);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "PcNetFactorDlg";
            this.Text = "Net Factor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
