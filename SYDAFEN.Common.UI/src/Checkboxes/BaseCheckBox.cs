/*
 * Check box that saves its current colours and applies the focus colours when it gains focus, then
 * restores the saved colours when focus is lost; both handlers are virtual.
 */
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Extensions;
namespace SYDAFEN.Common.UI.Checkboxes
{
	public class BaseCheckBox : CheckBox
	{
		private Color _backColor;
		private Color _foreColor;

		protected BaseCheckBox()
		{
			GotFocus += OnGotFocus;
			LostFocus += OnLostFocus;
		}

		protected virtual void OnGotFocus(object sender, System.EventArgs e)
		{
			_backColor = BackColor;
			_foreColor = ForeColor;
			this.SetFocusColor();
		}

		protected virtual void OnLostFocus(object sender, System.EventArgs e)
		{
			this.SetNormalColor(_backColor, _foreColor);
		}
	}
}
