using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Extensions;
namespace SYDAFEN.Common.UI.DateTimePickers
{
	public class BaseDateTimePicker : DateTimePicker
	{
		private Color _backColor;
		private Color _foreColor;

		/// <summary>
		/// Subclasses overriding Initialize run before their own constructors, so their fields are
		/// not yet set there.
		/// </summary>
		protected BaseDateTimePicker()
		{
			// Violated virtual method call, but Initialize here will result in exceptions as the controls have not been instantiated.
			// Leave it to descendants that Initialize should be called in OnInitializeComponent or after the Controls have been created (merged?).
			Initialize();
		}

		protected virtual void Initialize()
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
