/*
 * A list box that takes on focus colours while focused and puts back its earlier colours when
 * focus leaves. It also finds the index of an item by the text it displays.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.UI.Extensions;

namespace SYDAFEN.Common.UI.ListBoxes
{
	public class BaseListBox : ListBox
	{
		#region declarations

		private static readonly Type _StringType = typeof(string);

		private Color _backColor;
		private Color _foreColor;
		#endregion

		#region public methods
		public BaseListBox()
		{
			GotFocus += OnGotFocus;
			LostFocus += OnLostFocus;
		}

		public int FindString(string value)
		{
			int index = 0;

			if (value != null)
			{
				bool found = false;
				// The type of the last item is taken as the type of every item, and with no items
				// it falls back to string, so the loop never runs.
				Type type = (Items.Count > 0) ? Items[Items.Count - 1].GetType() : _StringType;
				// For non-string items, DisplayMember names the string property whose value is
				// compared.
				PropertyInfo property = (type == _StringType) ? null : type.GetProperty(DisplayMember, _StringType);
				while (!found && index < Items.Count)
				{
					object item = Items[index++];
					found = (value == ((property != null) ? item.GetValue<string>(property) : (string)item));
				}
				// The loop has already moved past the match, so step back one: a match on item 2
				// leaves index at 3 and returns 2. A null value skips the search and returns 0.
				index = found ? index - 1 : ListBox.NoMatches;
			}

			return index;
		}
		#endregion

		#region protected methods

		protected virtual void OnGotFocus(object sender, EventArgs e)
		{
			// The current colours are saved before SetFocusColor changes them, so OnLostFocus can
			// restore them.
			_backColor = BackColor;
			_foreColor = ForeColor;
			
			this.SetFocusColor();
		}

		protected virtual void OnLostFocus(object sender, EventArgs e)
		{
			this.SetNormalColor(_backColor, _foreColor);
		}
		#endregion
	}
}
