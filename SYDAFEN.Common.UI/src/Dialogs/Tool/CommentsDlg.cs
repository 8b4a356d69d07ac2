/*
 * Edits the comment of one record while letting the user step through a chain of related records,
 * each a CommentSource with a Sequence. Sequence 0 is the starting record, -1 its parent and 1 its
 * child; further steps reach -2, 2 and so on. OnLoad picks the three sources around 0, and F4 and
 * F5 (or the matching buttons) shift that parent/current/child window up or down. After each move
 * SetTitles, SetProtection, SetToggleStatus and SetTextBoxBinding refresh labels, buttons and the
 * binding. F10 switches the box between the current record's comments and its previous-visit
 * comments, which are shown disabled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Core;
using System.Collections.Generic;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Panels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Metadata.Tools;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility.Tracking;
using SelfTracking = SYDAFEN.Common.Utility.Tracking.SelfTracking;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    // ReSharper disable once InconsistentNaming
    public class CommentsDlg : MetadataDialog
    {
        #region Fields

        /// <summary>
        /// Candidate records keyed by Sequence. Every lookup uses SingleOrDefault, so two sources
        /// with the same Sequence throw.
        /// </summary>
        private readonly List<CommentSource> _commentSources;
        private readonly string _commentsTitle;
        private CommentSource _child;
        private CommentSource _current;
        /// <summary>
        /// True while the box shows previous-visit comments. A move clears it unless the new
        /// current record also has previous-visit data.
        /// </summary>
        private bool _isPreviousSiteVisit;
        private CommentSource _parent;
        private readonly SiteVisitSequence? _siteVisitSequence;

        private readonly System.ComponentModel.IContainer components = null;
        private MetadataButton _btnF4ParentComment;
        private MetadataButton _btnF5ChildComment;
        private MetadataLabel _lblChildTitle;
        private MetadataLabel _lblCurrentTitle;
        private MetadataLabel _lblEscape;
        private MetadataLabel _lblParentTitle;
        private MetadataTextBox _tbComments;
        private BasePanel basePanel1;
        private MetadataLabel _lblToggleStatus;

        #endregion Fields

        #region Constructors

        public CommentsDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controls are not created here; InitializeComponent runs from the Initialize override,
        /// while the parameterless constructor builds them directly.
        /// </summary>
        public CommentsDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
                               IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider,
                               List<CommentSource> comments, string commentsTitle, SiteVisitSequence? siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            _commentSources = comments;
            _commentsTitle = commentsTitle;
            _isPreviousSiteVisit = siteVisitSequence.GetValueOrDefault() != SiteVisitSequence.Current;
            _siteVisitSequence = siteVisitSequence;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Moves one step toward the parent: the current record becomes the child, the parent
        /// becomes current, and the new parent is the source one Sequence lower. With parent -1 and
        /// current 0, the window becomes parent -2, current -1, child 0. With no parent the lookup
        /// key is -100.
        /// </summary>
        private void btnF4ParentComment_Click(object sender, EventArgs e)
        {
            _child = _current;
            _current = _parent;
            _isPreviousSiteVisit = _isPreviousSiteVisit && _current != null && _current.PreviousVisitCommented != null;
            int newParentSequence = (_parent == null ? -99 : _parent.Sequence) - 1;
            _parent = _commentSources.SingleOrDefault(x => x.Sequence == newParentSequence);

            SetTitles();
            SetProtection();
            SetToggleStatus();
            SetTextBoxBinding();
        }

        /// <summary>
        /// Mirror of the parent move: the current record becomes the parent and the child becomes
        /// current.
        /// </summary>
        private void btnF5ChildComment_Click(object sender, EventArgs e)
        {
            _parent = _current;
            _current = _child;
            _isPreviousSiteVisit = _isPreviousSiteVisit && _current != null && _current.PreviousVisitCommented != null;
            // _current already holds the old child here, so the new child is one past it: current
            // 1 looks up 2. With no current record the key is 100.
            int newChildSequence = (_current == null ? 99 : _current.Sequence) + 1;
            _child = _commentSources.SingleOrDefault(x => x.Sequence == newChildSequence);

            SetTitles();
            SetProtection();
            SetToggleStatus();
            SetTextBoxBinding();
        }

        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }

        /// <summary>
        /// Canned notes are offered only for a tree detail record of the current visit. An OK
        /// result appends the picked note, after a space, to the existing comment. The return value
        /// tells the caller whether the key was handled.
        /// </summary>
        protected override bool OnF1()
        {
            var result = _current != null && _current.Commented is TreeDetailVm && _current.SiteVisitSequence == SiteVisitSequence.Current;

            if (result)
            {
                var dlg = Show<CannedNoteDlg>();

                if (dlg.DialogResult == DialogResult.OK)
                {
                    _current.Commented.Comments = _current.Commented.Comments + " " + dlg.SelectedNote;
                }
            }

            return result;
        }

        protected override bool OnF10()
        {
            // Toggling needs previous-visit data on the current record. Without it F10 does
            // nothing but still reports the key as handled.
            if (_current != null && _current.PreviousVisitCommented != null)
            {
                _isPreviousSiteVisit = !_isPreviousSiteVisit;
                // Previous-visit comments are view-only, so the box is disabled and focus moves to
                // the form.
                _tbComments.Enabled = !_isPreviousSiteVisit;
                SetToggleStatus();
                SetTextBoxBinding();
                if (_isPreviousSiteVisit)
                {
                    Focus();
                }
                else
                {
                    _tbComments.Focus();
                }

                SetTitles();
            }
            return true;
        }

        protected override bool OnF4()
        {
            // The key follows the button's state, so F4 and F5 cannot move past either end of the
            // chain.
            if (_btnF4ParentComment.Enabled)
            {
                btnF4ParentComment_Click(this, null);
            }

            return true;
        }

        protected override bool OnF5()
        {
            if (_btnF5ChildComment.Enabled)
            {
                btnF5ChildComment_Click(this, null);
            }

            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            WindowState = FormWindowState.Normal;
            Text = string.IsNullOrEmpty(_commentsTitle) ? "Comments" : "Comments: " + _commentsTitle;
            // Sequence 0 is the starting record; CurrentSequence is -99 when there is none.
            _current = _commentSources.SingleOrDefault(x => x.Sequence == 0);
            CurrentSequence = _current != null ? 0 : -99;
            _parent = _commentSources.SingleOrDefault(x => x.Sequence == -1);
            _child = _commentSources.SingleOrDefault(x => x.Sequence == 1);

            var strToggleStatus = string.Empty;
            if (_current != null && !_Global.IsCurrentSiteVisitEstablishment)
            {
                if (_current.PreviousVisitCommented != null && !_current.PreviousVisitCommented.Comments.IsNullOrWhiteSpace())
                {
                    // The label names the visit F10 would switch to.
                    var toggleStatus = _current.InitialDisplayIsPreviousVisitComments ? "Current" : "Previous";
                    strToggleStatus = "F10-Toggle : " + toggleStatus;
                    _lblToggleStatus.Text = strToggleStatus;
                }
            }

            SetTitles();
            SetProtection();

            // With a single source the navigation buttons are hidden and that source becomes
            // current, whatever its Sequence.
            if (_commentSources.Count == 1)
            {
                _btnF4ParentComment.Enabled = _btnF4ParentComment.Visible = false;
                _btnF5ChildComment.Enabled = _btnF5ChildComment.Visible = false;
                _current = _commentSources.Single();
                // Focus is deferred with BeginInvoke so it runs after OnLoad returns.
                BeginInvoke(new Action(() => _tbComments.Focus()));
            }

            SetTextBoxBinding();
            _tbComments.Enabled = _current != null && !_isPreviousSiteVisit;
            // Click handlers are attached only after the initial state is set.
            _btnF4ParentComment.Click += btnF4ParentComment_Click;
            _btnF5ChildComment.Click += btnF5ChildComment_Click;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            var metadata = (CommentsViewMetadata)_Metadata;

            _tbComments.SetMetadata(metadata.TbComments);
            _lblEscape.SetMetadata(metadata.LblEscape);
            _lblToggleStatus.SetMetadata(metadata.LblToggleStatus);
            _lblParentTitle.SetMetadata(metadata.LblParentTitle);
            _lblCurrentTitle.SetMetadata(metadata.LblCurrentTitle);
            _lblChildTitle.SetMetadata(metadata.LblChildTitle);
            _btnF4ParentComment.SetMetadata(metadata.BtnF4ParentComment);
            _btnF5ChildComment.SetMetadata(metadata.BtnF5ChildComment);
        }

        private void SetProtection()
        {
            // Buttons appear only when a neighbour exists. A neighbour's ButtonLabel is shown with
            // the key name, as in "Plot  F4", or just "F4" when the label is empty.
            _btnF4ParentComment.Visible = _btnF4ParentComment.Enabled = _parent != null;
            _btnF4ParentComment.Text = (_parent != null && !string.IsNullOrEmpty(_parent.ButtonLabel) ? _parent.ButtonLabel + "  F4" : "F4");
            _btnF5ChildComment.Visible = _btnF5ChildComment.Enabled = _child != null;
            _btnF5ChildComment.Text = (_child != null && !string.IsNullOrEmpty(_child.ButtonLabel) ? _child.ButtonLabel + "  F5" : "F5");
            _tbComments.Enabled = _current != null && !_isPreviousSiteVisit;
        }

        private void SetTextBoxBinding()
        {
            // With no current record there is nothing to bind; the title explains why and the
            // toggle text is cleared.
            if (_current == null)
            {
                _lblCurrentTitle.Text = "Must enter mandatory field(s) and save current row to edit comment";
                _lblToggleStatus.Text = null;
            }
            else
            {
                // A fresh BindingSource points the box at the Comments property of either the
                // previous-visit or the current object. The form background is tinted read-only
                // for the previous visit.
                var source = new BindingSource { DataSource = _isPreviousSiteVisit ? _current.PreviousVisitCommented : _current.Commented };

                _tbComments.Bind(source, "Comments");
                _tbComments.ShowFormattedString();
                BackColor = _isPreviousSiteVisit ? Theme.ReadOnlyBackColor : SystemColors.Control;
            }
        }

        private void SetTitles()
        {
            // Each title is the description with trailing spaces trimmed, followed by
            // DataDescription. The current title is prefixed Previous or Current according to the
            // toggle state.
            _lblParentTitle.Text = _parent == null ? string.Empty : "Parent: " + _parent.Description.TrimEnd() + _parent.DataDescription;
            _lblCurrentTitle.Text = _current == null ? string.Empty : (_isPreviousSiteVisit ? "Previous" : "Current") + ": " + _current.Description.TrimEnd() + _current.DataDescription;
            _lblChildTitle.Text = _child == null ? string.Empty : "Child: " + _child.Description.TrimEnd() + _child.DataDescription;
        }

        /// <summary>
        /// Requires a non-null current record. Callers run it only after moving to an existing
        /// neighbour, or when F10 has found previous-visit data. Without previous-visit data the
        /// text is cleared; otherwise it names the visit F10 switches to.
        /// </summary>
        private void SetToggleStatus()
        {
            _lblToggleStatus.Text =
                _current.PreviousVisitCommented == null
                    ? null
                    : _isPreviousSiteVisit ? "F10-Toggle : Current" : "F10-Toggle : Previous";
        }

        #endregion Methods

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text box accepts at most 3990 characters. It sits with the three titles and both
        /// navigation buttons inside basePanel1, while the escape hint and toggle label sit below
        /// it on the form.
        /// </summary>
        private void InitializeComponent()
        {
            basePanel1 = new BasePanel();
            _lblCurrentTitle = new MetadataLabel();
            _lblChildTitle = new MetadataLabel();
            _lblParentTitle = new MetadataLabel();
            _btnF5ChildComment = new MetadataButton();
            _btnF4ParentComment = new MetadataButton();
            _tbComments = new MetadataTextBox();
            _lblEscape = new MetadataLabel();
            _lblToggleStatus = new MetadataLabel();
            basePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // basePanel1
            // 
            basePanel1.Controls.Add(_lblCurrentTitle);
            basePanel1.Controls.Add(_lblChildTitle);
            basePanel1.Controls.Add(_lblParentTitle);
            basePanel1.Controls.Add(_btnF5ChildComment);
            basePanel1.Controls.Add(_btnF4ParentComment);
            basePanel1.Controls.Add(_tbComments);
            basePanel1.Location = new Point(5, 5);
            basePanel1.Name = "basePanel1";
            basePanel1.Size = new Size(630, 405);
            // 
            // _lblCurrentTitle
            // 
            _lblCurrentTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _lblCurrentTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            _lblCurrentTitle.Location = new Point(3, 31);
            _lblCurrentTitle.Name = "_lblCurrentTitle";
            _lblCurrentTitle.Size = new Size(616, 26);
            _lblCurrentTitle.Text = "Current Comment:";
            // 
            // _lblChildTitle
            // 
            _lblChildTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _lblChildTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            _lblChildTitle.Location = new Point(3, 61);
            _lblChildTitle.Name = "_lblChildTitle";
            _lblChildTitle.Size = new Size(616, 26);
            _lblChildTitle.Text = "Child Comment:";
            // 
            // _lblParentTitle
            // 
            _lblParentTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _lblParentTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            _lblParentTitle.Location = new Point(3, 3);
            _lblParentTitle.Name = "_lblParentTitle";
            _lblParentTitle.Size = new Size(616, 24);
            _lblParentTitle.Text = "Parent Comment:";
            // 
            // _btnF5ChildComment
            // 
            _btnF5ChildComment.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            _btnF5ChildComment.Location = new Point(330, 348);
            _btnF5ChildComment.Name = "_btnF5ChildComment";
            _btnF5ChildComment.Size = new Size(231, 50);
            _btnF5ChildComment.TabIndex = 2;
            _btnF5ChildComment.Text = "Child F5";
            // 
            // _btnF4ParentComment
            // 
            _btnF4ParentComment.Location = new Point(83, 348);
            _btnF4ParentComment.Name = "_btnF4ParentComment";
            _btnF4ParentComment.Size = new Size(217, 50);
            _btnF4ParentComment.TabIndex = 1;
            _btnF4ParentComment.Text = "Parent F4";
            // 
            // _tbComments
            // 
            _tbComments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _tbComments.Location = new Point(3, 93);
            _tbComments.MaxLength = 3990;
            _tbComments.Multiline = true;
            _tbComments.Name = "_tbComments";
            _tbComments.Size = new Size(619, 248);
            _tbComments.TabIndex = 0;
            // 
            // _lblEscape
            // 
            _lblEscape.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            _lblEscape.Location = new Point(0, 416);
            _lblEscape.Name = "_lblEscape";
            _lblEscape.Size = new Size(262, 30);
            _lblEscape.Text = "Press ESC to exit.";
            // 
            // _lblToggleStatus
            // 
            _lblToggleStatus.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            _lblToggleStatus.Location = new Point(368, 416);
            _lblToggleStatus.Name = "_lblToggleStatus";
            _lblToggleStatus.Size = new Size(265, 30);
            _lblToggleStatus.Text = "Toggle Status";
            // 
            // CommentsDlg
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new Size(636, 453);
            ControlBox = false;
            Controls.Add(_lblToggleStatus);
            Controls.Add(basePanel1);
            Controls.Add(_lblEscape);
            Name = "CommentsDlg";
            Text = "Comments";
            basePanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Designer
    }
}
