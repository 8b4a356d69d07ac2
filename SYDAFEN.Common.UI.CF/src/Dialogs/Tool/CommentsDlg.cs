/*
 * Lets the user view and edit comments along a chain of CommentSource records ordered by Sequence.
 * At load, the record at 0 is current, -1 is parent and 1 is child. F4 and F5 shift the
 * three-record window one step up or down, and F10 swaps the current record between its own
 * comments and its previous-visit comments. After each move, SetTitles, SetProtection,
 * SetToggleStatus and SetTextBoxBinding refresh the labels, buttons and text box binding from the
 * three shared fields and the previous-visit flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.DataBinding;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Metadata.Tools;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    public partial class CommentsDlg : MetadataDialog
    {
        #region Model Properties

        /// <summary>
        /// The sources are looked up by Sequence with SingleOrDefault, so two sources sharing a
        /// sequence make a lookup throw.
        /// </summary>
        private readonly List<CommentSource> _commentSources;

        private readonly string _commentsTitle;
        
        private CommentSource _child;

        private CommentSource _current;

        /// <summary>
        /// When true, the text box is bound to the previous-visit record and is read-only.
        /// </summary>
        private bool _isPreviousSiteVisit;

        private CommentSource _parent;

        private readonly SiteVisitSequence? _siteVisitSequence;

        #endregion

        #region Constructors

        public CommentsDlg()
        {
            InitializeComponent();
        }

        public CommentsDlg(
            IDomainProcessor    domainProcessor,
            Domain.Core.IDataGlobal      dataGlobal,
            Processor.Data.IGlobal            global,
            EventAggregator.WaitCursor.IWaitCursor waitCursor,
            UI.EventAggregator.ToolTip.IToolTipChange toolTip,
            ILookupCache        lookupCache,
            IActiveView         activeView,
            IViewMetadataProvider viewMetadataProvider,
            List<CommentSource> comments, string commentsTitle, SiteVisitSequence? siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            _commentSources = comments;
            _commentsTitle = commentsTitle;
            // Previous-visit mode starts on for any sequence other than Current. A null sequence
            // is compared as the enum's default value.
            _isPreviousSiteVisit = !(siteVisitSequence.GetValueOrDefault() == SiteVisitSequence.Current);
            _siteVisitSequence = siteVisitSequence;
        }

        #endregion

        #region Event Handlers

        private void btnF4ParentComment_Click(object sender, EventArgs e)
        {
            _child = _current;

            _current = _parent;

            // The flag can only stay true or turn false here: it survives a move only if the new
            // current record also has a previous-visit record.
            _isPreviousSiteVisit = _isPreviousSiteVisit && _current != null && _current.PreviousVisitCommented != null;

            // _parent still holds the old parent, which has just become current, so its sequence
            // minus one is the next parent. For example, old parent -1 gives -2, and a null parent
            // gives -100.
            int newParentSequence = (_parent == null ? -99 : _parent.Sequence) - 1;

            _parent = _commentSources.SingleOrDefault(x => x.Sequence == newParentSequence);

            SetTitles();

            SetProtection();

            SetToggleStatus();

            SetTextBoxBinding();
        }

        private void btnF5ChildComment_Click(object sender, EventArgs e)
        {
            _parent = _current;

            _current = _child;

            _isPreviousSiteVisit = _isPreviousSiteVisit && _current != null && _current.PreviousVisitCommented != null;

            // _current now holds the old child, so its sequence plus one is the next child. For
            // example, old child 1 gives 2, and a null child gives 100.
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

        protected override bool OnF1()
        {
            // Canned notes apply only to a current-visit tree detail record. A chosen note is
            // appended after a space. In every other case the method returns false, leaving F1
            // unhandled.
            bool isHandled = (_current != null && _current.Commented is TreeDetailVm && _current.SiteVisitSequence == SiteVisitSequence.Current);

            if (isHandled)
            {
                var dlg = this.Show<CannedNoteDlg>();

                if (dlg.DialogResult == DialogResult.OK)
                {
                    _current.Commented.Comments += " " + dlg.SelectedNote;
                }
            }
            
            return isHandled;
        }

        protected override bool OnF10()
        {
            // The toggle acts only when a previous-visit record exists, but it returns true either
            // way. Focus goes to the form while the read-only previous comments are shown, and to
            // the text box otherwise.
            if (_current != null && _current.PreviousVisitCommented != null)
            {
                _isPreviousSiteVisit = !_isPreviousSiteVisit;

                _tbComments.Enabled = (!_isPreviousSiteVisit);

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
            // F4 acts only while the button is enabled, which SetProtection ties to a parent
            // existing.
            if (_btnF4ParentComment.Enabled)
            {
                btnF4ParentComment_Click(this, null);
            }

            return true;
        }

        protected override bool OnF5()
        {
            // F5 acts only while the button is enabled, which SetProtection ties to a child
            // existing.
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

            _current = _commentSources.SingleOrDefault(x => x.Sequence == 0);

            // The value is 0 when a sequence-0 source exists, otherwise -99.
            CurrentSequence = _current != null ? 0 : -99;

            _parent = _commentSources.SingleOrDefault(x => x.Sequence == -1);

            _child = _commentSources.SingleOrDefault(x => x.Sequence == 1);

            //Display key if previous site visit exists for current record
            string toggleStatus = string.Empty;
            // The toggle hint is shown only for a non-establishment visit whose current record has
            // non-blank previous-visit comments.
            if (_current != null && !_Global.IsCurrentSiteVisitEstablishment && _current.PreviousVisitCommented != null && !_current.PreviousVisitCommented.Comments.IsNullOrWhiteSpace())
            {
                // The hint says "Current" when the source flags its initial display as
                // previous-visit comments, otherwise "Previous".
                string initialView = _current.InitialDisplayIsPreviousVisitComments ? "Current" : "Previous";

                toggleStatus = "F10-Toggle : " + initialView;
                
                _lblToggleStatus.Text = toggleStatus;
            }
    
            SetTitles();

            SetProtection();

            // With a single source there is nowhere to navigate. Its record becomes current
            // whatever its Sequence, and focus is posted with BeginInvoke so it runs after loading
            // finishes.
            if (_commentSources.Count == 1)
            {
                _btnF4ParentComment.Enabled = _btnF4ParentComment.Visible = false;

                _btnF5ChildComment.Enabled = _btnF5ChildComment.Visible = false;

                _current = _commentSources.Single();

                BeginInvoke
                (
                    (Action)(() => _tbComments.Focus())
                );
            }

            SetTextBoxBinding();

            _tbComments.Enabled = (_current != null && !_isPreviousSiteVisit);

            // The handlers are attached last, so clicks act only on the fully initialised window
            // state.
            _btnF4ParentComment.Click += btnF4ParentComment_Click;

            _btnF5ChildComment.Click += btnF5ChildComment_Click;
        }

        #endregion

        #region Metadata

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The cast throws if the supplied metadata is not CommentsViewMetadata.
            CommentsViewMetadata metadata = (CommentsViewMetadata)_Metadata;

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
            // Each button is shown and enabled only when its neighbour exists. Its text is the
            // neighbour's label followed by two spaces and the key, or the key alone.
            _btnF4ParentComment.Visible = _btnF4ParentComment.Enabled = !(_parent == null);

            _btnF4ParentComment.Text = _parent != null && !string.IsNullOrEmpty(_parent.ButtonLabel)
                ? _parent.ButtonLabel + "  F4"
                : "F4";

            _btnF5ChildComment.Visible = _btnF5ChildComment.Enabled = !(_child == null);

            _btnF5ChildComment.Text = _child != null && !string.IsNullOrEmpty(_child.ButtonLabel)
                ? _child.ButtonLabel + "  F5"
                : "F5";

            // Editing needs a current record that is not in previous-visit mode.
            _tbComments.Enabled = !(_current == null) && !_isPreviousSiteVisit;
        }

        private void SetTextBoxBinding()
        {
            // With no current record, nothing is bound. The current title shows a message instead
            // and the toggle hint is cleared.
            if (_current == null)
            {
                _lblCurrentTitle.Text = "Must enter mandatory field(s) and save current row to edit comment";
                _lblToggleStatus.Text = null;
                return;
            }

            // Must refresh telling textbox to bind the source object even if the source object has not changed
            var source = new BindingSource
            {
                DataSource = _isPreviousSiteVisit ? _current.PreviousVisitCommented : _current.Commented
            };

            _tbComments.Bind(source, "Comments");
            _tbComments.ShowFormattedString();

            // The read-only theme colour marks previous-visit comments.
            BackColor = _isPreviousSiteVisit ? Processor.View.Core.Theme.ReadOnlyBackColor : SystemColors.Control;
        }

        private void SetTitles()
        {
            // Trailing spaces are trimmed from each description before the data description is
            // appended with no separator.
            _lblParentTitle.Text = _parent == null
                ? string.Empty
                : "Parent: " + _parent.Description.TrimEnd() + _parent.DataDescription;

            _lblCurrentTitle.Text = _current == null
                ? string.Empty
                : (_isPreviousSiteVisit ? "Previous" : "Current") + ": " + _current.Description.TrimEnd() + _current.DataDescription;

            _lblChildTitle.Text = _child == null
                ? string.Empty
                : "Child: " + _child.Description.TrimEnd() + _child.DataDescription;
        }

        private void SetToggleStatus()
        {
            // The method reads _current without a null check, so it is called only after a current
            // record exists. The hint names the view that F10 switches to.
            _lblToggleStatus.Text = _current.PreviousVisitCommented == null
                ? null
                : _isPreviousSiteVisit ? "F10-Toggle : Current" : "F10-Toggle : Previous";
        }

        #endregion
    }
}
