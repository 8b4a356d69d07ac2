/*
 * Tests SiteVisitFilter.Matches on pairs of a site purpose and a visit purpose, MergeFilter on two
 * filters, and the single filter that ValidationData builds from its Filters.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using Xunit;

namespace SYDAFEN.Tests.Domain;

public class SiteVisitFilterTests
{
    /// <summary>
    /// All rejects a QA visit while AllIncludeQa accepts it, and Cmi accepts M but not B. A filter
    /// made only from the Cmi category accepts even an M QA visit, but a default filter and a
    /// default argument match nothing.
    /// </summary>
    public static TheoryData<SiteVisitFilter, SiteVisitFilterArgument, bool> Cases => new()
    {
        { SiteVisitFilter.All, new SiteVisitFilterArgument(SitePurpose.B, SiteVisitPurpose.Establishment), true },
        { SiteVisitFilter.All, new SiteVisitFilterArgument(SitePurpose.B, SiteVisitPurpose.QualityAssurance), false },
        { SiteVisitFilter.AllIncludeQa, new SiteVisitFilterArgument(SitePurpose.B, SiteVisitPurpose.QualityAssurance), true },
        { SiteVisitFilter.Cmi, new SiteVisitFilterArgument(SitePurpose.M, SiteVisitPurpose.Remeasurement), true },
        { SiteVisitFilter.Cmi, new SiteVisitFilterArgument(SitePurpose.B, SiteVisitPurpose.Remeasurement), false },
        { new SiteVisitFilter(SitePurposeCategory.Cmi), new SiteVisitFilterArgument(SitePurpose.M, SiteVisitPurpose.QualityAssurance), true },
        { new SiteVisitFilter(), new SiteVisitFilterArgument(SitePurpose.B, SiteVisitPurpose.Establishment), false },
        { SiteVisitFilter.All, new SiteVisitFilterArgument(), false },
    };

    [Theory]
    [MemberData(nameof(Cases))]
    public void MatchesOnOverlappingPurposeAndVisitFlags(SiteVisitFilter filter, SiteVisitFilterArgument argument, bool expected)
    {
        Assert.Equal(expected, filter.Matches(argument));
    }

    [Fact]
    public void MergedFilterWidensCategoryAndDropsVisitCheckWhenOneSideHasNone()
    {
        var filter = SiteVisitFilter.Cmi;
        // After Cmi is merged with a category-only Vri filter, a B QA visit and an M Match visit
        // both match, since the merged filter has no visit check; XGO still does not match.
        filter.MergeFilter(new SiteVisitFilter(SitePurposeCategory.Vri));

        Assert.True(filter.Matches(new SiteVisitFilterArgument(SitePurpose.B, SiteVisitPurpose.QualityAssurance)));
        Assert.True(filter.Matches(new SiteVisitFilterArgument(SitePurpose.M, SiteVisitPurpose.Match)));
        Assert.False(filter.Matches(new SiteVisitFilterArgument(SitePurpose.XGO, SiteVisitPurpose.Establishment)));
    }

    [Fact]
    public void FiltersOfStandardVisitsMergeIntoAFilterOfStandardVisits()
    {
        // Merging two standard filters keeps the visit check, so a B remeasurement matches and a B
        // QA visit does not.
        var filter = new ValidationData { Filters = new[] { SiteVisitFilter.Cmi, SiteVisitFilter.Vri } }.Filter;

        Assert.True(filter.Matches(new SiteVisitFilterArgument(SitePurpose.B, SiteVisitPurpose.Remeasurement)));
        Assert.False(filter.Matches(new SiteVisitFilterArgument(SitePurpose.B, SiteVisitPurpose.QualityAssurance)));
    }
}
