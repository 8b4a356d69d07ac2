/*
 * A full-screen WinForms editor for the note collection held on _Global. A grid lists the notes,
 * and a comments text box is rebound to whichever note the grid reports. Buttons and the F2, F3,
 * F5 and F6 keys run the same reset, insert-above, insert-below and delete handlers. OnLoad wires
 * the grid events before it binds the grid to AccessNotes. Save and validation are delegated to
 * _Global, and closing the form returns through ViewManager to the home or validation-results
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Grid.Events;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Grid.Site;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Mobile.Grid.Events;
using SYDAFEN.Common.Processor.Validation.Core;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    public partial class FormAccessNotes : EditMetadataForm
    {
        #region Members
        /// <summary>
        /// Holds the base _Metadata cast once in SetMetadata, so the other members can read the
        /// grid and button metadata without casting again.
        /// </summary>
        private AccessNoteListViewMetadata _metadata;
        #endregion

        public FormAccessNotes()
        {
            InitializeComponent();
        }

        public FormAccessNotes(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ViewInfo viewInfo, ValidationResult validationResult)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, viewInfo, validationResult)
        {
        }
        public IdSelfTrackingCollection<AccessNote> AccessNotes
        {
            get { return _Global.AccessNotes; }
        }
        public override IEnumerable<Guid> InstanceIds
        {
            // ToList returns a snapshot of the ids taken when the property is read, so later edits
            // to the collection do not change a list already handed out.
            get { return AccessNotes.Select(an => an.Id).ToList(); }
        }

        protected override bool IsDirty
        {
            get
            {
                // The form counts as dirty whenever the collection exists and has unsaved changes,
                // is empty, or starts with a placeholder note. For example, an empty collection
                // gives !Any() = true, so it is dirty. The [0] access is reached only when Any()
                // is true.
                return AccessNotes != null && (AccessNotes.MustSave || !AccessNotes.Any() || ((AccessNote)AccessNotes[0]).IsPlaceHolder);
            }
        }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        private void OnAccessNotesRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            SetBtnEnabledState();
        }

        private void OnBindExternalControls(object sender, BindExternalControlsArgs<AccessNote> e)
        {
            // Focus is blocked until the deferred rebind below has run, so the user cannot type
            // into the text box while it still points at the previous note.
            _tbComments.AllowFocus = false;
            // BeginInvoke queues the rebind to run after the current grid event has finished,
            // instead of running it inside the event.
            BeginInvoke(new Action(() =>
            {
                _tbComments.Bind(new BindingSource { DataSource = e.Item });

                _tbComments.Enabled = true;
                _tbComments.AllowFocus = true;
            }));
        }

        private void OnBtnDeleteClick(object sender, EventArgs e)
        {
            if (_dgvAccessNotes.CurrentRow != null && _dgvAccessNotes.CurrentRow.Index >= 0)
            {
                // MessageBoxDefaultButton.Button2 makes "No" the default answer, so pressing Enter
                // does not delete the note.
                var result = MessageBox.Show("Do you want to delete the current note?", "Delete Note", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    _dgvAccessNotes.Remove(_dgvAccessNotes.CurrentRow.Index);
                    SetBtnEnabledState();
                }
            }
        }

        private void OnBtnInsertAboveClick(object sender, EventArgs e)
        {
            _dgvAccessNotes.Focus();
            // Rather than inserting the row itself, this method sends a simulated Ctrl+N keystroke
            // and relies on the grid's own handling of that key.
            _dgvAccessNotes.OnKeyDown(this, new KeyEventArgs(Keys.N | Keys.Control));
        }

        private void OnBtnInsertBelowClick(object sender, EventArgs e)
        {
            _dgvAccessNotes.Focus();
            // The new note goes one row after the current cell. For example, current row 2 puts
            // the new note at index 3. CurrentCell must not be null here, which is why OnF5 checks
            // it first.
            _dgvAccessNotes.Insert(_dgvAccessNotes.CurrentCell.RowIndex + 1, new AccessNote());
        }

        private void OnBtnResetToZeroClick(object sender, EventArgs e)
        {
            _dgvAccessNotes.SetCurrentRowToZero();
        }

        protected override void OnClosed(object sender, EventArgs e)
        {
            _dgvAccessNotes.Dispose();
            _dgvAccessNotes = null;

            // This calls the base OnEsc rather than the override below, because the override calls
            // Close() and the form is already closing.
            base.OnEsc();

            ViewManager.ShowHomeOrValidationResults();
        }

        protected override bool OnEsc()
        {
            Close();

            return true;
        }

        protected override bool OnF2()
        {
            OnBtnResetToZeroClick(null, null);
            return true;
        }

        protected override bool OnF3()
        {
            OnBtnInsertAboveClick(null, null);
            return true;
        }

        protected override bool OnF5()
        {
            // Without this check, OnBtnInsertBelowClick would dereference a null CurrentCell.
            if (_dgvAccessNotes.CurrentCell != null)
            {
                OnBtnInsertBelowClick(null, null);
            }
            return true;
        }

        protected override bool OnF6()
        {
            OnBtnDeleteClick(null, null);
            return true;
        }

        private void OnItemDeleted(object sender, RowEventArgs e)
        {
            // When the last note has been deleted, the text box is detached, cleared and disabled
            // so that it stops showing a note that no longer exists.
            if (!AccessNotes.Any())
            {
                _tbComments.UnBind();
                _tbComments.Text = null;
                _tbComments.Enabled = false;
            }
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();

            // data
            base.OnLoad(sender, e);
            // These handlers are attached before BindSource, so any binding events raised while
            // the source is being bound are already handled.
            _dgvAccessNotes.BindExternalControls += OnBindExternalControls;
            _dgvAccessNotes.ItemDeleted += OnItemDeleted;
            _dgvAccessNotes.BindSource(AccessNotes);

            // buttons
            _btnInsertBelow.Click += OnBtnInsertBelowClick;
            _btnInsertAbove.Click += OnBtnInsertAboveClick;
            _btnResetToZero.Click += OnBtnResetToZeroClick;
            _btnDelete.Click += OnBtnDeleteClick;

            _dgvAccessNotes.RowEnter += OnAccessNotesRowEnter;

            SetBtnEnabledState();

            PostOnLoad();
        }

        protected override bool OnSave()
        {
            var saved = _Global.SaveAccessNotes();
            return saved;
        }

        protected override bool OnValidate()
        {
            var valid = _Global.ValidateAccessNotes();
            return valid;
        }

        private void SetBtnEnabledState()
        {
            BeginInvoke(new Action(() =>
            {
                // All four buttons share one condition: a current row must exist and the grid must
                // hold more than one row. With exactly one row, RowCount > 1 is false, so delete
                // and both inserts are disabled too.
                _btnDelete.Enabled = _btnInsertAbove.Enabled = _btnInsertBelow.Enabled = _btnResetToZero.Enabled = (_dgvAccessNotes.CurrentRow != null && (_dgvAccessNotes.RowCount > 1));
            }));
        }
        protected override void SetMetadata()
        {
            base.SetMetadata();

            _metadata = (AccessNoteListViewMetadata)_Metadata;
            _dgvAccessNotes.SetMetadata(_metadata.AccessNotesGrid);
            _btnInsertBelow.SetMetadata(_metadata.BtnInsertBelow);
            _btnInsertAbove.SetMetadata(_metadata.BtnInsertAbove);
            // The reset and comments metadata are read through a cast to AccessNoteViewMetadata.
            // The metadata object must therefore be of both types, or these casts throw
            // InvalidCastException.
            _btnResetToZero.SetMetadata(((AccessNoteViewMetadata)_metadata).BtnResetToZero);
            _btnDelete.SetMetadata(_metadata.BtnDelete);
            _lblComments.SetMetadata(((AccessNoteViewMetadata)_metadata).Comments);
            _tbComments.SetMetadata(((AccessNoteViewMetadata)_metadata).Comments);
        }

    }
}
