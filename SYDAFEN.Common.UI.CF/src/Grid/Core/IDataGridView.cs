/*
 * Grid contract covering arrow, tab, back-tab and Enter handling, Refresh, Commit and a
 * context-menu flag.
 */
namespace SYDAFEN.Common.UI.Grid.Core
{
    public interface IDataGridView
    {
        bool ContextMenuShowing { get; set; }

        bool OnArrowDown();

        bool OnArrowUp();

        bool OnBackTab();

        bool OnTab();

        void Refresh();

        bool OnEnterKey();

        bool Commit();
    }
}
