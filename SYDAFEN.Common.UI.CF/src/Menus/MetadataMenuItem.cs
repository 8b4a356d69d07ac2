/*
 * A menu item that takes its label and visibility from ControlMetadata.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Menus
{
	public class MetadataMenuItem : MenuItem
	{
		#region Methods

        public virtual void SetMetadata(ControlMetadata metadata)
		{
			this.Text = metadata.Label;

			// If IsVisible is not nullable-true, the item removes itself from its parent. Setting
			// metadata again later does not add it back.
			if(!metadata.IsVisible.IsNullableTrue() && this.Parent != null && this.Parent.MenuItems.Contains(this))
			{
				this.Parent.MenuItems.Remove(this);
			}
		}

		#endregion
	}
}
