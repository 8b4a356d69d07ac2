/*
 * Shows a pick list of codes for one lookup source and returns the chosen code. The constructor
 * reads the source's view metadata for the title and default code. OnLoad then loads the codes
 * from the lookup cache, drops the metadata excludes, resolves the starting code, applies the
 * optional lookup filter and shows the result in a virtual-mode list. Enter copies the selected
 * row into Value, SelectedDescription and SelectedRowId and closes with OK. Esc closes with
 * Cancel.
 */
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.LookUp;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Domain.LookUp;

namespace SYDAFEN.Common.UI.Dialogs.Code
{
    public class CodeDlg : MetadataDialog
    {
        private readonly string _defaultCode;
        private readonly ILookupFilter _lookupFilter;
        private readonly string _lookupSource;

        /// <summary>
        /// Backing rows for the virtual list. Each list index maps straight to an element here, so
        /// the array must not change once VirtualListSize is set.
        /// </summary>
        private Utility.Lookup.Code[] _codes;
        private string _initialCode;
        /// <summary>
        /// Row that is focused and selected when the dialog opens. It stays -1 until OnLoad
        /// computes it.
        /// </summary>
        private int _startCodeIndex;
        /// <summary>
        /// Last row reported by the selection handler; OnLoad scrolls it into view.
        /// </summary>
        private int _selectedIndex;

        private System.ComponentModel.IContainer components = null;
        private ColumnHeader _colCode;
        private ColumnHeader _colDescription;
        private ListView _lvPick;

        public CodeDlg()
            : base()
        {
            InitializeComponent();
        }

        public CodeDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider, string lookupSource, ILookupFilter lookupFilter, string initialCode)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            _lookupSource = lookupSource;
            _lookupFilter = lookupFilter;
            _initialCode = initialCode;
            _Metadata = _ViewMetadataProvider[_lookupSource];
            Text = _Metadata.Label;
            // The cast throws InvalidCastException unless the source's metadata is
            // CodeViewMetadata.
            _defaultCode = ((CodeViewMetadata) _Metadata).DefaultCode;
            _startCodeIndex = -1;
        }

        protected override DialogResult EscKeyDialogResult
        {
            get { return DialogResult.Cancel; }
        }
        public string SelectedCode
        {
            get { return (string)Value; }
        }
        public string SelectedDescription { get; private set; }

        public int SelectedRowId { get; private set; }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();

            _lvPick.FullRowSelect = true;
            _lvPick.GridLines = true;
        }

        protected override bool OnEnterKey()
        {
            _WaitCursor.Wait();

            if (_lvPick.SelectedIndices.Count > 0)
            {
                // This is the row position in the list after excludes and filtering, not an
                // identifier of the code.
                SelectedRowId = _lvPick.SelectedIndices[0];
                Value = _lvPick.Items[SelectedRowId].SubItems[0].Text;
                SelectedDescription = _lvPick.Items[SelectedRowId].SubItems[1].Text;
                DialogResult = DialogResult.OK;
                // Make special condition for blank case, so a space cannot be typed by the user
                if (_Metadata.IsNullable && SelectedCode == " ")
                {
                    Value = null;
                }
                Close();
            }
            // Returns true whether or not a row is selected; with no selection nothing is set and
            // the dialog stays open.
            return true;
        }

        protected override bool OnEsc()
        {
            _WaitCursor.Wait();

            DialogResult = EscKeyDialogResult;
            Close();

            _WaitCursor.Default();
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            _WaitCursor.Wait();

            // Nullable sources use the cache's NullableCodes list instead of Codes.
            _codes = (_Metadata.IsNullable ? _LookupCache.NullableCodes(_lookupSource) : _LookupCache.Codes(_lookupSource)).ToArray();

            var excludes = ((CodeViewMetadata) _Metadata).Excludes;
            if (excludes != null)
            {
                // Materialized once, so Any and the per-code All calls below enumerate a list.
                excludes = excludes.ToList();
                if (excludes.Any())
                {
                    // For example, codes A, B, C with excludes [B] leave A, C.
                    _codes = _codes.Where(code => excludes.All(ex => ex != code.Value)).ToArray();
                }
            }

            // An empty starting code, or one missing from the remaining codes, falls back to the
            // metadata default, else to the first code.
            if (string.IsNullOrEmpty(_initialCode) || _codes.Select(code => code.Value).All(value => value != _initialCode))
            {
                _initialCode = string.IsNullOrEmpty(_defaultCode) ? _codes.Select(code => code.Value).First() : _defaultCode;
            }

            var hasLookupFilter = _lookupFilter != null;

            _lvPick.SelectedIndexChanged += OnLvPickSelectedIndexChanged;

            base.OnLoad(sender, e);

            var hasLookupCodes = hasLookupFilter && _lookupFilter.LookupCodes != null && _lookupFilter.LookupCodes.Any();
            if (hasLookupFilter)
            {
                var outHotKey = "";
                // If the filter carries an explicit code list, only codes in that list survive;
                // otherwise each code is tested by value and description. The hot key output is
                // discarded.
                _codes = _codes.Where(code => hasLookupCodes ? _lookupFilter.IsValidCodeInList(code.Value, out outHotKey) : _lookupFilter.IsValid(code.Value, code.Description, string.Empty)).ToArray();
            }

            // A starting code removed by the filter gives IndexOf -1, which Math.Max turns into
            // row 0.
            _startCodeIndex = string.IsNullOrEmpty(_initialCode) ?
                0 :
                Math.Max(0, _codes.IndexOf(code => code.Value == _initialCode));

            // The handler must be attached before Items[...] is read, because in virtual mode each
            // access builds its item through RetrieveVirtualItem.
            _lvPick.RetrieveVirtualItem += _lvPick_RetrieveVirtualItem;
            _lvPick.VirtualListSize = _codes.Length;
            _lvPick.VirtualMode = true;
            _lvPick.HideSelection = false;
            _lvPick.Items[_startCodeIndex].Focused = true;
            
            _lvPick.Items[_startCodeIndex].Selected = true;
            // Force highlight of starting item
            _lvPick.Select();

            SetPicklistDimensions();
            _lvPick.EnsureVisible(_selectedIndex);

            _WaitCursor.Default();
        }

        /// <summary>
        /// The description column fills the rest of the list, for example 636 - 180 - 2 = 454. If
        /// the widest trimmed description is wider, say 500, the form becomes 180 + 500 + 70 = 750
        /// wide, and the all-sides anchor stretches the list. The column then fits its content and
        /// the list's current size becomes both its minimum and maximum.
        /// </summary>
        private void SetPicklistDimensions()
        {
            _lvPick.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            _colDescription.Width = _lvPick.Width - _colCode.Width - 2;
            Graphics g = Graphics.FromImage(new Bitmap(1, 1));
            // The 1x1 bitmap exists only to obtain a Graphics for measuring. A list with no
            // descriptions measures as 0.
            var longestPossibleDescriptionWidth = (int) _codes.Where(x => !x.Description.IsNullOrWhiteSpace()).Select(x => g.MeasureString(x.Description.Trim(), Font).Width).DefaultIfEmpty(0f).Max();
            if (longestPossibleDescriptionWidth > _colDescription.Width)
            {
                Width =  (_colCode.Width) + longestPossibleDescriptionWidth + 70;
                _colDescription.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                _lvPick.MaximumSize = _lvPick.MinimumSize = _lvPick.Size;
            }
        }

        /// <summary>
        /// Builds each row on demand: the code as sub-item 0 and the description as sub-item 1, the
        /// order OnEnterKey reads back.
        /// </summary>
        void _lvPick_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            var item = new ListViewItem { Text = _codes[e.ItemIndex].Value };
            item.SubItems.Add(new ListViewItem.ListViewSubItem
            {
                Text =
                    _codes[e.ItemIndex].Description
            });
            e.Item = item;
        }

        void OnLvPickSelectedIndexChanged(object sender, EventArgs e)
        {
            // A deselection leaves _selectedIndex at its last value.
            if (_lvPick.SelectedIndices.Count != 0)
            {
                _selectedIndex = _lvPick.SelectedIndices[0];
            }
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
        /// Called by the parameterless constructor and by Initialize. MultiSelect is off, so
        /// SelectedIndices[0] is the only selection.
        /// </summary>
        private void InitializeComponent()
        {
            this._lvPick = new ListView();
            this._colCode = new ColumnHeader();
            this._colDescription = new ColumnHeader();
            this.SuspendLayout();
            // 
            // _lvPick
            // 
            this._lvPick.Columns.Add(this._colCode);
            this._lvPick.Columns.Add(this._colDescription);
            this._lvPick.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this._lvPick.Location = new Point(2, 1);
            this._lvPick.Name = "_lvPick";
            this._lvPick.Size = new Size(636, 284);
            this._lvPick.TabIndex = 2;
            this._lvPick.UseCompatibleStateImageBehavior = false;
            this._lvPick.MultiSelect = false;
            this._lvPick.View = System.Windows.Forms.View.Details;
            // 
            // _colCode
            // 
            this._colCode.Text = "Code";
            this._colCode.Width = 180;
            // 
            // _colDescription
            // 
            this._colDescription.Text = "Description";
            this._colDescription.Width = 455;
            // 
            // CodeDlg
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(640, 286);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Controls.Add(this._lvPick);
            this.Name = "CodeDlg";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Code Dialog";
            this.ResumeLayout(false);
        }
    }
}
