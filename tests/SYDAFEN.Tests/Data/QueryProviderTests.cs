/*
 * Checks the SELECT text of read query providers: the exact text of a lookup by id, and that two
 * tree detail providers select the same columns in the same order.
 */
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.CRUD.Read.Provider.TreeDetail;
using Xunit;

namespace SYDAFEN.Tests.Data;

/// <summary>The SELECT text that the read providers build from their parameters.</summary>
public class QueryProviderTests
{
    [Fact]
    public void ALookupByIdReadsValueAndDescriptionOfTheRowsWhoseIdColumnMatches()
    {
        Assert.Equal("SELECT Value, Description FROM TreeClass WHERE PlotId = @Id",
            new LookupWhereIdQp().Sql("Value", "Description", "TreeClass", "PlotId"));
    }

    [Fact]
    public void TheTreesOfAVisitAreReadWithTheTreeColumnsInTheOrderTheTreeDetailIsMappedFrom()
    {
        // Takes the text before the first " FROM ", splits it on commas and trims each column, so
        // spacing and line breaks don't matter but column order does.
        string Columns(string sql) => string.Join(",", sql.Substring(0, sql.IndexOf(" FROM ")).Split(',').Select(column => column.Trim()));

        Assert.Equal(Columns(new AllTreeDetailsQp().Sql()), Columns(new TreeDetailsQp().Sql()));
    }
}
