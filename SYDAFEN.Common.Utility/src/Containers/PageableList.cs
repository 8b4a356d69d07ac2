/*
 * Adds page navigation to a List<T>: CalculatePages derives the page count from Count and the page
 * size, and SetPage clamps the requested page and computes the start and end indexes that
 * GetListForPage slices. The page count is refreshed only by the constructors, SetPage and
 * SetPageSize, so items added later count only after one of those calls.
 */
namespace SYDAFEN.Common.Utility.Containers
{
    using System.Collections.Generic;

    public class PageableList<T> : List<T>, IPageableList<T>
    {
        private const int _DEFAULT_PAGE_SIZE = 10;
        private const int _PAGE_WINDOW = 10;

        private int pageSize = _DEFAULT_PAGE_SIZE;

        public PageableList()
        {
            _page = 1;
            _maxPages = 1;
            CalculatePages();
        }

        public PageableList(List<T> list)
        {
            // a bit excessive, but if we want to use our static methods, we need a pageable list
            AddRange(list);
            _page = 1;
            _maxPages = 1;

            CalculatePages();
            _startingIndex = 0;
            _endingIndex = Count < pageSize ? Count : pageSize;
        }

        public int GetMaxPageRange()
        {
            // Shows up to 10 pages after the current one. Example: page 15 of 40 gives 25, while
            // page 35 of 40 gives 40.
            return GetPage() >= (GetMaxPages() - _PAGE_WINDOW) ? GetMaxPages() : GetPage() + _PAGE_WINDOW;
        }

        public int GetMinPageRange()
        {
            // Example: page 15 gives 5, and page 3 gives 1.
            return GetPage() <= _PAGE_WINDOW ? 1 : GetPage() - _PAGE_WINDOW;
        }

        #region IPageableList<T> Members

        public List<T> GetList()
        {
            return this;
        }

        public List<T> GetListForPage()
        {
            return GetRange(_startingIndex, _endingIndex - _startingIndex);
        }

        public int GetMaxPages()
        {
            return _maxPages;
        }

        public int GetNextPage()
        {
            // A result of 0 means there is no next page; GetPreviousPage uses 0 the same way.
            return _page < _maxPages ? _page + 1 : 0;
        }


        public int GetPage()
        {
            return _page;
        }

        public int GetPageSize()
        {
            return pageSize;
        }

        public int GetPreviousPage()
        {
            return _page > 1 ? _page - 1 : 0;
        }


        public void SetPage(int p)
        {
            CalculatePages();

            if (p >= _maxPages)
            {
                _page = _maxPages;
            }
            else if (p <= 1)
            {
                _page = 1;
            }
            else
            {
                _page = p;
            }

            // Example: with 25 items and page size 10, page 3 gives start 20 and end 30, which is
            // cut to 25, so the page holds 5 items.
            _startingIndex = (pageSize * _page) - pageSize;

            // An empty list has 0 pages, so _page becomes 0 and the start would be -pageSize.
            if (_startingIndex < 0)
            {
                _startingIndex = 0;
            }

            _endingIndex = _startingIndex + pageSize;

            if (_endingIndex > Count)
            {
                _endingIndex = Count;
            }
        }

        public void SetPageSize(int pageSize)
        {
            this.pageSize = pageSize;

            // The start and end indexes are not moved here, so GetListForPage keeps the old slice
            // until SetPage runs.
            CalculatePages();
        }

        #endregion

        private void CalculatePages()
        {
            // A page size of zero or less keeps the previous page count.
            if (pageSize > 0)
            {
                if ((Count % pageSize) == 0)
                {
                    _maxPages = Count / pageSize;
                }
                else
                {
                    _maxPages = (Count / pageSize) + 1;
                }
            }
        }

        #region fields

        private int _page;
        private int _startingIndex;
        private int _endingIndex;
        private int _maxPages;

        #endregion
    }
}
