/*
 * Extension methods that draw the tool-owner underline and switch a control between the theme
 * focus colours and given colours.
 */
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Tools;

namespace SYDAFEN.Common.UI.Extensions
{
	public static class Borders
	{
		static readonly Pen _ToolBorderPen = new Pen(Theme.ToolOwnerBackColor, 2); 
		public static void PaintToolBorder(this Control ci, Graphics g)
		{
			var toolOwner = ci as IToolOwner;
			if (toolOwner != null && ci.Visible)
			{
				// Coordinates come from Location, so g must be the container's Graphics; the line
				// runs across the control's full width, one pixel below its bottom edge.
				g.DrawLine(_ToolBorderPen,  ci.Location.X, ci.Location.Y+ci.Height+1, ci.Location.X + ci.Width, ci.Location.Y+ci.Height+1);
			}
		}

		public static void SetFocusColor(this Control c)
		{
			c.BackColor = Theme.FocusBackColor;
			c.ForeColor = Theme.FocusForeColor;
		}

		public static void SetNormalColor(this Control c, Color backColor, Color foreColor)
		{
			c.BackColor = backColor;
			c.ForeColor = foreColor;
		}

	}
}
