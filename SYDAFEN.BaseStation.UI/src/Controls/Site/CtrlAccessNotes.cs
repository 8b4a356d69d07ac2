/*
 * Edits the list of access notes held in _Global.AccessNotes through a grid, with a multiline
 * comments box bound to the selected note. OnLoad turns change tracking off on the collection,
 * binds the grid, wires the grid and button events, then turns tracking back on. Each button and
 * its F-key (F2, F3, F5, F6) runs the same handler: reset the row, insert above, insert below, or
 * delete after confirmation. The four buttons' enabled state is worked out again after load, row
 * entry and delete. SetMetadata passes the view metadata on to each child control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Grid.Events;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Grid.Site;

namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    public class CtrlAccessNotes : EditMetadataControl
    {
        private AccessNoteListViewMetadata _metadata;
        private MetadataButton _btnInsertBelow;
        private MetadataButton _btnInsertAbove;
        private MetadataButton _btnResetToZero;
        private MetadataButton _btnDelete;
        private AccessNotesGrid _dgvAccessNotes;
        private IContainer components;
        private MetadataTextBox _tbComments;
        private MetadataLabel _lblComments;

        public CtrlAccessNotes()
        {
            InitializeComponent();
        }

        public CtrlAccessNotes(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
            IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider)
            : base(
                domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider,
                activeView, undo, viewMappingProvider)
        {
        }

        public IdSelfTrackingCollection<AccessNote> AccessNotes
        {
            get { return _Global.AccessNotes; }
        }

        /// <summary>
        /// Read from the grid's bound collection, so the ids follow what the grid currently holds.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get { return _dgvAccessNotes.Collection.Select(an => an.Id); }
        }

        public override string View
        {
            get { return "Access Notes"; }
        }

        /// <summary>
        /// Builds the child controls after the base initialization. The parameterless constructor
        /// builds them directly instead.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            InitializeComponent();
        }

        private void OnAccessNotesRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            SetBtnEnabledState();
        }

        protected override bool OnAltF4()
        {
            return base.OnAltF4();
        }

        /// <summary>
        /// Handles both BindExternalControls and ItemAdded. Each call makes a new BindingSource, so
        /// the comments box follows the note just reported. It is re-enabled here because
        /// OnItemDeleted disables it.
        /// </summary>
        private void OnBindExternalControls(object sender, BindExternalControlsArgs<AccessNote> e)
        {
            _tbComments.Bind(new BindingSource() {DataSource = e.Item});
            _tbComments.Enabled = true;
        }

        private void OnBtnDeleteClick(object sender, EventArgs e)
        {
            if (_dgvAccessNotes.CurrentRow != null && _dgvAccessNotes.CurrentRow.Index >= 0)
            {
                // Button2 (No) is the default, so pressing Enter on the prompt does not delete.
                var result = MessageBox.Show("Do you want to delete the current note?", "Delete Note",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    _dgvAccessNotes.Remove(_dgvAccessNotes.CurrentRow.Index);
                    // The row count has just dropped, so the buttons may need disabling.
                    SetBtnEnabledState();
                }
            }
        }

        private void OnBtnInsertAboveClick(object sender, EventArgs e)
        {
            // Focus goes to the grid first, then a Ctrl+N key press is sent to it. The grid's own
            // key handling decides where the new row goes.
            _dgvAccessNotes.Focus();
            _dgvAccessNotes.OnKeyDown(this, new KeyEventArgs(Keys.N | Keys.Control));
        }

        private void OnBtnInsertBelowClick(object sender, EventArgs e)
        {
            _dgvAccessNotes.Focus();
            // Inserts after the current row: with the cursor on row 2 the new note lands at index
            // 3. CurrentCell must be set; OnF5 checks this before calling.
            _dgvAccessNotes.Insert(_dgvAccessNotes.CurrentCell.RowIndex + 1, new AccessNote());
        }

        private void OnBtnResetToZeroClick(object sender, EventArgs e)
        {
            _dgvAccessNotes.SetCurrentRowToZero();
        }

        /// <summary>
        /// Each F-key override returns true whether or not its action ran.
        /// </summary>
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
            if (_dgvAccessNotes.CurrentCell != null)
                OnBtnInsertBelowClick(null, null);
            return true;
        }

        protected override bool OnF6()
        {
            OnBtnDeleteClick(null, null);
            return true;
        }

        private void OnItemDeleted(object sender, RowEventArgs e)
        {
            // Unbinding before clearing the text keeps the cleared value from being tied to the
            // deleted note.
            _tbComments.UnBind();
            _tbComments.Text = null;
            _tbComments.Enabled = false;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();
            base.OnLoad(sender, e);

            // Tracking stays off while the grid loads and binds, so filling the grid is not
            // recorded as edits to the collection.
            AccessNotes.TrackingOff();
            // Stays true until OnVisibleChanged sees the control visible.
            _dgvAccessNotes._IsLoading = true;

            _dgvAccessNotes.OnLoad();

            // Attached before BindSource, so any binding raised while the source is bound reaches
            // the comments box. ItemAdded and ItemDeleted are wired afterwards.
            _dgvAccessNotes.BindExternalControls += OnBindExternalControls;
            _dgvAccessNotes.BindSource(AccessNotes);
            _dgvAccessNotes.ItemAdded += OnBindExternalControls;
            _dgvAccessNotes.ItemDeleted += OnItemDeleted;

            _btnInsertBelow.Click += OnBtnInsertBelowClick;
            _btnInsertAbove.Click += OnBtnInsertAboveClick;
            _btnResetToZero.Click += OnBtnResetToZeroClick;
            _btnDelete.Click += OnBtnDeleteClick;

            _dgvAccessNotes.RowEnter += OnAccessNotesRowEnter;

            SetBtnEnabledState();

            PostOnLoad();
            _dgvAccessNotes.Focus();

            AccessNotes.TrackingOn();
        }
        
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                // Cleared every time the control becomes visible, which ends the loading state set
                // in OnLoad.
                _dgvAccessNotes._IsLoading = false;
            }
        }

        private void SetBtnEnabledState()
        {
            // BeginInvoke runs the update after the current message, once CurrentRow and RowCount
            // reflect the row change. It needs the control's window handle to exist. All four
            // buttons share one result: with RowCount 1 they are disabled, with 2 or more and a
            // current row they are enabled.
            BeginInvoke(new Action(
                () =>
                    _btnDelete.Enabled =
                        _btnInsertAbove.Enabled =
                            _btnInsertBelow.Enabled =
                                _btnResetToZero.Enabled = _dgvAccessNotes.CurrentRow != null && _dgvAccessNotes.RowCount>1 ));
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // Throws InvalidCastException if the base metadata is not AccessNoteListViewMetadata.
            _metadata = (AccessNoteListViewMetadata) _Metadata;

            _dgvAccessNotes.SetMetadata(_metadata.AccessNotesGrid);
            _btnInsertBelow.SetMetadata(_metadata.BtnInsertBelow);
            _btnInsertAbove.SetMetadata(_metadata.BtnInsertAbove);
            _btnResetToZero.SetMetadata(_metadata.BtnResetToZero);
            _btnDelete.SetMetadata(_metadata.BtnDelete);
            // The label and the textbox take the same Comments metadata.
            _lblComments.SetMetadata(_metadata.Comments);
            _tbComments.SetMetadata(_metadata.Comments);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid sits on the left, the comments box on the right and the four
        /// buttons along the bottom. BeginInit and EndInit bracket the grid's setup so its property
        /// changes are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._btnInsertAbove = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnResetToZero = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnInsertBelow = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._dgvAccessNotes = new SYDAFEN.Common.Grid.Site.AccessNotesGrid();
            this._btnDelete = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvAccessNotes)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnInsertAbove
            // 
            this._btnInsertAbove.AllowFocus = true;
            this._btnInsertAbove.Font = new System.Drawing.Font("Tahoma", 8F);
            this._btnInsertAbove.Location = new System.Drawing.Point(177, 367);
            this._btnInsertAbove.Name = "_btnInsertAbove";
            this._btnInsertAbove.Size = new System.Drawing.Size(126, 51);
            this._btnInsertAbove.TabIndex = 3;
            this._btnInsertAbove.Text = "Photos F3";
            // 
            // _btnResetToZero
            // 
            this._btnResetToZero.AllowFocus = true;
            this._btnResetToZero.Font = new System.Drawing.Font("Tahoma", 8F);
            this._btnResetToZero.Location = new System.Drawing.Point(23, 367);
            this._btnResetToZero.Name = "_btnResetToZero";
            this._btnResetToZero.Size = new System.Drawing.Size(144, 51);
            this._btnResetToZero.TabIndex = 2;
            this._btnResetToZero.Text = "Reset to 0 F2";
            // 
            // _btnInsertBelow
            // 
            this._btnInsertBelow.AllowFocus = true;
            this._btnInsertBelow.Font = new System.Drawing.Font("Tahoma", 8F);
            this._btnInsertBelow.Location = new System.Drawing.Point(313, 367);
            this._btnInsertBelow.Name = "_btnInsertBelow";
            this._btnInsertBelow.Size = new System.Drawing.Size(123, 51);
            this._btnInsertBelow.TabIndex = 4;
            this._btnInsertBelow.Text = "Edit F5";
            // 
            // _dgvAccessNotes
            // 
            this._dgvAccessNotes.AllowUserToResizeColumns = false;
            this._dgvAccessNotes.AllowUserToResizeRows = false;
            this._dgvAccessNotes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvAccessNotes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this._dgvAccessNotes.CodeContextMenuShowing = false;
            this._dgvAccessNotes.CurrentSection = new int?();
            this._dgvAccessNotes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvAccessNotes.Location = new System.Drawing.Point(22, 20);
            this._dgvAccessNotes.Name = "_dgvAccessNotes";
            this._dgvAccessNotes.RowHeadersVisible = false;
            this._dgvAccessNotes.Size = new System.Drawing.Size(155, 341);
            this._dgvAccessNotes.TabIndex = 0;
            this._dgvAccessNotes.Undoing = false;
            // 
            // _btnDelete
            // 
            this._btnDelete.AllowFocus = true;
            this._btnDelete.Font = new System.Drawing.Font("Tahoma", 8F);
            this._btnDelete.Location = new System.Drawing.Point(446, 367);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(143, 51);
            this._btnDelete.TabIndex = 5;
            this._btnDelete.Text = "Start Track Log F6";
            // 
            // _tbComments
            // 
            this._tbComments.AllowFocus = true;
            this._tbComments.Location = new System.Drawing.Point(217, 53);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(326, 283);
            this._tbComments.TabIndex = 1;
            // 
            // _lblComments
            // 
            this._lblComments.AutoSize = true;
            this._lblComments.Location = new System.Drawing.Point(214, 28);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(59, 13);
            this._lblComments.TabIndex = 109;
            this._lblComments.Text = "Comments:";
            // 
            // CtrlAccessNotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._btnInsertAbove);
            this.Controls.Add(this._btnResetToZero);
            this.Controls.Add(this._btnInsertBelow);
            this.Controls.Add(this._dgvAccessNotes);
            this.Controls.Add(this._btnDelete);
            this.Name = "CtrlAccessNotes";
            this.Size = new System.Drawing.Size(616, 459);
            ((System.ComponentModel.ISupportInitialize)(this._dgvAccessNotes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
