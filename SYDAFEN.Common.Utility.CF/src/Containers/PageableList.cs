/*
 * List that also tracks a current page over its own items, so callers can read one slice at a time
 * and a window of page numbers for navigation. SetPage recomputes the page count, clamps the
 * requested page and stores the slice bounds that GetListForPage reads. SetPageSize only
 * recomputes the count, so the slice changes on the next SetPage. Pages are numbered from 1.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Containers
{
    public class PageableList<T> : List<T>, IPageableList<T>
    {
        #region Constants

        private const int _DEFAULT_PAGE_SIZE = 10;
        private const int _PAGE_WINDOW = 10;

        #endregion

        #region Attributes

        private int _page;
        private int _startingIndex, _endingIndex;
        private int _maxPages;
        private int pageSize = _DEFAULT_PAGE_SIZE;

        #endregion

        #region Constructors

        public PageableList()
        {
            _page = 1;
            _maxPages = 1;
            CalculatePages();
        }

        public PageableList(List<T> list)
        {
            AddRange(list);
            _page = 1;
            _maxPages = 1;
            CalculatePages();
            _startingIndex = 0;
            _endingIndex = Count < pageSize ? Count : pageSize;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rounds the page count up: 25 items at size 10 give 3 pages, 20 items give 2, and an
        /// empty list gives 0. A page size of zero or less leaves the previous count untouched.
        /// </summary>
        private void CalculatePages()
        {
            if (pageSize > 0)
            {
                // cant divide evenly, add 1 to max pages for remainder
                if (Count % pageSize == 0)
                {
                    _maxPages = Count / pageSize;
                }
                else
                {
                    _maxPages = (Count / pageSize) + 1;
                }
            }
        }

        #endregion

        #region Public Methods

        public List<T> GetList()
        {
            return this;
        }

        /// <summary>
        /// Returns the slice set by the last SetPage call. Before any SetPage it is the first page
        /// of the list given to the constructor.
        /// </summary>
        public List<T> GetListForPage()
        {
            return GetRange(_startingIndex, _endingIndex - _startingIndex);
        }

        /// <summary>
        /// Upper end of a window ten pages past the current page, capped at the last page: page 5
        /// of 40 gives 15, and page 35 of 40 gives 40.
        /// </summary>
        public int GetMaxPageRange()
        {
            if (GetPage() < (GetMaxPages() - _PAGE_WINDOW))
            {
                return GetPage() + _PAGE_WINDOW;
            }
            return GetMaxPages();
        }

        public int GetMaxPages()
        {
            return _maxPages;
        }

        /// <summary>
        /// Lower end of the window, ten pages back but never below 1: page 15 gives 5, and page 8
        /// gives 1.
        /// </summary>
        public int GetMinPageRange()
        {
            if (GetPage() > _PAGE_WINDOW)
            {
                return GetPage() - _PAGE_WINDOW;
            }
            return 1;
        }

        /// <summary>
        /// 0 means there is no next page; GetPreviousPage uses the same convention.
        /// </summary>
        public int GetNextPage()
        {
            if (_page < _maxPages)
                return _page + 1;
            return 0;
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
            if (_page > 1)
                return _page - 1;
            return 0;
        }

        public void SetPage(int p)
        {
            CalculatePages();
            // The upper bound is checked first, so with an empty list (0 pages) any request sets
            // the page to 0. The start index below then comes out negative and is reset to 0,
            // giving an empty slice.
            if (p >= _maxPages)
            {
                _page = _maxPages;
            }
            else if (p <= 1)
            {
                _page = 1;
            }
            else
                _page = p;

            _startingIndex = pageSize * (_page - 1);
            if (_startingIndex < 0) _startingIndex = 0;
            _endingIndex = _startingIndex + pageSize;
            if (_endingIndex > Count) _endingIndex = Count;
        }

        public void SetPageSize(int pageSize)
        {
            this.pageSize = pageSize;
            CalculatePages();
        }

        #endregion
    }
}
