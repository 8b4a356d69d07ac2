using System.Drawing;

namespace SYDAFEN.Common.Processor.View.Core
{
    /// <summary>
    /// Shared defaults for sizes in pixels, colors and fonts used by the metadata types.
    /// </summary>
    public static class Theme
    {
        public const int CELL_BORDER_WIDTH = 1;

        public const int CELL_WIDTH = 50;

        public const int GRID_BORDER_WIDTH = 6;

        /// <summary>
        /// Default grid header height, also the lazy fallback in GridMetadata.HeaderHeight.
        /// </summary>
        public const int GRID_HEADER_HEIGHT = 42;

        /// <summary>
        /// Default grid row height used by GridMetadata.
        /// </summary>
        public const int GRID_ROW_HEIGHT = 35;

        public const int GRID_PANEL_BORDER_WIDTH = 2;

        public const int SPECIAL_MARKER_HEIGHT = 2;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" of Current Sequence />
        /// </summary>
        public static readonly Color CurrentSequenceBackColor = Color.White;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" of Previous Sequence />
        /// </summary>
        public static readonly Color PreviousSequenceBackColor = Color.LightYellow;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" of Oldest Sequence />
        /// </summary>
        public static readonly Color OldestSequenceBackColor = Color.Yellow;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" for alternate grid rows/>
        /// </summary>
        public static readonly Color AlternateRowBackColor = Color.Yellow;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" used for the backcolor/>
        /// </summary>
        public static readonly Color BackColor = Color.White;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" for buttons/>
        /// </summary>
        public static readonly Color ButtonBackColor = Color.FromArgb(237, 237, 237);

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" used for the backcolor of disabled controls/>
        ///
        /// </summary>
        public static readonly Color DisabledBackColor = Color.LightGray;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" used for the forecolor of disabled controls/>
        ///
        /// </summary>
        public static readonly Color DisabledForeColor = Color.Black;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" of Error />
        /// </summary>
        public static readonly Color ErrorBackColor = Color.PaleVioletRed;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" of Error />
        /// </summary>
        public static readonly Color ErrorForeColor = Color.DarkRed;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" of Fatal/>
        /// </summary>
        public static readonly Color FatalForeColor = Color.DarkRed;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" used for the backcolor when a control has focus/>
        ///
        /// </summary>
        public static readonly Color FocusBackColor = Color.LightSkyBlue;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" used for the forecolor when a control has focus/>
        ///
        /// </summary>
        public static readonly Color FocusForeColor = Color.Black;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" used for the forecolor/>
        ///
        /// </summary>
        public static readonly Color ForeColor = Color.Black;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" used for the backcolor of normal controls/>
        ///
        /// </summary>
        public static readonly Color NormalBackColor = SystemColors.Window;

        /// <summary>
        /// Default color to use when the plot tree for one site is outside the boundary of a plot tree for another site.
        /// </summary>
        public static readonly Color OutOfPlotTreeBackColor = Color.DarkRed;

        /// <summary>
        /// Default color to use when the plot type indicates that the plot tree can be different than another plot
        /// without it being considered out of location.
        /// </summary>
        public static readonly Color SiteTreeBackColor = Color.Green;

        /// <summary>
        /// Default color to use when the plot tree for one site is outside the boundary of a plot tree for another site.
        /// </summary>
        public static readonly Color OutOfPlotTreeAndSiteTreeBackColor = Color.Blue;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" used for the backcolor when the colors are reversed/>
        ///
        /// </summary>
        public static readonly Color ReverseBackColor = Color.Black;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" used for the forecolor when the colors are reversed/>
        ///
        /// </summary>
        public static readonly Color ReverseForeColor = Color.White;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" used for tool owners/>
        ///
        /// </summary>
        public static readonly Color ToolOwnerBackColor = Color.Purple;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" of Warning />
        /// </summary>
        public static readonly Color WarningForeColor = Color.Yellow;

        /// <summary>
        /// Default <see cref="T:System.Drawing.Point" for (0,0)/>
        ///
        /// </summary>
        public static readonly Point ZeroPoint = new Point(0, 0);

        /// <summary>
        /// Default <see cref="T:System.Drawing.Color" for read only grid cells/>
        /// </summary>
        public static readonly Color ReadOnlyBackColor = Color.Orange;

        /// <summary>
        /// Back color for selected cells or rows.
        /// </summary>
        public static readonly Color SelectedBackColor = Color.RoyalBlue;

        /// <summary>
        /// Default header <see cref="T:System.Drawing.Font" />
        /// </summary>
        public static readonly Font DefaultHeaderFont = new Font(FontFamily.GenericSerif, 8, FontStyle.Bold);

        /// <summary>
        /// Default <see cref="T:System.Drawing.Font" />
        /// </summary>
        public static readonly Font DefaultFont = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
    }
}
