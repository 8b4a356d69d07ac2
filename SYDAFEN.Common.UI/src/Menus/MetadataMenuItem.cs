/*
 * Menu item that takes its text from the metadata label and removes itself from its parent menu
 * when the metadata marks it not visible.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
namespace SYDAFEN.Common.UI.Menus
{
	public class MetadataMenuItem : MenuItem
	{
		public virtual void SetMetadata(ControlMetadata metadata)
		{
			Text = metadata.Label;
			if (!metadata.IsVisible.IsNullableTrue() && Parent   != null && Parent.MenuItems.Contains(this))
			{
				Parent.MenuItems.Remove(this);
			}
		}
	}
}
