/*
 * Shared colours, fonts, pixel sizes, counts and timer waits for the views, held as constants and
 * static read-only fields.
 */
using System;
using System.Drawing;

namespace SYDAFEN.Common.Processor.View.Core
{
	public static class Theme
	{
		/// <summary>
		/// The current sequence is white, the previous one light yellow and the oldest yellow.
		/// AlternateRowBackColor uses the same yellow as the oldest sequence.
		/// </summary>
		public readonly static Color CurrentSequenceBackColor = Color.White;
		public const Int32 CELL_BORDER_WIDTH = 1;
		public const Int32 CELL_WIDTH = 50;
		public readonly static Color PreviousSequenceBackColor = Color.LightYellow;
		public readonly static Color OldestSequenceBackColor = Color.Yellow;
		public readonly static Color AlternateRowBackColor = Color.Yellow;
		public readonly static Color BackColor = Color.White;
		public readonly static Color ButtonBackColor = Color.FromArgb(237, 237, 237);
		public const Int32 GRID_BORDER_WIDTH = 6;
		public const Int32 GRID_HEADER_HEIGHT = 42;
		public const Int32 GRID_ROW_HEIGHT = 35;
		public readonly static Color DisabledBackColor = Color.LightGray;
		public readonly static Color DisabledForeColor = Color.Black;
		public readonly static Color ErrorBackColor = Color.PaleVioletRed;
		public readonly static Color ErrorForeColor = Color.DarkRed;
		public readonly static Color FatalForeColor = Color.DarkRed;
		public readonly static Color FocusBackColor = Color.LightSkyBlue;
		public readonly static Color FocusForeColor = Color.Black;
		public readonly static Color ForeColor = Color.Black;
		/// <summary>
		/// NormalBackColor and NormalForeColor come from SystemColors, so they follow the device's
		/// system colours instead of fixed values.
		/// </summary>
		public readonly static Color NormalBackColor = SystemColors.Window;
		public readonly static Color OutOfPlotTreeBackColor = Color.DarkRed;
		public readonly static Color SiteTreeBackColor = Color.Green;
		public readonly static Color OutOfPlotTreeAndSiteTreeBackColor = Color.Blue;
		public readonly static Color ReadOnlyBackColor = Color.Orange;
		public readonly static Color ReverseBackColor = Color.Black;
		public readonly static Color ReverseForeColor = Color.White;
		public readonly static Color SelectedBackColor = Color.Black;
		public readonly static Color SelectedForeColor = Color.White;
		public readonly static Color NormalForeColor = SystemColors.ControlText;
		public readonly static Color ToolOwnerBackColor = Color.Purple;
		public readonly static Color WarningForeColor = Color.Yellow;
		public readonly static Color PanelDisabledBackground = Color.LightGray;
		/// <summary>
		/// The fonts are single shared instances, so disposing one would affect every control that
		/// uses it.
		/// </summary>
		public readonly static Font DefaultHeaderFont = new Font(FontFamily.GenericSerif, 6f, FontStyle.Bold);
		public readonly static Font DefaultFont = new Font(FontFamily.GenericSansSerif, 7f, FontStyle.Regular);
		/// <summary>
		/// Static initializers run in declaration order, so these ARGB values must stay below the
		/// colours they read. Moved above them, they would read an empty Color.
		/// </summary>
		public readonly static Int32 NormalForeColorArgb = NormalForeColor.ToArgb();
		public readonly static Int32 FocusForeColorArgb = FocusForeColor.ToArgb();
		public readonly static Int32 DisabledForeColorArgb = DisabledForeColor.ToArgb();
		public readonly static Point ZeroPoint = new Point(0, 0);
		public const Int32 GRID_PANEL_BORDER_WIDTH = 2;
		public const Int32 SPECIAL_MARKER_HEIGHT = 2;
		public const Int32 SELECT_CONTROL_TIMER_WAIT = 100;
		public const Int32 GRID_DIVIDER_WIDTH = 5;
		public const Int32 INITIALIZE_DATAGRIDVIEW_TIMER_WAIT = 1;
		public const Int32 SCROLLBAR_WIDTH = 30;
		public const Int32 GRID_COLUMN_WIDTH = 50;
		public const Int32 BUTTON_OUTLINE_OFFSET = 2;
		public const Int32 BUTTON_OUTLINE_PADDING = 6;
		public const Int32 BUTTON_OUTLINE_WIDTH = 1;
		public const Int32 SET_CURRENT_CELL_TIMER_WAIT = 300;
		public const Int32 CHAR_PIXEL_WIDTH = 4;
		public const Int32 CONTROL_STRING_EXTRA_WIDTH = 10;
		public const Int32 CELL_BORDER_PADDING = 2;
		public const Int32 GRID_ROWS_AFTER_EDIT_ROW_COUNT = 7;
		public const Int32 GRID_ROWS_BEFORE_EDIT_ROW_COUNT = 2;
		public const Int32 MINIMUM_STRING_CONTROL_PIXEL_WIDTH = 20;
		/// <summary>
		/// Nothing ties this size to MOBILE_FORM_WIDTH and MOBILE_FORM_HEIGHT, so a change to one
		/// must be made to both by hand.
		/// </summary>
		public readonly static Size MobileFormMaximizedSize = new Size(640, 480);
		public const Int32 MOBILE_FORM_HEIGHT = 480;
		public const Int32 MOBILE_FORM_WIDTH = 640;
		public const Int32 SCROLL_SEPARATOR_LINE_WIDTH = 3;
	}
}
