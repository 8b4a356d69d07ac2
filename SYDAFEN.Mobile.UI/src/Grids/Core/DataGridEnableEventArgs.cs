/*
 * Carries a grid cell's row and column to event handlers and takes their answer back in
 * MeetsCriteria and TextOutput. The nested ColumnStyle raises CheckCurrentRowBrush before the base
 * paint to choose the cell's background brush. It then raises CheckCurrentRowBorder after the base
 * paint to draw a thick border and, optionally, centred text over the cell. The brushes, font and
 * format are backed by static fields and created lazily, so every ColumnStyle instance shares
 * them.
 */
namespace SYDAFEN.Mobile.UI.Grids.Core
{
    #region Using

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using SYDAFEN.Common.Processor.View.Core;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.UI.Grid.b2kuiGrid;

    #endregion

    /// <summary>
    /// Handlers change MeetsCriteria and TextOutput on the instance they receive, and Paint reads
    /// those values back after the event returns.
    /// </summary>
    public class DataGridEnableEventArgs : EventArgs
    {
        #region Fields

        private string _textOutput;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// val is the default answer. Paint passes true, so a handler that leaves MeetsCriteria
        /// untouched makes the cell count as meeting the criteria.
        /// </summary>
        public DataGridEnableEventArgs(int row, int col, bool val)
        {
            Row = row;
            Column = col;
            MeetsCriteria = val;
        }

        #endregion

        #region Properties

        public int Column { get; set; }

        public bool MeetsCriteria { get; set; }

        public int Row { get; set; }

        public string TextOutput 
        {
            get
            {
                // A null value is returned as an empty string, so readers need no null check.
                return _textOutput ?? "";
            }
            set
            {
                _textOutput = value;
            }
        }

        #endregion

        
        /// <summary>
        /// Paint receives only a row number, so _col supplies the column number for the event
        /// arguments.
        /// </summary>
        public class ColumnStyle : EditableTextBoxColumn
        {
            #region Static Fields

            private static StringFormat _drawFormat;
            /// <summary>
            /// Read from Theme once, when the type initialises. Later Theme changes have no effect
            /// here unless the property is set.
            /// </summary>
            private static Color _gridRowFocusBorderColour = Theme.FocusForeColor;
            private static SolidBrush _gridRowFocusBackgroundBrush;
            private static SolidBrush _gridRowNoFocusBackgroundBrush;
            private static Font _outputFont;
            private static SolidBrush _outputTextBrush;
            private static Color _outputTextPenColour = Color.Black;
            #endregion

            #region Fields

            private readonly int _col;
            #endregion

            #region Constructors and Destructors

            public ColumnStyle(int column)
            {
                _col = column;
            }

            public ColumnStyle(int column, ColumnMetadata metadata)
                : base(metadata)
            {
                _col = column;
            }

            #endregion

            #region Public Properties

            public static StringFormat DrawFormat
            {
                get
                {
                    if (_drawFormat == null)
                    {
                        _drawFormat = new StringFormat { Alignment = StringAlignment.Center };
                    }
                    return _drawFormat;
                }

                set
                {
                    _drawFormat = value;
                }
            }

            /// <summary>
            /// An instance property over a static field, so setting it through one column changes
            /// it for all columns.
            /// </summary>
            public SolidBrush GridRowFocusBackgroundBrush
            {
                get
                {
                    return _gridRowFocusBackgroundBrush
                           ?? (_gridRowFocusBackgroundBrush = new SolidBrush(Theme.FocusBackColor));
                }

                set
                {
                    _gridRowFocusBackgroundBrush = value;
                }
            }

            public static Color GridRowFocusBorderColour
            {
                get
                {
                    return _gridRowFocusBorderColour;
                }

                set
                {
                    _gridRowFocusBorderColour = value;
                }
            }

            public static SolidBrush GridRowNoFocusBackgroundBrush
            {
                get
                {
                    return _gridRowNoFocusBackgroundBrush
                           ?? (_gridRowNoFocusBackgroundBrush = new SolidBrush(Theme.BackColor));
                }

                set
                {
                    _gridRowNoFocusBackgroundBrush = value;
                }
            }

            public static Font OutputFont
            {
                get
                {
                    // Created lazily as 10-point bold Arial on first use.
                    return _outputFont ?? (_outputFont = new Font("Arial", 10, FontStyle.Bold));
                }

                set
                {
                    _outputFont = value;
                }
            }

            public static SolidBrush OutputTextBrush
            {
                get
                {
                    return _outputTextBrush ?? (_outputTextBrush = new SolidBrush(Color.Black));
                }

                set
                {
                    _outputTextBrush = value;
                }
            }

            public static Color OutputTextPenColour
            {
                get
                {
                    return _outputTextPenColour;
                }

                set
                {
                    _outputTextPenColour = value;
                }
            }

            #endregion

            #region Protected Methods

            protected override void Paint(
                Graphics g,
                Rectangle bounds,
                CurrencyManager source,
                int rowNum,
                Brush backBrush,
                Brush foreBrush,
                bool alignToRight)
            {
                bool val = true;
                // With no subscriber, the brush passed in by the caller is used unchanged.
                if (CheckCurrentRowBrush != null)
                {
                    var e = new DataGridEnableEventArgs(rowNum, _col, val);
                    CheckCurrentRowBrush(this, e);

                    backBrush = e.MeetsCriteria ? GridRowFocusBackgroundBrush : GridRowNoFocusBackgroundBrush;
                }

                // The base draws the cell first, so the border and text drawn below sit on top of
                // it.
                base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);

                if (CheckCurrentRowBorder != null)
                {
                    var e = new DataGridEnableEventArgs(rowNum, _col, val);
                    CheckCurrentRowBorder(this, e);

                    if (e.MeetsCriteria)
                    {
                        // A 3-pixel pen inset by one pixel. Example: bounds (10,20,100,30) draws
                        // the rectangle at (11,21), 98 by 28.
                        g.DrawRectangle(new Pen(GridRowFocusBorderColour, 3), bounds.X + 1, bounds.Y + 1, bounds.Width - 2, bounds.Height - 2);
                        // Text is drawn only when the border handler both meets the criteria and
                        // supplies non-empty text.
                        if (!string.IsNullOrEmpty(e.TextOutput))
                        {
                            var rect = new RectangleF(bounds.X + 2, bounds.Y + 1, bounds.Width - 3, bounds.Height - 3);
                            // The fill covers what the base painted inside the border, so only
                            // TextOutput shows. Example: bounds (10,20,100,30) gives a fill of
                            // (12,22,97,27).
                            var rect2 = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 3, bounds.Height - 3);
                            g.FillRectangle(GridRowFocusBackgroundBrush, rect2);
                            var sf = new StringFormat
                            {
                                Alignment = StringAlignment.Center
                            };

                            // The text is centred horizontally in rect.
                            g.DrawString(e.TextOutput, OutputFont, OutputTextBrush, rect, sf);

                        }
                    }
            }
            }
            #endregion

            #region Events

            /// <summary>
            /// Raised once for each cell painted, before the base paint.
            /// </summary>
            public event CheckCellEventHandler CheckCurrentRowBrush;

            /// <summary>
            /// Raised once for each cell painted, after the base paint.
            /// </summary>
            public event CheckCellEventHandler CheckCurrentRowBorder;
            #endregion
        }
    }
}
