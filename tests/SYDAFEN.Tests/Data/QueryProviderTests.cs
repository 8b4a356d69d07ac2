using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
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
}
