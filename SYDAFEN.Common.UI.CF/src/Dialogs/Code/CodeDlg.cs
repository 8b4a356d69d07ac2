/*
 * Shows a list of codes and descriptions for one lookup source, taking its label, default code and
 * exclusions from the view metadata and the codes from the lookup cache. OnLoad filters the codes,
 * picks a start code and fills the list with a window of at most ten rows. The key handler then
 * slides that window over _codes by adding and removing single rows, or jumps to the first code
 * that starts with a typed letter or digit. _startCodeIndex is the _codes index of the top row and
 * _selectedIndex is the row within the window, and every scroll step updates both. Enter stores
 * the chosen code, description and row as the result and closes; Esc closes with Cancel.
 */
namespace SYDAFEN.Common.UI.Dialogs.Code
{
    #region Usings

    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Metadata.Core;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.Metadata.View.LookUp;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Lookup;
    using SYDAFEN.Common.Utility.Strings;
    using SYDAFEN.Common.UI.Dialogs.Core;
    using SYDAFEN.Common.UI.EventAggregator.ToolTip;
    using SYDAFEN.Common.UI.EventAggregator.WaitCursor;

    #endregion

    public class CodeDlg : MetadataDialog
    {
        #region Constants

        /// <summary>
        /// This is the last row of a full window and must stay _PAGE_SIZE - 1 for the down-arrow
        /// checks in OnLvPickKeyDown.
        /// </summary>
        private const int _LAST_ITEM_ROW_INDEX = 9;

        private const int _PAGE_SIZE = 10;

        #endregion

        #region Fields

        /// <summary>
        /// Comes from the metadata and is used when the initial code is empty or not among the
        /// codes.
        /// </summary>
        private readonly string _defaultCode;

        private readonly ILookupFilter _lookupFilter;

        private readonly string _lookupSource;

        /// <summary>
        /// Holds the codes left after exclusions and the lookup filter; the window's rows are
        /// copied from a slice of this array.
        /// </summary>
        private Code[] _codes;

        private string _initialCode;

        /// <summary>
        /// Index in _codes of the code in the top row; it is -1 until OnLoad sets it.
        /// </summary>
        private int _startCodeIndex;

        /// <summary>
        /// A row index within the ten-row window, not an index into _codes.
        /// </summary>
        private int _selectedIndex;

        private readonly System.ComponentModel.IContainer components;

        private ColumnHeader _colCode;

        private ColumnHeader _colDescription;

        private ListView _lvPick;

        #endregion

        #region Constructors

        public CodeDlg()
        {
            InitializeComponent();
        }

        public CodeDlg(
            IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider, string lookupSource, ILookupFilter lookupFilter, string initialCode) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            _lookupSource = lookupSource;
            _lookupFilter = lookupFilter;
            _initialCode = initialCode;

            int height, width;
            // Sizes the list to the whole primary screen; SetPicklistDimensions later widens it by
            // 22 pixels.
            Rectangle b = Screen.PrimaryScreen.Bounds;
            height = b.Height;
            width = Screen.PrimaryScreen.Bounds.Width;
            _lvPick.Size = new Size(width, height);

            // The lookup source name keys the view metadata, and the casts below require that
            // entry to be both IControlMetadata and CodeViewMetadata.
            _Metadata = _ViewMetadataProvider[_lookupSource];

            this.Text = ((IControlMetadata)_Metadata).Label;

            _defaultCode = ((CodeViewMetadata)_Metadata).DefaultCode;
            _startCodeIndex = -1;
        }

        #endregion

        #region Properties

        protected override DialogResult EscKeyDialogResult
        {
            get { return DialogResult.Cancel; }
        }

        public string SelectedCode
        {
            get { return (string)Value; }
        }

        public string SelectedDescription { get; private set; }

        /// <summary>
        /// This is the row within the visible window, so it differs from the code's index in _codes
        /// once the window has scrolled.
        /// </summary>
        public int SelectedRowId { get; private set; }

        #endregion

        #region Methods

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();

            _lvPick.FullRowSelect = true;
        }

        protected override bool OnEnterKey()
        {
            _WaitCursor.Wait();

            // With no selected row, Enter leaves the dialog open but still reports the key as
            // handled.
            if (_lvPick.SelectedIndices.Count > 0)
            {
                SelectedRowId = _lvPick.SelectedIndices[0];
                // SubItems[0] holds the code and SubItems[1] the description, the order in which
                // every row is built.
                Value = _lvPick.Items[SelectedRowId].SubItems[0].Text;
                SelectedDescription = _lvPick.Items[SelectedRowId].SubItems[1].Text;
                DialogResult = DialogResult.OK;

                // A single-space code in a nullable field becomes a null Value, while
                // SelectedDescription keeps the row's text.
                if (_Metadata.IsNullable && SelectedCode == " ")
                {
                    Value = null;
                }

                Close();
            }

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

            // Nullable fields load NullableCodes for the source instead of Codes.
            _codes = _Metadata.IsNullable
                         ? _LookupCache.NullableCodes(_lookupSource).ToArray()
                         : _LookupCache.Codes(_lookupSource).ToArray();

            var excludes = ((CodeViewMetadata)_Metadata).Excludes;
            if (excludes != null)
            {
                // Materialized once, so the All check in the filter below does not re-enumerate
                // the source for every code.
                excludes = excludes.ToList();
                
                if (excludes.Any())
                {
                    // Drops each code whose value exactly equals an exclusion; for example,
                    // excludes {"X"} removes code "X" but keeps "XY".
                    _codes = _codes.Where(code => excludes.All(ex => ex != code.Value)).ToArray();
                }
            }

            string[] codesArray = _codes.Select(code => code.Value).ToArray();

            // Falls back when no initial code is given or it is not among the remaining codes.
            // First throws when no codes remain and no default is set.
            if (string.IsNullOrEmpty(_initialCode) || codesArray.All(value => value != _initialCode))
            {
                _initialCode = string.IsNullOrEmpty(_defaultCode) ? codesArray.First() : _defaultCode;
            }

            bool hasFilter = _lookupFilter != null;
            bool hasSelectedValue = !string.IsNullOrEmpty(_initialCode);

            _lvPick.SelectedIndexChanged += OnLvPickSelectedIndexChanged;

            base.OnLoad(sender, e);

            // With a non-empty LookupCodes list the filter checks membership in that list;
            // otherwise it tests each code's value and description.
            var hasLookupCodes = hasFilter && _lookupFilter.LookupCodes != null && _lookupFilter.LookupCodes.Any();

            if (hasFilter)
            {
                string outHotKey = null;
                _codes = _codes.Where(
                    code => hasLookupCodes
                                ? _lookupFilter.IsValidCodeInList(code.Value, ref outHotKey)
                                : _lookupFilter.IsValid(code.Value, code.Description, string.Empty)).ToArray();
            }

            // The filter above may remove the initial code; Math.Max turns a negative index into
            // 0, so the window then starts at the first code.
            _startCodeIndex = hasSelectedValue ? Math.Max(0, _codes.IndexOf(code => code.Value == _initialCode)) : 0;

            // Pulls the start back so a full page shows near the end. For example, 25 codes with a
            // start of 20 gives 15 and rows 15..24. With fewer than ten codes the start goes
            // negative, Skip treats it as 0, and all codes show.
            if (_codes.Length - _startCodeIndex < _PAGE_SIZE)
            {
                _startCodeIndex = _codes.Length - _PAGE_SIZE;
            }

            _lvPick.KeyDown += OnLvPickKeyDown;
            _codes.Skip(_startCodeIndex).Take(_PAGE_SIZE).ForEach(code => _lvPick.Items.Add(new ListViewItem(new[] { code.Value, code.Description })));

            // If the initial code was filtered out, SingleOrDefault finds nothing, no row is
            // selected, and _selectedIndex stays 0.
            ListViewItem selectedItem = hasSelectedValue ? _lvPick.Items.Cast<ListViewItem>().SingleOrDefault(item => item.Text == _initialCode) : _lvPick.Items[0];

            if (selectedItem != null)
            {
                selectedItem.Focused = true;
                selectedItem.Selected = true;
                _selectedIndex = selectedItem.Index;
            }

            SetPicklistDimensions();

            _lvPick.EnsureVisible(_selectedIndex);

            _WaitCursor.Default();
        }

        private void SetPicklistDimensions()
        {
            // Widen the list and set width of description column
            _lvPick.Width += 22;
            // Gives the description column the rest of the list width after the code column, less
            // 2 pixels.
            _colDescription.Width = _lvPick.Width - _colCode.Width - 2;

            // Find max width of description
            var g = Graphics.FromImage(new Bitmap(1, 1));

            // Measures each trimmed description on a 1x1 bitmap; a failed measurement counts as 0.
            // A list with no descriptions measures as 0.
            int widthOfMax =
                    (int)
                    _codes.Where(x => !x.Description.IsNullOrWhiteSpace())
                    .Select(x =>
                         {
                             float result;
                             try
                             {
                                 result = g.MeasureString(x.Description.Trim(), _lvPick.Font).Width;
                             }
                             catch
                             {
                                 result = 0;
                             }

                             return result;
                         }).DefaultIfEmpty(0f).Max();

            // Only grows the column when the widest description does not fit. It then takes the
            // larger of the space beside the code column and the text width plus 30. For example,
            // a 658-pixel list, a 180-pixel code column and a widest description of 520 give
            // max(475, 550) = 550.
            if (widthOfMax > _colDescription.Width)
                _colDescription.Width = Math.Max(_lvPick.Width - _colCode.Width - 3, widthOfMax + 30);
        }

        private void OnLvPickKeyDown(object sender, KeyEventArgs e)
        {
            // Only lists longer than one page get this handling; otherwise e.Handled stays false
            // and the control handles the key itself.
            if (_codes.Length > _PAGE_SIZE)
            {
                switch (e.KeyValue)
                {
                    case 40: // Down arrow key

                        // If we are on the second-to-last row then select the last item.
                        if (_selectedIndex == _LAST_ITEM_ROW_INDEX - 1)
                        {
                            // Selects row 9 directly and marks the key handled, so the control
                            // does not also apply its own move.
                            ListViewItem item = _lvPick.Items[++_selectedIndex];
                            item.Focused = true;
                            item.Selected = true;
                            _lvPick.EnsureVisible(0);
                            e.Handled = true;
                            return;
                        }

                        // If we are at the bottom of the current page and there are more items,
                        // scroll down one item.
                        if (_selectedIndex == _LAST_ITEM_ROW_INDEX && _startCodeIndex + _PAGE_SIZE != _codes.Length)
                        {
                            // Takes the code just past the window (a start of 5 gives _codes[15]),
                            // appends it and drops the top row, so the window stays at ten rows.
                            Code item = _codes[_startCodeIndex + _PAGE_SIZE];
                            _lvPick.Items.Add(new ListViewItem(new[] { item.Value, item.Description }));
                            _lvPick.Items.RemoveAt(0);

                            // After the add and remove the count is ten again, so a selection
                            // already on row 9 stays there.
                            if (_selectedIndex != _lvPick.Items.Count - 1)
                            {
                                _selectedIndex++;
                            }

                            ListViewItem selectedItem = _lvPick.Items[_selectedIndex];
                            selectedItem.Focused = true;
                            selectedItem.Selected = true;
                            _startCodeIndex++;
                            _lvPick.EnsureVisible(0);
                            e.Handled = true;
                            return;
                        }

                        break;

                    case 38: // Up arrow key

                        // If we are at the top of the current page and there are items before this page,
                        // scroll up one item.
                        if (_selectedIndex == 0 && _startCodeIndex != 0)
                        {
                            // The pre-decrement makes the start index name the code inserted at
                            // the top; removing the bottom row keeps ten rows.
                            Code item = _codes[--_startCodeIndex];
                            var lvItem = new ListViewItem(new[] { item.Value, item.Description });
                            _lvPick.Items.Insert(0, lvItem);
                            _lvPick.Items.RemoveAt(_lvPick.Items.Count - 1);
                            lvItem.Focused = true;
                            lvItem.Selected = true;
                            _selectedIndex = lvItem.Index;
                            _lvPick.EnsureVisible(_selectedIndex);
                            e.Handled = true;
                            return;
                        }

                        break;

                    default:

                        // For letters and digits, KeyValue equals the upper-case character code,
                        // so lower-casing both sides matches codes regardless of case.
                        char ch = char.ToLower((char)e.KeyValue);

                        if (char.IsLetterOrDigit(ch))
                        {
                            // The jump is posted with BeginInvoke and runs after this handler
                            // returns; e.Handled is set before it runs.
                            BeginInvoke(
                                new Action(
                                    () =>
                                        {
                                            // Counts the codes before the first one whose value
                                            // starts with the character, which gives that code's
                                            // index, or _codes.Length when none match.
                                            int itemIndex =
                                                _codes.TakeWhile(code => char.ToLower(code.Value[0]) != ch).Count();

                                            // If this is the exact first item then continue with the function.                                            
                                            if ((itemIndex != 0 || char.ToLower(_codes[0].Value[0]) != ch)
                                                && itemIndex == _codes.Length)
                                            {
                                                // No code starts with the typed character, so the
                                                // window is left unchanged.
                                                return;
                                            }

                                            // Clamps so a full page fits. For example, with 25
                                            // codes a match at 20 gives a window starting at 15,
                                            // and the match then sits further down the list.
                                            if (itemIndex + _PAGE_SIZE >= _codes.Length)
                                            {
                                                itemIndex = _codes.Length - _PAGE_SIZE;
                                            }

                                            _startCodeIndex = itemIndex;
                                            _lvPick.Items.Clear();

                                            for (int i = 0, j = itemIndex; i < _PAGE_SIZE; i++, j++)
                                            {
                                                Code item = _codes[j];
                                                var listItem = new ListViewItem(new[] { item.Value, item.Description });
                                                _lvPick.Items.Add(listItem);
                                            }

                                            // Rows above the match come from earlier codes, which
                                            // TakeWhile showed do not start with the character, so
                                            // the first hit is the match itself.
                                            ListViewItem newItem =
                                                _lvPick.Items.Cast<ListViewItem>().First(
                                                    item => char.ToLower(item.Text[0]) == ch);

                                            newItem.Focused = true;
                                            newItem.Selected = true;
                                            _selectedIndex = newItem.Index;
                                            _lvPick.EnsureVisible(_selectedIndex);
                                        }));

                            e.Handled = true;
                        }

                        break;
                }
            }
        }

        private void OnLvPickSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_lvPick.SelectedIndices.Count != 0)
            {
                // Keeps _selectedIndex in step with clicks and with the control's own arrow moves
                // inside the window.
                _selectedIndex = _lvPick.SelectedIndices[0];
            }
        }

        #region Window Form Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _lvPick = new ListView();
            _colCode = new ColumnHeader();
            _colDescription = new ColumnHeader();
            SuspendLayout();

            // _lvPick
            _lvPick.Columns.Add(_colCode);
            _lvPick.Columns.Add(_colDescription);
            _lvPick.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            _lvPick.Location = new Point(2, 1);
            _lvPick.Name = "_lvPick";
            _lvPick.Size = new Size(636, 284);
            _lvPick.TabIndex = 2;
            _lvPick.View = View.Details;

            // _colCode
            _colCode.Text = "Code";
            _colCode.Width = 180;

            // _colDescription
            _colDescription.Text = "Description";
            _colDescription.Width = 455;


            // CodeDlg
            AutoScaleDimensions = new SizeF(178f, 178f);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(640, 286);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(_lvPick);
            Name = "CodeDlg";
            Text = "Code Dialog";
            ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
