/*
 * Adds an empty, overridable ShowState hook to a metadata button.
 */
namespace SYDAFEN.Common.UI.Buttons
{
    public class ActionButton : MetadataButton
    {
        public virtual void ShowState() { }
    }
}
