/*
 * A dialog that shows a table of random numbers for plot sampling. SetMetadata builds the grid's
 * columns from the view metadata, and OnLoad attaches the seed box's handler. On each seed change,
 * the handler reads the k of every numbered column from that column's header text. It then calls
 * Table and refills the grid. Table depends only on its seed and picks, so it can be used without
 * the dialog. The columns must exist before a seed is typed, and every header from the fifth
 * column on must parse as an integer.
 */
using System;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    /// <summary>
    /// Random number table for plot sampling, opened from the tools dialogs. The plot seed starts
    /// the generator, so one seed always gives the same table. Each row holds a number from 1 to
    /// 100 (r100), a bearing (brg) and the bearing turned 90 degrees (brg90), then for every
    /// numbered column k a pick from 1 to k.
    /// </summary>
    public class RandomNumberDlg : MetadataDialog
    {
        /// <summary>
        /// Every table has exactly this many rows.
        /// </summary>
        const int _ROWS = 20;

        /// <summary>
        /// Nothing here assigns components, so Dispose only disposes it if other code sets it.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        ToolTipLabel _lblTooltip;
        MetadataLabel _lblPlotSeed;
        MetadataTextBox _tbPlotSeed;
        DataGridView _dgvRandomNumbers;

        /// <summary>
        /// The parameterless constructor builds the controls directly; the injected one leaves that
        /// to the Initialize override.
        /// </summary>
        public RandomNumberDlg()
        {
            InitializeComponent();
        }

        public RandomNumberDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
                               IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
        }

        #region Methods

        /// <summary>
        /// Fills the table for the given seed, one row per plot line; picks holds the k of each
        /// numbered column.
        /// </summary>
        internal static int[,] Table(int seed, int[] picks)
        {
            // Numbers are drawn in a fixed order per row, so a different number of picks changes
            // every later value for the same seed.
            var random = new Random(seed);
            // Four fixed columns (row number, r100, brg, brg90) plus one per pick.
            var table = new int[_ROWS, 4 + picks.Length];

            for (var row = 0; row < _ROWS; row++)
            {
                table[row, 0] = row + 1;
                // The upper bound of Next is exclusive: this gives 1 to 100, and the bearing below
                // gives 0 to 359.
                table[row, 1] = random.Next(1, 101);
                table[row, 2] = random.Next(0, 360);
                // For example, a bearing of 300 gives (300 + 90) % 360 = 30.
                table[row, 3] = (table[row, 2] + 90) % 360;

                for (var pick = 0; pick < picks.Length; pick++)
                    table[row, 4 + pick] = random.Next(1, picks[pick] + 1);
            }

            return table;
        }

        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            // The handler is attached only here, so seed edits before the dialog loads do nothing.
            _tbPlotSeed.TextChanged += OnPlotSeedChange;
        }

        /// <summary>
        /// A blank or unparsable seed leaves the table as it was.
        /// </summary>
        void OnPlotSeedChange(object sender, EventArgs e)
        {
            byte seed;
            // Parsing as byte limits seeds to 0–255; "300" or "-1" fail and leave the table
            // unchanged.
            if (!byte.TryParse(_tbPlotSeed.Text, out seed))
                return;

            // The grid needs at least four columns, or the array size is negative and this throws.
            // A non-numeric header throws FormatException.
            var picks = new int[_dgvRandomNumbers.Columns.Count - 4];
            for (var pick = 0; pick < picks.Length; pick++)
                picks[pick] = int.Parse(_dgvRandomNumbers.Columns[4 + pick].HeaderText);

            var table = Table(seed, picks);

            _dgvRandomNumbers.Rows.Clear();
            for (var row = 0; row < table.GetLength(0); row++)
            {
                // Rows.Add takes the cell values in column order, so each table row is copied into
                // an object array.
                var cells = new object[table.GetLength(1)];
                for (var column = 0; column < cells.Length; column++)
                    cells[column] = table[row, column];

                _dgvRandomNumbers.Rows.Add(cells);
            }
        }

        /// <summary>
        /// The grid's columns come from the metadata in their index order.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            var m = (RandomNumberViewMetadata)_Metadata;

            _lblPlotSeed.SetMetadata(m.PlotSeed);
            _tbPlotSeed.SetMetadata(m.PlotSeed);

            var grid = m.RandomNumberGrid;
            // HeadersVisible is nullable; null hides the headers.
            _dgvRandomNumbers.ColumnHeadersVisible = grid.HeadersVisible == true;
            _dgvRandomNumbers.AllowUserToAddRows = grid.AllowNewRows;
            // Existing columns are cleared first, so calling SetMetadata again does not add
            // duplicates.
            _dgvRandomNumbers.Columns.Clear();
            foreach (var column in grid.Columns)
                _dgvRandomNumbers.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = column.Label,
                    Width = column.Width ?? 32,
                    ReadOnly = true,
                    Frozen = column.ColumnVisibility == ColumnVisibility.Frozen
                });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Creates and lays out the label, seed box and grid at fixed positions; the grid's columns
        /// are added later by SetMetadata.
        /// </summary>
        void InitializeComponent()
        {
            _lblTooltip = new ToolTipLabel();
            _lblPlotSeed = new MetadataLabel();
            _tbPlotSeed = new MetadataTextBox();
            _dgvRandomNumbers = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)_dgvRandomNumbers).BeginInit();
            SuspendLayout();
            //
            // _lblTooltip
            //
            _lblTooltip.BackColor = System.Drawing.Color.Black;
            _lblTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            _lblTooltip.ForeColor = System.Drawing.Color.White;
            _lblTooltip.Location = new System.Drawing.Point(0, 0);
            _lblTooltip.Name = "_lblTooltip";
            _lblTooltip.Size = new System.Drawing.Size(640, 18);
            _lblTooltip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            //
            // _lblPlotSeed
            //
            _lblPlotSeed.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            _lblPlotSeed.Location = new System.Drawing.Point(8, 30);
            _lblPlotSeed.Name = "_lblPlotSeed";
            _lblPlotSeed.Size = new System.Drawing.Size(80, 20);
            _lblPlotSeed.Text = "Plot Seed:";
            //
            // _tbPlotSeed
            //
            _tbPlotSeed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            _tbPlotSeed.Location = new System.Drawing.Point(92, 28);
            _tbPlotSeed.Name = "_tbPlotSeed";
            _tbPlotSeed.Size = new System.Drawing.Size(40, 21);
            _tbPlotSeed.TabIndex = 0;
            //
            // _dgvRandomNumbers
            //
            _dgvRandomNumbers.AllowUserToDeleteRows = false;
            _dgvRandomNumbers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _dgvRandomNumbers.Location = new System.Drawing.Point(0, 58);
            _dgvRandomNumbers.Name = "_dgvRandomNumbers";
            _dgvRandomNumbers.ReadOnly = true;
            _dgvRandomNumbers.RowHeadersVisible = false;
            _dgvRandomNumbers.Size = new System.Drawing.Size(640, 380);
            _dgvRandomNumbers.TabIndex = 1;
            //
            // RandomNumberDlg
            //
            ClientSize = new System.Drawing.Size(640, 440);
            Controls.Add(_dgvRandomNumbers);
            Controls.Add(_tbPlotSeed);
            Controls.Add(_lblPlotSeed);
            Controls.Add(_lblTooltip);
            Name = "RandomNumberDlg";
            Text = "Random Number";
            ((System.ComponentModel.ISupportInitialize)_dgvRandomNumbers).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
