/*
 * Radio button base whose constructor wires its own focus and click events to empty virtual
 * handlers, so subclasses react by overriding them instead of subscribing.
 */
using System;

namespace SYDAFEN.Common.UI.Buttons
{
	public class BaseRadioButton : System.Windows.Forms.RadioButton
	{
		public BaseRadioButton()
		{
			GotFocus += OnGotFocus;
			LostFocus += OnLostFocus;
			Click += OnClick;
		}

		public virtual void HotKeyPress(int key) { }
		protected virtual void OnClick(object sender, EventArgs e) { }
		protected virtual void OnGotFocus(object sender, EventArgs e) { }
		protected virtual void OnLostFocus(object sender, EventArgs e) { }
	}
}
