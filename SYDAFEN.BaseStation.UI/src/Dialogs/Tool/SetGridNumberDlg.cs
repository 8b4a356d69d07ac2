/*
 * Lets the user choose a replacement grid number for a compass plot, either by clicking one of
 * twenty buttons laid out around the plot centre or by typing a number and pressing Enter. The
 * constructor takes the default value and the numbers the cluster already uses, and SetProtection
 * disables the buttons for those numbers. A click accepts its number at once. A typed number has
 * to pass ValidateGridNumber, which reports a rejection through the tooltip. Escape returns the
 * default, and Value always holds the chosen number as text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;

namespace SYDAFEN.BaseStation.UI.Dialogs.Tool
{
    /// <summary>
    /// Picks the replacement grid of a compass plot, 1 to 20 around the plot centre (0 is the
    /// default), by clicking its button or typing it. Grids already used by the cluster are not
    /// offered.
    /// </summary>
    public class SetGridNumberDlg : MetadataDialog
    {
        /// <summary>
        /// The grid numbers laid out as they stand around the plot centre; 0 marks no button.
        /// </summary>
        private static readonly int[,] _layout =
        {
            { 8, 9, 10, 11, 12 },
            { 7, 1, 0, 2, 13 },
            { 6, 0, 0, 0, 14 },
            { 5, 4, 0, 3, 15 },
            { 20, 19, 18, 17, 16 }
        };

        /// <summary>
        /// Falls back to "0" when null; both Escape and the first shown text use it.
        /// </summary>
        private readonly string _defaultValue;
        /// <summary>
        /// The grid numbers the cluster already uses. A null argument becomes an empty list, so no
        /// button is disabled and no number counts as a duplicate.
        /// </summary>
        private readonly IList<int> _plotNumberList;
        private Panel _panel;
        private MetadataTextBox _tbGridValue;
        private MetadataLabel _lblGrid;
        private MetadataLabel _lblEscape;

        public SetGridNumberDlg()
        {
        }

        public SetGridNumberDlg(IDomainProcessor domainProcessor,
                                IDataGlobal dataGlobal,
                                IGlobal global,
                                IWaitCursor waitCursor,
                                IToolTipChange toolTipChange,
                                ILookupCache lookupCache,
                                IActiveView activeView,
                                IViewMetadataProvider viewMetadataProvider,
                                string defaultValue,
                                IEnumerable<int> plotNumberList)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            // This body uses _panel and _tbGridValue, so those controls must already exist by the
            // time the base constructor returns.
            ControlBox = true;
            _defaultValue = defaultValue ?? "0";
            _plotNumberList = (plotNumberList ?? Enumerable.Empty<int>()).ToList();
            Text = @"Select Replacement Grid";
            SetProtection();
            _tbGridValue.Text = _defaultValue;
            Value = _defaultValue;
        }

        public new string Value
        {
            get { return (string)base.Value; }
            set { base.Value = value; }
        }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Each nonzero cell of _layout gets a 30-pixel button at 10 + 100 × column, 10 + 100 ×
        /// row. Grid 2 sits in row 1, column 3, so its button is at (310, 110). Each button's Tag
        /// holds its number as an int.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            _panel = new Panel { Location = new Point(7, 12), Size = new Size(450, 450), Name = "_panel" };
            _panel.Paint += OnPanelPaint;
            for (var row = 0; row < 5; row++)
            {
                for (var col = 0; col < 5; col++)
                {
                    var grid = _layout[row, col];
                    if (grid == 0)
                    {
                        continue;
                    }

                    var btn = new BaseButton { Location = new Point(10 + col * 100, 10 + row * 100), Size = new Size(30, 30), Name = "_btn" + grid, Text = grid.ToString(), Tag = grid };
                    btn.Click += OnButtonClick;
                    _panel.Controls.Add(btn);
                }
            }

            _lblGrid = new MetadataLabel { Location = new Point(105, 468), Size = new Size(85, 20), Name = "lblGrid" };
            _tbGridValue = new MetadataTextBox { Location = new Point(194, 465), Size = new Size(50, 21), Name = "tbGridValue", TabIndex = 0 };
            _tbGridValue.KeyDown += OnTbGridValueKeyDown;
            _lblEscape = new MetadataLabel { Location = new Point(250, 468), Size = new Size(200, 20), Name = "lblEscape" };

            Controls.Add(_panel);
            Controls.Add(_lblGrid);
            Controls.Add(_tbGridValue);
            Controls.Add(_lblEscape);
            ClientSize = new Size(470, 500);
            Name = "SetGridNumberDlg";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            var metadata = (SetGridNumberVmViewMetadata)_Metadata;
            _tbGridValue.SetMetadata(metadata.TbGridValue);
            _lblEscape.SetMetadata(metadata.LblEscape);
            _lblGrid.SetMetadata(metadata.LblGrid);
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            // The default text is selected, so typing replaces it instead of adding to it.
            _tbGridValue.Focus();
            _tbGridValue.SelectAll();
        }

        protected override bool CloseOnEscapeKey()
        {
            // Escape discards any choice and returns the default.
            Value = _defaultValue;
            return true;
        }

        private void SetProtection()
        {
            foreach (Control btn in _panel.Controls)
            {
                // Unboxes Tag as an int, so every control in _panel must be one of the grid
                // buttons.
                var used = _plotNumberList.Contains((int)btn.Tag);
                btn.Enabled = !used;
                btn.BackColor = used ? Theme.NormalBackColor : Color.Transparent;
            }
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            // The button's text is its grid number; it goes into both the text box and Value
            // before the dialog closes with OK.
            Value = _tbGridValue.Text = ((Control)sender).Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnTbGridValueKeyDown(object sender, KeyEventArgs e)
        {
            // On a rejected number, Enter does nothing but show the tooltip error, and the dialog
            // stays open.
            if (e.KeyCode == Keys.Enter && ValidateGridNumber(_tbGridValue.Text))
            {
                Value = _tbGridValue.Text;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Blank means the default grid 0; otherwise 0 to 20 and not already used by the cluster.
        /// </summary>
        private bool ValidateGridNumber(string gridNumber)
        {
            _ToolTip.Clear();
            // A blank entry writes "0" into the box before returning, so the Enter handler then
            // takes "0" as the value. This case returns before the duplicate check.
            if (string.IsNullOrEmpty(gridNumber))
            {
                _tbGridValue.Text = "0";
                return true;
            }

            // Text that does not parse as a short after trimming, such as "abc", "   " or "40000",
            // is invalid, and so is any negative number.
            if (!short.TryParse(gridNumber.Trim(), out var grid) || grid <= -1)
            {
                _ToolTip.Set("Invalid Grid#", ErrorType.Error);
                return false;
            }

            // The duplicate check comes before the range check, so "3" gives Duplicate when the
            // cluster uses 3, and "25" gives the range message.
            if (_plotNumberList.Contains(grid))
            {
                _ToolTip.Set("Duplicate Grid#", ErrorType.Error);
                return false;
            }

            if (grid > 20)
            {
                _ToolTip.Set("Grid# Range 0=Default, 1-20", ErrorType.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The plot centre in red and the four cardinal grids around it in pink.
        /// </summary>
        private void OnPanelPaint(object sender, PaintEventArgs e)
        {
            using (var pen = new Pen(Color.Black))
            using (var red = new SolidBrush(Color.Red))
            using (var pink = new SolidBrush(Color.Pink))
            {
                // The 14-pixel dots are placed 100 pixels apart, in line with the button centres.
                // The centre dot at 218 spans up to 232, so its middle is 225, the middle of the
                // 450-pixel panel. The other dots sit at 118 and 318, whose middles, 125 and 325,
                // match the centres of the column 1 and column 3 buttons.
                e.Graphics.FillEllipse(red, 218, 218, 14, 14);
                e.Graphics.DrawEllipse(pen, 218, 218, 14, 14);
                foreach (var p in new[] { new Point(118, 218), new Point(318, 218), new Point(218, 118), new Point(218, 318) })
                {
                    e.Graphics.FillEllipse(pink, p.X, p.Y, 14, 14);
                    e.Graphics.DrawEllipse(pen, p.X, p.Y, 14, 14);
                }
            }
        }
    }
}
