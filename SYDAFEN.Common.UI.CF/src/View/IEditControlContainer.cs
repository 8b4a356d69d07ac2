/*
 * Exposes a container's edit controls, and separately only those that are enabled.
 */
namespace SYDAFEN.Common.UI.View
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    public interface IEditControlContainer
    {
        IEnumerable<Control> EditControls { get; }
        IEnumerable<Control> EnabledEditControls { get; }
    }
}
