/*
 * Builds a fresh SQL CE site database in a temp file for each test and checks that the repository
 * reads back, inserts and deletes every data-layer entity. The constructor registers every entity
 * type with the repository before it adds the relationships between them. The round-trip test
 * fills each field with a typed value, inserts the entity and compares the fields after reading
 * them back through the provider-based query. The graph tests insert whole object trees in one
 * call, then trace the order in which the store raises BeforeDelete and count the rows that
 * remain. Dispose releases the repository first and then removes the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Delete;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.ORM;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.ORM.Extension;
using Xunit;

namespace SYDAFEN.Tests.ORM
{
    /// <summary>
    /// A site database made the way ValidateRepository makes it (tables and foreign keys from the
    /// entities of the data layer), used through the repository base class and its store.
    /// </summary>
    public class SqlCeDataStoreTests : IDisposable
    {
        /// <summary>
        /// A Guid file name gives each test instance its own database, so tests that run side by
        /// side never share tables or rows.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf");
        private readonly TestRepository _repository;

        public SqlCeDataStoreTests()
        {
            File.WriteAllBytes(_file, new byte[0]);
            _repository = new TestRepository(_file);
            // Every entity type is added before AddRelationships runs, so each relationship is
            // created after all of its tables are known to the repository.
            EntityTypes.ForEach(_repository.AddType);
            _repository.AddRelationships();
        }

        public void Dispose()
        {
            _repository.Dispose();
            File.Delete(_file);
        }

        /// <summary>
        /// Keeps only the types in Site's namespace that carry EntityAttribute themselves, because
        /// inherit is false. The list is rebuilt each time the property is read.
        /// </summary>
        private static List<Type> EntityTypes => typeof(Site).Assembly.GetTypes()
            .Where(type => type.Namespace == typeof(Site).Namespace && type.IsDefined(typeof(EntityAttribute), false))
            .ToList();

        [Fact]
        public void EveryEntityReadsBackThroughItsMap()
        {
            // A fixed seed makes the generated values the same on every run, so a failure always
            // shows the same value.
            var random = new Random(7);
            foreach (var type in EntityTypes)
            {
                var item = Filled(type, random);
                // With fillReferences false only this object is inserted. The table was empty
                // before, so Single on the next line throws unless exactly one row comes back.
                _repository.Insert(item, false);

                var read = _repository.AllRecords(type).Single();

                foreach (var property in Fields(type))
                {
                    // Object.Equals compares the boxed values, so a float or DateTime must come
                    // back exactly as it was written. The message names the type and property that
                    // differ.
                    Assert.True(Equals(property.GetValue(item), property.GetValue(read)), $"{type.Name}.{property.Name}");
                }
            }
        }

        [Fact]
        public void GraphIsInsertedInOneCallAndDeletedWithCascadeAndBeforeDelete()
        {
            var random = new Random(3);
            var site = Filled<Site>(random);
            site.Location = Filled<Location>(random);
            // The site's key is copied from the location built for it, so the site row points at
            // the location row inserted with the graph.
            site.LocationId = site.Location.Id;
            var visit = Child<SiteVisit>(random, v => v.SiteId = site.Id);
            site.SiteVisits.Add(visit);
            site.AccessNotes.Add(Child<AccessNote>(random, n => n.SiteId = site.Id));
            var plotMeasurement = Child<PlotMeasurement>(random, pm => pm.SiteVisitId = visit.Id);
            visit.PlotMeasurements.Add(plotMeasurement);

            // One call with fillReferences true writes the site, its location, visit, access note
            // and plot measurement, as the counts below show.
            _repository.Insert(site, true);
            // A new visit of a site already saved: its parent is in the database and is not inserted again.
            _repository.Insert(Child<SiteVisit>(random, v => { v.SiteId = site.Id; v.Site = site; }), true);

            // Expected counts in order: one site, two visits (the graph's and the one added
            // afterwards), one access note, one plot measurement and one location.
            Assert.Equal(new[] { 1, 2, 1, 1, 1 }, new[] { "Site", "SiteVisit", "AccessNote", "PlotMeasurement", "Location" }.Select(Count));
            var readVisit = _repository.AllRecords(typeof(SiteVisit)).Cast<SiteVisit>().Single(v => v.Id == visit.Id);
            Assert.Equal(visit.Number, readVisit.Number);

            // As the domain repository does: a site's visits do not cascade, so the handler deletes them.
            var deleted = new List<string>();
            // Records each entity the store deletes, in order. When the Site is deleted, the
            // handler deletes the site's visits itself.
            _repository.Store.BeforeDelete += (sender, args) =>
            {
                deleted.Add(args.EntityName);
                if (args.EntityName == "Site")
                {
                    _repository.DeleteMany<SiteVisit>(((Site)args.Item).SiteVisits.Select(v => v.Id));
                }
            };
            _repository.DeleteOne<Site>(site.Id);

            // Trace: the Site is deleted first. The handler then deletes the first visit, which
            // takes its PlotMeasurement with it, and then the second visit. The site's AccessNote
            // follows last.
            Assert.Equal(new[] { "Site", "SiteVisit", "PlotMeasurement", "SiteVisit", "AccessNote" }, deleted);
            // The Location row survives because the site points to it, not the other way round.
            Assert.Equal(new[] { 0, 0, 0, 0, 1 }, new[] { "Site", "SiteVisit", "AccessNote", "PlotMeasurement", "Location" }.Select(Count));
        }

        [Fact]
        public void DeleteStatementTakesTheChildRowsWithIt()
        {
            var random = new Random(5);
            var treeMeasurement = Filled<TreeMeasurement>(random);
            treeMeasurement.TreeDamages.Add(Child<TreeDamage>(random, d => d.TreeMeasurementId = treeMeasurement.Id));
            _repository.Insert(treeMeasurement, true);

            // Only the TreeMeasurement row is deleted by id through the parameterized WHERE
            // provider. The TreeDamage row must go with it through the foreign key, which the next
            // line checks.
            _repository.ParameterizedNonQuery<ParameterizedWhereDeleteProvider>(new[] { treeMeasurement.Id.IdParameter() }, "TreeMeasurement");

            Assert.Equal(0, Count("TreeDamage"));
        }

        private int Count(string table)
        {
            // Reads the count from the first column of the first row and casts it straight to int.
            // Table names come only from this class's own literals.
            return (int)_repository.Store.Query($"SELECT COUNT(*) FROM {table}")[0][0];
        }

        /// <summary>
        /// Fills a new entity, then lets the caller set its parent key and, if wanted, its parent
        /// reference.
        /// </summary>
        private static T Child<T>(Random random, Action<T> parent) where T : new()
        {
            var child = Filled<T>(random);
            parent(child);
            return child;
        }

        private static T Filled<T>(Random random) where T : new()
        {
            return (T)Filled(typeof(T), random);
        }

        /// <summary>
        /// A new entity with a value in every field.
        /// </summary>
        private static object Filled(Type type, Random random)
        {
            var item = Activator.CreateInstance(type);
            foreach (var property in Fields(type))
            {
                // Single throws unless the property carries exactly one FieldAttribute.
                var field = (FieldAttribute)property.GetCustomAttributes(typeof(FieldAttribute), true).Single();
                // A nullable property is filled by its underlying type, so an int? field gets an
                // int.
                var valueType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                // A string field with a length from 1 to 3 gets "Y" so it fits its column; any
                // other string gets "text " plus a number. Floats are quarters, e.g. 401/4 =
                // 100.25, which float holds exactly. Dates use whole minutes, and an enum takes
                // its last value. Any other type throws NotSupportedException with the type's
                // name.
                object value =
                    valueType == typeof(string) ? (field.Length > 0 && field.Length < 4 ? "Y" : "text " + random.Next()) :
                    valueType == typeof(Guid) ? Guid.NewGuid() :
                    valueType == typeof(int) ? random.Next(1, 1000) :
                    valueType == typeof(float) ? random.Next(1, 1000) / 4f :
                    valueType == typeof(bool) ? true :
                    valueType == typeof(byte) ? (byte)random.Next(1, 255) :
                    valueType == typeof(DateTime) ? new DateTime(2020, 5, random.Next(1, 28), 10, 30, 0) :
                    valueType.IsEnum ? Enum.GetValues(valueType).Cast<object>().Last() :
                    throw new NotSupportedException(valueType.Name);
                property.SetValue(item, value);
            }
            return item;
        }

        private static IEnumerable<System.Reflection.PropertyInfo> Fields(Type type)
        {
            // Only public instance properties are considered, and an inherited FieldAttribute
            // counts because inherit is true.
            return type.GetProperties().Where(property => property.IsDefined(typeof(FieldAttribute), true));
        }

        private class TestRepository : BaseRepository
        {
            /// <summary>
            /// Only the database path and password are supplied. The other collaborators of the
            /// base repository are passed as null.
            /// </summary>
            public TestRepository(string path)
                : base(null, null, null, null, null, path, "password")
            {
            }

            /// <summary>
            /// Exposes the protected store so the tests can run raw queries and attach to
            /// BeforeDelete.
            /// </summary>
            public SqlCeDataStore Store => _Store;

            /// <summary>
            /// Hides the base Insert with new in order to make it callable from the tests.
            /// </summary>
            public new void Insert(object item, bool fillReferences) => base.Insert(item, fillReferences);

            public void DeleteOne<T>(Guid id) where T : new() => Delete<T>(id);

            public void DeleteMany<T>(IEnumerable<Guid> ids) where T : new() => Delete<T>(ids);

            /// <summary>
            /// SELECT * through the program's provider, each row read by the entity's Map.
            /// </summary>
            public IEnumerable<object> AllRecords(Type type)
            {
                // The entity type is known only at run time, so BaseRepository's non-public
                // generic Query taking a string[] is found by reflection. It is closed over the
                // entity type and the all-records provider, and Single throws unless exactly one
                // overload matches.
                var query = typeof(BaseRepository).GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Single(method => method.Name == "Query" && method.GetParameters().Length == 1 && method.GetParameters()[0].ParameterType == typeof(string[]))
                    .MakeGenericMethod(type, typeof(AllRecordsAllFieldsQp));
                // The single table name passed to the query is the entity type's own name.
                return ((IEnumerable)query.Invoke(this, new object[] { new[] { type.Name } })).Cast<object>();
            }
        }
    }
}
