/*
 * A modal WinForms dialog shows one transferable site's project, site, category, type, visit
 * purpose and status as read-only labels and lets the user tick which data types to merge. The
 * site-taking constructor fills the labels and subscribes to Load, and OnLoad then disables
 * Transfer and wires the check boxes and buttons. Ticking or unticking a box re-evaluates whether
 * Transfer is enabled. Transfer ORs one flag per ticked box into MergeType and closes with OK,
 * while Cancel closes with Cancel and leaves MergeType untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.BaseStation.Domain.Model;

namespace SYDAFEN.BaseStation.Proxy.Handheld.View
{
    public class MergeDialog : Form
    {
        private readonly System.ComponentModel.IContainer components = null;
        private GroupBox _gbMergeTypes;
        private CheckBox _checkBoxCoarseWoodyDebris;
        private CheckBox _checkBoxEcology;
        private CheckBox _checkBoxTrees;
        private Button _btnTransfer;
        private Button _btnCancel;
        private Label _lblProject;
        private Label _lblSite;
        private Label _lblCategory;
        private Label _lblSiteType;
        private Label _lblVisitPurpose;
        private Label _lblStatus;
        private Label _status;
        private Label _visitPurpose;
        private Label _siteType;
        private Label _category;
        private Label _site;
        private Label _project;

        public MergeDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the read-only labels from the site, so site must be non-null and SiteIdentifier
        /// must be set.
        /// </summary>
        public MergeDialog(TransferableSite site)
        {
            InitializeComponent();

            _project.Text = site.Project;
            _site.Text = site.SiteIdentifier.ToString();
            _category.Text = site.SitePurposeCategory;
            _siteType.Text = site.SitePurposeName;
            _visitPurpose.Text = site.SiteVisitPurpose;
            _status.Text = site.SiteVisitStatus;

            // Start from NONE so the flags OR'd in on Transfer reflect only the boxes ticked this
            // time.
            MergeType = MergeType.None;

            // Handlers are wired in OnLoad, so the parameterless constructor gets a dialog whose
            // buttons do nothing.
            Load += OnLoad;
        }

        /// <summary>
        /// Only this class writes it: the site constructor resets it and OnBtnTransferClick only
        /// widens it, so after Cancel it keeps its starting value.
        /// </summary>
        public MergeType MergeType { get; private set; }

        /// <summary>
        /// Gives a ShowDialog caller a Cancel result, which tells it to ignore MergeType.
        /// </summary>
        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Accumulates one flag per ticked box, e.g. Trees plus Ecology gives TREE | ECOLOGY;
        /// callers should read MergeType only when DialogResult is OK.
        /// </summary>
        private void OnBtnTransferClick(object sender, EventArgs e)
        {
            if (_checkBoxTrees.Checked)
                MergeType |= MergeType.Trees;
            if (_checkBoxCoarseWoodyDebris.Checked)
                MergeType |= MergeType.CoarseWoodyDebris;
            if (_checkBoxEcology.Checked)
                MergeType |= MergeType.Ecology;

            // The result is set before Close so it is already in place when the caller's
            // ShowDialog returns.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Keeps Transfer enabled only while at least one data type is ticked, so OK never returns
        /// MergeType.None.
        /// </summary>
        private void OnCheckBoxSelected(object sender, EventArgs e)
        {
            _btnTransfer.Enabled =
                _checkBoxCoarseWoodyDebris.Checked || _checkBoxEcology.Checked || _checkBoxTrees.Checked;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Nothing is ticked at load, so Transfer starts disabled until a box changes.
            _btnTransfer.Enabled = false;

            // CheckStateChanged fires on both ticking and unticking, so unticking the last box
            // disables Transfer again.
            _checkBoxCoarseWoodyDebris.CheckStateChanged += OnCheckBoxSelected;
            _checkBoxEcology.CheckStateChanged += OnCheckBoxSelected;
            _checkBoxTrees.CheckStateChanged += OnCheckBoxSelected;

            _btnTransfer.Click += OnBtnTransferClick;
            _btnCancel.Click += OnBtnCancelClick;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out name labels on the left, with value labels at x=83 whose placeholder text the
        /// site constructor overwrites, and puts the three check boxes in a group box above the two
        /// buttons. ControlBox false leaves the title bar without a close box.
        /// </summary>
        private void InitializeComponent()
        {
            this._gbMergeTypes = new GroupBox();
            this._checkBoxCoarseWoodyDebris = new CheckBox();
            this._checkBoxEcology = new CheckBox();
            this._checkBoxTrees = new CheckBox();
            this._btnTransfer = new Button();
            this._btnCancel = new Button();
            this._lblProject = new Label();
            this._lblSite = new Label();
            this._lblCategory = new Label();
            this._lblSiteType = new Label();
            this._lblVisitPurpose = new Label();
            this._lblStatus = new Label();
            this._status = new Label();
            this._visitPurpose = new Label();
            this._siteType = new Label();
            this._category = new Label();
            this._site = new Label();
            this._project = new Label();
            this._gbMergeTypes.SuspendLayout();
            this.SuspendLayout();
            //
            // _gbMergeTypes
            //
            this._gbMergeTypes.Controls.Add(this._checkBoxCoarseWoodyDebris);
            this._gbMergeTypes.Controls.Add(this._checkBoxEcology);
            this._gbMergeTypes.Controls.Add(this._checkBoxTrees);
            this._gbMergeTypes.Location = new Point(12, 132);
            this._gbMergeTypes.Name = "_gbMergeTypes";
            this._gbMergeTypes.Size = new Size(155, 96);
            this._gbMergeTypes.TabIndex = 0;
            this._gbMergeTypes.TabStop = false;
            this._gbMergeTypes.Text = "Merge Selection";
            //
            // _checkBoxCoarseWoodyDebris
            //
            this._checkBoxCoarseWoodyDebris.AutoSize = true;
            this._checkBoxCoarseWoodyDebris.Location = new Point(17, 71);
            this._checkBoxCoarseWoodyDebris.Name = "_checkBoxCoarseWoodyDebris";
            this._checkBoxCoarseWoodyDebris.Size = new Size(129, 17);
            this._checkBoxCoarseWoodyDebris.TabIndex = 2;
            this._checkBoxCoarseWoodyDebris.Text = "Coarse Woody Debris";
            this._checkBoxCoarseWoodyDebris.UseVisualStyleBackColor = true;
            //
            // _checkBoxEcology
            //
            this._checkBoxEcology.AutoSize = true;
            this._checkBoxEcology.Location = new Point(17, 48);
            this._checkBoxEcology.Name = "_checkBoxEcology";
            this._checkBoxEcology.Size = new Size(64, 17);
            this._checkBoxEcology.TabIndex = 1;
            this._checkBoxEcology.Text = "Ecology";
            this._checkBoxEcology.UseVisualStyleBackColor = true;
            //
            // _checkBoxTrees
            //
            this._checkBoxTrees.AutoSize = true;
            this._checkBoxTrees.Location = new Point(17, 25);
            this._checkBoxTrees.Name = "_checkBoxTrees";
            this._checkBoxTrees.Size = new Size(53, 17);
            this._checkBoxTrees.TabIndex = 0;
            this._checkBoxTrees.Text = "Trees";
            this._checkBoxTrees.UseVisualStyleBackColor = true;
            //
            // _btnTransfer
            //
            this._btnTransfer.Location = new Point(12, 234);
            this._btnTransfer.Name = "_btnTransfer";
            this._btnTransfer.Size = new Size(75, 23);
            this._btnTransfer.TabIndex = 1;
            this._btnTransfer.Text = "Transfer";
            this._btnTransfer.UseVisualStyleBackColor = true;
            //
            // _btnCancel
            //
            this._btnCancel.Location = new Point(93, 234);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new Size(75, 23);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            //
            // _lblProject
            //
            this._lblProject.AutoSize = true;
            this._lblProject.Location = new Point(41, 7);
            this._lblProject.Name = "_lblProject";
            this._lblProject.Size = new Size(46, 13);
            this._lblProject.TabIndex = 3;
            this._lblProject.Text = "Project: ";
            //
            // _lblSite
            //
            this._lblSite.AutoSize = true;
            this._lblSite.Location = new Point(56, 26);
            this._lblSite.Name = "_lblSite";
            this._lblSite.Size = new Size(31, 13);
            this._lblSite.TabIndex = 4;
            this._lblSite.Text = "Site: ";
            //
            // _lblCategory
            //
            this._lblCategory.AutoSize = true;
            this._lblCategory.Location = new Point(32, 45);
            this._lblCategory.Name = "_lblCategory";
            this._lblCategory.Size = new Size(55, 13);
            this._lblCategory.TabIndex = 5;
            this._lblCategory.Text = "Category: ";
            //
            // _lblSiteType
            //
            this._lblSiteType.AutoSize = true;
            this._lblSiteType.Location = new Point(29, 64);
            this._lblSiteType.Name = "_lblSiteType";
            this._lblSiteType.Size = new Size(58, 13);
            this._lblSiteType.TabIndex = 6;
            this._lblSiteType.Text = "Site Type: ";
            //
            // _lblVisitPurpose
            //
            this._lblVisitPurpose.AutoSize = true;
            this._lblVisitPurpose.Location = new Point(13, 83);
            this._lblVisitPurpose.Name = "_lblVisitPurpose";
            this._lblVisitPurpose.Size = new Size(74, 13);
            this._lblVisitPurpose.TabIndex = 8;
            this._lblVisitPurpose.Text = "Visit Purpose: ";
            //
            // _lblStatus
            //
            this._lblStatus.AutoSize = true;
            this._lblStatus.Location = new Point(44, 102);
            this._lblStatus.Name = "_lblStatus";
            this._lblStatus.Size = new Size(43, 13);
            this._lblStatus.TabIndex = 9;
            this._lblStatus.Text = "Status: ";
            //
            // _status
            //
            this._status.Location = new Point(83, 102);
            this._status.Name = "_status";
            this._status.Size = new Size(85, 15);
            this._status.TabIndex = 16;
            this._status.Text = "Status: ";
            //
            // _visitPurpose
            //
            this._visitPurpose.Location = new Point(83, 83);
            this._visitPurpose.Name = "_visitPurpose";
            this._visitPurpose.Size = new Size(85, 15);
            this._visitPurpose.TabIndex = 15;
            this._visitPurpose.Text = "Visit Purpose: ";
            //
            // _siteType
            //
            this._siteType.Location = new Point(83, 64);
            this._siteType.Name = "_siteType";
            this._siteType.Size = new Size(85, 15);
            this._siteType.TabIndex = 13;
            this._siteType.Text = "Site Type: ";
            //
            // _category
            //
            this._category.Location = new Point(83, 45);
            this._category.Name = "_category";
            this._category.Size = new Size(85, 15);
            this._category.TabIndex = 12;
            this._category.Text = "Category: ";
            //
            // _site
            //
            this._site.Location = new Point(83, 26);
            this._site.Name = "_site";
            this._site.Size = new Size(85, 15);
            this._site.TabIndex = 11;
            this._site.Text = "Site: ";
            //
            // _project
            //
            this._project.Location = new Point(83, 7);
            this._project.Name = "_project";
            this._project.Size = new Size(85, 15);
            this._project.TabIndex = 10;
            this._project.Text = "Project: ";
            //
            // MergeDialog
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(175, 267);
            this.ControlBox = false;
            this.Controls.Add(this._status);
            this.Controls.Add(this._visitPurpose);
            this.Controls.Add(this._siteType);
            this.Controls.Add(this._category);
            this.Controls.Add(this._site);
            this.Controls.Add(this._project);
            this.Controls.Add(this._lblStatus);
            this.Controls.Add(this._lblVisitPurpose);
            this.Controls.Add(this._lblSiteType);
            this.Controls.Add(this._lblCategory);
            this.Controls.Add(this._lblSite);
            this.Controls.Add(this._lblProject);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnTransfer);
            this.Controls.Add(this._gbMergeTypes);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "MergeDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Merge EFR Data";
            this._gbMergeTypes.ResumeLayout(false);
            this._gbMergeTypes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
