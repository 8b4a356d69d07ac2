namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    partial class CommentsDlg
    {
        private readonly System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.basePanel1 = new SYDAFEN.Common.UI.Panels.BasePanel();
            this._lblCurrentTitle = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblChildTitle = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblParentTitle = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnF5ChildComment = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnF4ParentComment = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblEscape = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblToggleStatus = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.basePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // basePanel1
            // 
            this.basePanel1.Controls.Add(this._lblCurrentTitle);
            this.basePanel1.Controls.Add(this._lblChildTitle);
            this.basePanel1.Controls.Add(this._lblParentTitle);
            this.basePanel1.Controls.Add(this._btnF5ChildComment);
            this.basePanel1.Controls.Add(this._btnF4ParentComment);
            this.basePanel1.Controls.Add(this._tbComments);
            this.basePanel1.Location = new System.Drawing.Point(5, 5);
            this.basePanel1.Name = "basePanel1";
            this.basePanel1.Size = new System.Drawing.Size(630, 405);
            // 
            // _lblCurrentTitle
            // 
            this._lblCurrentTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblCurrentTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._lblCurrentTitle.Location = new System.Drawing.Point(3, 31);
            this._lblCurrentTitle.Name = "_lblCurrentTitle";
            this._lblCurrentTitle.Size = new System.Drawing.Size(616, 26);
            this._lblCurrentTitle.Text = "Current Comment:";
            // 
            // _lblChildTitle
            // 
            this._lblChildTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblChildTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._lblChildTitle.Location = new System.Drawing.Point(3, 61);
            this._lblChildTitle.Name = "_lblChildTitle";
            this._lblChildTitle.Size = new System.Drawing.Size(616, 26);
            this._lblChildTitle.Text = "Child Comment:";
            // 
            // _lblParentTitle
            // 
            this._lblParentTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblParentTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._lblParentTitle.Location = new System.Drawing.Point(3, 3);
            this._lblParentTitle.Name = "_lblParentTitle";
            this._lblParentTitle.Size = new System.Drawing.Size(616, 24);
            this._lblParentTitle.Text = "Parent Comment:";
            // 
            // _btnF5ChildComment
            // 
            this._btnF5ChildComment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._btnF5ChildComment.Location = new System.Drawing.Point(330, 348);
            this._btnF5ChildComment.Name = "_btnF5ChildComment";
            this._btnF5ChildComment.Size = new System.Drawing.Size(231, 50);
            this._btnF5ChildComment.TabIndex = 2;
            this._btnF5ChildComment.Text = "Child F5";
            // 
            // _btnF4ParentComment
            // 
            this._btnF4ParentComment.Location = new System.Drawing.Point(83, 348);
            this._btnF4ParentComment.Name = "_btnF4ParentComment";
            this._btnF4ParentComment.Size = new System.Drawing.Size(217, 50);
            this._btnF4ParentComment.TabIndex = 1;
            this._btnF4ParentComment.Text = "Parent F4";
            // 
            // _tbComments
            // 
            this._tbComments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tbComments.Location = new System.Drawing.Point(3, 93);
            this._tbComments.MaxLength = 3990;
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(619, 248);
            this._tbComments.TabIndex = 0;
            // 
            // _lblEscape
            // 
            this._lblEscape.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._lblEscape.Location = new System.Drawing.Point(0, 416);
            this._lblEscape.Name = "_lblEscape";
            this._lblEscape.Size = new System.Drawing.Size(262, 30);
            this._lblEscape.Text = "Press ESC to exit.";
            // 
            // _lblToggleStatus
            // 
            this._lblToggleStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._lblToggleStatus.Location = new System.Drawing.Point(368, 416);
            this._lblToggleStatus.Name = "_lblToggleStatus";
            this._lblToggleStatus.Size = new System.Drawing.Size(265, 30);
            this._lblToggleStatus.Text = "Toggle Status";
            // 
            // CommentsDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(636, 453);
            this.ControlBox = false;
            this.Controls.Add(this._lblToggleStatus);
            this.Controls.Add(this.basePanel1);
            this.Controls.Add(this._lblEscape);
            this.Name = "CommentsDlg";
            this.Text = "Comments";
            this.basePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnF4ParentComment;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnF5ChildComment;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblChildTitle;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCurrentTitle;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblEscape;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblParentTitle;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbComments;
        private SYDAFEN.Common.UI.Panels.BasePanel basePanel1;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblToggleStatus;
    }
}
