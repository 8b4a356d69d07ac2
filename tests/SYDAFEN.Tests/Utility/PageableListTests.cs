/*
 * Checks PageableList paging over 25 items. Page numbers start at 1, and 0 means there is no
 * previous or next page.
 */
using System.Linq;
using SYDAFEN.Common.Utility.Containers;
using Xunit;

namespace SYDAFEN.Tests.Utility;

public class PageableListTests
{
    [Theory]
    [InlineData(0, 1, 10, 0, 2)]    // before the start: the first page
    [InlineData(3, 21, 5, 2, 0)]
    public void APageHoldsItsShareOfTheItems(int asked, int first, int count, int previous, int next)
    {
        var list = new PageableList<int>(Enumerable.Range(1, 25).ToList());
        list.SetPageSize(10);

        // At size 10 the 25 items make 3 pages. Asking for page 3 gives items 21–25, with page 2
        // before it and none after; asking for 0 falls back to page 1.
        list.SetPage(asked);

        Assert.Equal(3, list.GetMaxPages());
        Assert.Equal(Enumerable.Range(first, count), list.GetListForPage());
        Assert.Equal(previous, list.GetPreviousPage());
        Assert.Equal(next, list.GetNextPage());
    }

    [Fact]
    public void ANewListShowsItsFirstPageBeforeAnyPageIsSet()
    {
        var list = new PageableList<int>(Enumerable.Range(1, 25).ToList());

        // With neither SetPageSize nor SetPage called, the list already shows the first ten items.
        Assert.Equal(Enumerable.Range(1, 10), list.GetListForPage());
    }
}
