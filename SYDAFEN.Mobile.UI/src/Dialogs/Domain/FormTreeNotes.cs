/*
 * Shows one multiline text box for the current tree's notes. The box is bound to the tree detail
 * held by the global object and set up from the dialog's view metadata. The Initialize override
 * creates the controls, runs the base setup, then binds the box. SetMetadata applies the notes
 * metadata after the base's own handling.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.Dialogs;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;

using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

using SYDAFEN.Mobile.UI;

using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;

using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;

namespace SYDAFEN.Mobile.UI.Dialogs.Domain
{
    public class FormTreeNotes : MetadataDialog
    {
        private readonly IContainer components = null;

        private MetadataTextBox _tbTreeNotes;

        /// <summary>
        /// Builds the controls at once. The other constructor leaves that to Initialize.
        /// </summary>
        public FormTreeNotes()
        {
            InitializeComponent();
        }

        public FormTreeNotes(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {

        }

        /// <summary>
        /// Read from the global on each access, so BindSource binds whichever tree detail is
        /// current when it runs.
        /// </summary>
        private TreeDetailVm CurrentTree
        {
            get
            {
                return _Global.TreeDetail;
            }
        }

        private void BindSource()
        {
            var bindingSource = new BindingSource { DataSource = CurrentTree };

            _tbTreeNotes.Bind(bindingSource);
        }

        protected override void Initialize()
        {
            // Must come before BindSource, which uses _tbTreeNotes and would find it null
            // otherwise.
            InitializeComponent();

            base.Initialize();

            BindSource();
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The cast throws InvalidCastException if the dialog was given metadata of any other
            // type.
            var treeNotesMetadata = (TreeNotesViewMetadata)_Metadata;
            _tbTreeNotes.SetMetadata(treeNotesMetadata.Notes);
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
        /// Layout stays suspended while the box is placed and added, then resumes without forcing a
        /// layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            _tbTreeNotes = new MetadataTextBox();
            SuspendLayout();
            // _tbTreeNotes
            _tbTreeNotes.Location = new Point(3, 3);
            _tbTreeNotes.Multiline = true;
            _tbTreeNotes.Name = "_tbTreeNotes";
            _tbTreeNotes.Size = new Size(248, 183);
            _tbTreeNotes.TabIndex = 0;
            // FormTreeNotes
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(_tbTreeNotes);
            Name = "FormTreeNotes";
            Size = new Size(200, 250);
            ResumeLayout(false);
        }
    }
}
