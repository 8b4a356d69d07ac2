/*
 * Control helpers for colouring and borders. Two of them set a control's normal or focus colours,
 * the focus colours coming from Theme. The third draws a two-pixel underline beneath tool-owning
 * controls, using a pen shared by every call.
 */
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.Processor.View.Core;

namespace SYDAFEN.Common.UI.Extensions
{
  public static class Borders
  {
    public static void SetNormalColor(this Control c, Color backColor, Color foreColor)
    {
      c.BackColor = backColor;
      c.ForeColor = foreColor;
    }

    public static void SetFocusColor(this Control c)
    {
      c.BackColor = Theme.FocusBackColor;
      c.ForeColor = Theme.FocusForeColor;
    }

    /// <summary>
    /// One static pen in the tool-owner colour, two pixels wide, is shared by every PaintToolBorder
    /// call.
    /// </summary>
    private static readonly Pen _ToolBorderPen = new Pen(Theme.ToolOwnerBackColor, 2);

    public static void PaintToolBorder(this Control ci, Graphics g)
    {
      // The line runs one pixel below the control's bottom edge and spans its width. It uses
      // Location, which is relative to the parent, so g should be the parent's Graphics; hidden
      // controls and controls that are not IToolOwner get no line.
      if (ci is IToolOwner && ci.Visible)
        g.DrawLine(_ToolBorderPen, ci.Location.X, ci.Location.Y + ci.Height + 1, ci.Location.X + ci.Width, ci.Location.Y + ci.Height + 1);
    }
  }
}
