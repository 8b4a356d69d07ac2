/*
 * Selects the view that a ViewInfo describes; IViewManager extends this contract.
 */
namespace SYDAFEN.Common.UI.View
{
    public interface IViewSelector
    {
        void Select(ViewInfo viewInfo);
    }
}
