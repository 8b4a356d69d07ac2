/*
 * Persists self-tracking domain objects into a SQL Server Compact database through one
 * SqlCeDataStore that the instance owns, and also passes select, fetch and schema calls straight
 * to that store. A save opens a transaction, chooses create, delete or update from the object's
 * tracking flags, and turns the object into per-table parameter sets through a
 * SelfTrackingMapping. Each table's SQL comes from a provider type and is run one statement per
 * table. The results are tallied against the table count to decide whether to commit or roll back.
 * After a commit, tracking is reset according to the Save variant and the shared domain metadata
 * timestamp is bumped and broadcast.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Core;
using SYDAFEN.Common.Data.CRUD.Create;
using SYDAFEN.Common.Data.CRUD.Delete;
using SYDAFEN.Common.Data.CRUD.Update;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.ORM;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.ORM.SQLStoreBase;

namespace SYDAFEN.Common.Data.Repository
{
    /// <summary>
    /// The constructor is protected, so only derived repositories create instances; each instance
    /// opens its own store for the given database file.
    /// </summary>
    public class BaseRepository : IBaseRepository, IDisposable
    {
        protected readonly IDataGlobal _DataGlobal;
        protected readonly IDbMetadataChange _DbMetadataChange;
        protected readonly IDomainMetadataRepository _DomainMetadataRepository;
        protected readonly IMapper _Mapper;
        protected readonly ISelfTrackingMappingProvider _SelfTrackingMappingProvider;
        /// <summary>
        /// Not readonly because disposal sets it to null; no member may be used after Dispose.
        /// </summary>
        protected SqlCeDataStore _Store;
        /// <summary>
        /// Set once the store has been released, so Dispose does its work at most once.
        /// </summary>
        private bool _disposed;

        protected BaseRepository(IDataGlobal dataGlobal, IDomainMetadataRepository domainMetadataRepository, IMapper mapper, ISelfTrackingMappingProvider selfTrackingMappingProvider, IDbMetadataChange dbMetadataChange, string dbPath, string password)
        {
            _Mapper = mapper;
            _SelfTrackingMappingProvider = selfTrackingMappingProvider;
            _DbMetadataChange = dbMetadataChange;
            _DataGlobal = dataGlobal;
            _DomainMetadataRepository = domainMetadataRepository;

            // The store starts in ManualContinuous connection mode; the ConnectionBehavior
            // property can change this later.
            _Store = new SqlCeDataStore(dbPath, password) { ConnectionBehavior = ConnectionBehavior.ManualContinuous };
        }

        private void CloseTheStore()
        {
            // The flag is set before the store is touched, so the store is disposed at most once
            // even when the store is already null.
            _disposed = true;

            if (_Store != null)
            {
                _Store.Dispose();
                _Store = null;
            }
        }

        /// <summary>
        /// Static, so it works on a database file by connection string without needing a repository
        /// instance.
        /// </summary>
        public static void Compact(string connectionString)
        {
            SqlCeDataStore.Compact(connectionString);
        }

        /// <summary>
        /// Returns false, not true, for an object that is not new, so callers must only pass new
        /// items here.
        /// </summary>
        public bool Create(ISelfTracking selfTracking, SelfTrackingMapping mapping, IDbTransaction transaction)
        {
            var saved = selfTracking.IsNew;

            if (saved)
            {
                saved = Create<CreateProvider>(selfTracking, mapping, transaction);
            }

            return saved;
        }

        public bool Create(ISelfTracking selfTracking, IDbTransaction transaction)
        {
            var saved = selfTracking.IsNew;

            if (saved)
            {
                saved = Create<CreateProvider>(selfTracking, SelfTrackingMapping(selfTracking), transaction);
            }

            return saved;
        }

        /// <summary>
        /// Success means every mapped table produced a count of exactly one. For example, an object
        /// mapped to two tables, each inserted with one row, gives count 2 == tableCount 2, so the
        /// result is true. A statement that affects no rows makes the sum fall short and returns
        /// false.
        /// </summary>
        public bool Create<TProvider>(ISelfTracking selfTracking, SelfTrackingMapping mapping, IDbTransaction transaction)
            where TProvider : IParameterizedSqlProvider, new()
        {
            var inserted = selfTracking.IsNew;

            if (inserted)
            {
                var count = 0;
                var tableCount = 0;
                // Builds one entry per mapped table, each with its parameters and
                // SqlOperationMode.
                IEnumerable<TableFieldInfo> tableFieldInfos = InsertTableFields(selfTracking, mapping);

                if (tableFieldInfos != null)
                {
                    tableCount = tableFieldInfos.Count();

                    // Tables run in ascending mapping.GetOrder value. ForEach runs every insert
                    // and adds each result to the tally.
                    tableFieldInfos.OrderBy(itf => mapping.GetOrder(itf.TableName)).ForEach(itf =>
                    {
                        count += Create<TProvider>(transaction, itf.Parameters,
                                                   itf.SqlOperationMode,
                                                   itf.TableName);
                    });
                }

                inserted = count == tableCount;
            }

            return inserted;
        }

        /// <summary>
        /// Returns the tally contribution for one table. With PrimaryKeyIdentity no SQL runs and 1
        /// is returned. With the default mode the insert always runs and its affected-row count is
        /// returned. With any other mode, the insert runs only when no row with the same Id exists;
        /// an existing row still counts as 1.
        /// </summary>
        private int Create<TProvider>(IDbTransaction transaction, IEnumerable<SqlCeParameter> parameters, SqlOperationMode sqlOperationMode, params String[] templateParameters)
            where TProvider : IParameterizedSqlProvider, new()
        {
            int id = sqlOperationMode == default(SqlOperationMode) ? 0 : 1;

            // Single throws unless exactly one parameter has the Id source column, so non-default
            // modes require an Id parameter in each table's set.
            if (sqlOperationMode != SqlOperationMode.PrimaryKeyIdentity && (sqlOperationMode == default(SqlOperationMode) || DoesNotExist(templateParameters[0], parameters.Single(parameter => parameter.SourceColumn == DataExtensions.IdName))))
                id = ParameterizedNonQuery<TProvider>(transaction, parameters, templateParameters);

            return id;
        }

        /// <summary>
        /// With PrimaryKeyIdentity this yields 1 without SQL. With IgnoreOnFailure it yields 1
        /// whether or not the delete succeeds, and any exception is swallowed. Otherwise it yields
        /// the affected-row count.
        /// </summary>
        public int Delete<TProvider>(IDbTransaction transaction, IEnumerable<SqlCeParameter> parameters, SqlOperationMode sqlOperationMode, params String[] templateParameters)
            where TProvider : IParameterizedSqlProvider, new()
        {
            int id = 0;

            if (sqlOperationMode == SqlOperationMode.PrimaryKeyIdentity)
                id = 1;
            else if (sqlOperationMode == SqlOperationMode.IgnoreOnFailure)
            {
                try
                {
                    // The value is assigned before the statement runs, so a failed delete under
                    // IgnoreOnFailure still counts as success.
                    id = 1;
                    ParameterizedNonQuery<TProvider>(transaction, parameters, templateParameters);
                }
                catch { }
            }
            else
                id = ParameterizedNonQuery<TProvider>(transaction, parameters, templateParameters);

            return id;
        }

        /// <summary>
        /// Runs outside any transaction, and its results differ from the transactional overload:
        /// PrimaryKeyIdentity gives 0, and IgnoreOnFailure gives the real row count, or 0 if an
        /// exception is swallowed.
        /// </summary>
        public int Delete<TProvider>(IEnumerable<SqlCeParameter> parameters, SqlOperationMode sqlOperationMode, params String[] templateParameters)
            where TProvider : IParameterizedSqlProvider, new()
        {
            int id = 0;

            if (sqlOperationMode != SqlOperationMode.PrimaryKeyIdentity)
            {
                if (sqlOperationMode == SqlOperationMode.IgnoreOnFailure)
                {
                    try
                    {
                        id = ParameterizedNonQuery<TProvider>(parameters, templateParameters);
                    }
                    catch { }
                }
                else
                    id = ParameterizedNonQuery<TProvider>(parameters, templateParameters);
            }

            return id;
        }

        /// <summary>
        /// Returns true for an object not flagged as deleted, so callers can invoke it
        /// unconditionally.
        /// </summary>
        public bool Delete(ISelfTracking selfTracking, SelfTrackingMapping mapping, IDbTransaction transaction)
        {
            var saved = true;

            if (selfTracking.IsDeleted)
            {
                saved = Delete<ParameterizedWhereDeleteProvider>(selfTracking, mapping, transaction);
            }

            return saved;
        }

        public bool Delete(ISelfTracking selfTracking, IDbTransaction transaction)
        {
            var saved = true;

            if (selfTracking.IsDeleted)
            {
                saved = Delete<ParameterizedWhereDeleteProvider>(selfTracking, SelfTrackingMapping(selfTracking), transaction);
            }

            return saved;
        }

        /// <summary>
        /// Uses the same tally rule as Create: success requires the sum of per-table results to
        /// equal the number of tables, run in mapping order inside the caller's transaction.
        /// </summary>
        public bool Delete<TProvider>(ISelfTracking selfTracking, SelfTrackingMapping mapping, IDbTransaction transaction)
            where TProvider : IParameterizedSqlProvider, new()
        {
            var saved = true;

            if (selfTracking.IsDeleted)
            {
                var count = 0;
                var tableCount = 0;

                var tableFieldInfos = DeleteTableFields(selfTracking, mapping);

                if (tableFieldInfos != null)
                {
                    tableCount = tableFieldInfos.Count();

                    tableFieldInfos.OrderBy(dtf => mapping.GetOrder(dtf.TableName)).ForEach(dtf =>
                    {
                        count += Delete<TProvider>(transaction, dtf.Parameters,
                                             dtf.SqlOperationMode,
                                             dtf.TableName);
                    });
                }

                saved = count == tableCount;
            }

            return saved;
        }

        public bool Delete(ISelfTracking selfTracking, SelfTrackingMapping mapping)
        {
            return Delete<ParameterizedWhereDeleteProvider>(selfTracking, mapping);
        }

        /// <summary>
        /// This path has no transaction, so each table's delete commits on its own and earlier
        /// deletes stay in place if a later one fails.
        /// </summary>
        public bool Delete<TProvider>(ISelfTracking selfTracking, SelfTrackingMapping mapping)
            where TProvider : IParameterizedSqlProvider, new()
        {
            var saved = true;

            if (selfTracking.IsDeleted)
            {
                var count = 0;
                var tableCount = 0;

                IEnumerable<TableFieldInfo> tableFieldInfos = DeleteTableFields(selfTracking, mapping);

                if (tableFieldInfos != null)
                {
                    // The delete modes come from the object's TrackingType. They are written into
                    // the mapping, which changes the mapping instance for later callers.
                    var sqlOperationModes = SYDAFEN.Common.Utility.Map.SelfTrackingMapping.GetDeleteModes(selfTracking.TrackingType);
                    mapping.SqlOperationModes = sqlOperationModes;
                    // Materialized so the mode assignments below persist. The lazy Select would
                    // otherwise build new TableFieldInfo objects on each enumeration and lose
                    // them.
                    tableFieldInfos = tableFieldInfos.ToArray();

                    tableFieldInfos.ForEach(dtf => dtf.SqlOperationMode = mapping.GetDeleteModes(dtf.TableName));

                    tableCount = tableFieldInfos.Count();

                    tableFieldInfos.OrderBy(dtf => mapping.GetOrder(dtf.TableName)).ForEach(dtf =>
                    {
                        count += Delete<TProvider>(dtf.Parameters, dtf.SqlOperationMode,
                                             dtf.TableName);
                    });
                }

                saved = count == tableCount;
            }

            return saved;
        }

        /// <summary>
        /// Deletes one row of T directly by key through the store, bypassing tracking and mapping.
        /// </summary>
        protected void Delete<T>(Guid primaryKey) where T : new()
        {
            _Store.Delete<T>(primaryKey);
        }

        protected void Delete<T>(IEnumerable<Guid> primaryKeys) where T : new()
        {
            _Store.Delete<T>(primaryKeys);
        }

        /// <summary>
        /// For a collection, deletes each item through the transactional Delete. The &amp;&amp;
        /// short-circuit stops further deletes after the first failure, though enumeration
        /// continues.
        /// </summary>
        private bool DeleteChild(ISelfTracking selfTracking, IDbTransaction transaction)
        {
            bool saved = true;

            if (selfTracking.IsDeleted)
            {
                if (selfTracking.IsCollection)
                {
                    IEnumerable collection = (IEnumerable)selfTracking;

                    collection.Enumerate(item =>
                    {
                        ISelfTracking selfTrackingItem = (ISelfTracking)item;
                        saved = saved && Delete(selfTrackingItem, transaction);
                    });
                }
                else
                {
                    saved = Delete(selfTracking, transaction);
                }
            }

            return saved;
        }

        /// <summary>
        /// Returns null for a non-ISelfTracking argument. Otherwise it yields one entry per table
        /// from GetDeleteInfo, wrapping that table's single parameter in a one-element array.
        /// </summary>
        private IEnumerable<TableFieldInfo> DeleteTableFields(object obj, SelfTrackingMapping mapping)
        {
            var selfTracking = obj as ISelfTracking;

            IEnumerable<TableFieldInfo> deleteFieldInfo = null;

            if(selfTracking != null){

                deleteFieldInfo = mapping.GetDeleteInfo(selfTracking).Select(trackingTable => new TableFieldInfo(trackingTable.Key.Name, trackingTable.Value.SqlOperationMode, new[] { trackingTable.Value }));
            }

            return deleteFieldInfo;
        }

        /// <summary>
        /// The disposing argument is not consulted; the store is released on the first call only.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                CloseTheStore();
            }
        }

        /// <summary>
        /// Only the Id value is a parameter; the table name is formatted into the SQL text. The
        /// first cell of the single COUNT row is read, so a count of 0 means the row is absent and
        /// returns true.
        /// </summary>
        private bool DoesNotExist(String tableName, SqlCeParameter sqlCeParameter)
        {
            var parameter = new SqlCeParameter[] { sqlCeParameter };

            var rows = _Store.Query(String.Format("SELECT COUNT({0}) FROM {1} WHERE {0} = {2}", DataExtensions.IdName, tableName, DataExtensions.IdParameterName), parameter);

            return ((int)rows[0][0]) == 0;
        }

        /// <summary>
        /// Paging, sorting, filtering and reference filling are all delegated to the store.
        /// </summary>
        public IEnumerable<T> Fetch<T>(Int32 fetchCount, Int32 firstRowOffset, String sortField, FieldSearchOrder sortOrder, FilterCondition filter, Boolean fillReferences, Boolean fillTree) where T : new()
        {
            return _Store.Fetch<T>(fetchCount, firstRowOffset, sortField, sortOrder, filter, fillReferences, fillTree);
        }

        protected virtual void Insert(Object item, Boolean fillReferences)
        {
            _Store.Insert(item, fillReferences);
        }

        /// <summary>
        /// Returns null for a non-ISelfTracking argument. Each table's operation mode is taken from
        /// its first parameter entry, so an empty entry would make First throw.
        /// </summary>
        private IEnumerable<TableFieldInfo> InsertTableFields(object obj, SelfTrackingMapping mapping)
        {
            var selfTracking = obj as ISelfTracking;

            IEnumerable<TableFieldInfo> insertFieldInfo = null;

            if (selfTracking != null)
            {
                insertFieldInfo = mapping.GetInsertInfo(selfTracking).Select(trackingTable => new TableFieldInfo(trackingTable.Key.Name, trackingTable.Value.First().SqlOperationMode, trackingTable.Value));
            }

            return insertFieldInfo;
        }

        /// <summary>
        /// A new provider is built for each call. It generates the SQL text from the parameters and
        /// template values, such as the table name. The store's returned count feeds the create,
        /// update and delete tallies.
        /// </summary>
        public int ParameterizedNonQuery<TProvider>(IDbTransaction transaction, IEnumerable<SqlCeParameter> parameters, params string[] templateParameters)
            where TProvider : IParameterizedSqlProvider, new()
        {
            TProvider provider = new TProvider();
            string sql = provider.Sql(parameters, templateParameters);
            var result = _Store.NonQuery(transaction, sql, parameters);

            return result;
        }

        /// <summary>
        /// Same as the transactional overload, but the store runs the statement outside any caller
        /// transaction.
        /// </summary>
        public int ParameterizedNonQuery<TProvider>(IEnumerable<SqlCeParameter> parameters, params string[] templateParameters) where TProvider : IParameterizedSqlProvider, new()
        {
            TProvider provider = new TProvider();
            var result = _Store.NonQuery(provider.Sql(parameters, templateParameters), parameters);

            return result;
        }

        /// <summary>
        /// Each returned record becomes a new TModel filled by its own Map method. ToList runs the
        /// mapping immediately, before the method returns.
        /// </summary>
        protected IEnumerable<TModel> ParameterQualifiedQuery<TModel, TProvider>(IEnumerable<SqlCeParameter> parameters, params String[] queryTemplateParameters)
            where TModel : IQueryModel, new()
            where TProvider : IParameterizedSqlProvider, new()
        {
            var provider = new TProvider();
            var records = _Store.Query(provider.Sql(parameters, queryTemplateParameters), parameters);
            var list = records.Select(record => { var model = new TModel(); model.Map(record); return model; }).ToList();

            return list;
        }

        protected IList<TModel> Query<TModel, TProvider>(params String[] queryTemplateParameters)
            where TModel : class, IQueryModel, new()
            where TProvider : ISqlProvider, new()
        {
            // Passes null parameters, for SQL that needs only template values.
            var list = Query<TModel, TProvider>(null, queryTemplateParameters).ToList();

            return list;
        }

        /// <summary>
        /// The SQL is built from template values alone; the parameters go only to the store for
        /// execution.
        /// </summary>
        protected IList<TModel> Query<TModel, TProvider>(IEnumerable<SqlCeParameter> parameters, params String[] queryTemplateParameters)
            where TModel : class, IQueryModel, new()
            where TProvider : ISqlProvider, new()
        {
            var provider = new TProvider();
            var sql = provider.Sql(queryTemplateParameters);
            var records = _Store.Query(sql, parameters);
            var list = records.Select(record => { var model = new TModel(); model.Map(record); return model; }).ToList();

            return list;
        }

        protected IList<TModel> Query<TModel, TProvider>(IEnumerable<SqlCeParameter> parameters)
            where TModel : class, IQueryModel, new()
            where TProvider : ISqlProvider, new()
        {
            // Template parameters are null here, so the provider must build its SQL without
            // template values.
            var list = Query<TModel, TProvider>(parameters, null).ToList();

            return list;
        }

        protected virtual void RemoveRelationships()
        {
            // Drops foreign keys on every table name the store currently reports.
            TypeNames.ForEach(RemoveRelationships);
        }

        protected virtual void RemoveRelationships(String entityName)
        {
            _Store.DropForeignKeys(entityName);
        }

        protected virtual void RemoveType(String typeName)
        {
            _Store.DropTable(typeName);
        }

        /// <summary>
        /// A temporary store is created only to obtain its connection string. It is disposed before
        /// Repair runs, so it holds no open connection to the file during the repair.
        /// </summary>
        public static void Repair(string databasePath, string password, RepairOption repairOption)
        {
            var store = new SqlCeDataStore(databasePath, password) { UseCommandCache = false, ConnectionBehavior = ConnectionBehavior.ManualContinuous };
            var connectionString = store.ConnectionString;
            store.Dispose();

            SqlCeDataStore.Repair(connectionString, repairOption);
        }

        /// <summary>
        /// A null object, or one whose MustSave is false, returns true without opening a
        /// transaction. Otherwise exactly one action is chosen in priority order: new, then
        /// deleted, then updated fields; an object with none of these counts as saved.
        /// </summary>
        public bool SaveInternal(ISelfTracking selfTracking, bool? doReset)
        {
            var saved = selfTracking == null || !selfTracking.MustSave;

            if (!saved)
            {
                IDbTransaction transaction = _Store.BeginTransaction();

                try
                {
                    // The delete branch resolves the mapping again from the runtime type, while
                    // create and update use the mapping resolved here.
                    saved = selfTracking.IsNew ? Create(selfTracking, SelfTrackingMapping(selfTracking), transaction) :
                            selfTracking.IsDeleted ? Delete(selfTracking, transaction) :
                            selfTracking.HasUpdatedFields ? Update(selfTracking, SelfTrackingMapping(selfTracking), transaction) :
                            true;
                }
                finally
                {
                    // If an exception escapes the try, saved keeps its initial false, so the
                    // transaction is rolled back and the exception still propagates after cleanup.
                    if (saved)
                    {
                        transaction.Commit();

                        // A doReset of true resets all tracking, false leaves tracking untouched,
                        // and null resets only this object's own tracking.
                        if (doReset.HasValue)
                        {
                            if (doReset.Value)
                            {
                                selfTracking.ResetTracking();
                            }
                        }
                        else
                        {
                            selfTracking.ResetTrackingForMe();
                        }

                        // The metadata timestamp is bumped only after a successful commit.
                        SetDatabaseMetadata();
                    }
                    else if (!saved)
                    {
                        transaction.Rollback();
                    }

                    // The connection is handed back to the store before the transaction is
                    // disposed.
                    _Store.DoneWithConnection(transaction.Connection, false);

                    transaction.Dispose();
                }
            }

            return saved;
        }

        /// <summary>
        /// The mapping comes from the declared item type T, not each item's runtime type. Deletes
        /// run first, then creates, then updates, all in one transaction.
        /// </summary>
        public bool SaveInternal<T>(ISelfTrackingCollection<T> selfTrackingCollection, bool? doReset) where T : ISelfTracking
        {
            var saved = selfTrackingCollection == null || !selfTrackingCollection.MustSave;

            if (!saved)
            {
                // The result is reset to true so the && chain below can record the first failure.
                saved = true;
                var mapping = SelfTrackingMapping(typeof(T));

                IDbTransaction transaction = _Store.BeginTransaction();

                try
                {
                    // Once saved becomes false, && skips the remaining calls, but the ForEach
                    // loops still walk every item.
                    selfTrackingCollection.Deleted.ForEach(deleted => saved = saved && Delete(deleted, mapping, transaction));
                    // Create returns false for an item that is not new, so any such item in
                    // Created fails the whole save.
                    selfTrackingCollection.Created.ForEach(created => saved = saved && Create(created, mapping, transaction));
                    selfTrackingCollection.Updated.ForEach(updated => saved = saved && Update(updated, mapping, transaction));
                }
                catch (Exception e)
                {
                    // Marks the save as failed so the finally block rolls back, then rethrows
                    // after logging the message.
                    saved = false;
                    Log.Debug(e.Message);
                    throw;
                }
                finally
                {
                    if (saved)
                    {
                        ((SqlCeTransaction)transaction).Commit(CommitMode.Immediate);

                        if (doReset.HasValue)
                        {
                            if (doReset.Value)
                            {
                                selfTrackingCollection.ResetTracking();
                            }

                            // Metadata is bumped only when doReset has a value, so the null
                            // (SaveResetOnlyMe) path commits without resetting tracking or
                            // touching metadata.
                            SetDatabaseMetadata();
                        }
                    }
                    else
                    {
                        transaction.Rollback();
                    }

                    _Store.DoneWithConnection(transaction.Connection, false);

                    transaction.Dispose();
                }
            }

            return saved;
        }

        protected virtual IEnumerable<T> Select<T>(bool fillReferences) where T : new()
        {
            // ToList materializes the rows before returning, so callers get a finished list rather
            // than a deferred sequence.
            return _Store.Select<T>(fillReferences).ToList();
        }

        protected virtual IEnumerable<T> Select<T>() where T : new()
        {
            return _Store.Select<T>().ToList();
        }

        protected virtual IEnumerable<T> Select<T>(String fieldName, Object foreignKey) where T : new()
        {
            return _Store.Select<T>(fieldName, foreignKey).ToList();
        }

        protected virtual T SelectWithIncludes<T>(Object primaryKey, params String[] includes) where T : new()
        {
            return _Store.SelectWithIncludes<T>(primaryKey, includes);
        }

        /// <summary>
        /// Looks up the mapping for the exact type in the provider's dictionary. It returns null
        /// when the type is missing, and callers that use the mapping then fail on it.
        /// </summary>
        private SelfTrackingMapping SelfTrackingMapping(Type selfTrackingType)
        {
            IDictionary<Type, SelfTrackingMapping> mappings;

            mappings = _SelfTrackingMappingProvider.Mappings(selfTrackingType);

            SelfTrackingMapping mapping = mappings.ContainsKey(selfTrackingType) ? mappings[selfTrackingType] : null;

            return mapping;
        }

        private SelfTrackingMapping SelfTrackingMapping(ISelfTracking selfTracking)
        {
            SelfTrackingMapping mapping = SelfTrackingMapping(selfTracking.GetType());
            return mapping;
        }

        /// <summary>
        /// Stamps the shared domain metadata with the current UTC time, saves it through the
        /// metadata repository, then raises the change notification. It does nothing when no
        /// metadata is loaded.
        /// </summary>
        public void SetDatabaseMetadata()
        {
            DomainMetadata domainMetadata = _DataGlobal.DomainMetadata;

            if (domainMetadata != null)
            {
                domainMetadata.LastModifiedTime = DateTime.UtcNow;
                _DomainMetadataRepository.Save();
                _DbMetadataChange.Modified(domainMetadata);
            }
        }

        /// <summary>
        /// Runs the same store call as Compact.
        /// </summary>
        public static void Shrink(string connectionString)
        {
            SqlCeDataStore.Compact(connectionString);
        }

        public bool Update(ISelfTracking selfTracking, SelfTrackingMapping mapping, IDbTransaction transaction)
        {
            return Update<SelfTrackingUpdateProvider>(selfTracking, mapping, transaction);
        }

        public bool Update(ISelfTracking selfTracking, IDbTransaction transaction)
        {
            return Update<SelfTrackingUpdateProvider>(selfTracking, SelfTrackingMapping(selfTracking), transaction);
        }

        /// <summary>
        /// Unlike create and delete, the tables are not sorted by mapping order. Success again
        /// requires each table's update result to sum to the table count. When nothing was updated
        /// the entry list is null, so 0 == 0 returns true.
        /// </summary>
        public bool Update<TProvider>(ISelfTracking selfTracking, SelfTrackingMapping mapping, IDbTransaction transaction)
            where TProvider : IParameterizedSqlProvider, new()
        {
            var count = 0;
            var tableCount = 0;

            IEnumerable<TableFieldInfo> tableFieldInfos = UpdateTableFields(mapping, selfTracking);

            if (tableFieldInfos != null)
            {
                // Reuses an existing array, or materializes once, so the lazy sequence is not
                // enumerated twice.
                var fieldInfos = tableFieldInfos as TableFieldInfo[] ?? tableFieldInfos.ToArray();
                tableCount = fieldInfos.Count();

                fieldInfos.ForEach(
                    utf => count += Update<TProvider>(transaction, utf.Parameters, utf.TableName));
            }

            return count == tableCount;
        }

        public int Update<TProvider>(IEnumerable<SqlCeParameter> parameters, params string[] templateParameters)
            where TProvider : IParameterizedSqlProvider, new()
        {
            var result = ParameterizedNonQuery<TProvider>(parameters, templateParameters);

            return result;
        }

        public int Update<TProvider>(IDbTransaction transaction, IEnumerable<SqlCeParameter> parameters, params string[] templateParameters)
            where TProvider : IParameterizedSqlProvider, new()
        {
            var result = ParameterizedNonQuery<TProvider>(transaction, parameters, templateParameters);

            return result;
        }

        /// <summary>
        /// Uses IdUpdateProvider outside any transaction and returns the affected-row count.
        /// </summary>
        protected int Update(IEnumerable<SqlCeParameter> parameters, params string[] templateParameters)
        {
            var result = Update<IdUpdateProvider>(parameters, templateParameters);

            return result;
        }

        /// <summary>
        /// Returns null when no updated fields are recorded. Otherwise it yields one entry per
        /// table from GetUpdateInfo.
        /// </summary>
        private static IEnumerable<TableFieldInfo> UpdateTableFields(SelfTrackingMapping mapping, ISelfTracking selfTracking)
        {
            IEnumerable<TableFieldInfo> updateFieldInfo = null;

            if (selfTracking != null && selfTracking.UpdatedFields != null)
            {
                updateFieldInfo = mapping.GetUpdateInfo(selfTracking).Select(trackingTable => new TableFieldInfo(trackingTable.Key.Name, trackingTable.Value));
            }

            return updateFieldInfo;
        }

        public virtual void AddRelationships()
        {
            // Adds foreign keys for every entity type registered with the store.
            _Store.Entities.ForEach(entity => AddRelationships(entity.EntityType));
        }

        public virtual void AddRelationships<T>() where T : class
        {
            AddRelationships(typeof(T));
        }

        public virtual void AddRelationships(Type entityType)
        {
            _Store.AddForeignKeys(entityType);
        }

        public virtual void AddType(Type entityType)
        {
            _Store.AddType(entityType);
        }

        /// <summary>
        /// Foreign keys are dropped before truncation so references between tables cannot block it.
        /// They are re-added afterwards from the registered entities.
        /// </summary>
        public virtual void Clear()
        {
            RemoveRelationships();
            _Store.GetTableNames().ForEach(ClearType);
            AddRelationships();
        }

        public virtual void ClearType(String typeName)
        {
            _Store.TruncateTable(typeName);
        }

        public ConnectionBehavior ConnectionBehavior
        {
            // Lets callers change how the store manages its connection after construction.
            get { return _Store.ConnectionBehavior; }
            set { _Store.ConnectionBehavior = value; }
        }

        public String ConnectionString
        {
            get { return _Store.ConnectionString; }
        }

        public virtual string DatabasePath
        {
            get { return _Store.FileName; }
        }

        /// <summary>
        /// Goes through the non-transactional delete path, so each table's statement stands alone.
        /// </summary>
        public bool Delete(ISelfTracking selfTracking)
        {
            bool saved = Delete(selfTracking, SelfTrackingMapping(selfTracking));
            return saved;
        }

        /// <summary>
        /// Standard dispose pattern; suppressing finalization is harmless even though no finalizer
        /// is declared here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void RemoveTypes()
        {
            // Relationships are removed first so each table can then be dropped regardless of
            // references between them.
            RemoveRelationships();
            TypeNames.ForEach(RemoveType);
        }

        /// <summary>
        /// Save resets all tracking after a commit, SaveNoReset keeps it, and SaveResetOnlyMe
        /// resets only the object's own tracking. Each maps to doReset of true, false or null.
        /// </summary>
        public bool Save(ISelfTracking selfTracking)
        {
            return SaveInternal(selfTracking, true);
        }

        public bool Save<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking
        {
            return SaveInternal(selfTrackingCollection, true);
        }

        public bool SaveNoReset(ISelfTracking selfTracking)
        {
            return SaveInternal(selfTracking, false);
        }

        public bool SaveNoReset<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking
        {
            return SaveInternal(selfTrackingCollection, false);
        }

        public bool SaveResetOnlyMe(ISelfTracking selfTracking)
        {
            return SaveInternal(selfTracking, null);
        }

        public bool SaveResetOnlyMe<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking
        {
            return SaveInternal(selfTrackingCollection, null);
        }

        /// <summary>
        /// Loads T together with the named reference fields through the store.
        /// </summary>
        public virtual IEnumerable<T> SelectGraph<T>(params String[] referenceFieldNames) where T : new()
        {
            return _Store.SelectGraph<T>(referenceFieldNames);
        }

        public virtual IEnumerable<String> TypeNames
        {
            // Queries the store on every access, so the result reflects tables added or dropped
            // since the last read.
            get { return _Store.GetTableNames(); }
        }

        /// <summary>
        /// Inserts or updates the item through the store, bypassing self-tracking.
        /// </summary>
        public virtual void Upsert(Object item, Boolean fillReferences)
        {
            _Store.Upsert(item, fillReferences);
        }

    }
}
