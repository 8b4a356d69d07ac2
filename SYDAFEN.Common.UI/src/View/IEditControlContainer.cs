/*
 * Declares a container that exposes its edit controls, and separately those that are enabled.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.View
{
	public interface IEditControlContainer
	{
		IEnumerable<Control> EditControls { get; }
		IEnumerable<Control> EnabledEditControls { get; }

	}
}
