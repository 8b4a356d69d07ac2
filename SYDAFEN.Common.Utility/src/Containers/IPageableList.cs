/*
 * Describes a list that also keeps a current page and page size, returning either all items or the
 * current page's slice, plus page numbers for navigation.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Containers
{
    public interface IPageableList<T> : IList<T>
    {
        #region Public Methods

        List<T> GetList();
        List<T> GetListForPage();
        int GetMaxPageRange();
        int GetMaxPages();
        int GetMinPageRange();
        int GetNextPage();
        int GetPage();
        int GetPageSize();
        int GetPreviousPage();
        void SetPage(int p);
        void SetPageSize(int pageSize);
        #endregion
    }
}
