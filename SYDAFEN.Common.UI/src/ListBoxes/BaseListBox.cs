/*
 * List box that saves its current colours and applies the focus colours when it gains focus, then
 * restores the saved colours when focus is lost; both handlers are virtual.
 */
using System.Windows.Forms;
using System.Drawing;
using SYDAFEN.Common.UI.Extensions;
namespace SYDAFEN.Common.UI.ListBoxes
{
	public class BaseListBox : ListBox
	{
		private Color _backColor;
		private Color _foreColor;
		public BaseListBox()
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
