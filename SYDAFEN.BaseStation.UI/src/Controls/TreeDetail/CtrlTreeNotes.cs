/*
 * A WinForms control that shows the notes of the shared current tree in a single metadata-driven
 * text box. Initialize builds the text box, then runs the base setup. SetMetadata hands the notes
 * metadata to the box, and OnLoad binds it to a BindingSource over the global TreeDetail, which
 * CurrentTree reads and replaces.
 */
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;

namespace SYDAFEN.BaseStation.UI.Controls.TreeDetail
{
    public class CtrlTreeNotes : EditMetadataControl
    {
        #region Fields

        private readonly System.ComponentModel.IContainer components = null;
        private MetadataTextBox _tbTreeNotes;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Builds the text box here and passes no services to the base class.
        /// </summary>
        public CtrlTreeNotes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes every service on to the base class, reordered so that validator and lookupCache
        /// come before viewMetadataProvider.
        /// </summary>
        public CtrlTreeNotes(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip,
            IViewMetadataProvider viewMetadataProvider, IValidator validator, ILookupCache lookupCache, IActiveView activeView, IUndo undo,
            IViewMappingProvider viewMappingProvider)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider)
        {
        }

        #endregion Constructors

        #region Properties

        public TreeDetailVm CurrentTree
        {
            get { return _Global.TreeDetail; }
            set
            {
                // The global is written only when the value differs from the current one, so
                // assigning the same tree leaves it untouched.
                if (value != CurrentTree)
                {
                    _Global.TreeDetail = value;
                }
            }
        }

        #endregion Properties

        #region Methods

        #region Binding

        private void BindSource()
        {
            // Each call wraps the tree current at that moment, so a later change to CurrentTree is
            // not shown until BindSource runs again.
            BindingSource bindTreeNotes = new BindingSource {DataSource = CurrentTree};
           _tbTreeNotes.Bind(bindTreeNotes);
        }

        #endregion Binding

        #region Miscellaneous

        protected override void Initialize()
        {
            // Child controls must exist before base.Initialize, and their metadata is set before
            // OnLoad binds them.
            InitializeComponent();
            base.Initialize();
        }

        protected override void OnLoad(object sender, System.EventArgs e)
        {
            base.OnLoad(sender, e);
            BindSource();
        }

        #endregion Miscellaneous

        #region Super Class Override

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The cast throws if _Metadata holds another metadata type, and a null _Metadata fails
            // when Notes is read.
            var viewMetadata = (TreeNotesViewMetadata) _Metadata;
            _tbTreeNotes.SetMetadata(viewMetadata.Notes);
        }

        #endregion Super Class Override

        #region Designer

        /// <summary>
        /// Only a call with disposing set to true releases the designer container, so managed
        /// objects are not touched from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._tbTreeNotes = new MetadataTextBox();
            this.SuspendLayout();
            // 
            // _tbTreeNotes
            // 
            this._tbTreeNotes.Location = new System.Drawing.Point(3, 3);
            this._tbTreeNotes.Name = "_tbTreeNotes";
            this._tbTreeNotes.Size = new System.Drawing.Size(248, 183);
            this._tbTreeNotes.TabIndex = 0;
            // 
            // CtrlTreeNotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tbTreeNotes);
            this.Name = "CtrlTreeNotes";
            this.Size = new System.Drawing.Size(1293, 1357);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer

        #endregion Methods
    }
}
