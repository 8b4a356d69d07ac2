using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// Mono crashes now and then when test classes run at once (and WinForms wants one thread): one at a time,
// in an order that stays the same from run to run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("SYDAFEN.Tests.ByName", "SYDAFEN.Tests")]

namespace SYDAFEN.Tests
{
    /// <summary>Test classes run by name.</summary>
    public class ByName : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections) =>
            testCollections.OrderBy(collection => collection.DisplayName, StringComparer.Ordinal);
    }
}
