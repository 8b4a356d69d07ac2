/*
 * Persists self-tracking domain objects into a SQL Server Compact database, opened from a path and
 * password, through one SqlCeDataStore that the repository holds until it is disposed. The save
 * methods open a transaction and choose create, delete or update from the object's tracking flags.
 * Each of these asks the SelfTrackingMapping for per-table field groups, turns each group into one
 * parameterized statement built by a provider type, and compares the summed result against the
 * number of tables. A save commits only when those totals match, then resets tracking as requested
 * and stamps and announces the domain metadata change. Selects, schema changes, compaction and
 * repair are passed straight through to the store.
 */
#region Using Directives

using SYDAFEN.Common.Data.CRUD.Core;
using SYDAFEN.Common.Data.CRUD.Create;
using SYDAFEN.Common.Data.CRUD.Delete;
using SYDAFEN.Common.Data.CRUD.Update;

using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange;
using SYDAFEN.Common.Domain.Metadata.Site;

using SYDAFEN.Common.ORM;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.ORM.SQLStoreBase;

using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Data.SqlServerCe;

#endregion Using Directives

namespace SYDAFEN.Common.Data.Repository
{
	/// <summary>
	/// Subclasses supply the database path and password through the protected constructor. Every
	/// data member reads _Store, so nothing here works after Dispose.
	/// </summary>
	public class BaseRepository : IBaseRepository, IDisposable
	{
		#region Protected Fields

		protected readonly IDataGlobal _DataGlobal;
		protected readonly IDbMetadataChange _DbMetadataChange;
		protected readonly IDomainMetadataRepository _DomainMetadataRepository;
		protected readonly IMapper _Mapper;
		protected readonly ISelfTrackingMappingProvider _SelfTrackingMappingProvider;

		/// <summary>
		/// Not readonly because CloseTheStore sets it to null. Any later call that dereferences it
		/// throws NullReferenceException.
		/// </summary>
		protected SqlCeDataStore _Store;

		#endregion Protected Fields

		#region Private Fields

		/// <summary>
		/// Set by CloseTheStore so that repeated Dispose calls close the store only once.
		/// </summary>
		private bool _disposed;

		#endregion Private Fields

		#region Protected Constructors

		protected BaseRepository(
			IDataGlobal dataGlobal,
			IDomainMetadataRepository domainMetadataRepository,
			IMapper mapper,
			ISelfTrackingMappingProvider selfTrackingMappingProvider,
			IDbMetadataChange dbMetadataChange,
			string dbPath,
			string password
		)
		{
			_Mapper = mapper;
			_SelfTrackingMappingProvider = selfTrackingMappingProvider;
			_DbMetadataChange = dbMetadataChange;
			_DataGlobal = dataGlobal;
			_DomainMetadataRepository = domainMetadataRepository;
			// SingleCachedConnection keeps one connection for the store. SaveInternal hands the
			// transaction's connection back with DoneWithConnection when it finishes.
			_Store = new SqlCeDataStore(dbPath, password) { ConnectionBehavior = ConnectionBehavior.SingleCachedConnection };
		}

		#endregion Protected Constructors

		#region Private Methods

		/// <summary>
		/// Marks the instance disposed before releasing the store, so a second call finds _disposed
		/// set and does nothing.
		/// </summary>
		private void CloseTheStore()
		{
			_disposed = true;
			if (_Store != null)
			{
				_Store.Dispose();
				_Store = null;
			}
		}

		#endregion Private Methods

		#region Public Methods

		public static void Compact(string connectionString)
		{
			SqlCeDataStore.Compact(connectionString);
		}

		public bool Create(ISelfTracking selfTracking, SelfTrackingMapping mapping, IDbTransaction transaction)
		{
			// A tracked object that is not new returns false here, because IsNew is returned as it
			// stands.
			if (selfTracking.IsNew)
			{
				return Create<CreateProvider>(selfTracking, mapping, transaction);
			}

			return selfTracking.IsNew;
		}

		public bool Create(ISelfTracking selfTracking, IDbTransaction transaction)
		{
			if (selfTracking.IsNew)
			{
				return Create<CreateProvider>(selfTracking, SelfTrackingMapping(selfTracking), transaction);
			}

			return selfTracking.IsNew;
		}

		public bool Create<TProvider>(ISelfTracking selfTracking, SelfTrackingMapping mapping, IDbTransaction transaction)
			where TProvider : IParameterizedSqlProvider, new()
		{
			if (selfTracking.IsNew)
			{
				int count = 0;
				int expected = 0;
				var tables = InsertTableFields(selfTracking, mapping);
				if (tables != null)
				{
					expected = tables.Count();
					// Tables run in the mapping's order, which matters where one table's row must
					// exist before another's is inserted. Example: three tables each inserting one
					// row give count 3 against expected 3, so the result is true. If one Required
					// insert affects 0 rows, count is 2 and the whole create reports false.
					tables.OrderBy(itf => mapping.GetOrder(itf.TableName)).ForEach(itf =>
					{
						count += Create<TProvider>(transaction, itf.Parameters, itf.SqlOperationMode, itf.TableName);
					});
				}
				// When the mapping yields no table groups, tables is null and 0 equals 0, so the
				// create counts as successful.
				return count == expected;
			}

			return selfTracking.IsNew;
		}

		/// <summary>
		/// Returns the count that the caller adds toward its expected total. Never counts as
		/// 1 without running anything. Required always runs the statement and counts the rows
		/// it affects. Any other mode runs only when no row with the same id exists, and counts 1
		/// when it is skipped, so a row that is already present does not fail the save. In that
		/// last case the parameters must contain exactly one id parameter, or Single throws.
		/// </summary>
		private int Create<TProvider>(IDbTransaction transaction, IEnumerable<SqlCeParameter> parameters,
			SqlOperationMode sqlOperationMode, params string[] templateParameters)
			where TProvider : IParameterizedSqlProvider, new()
		{
			var count = sqlOperationMode == SqlOperationMode.Required ? 0 : 1;
			if (sqlOperationMode != SqlOperationMode.Never)
			{
				// The first template parameter is used both as the table name for the existence
				// check and as the provider's template argument.
				if (sqlOperationMode == SqlOperationMode.Required
				    || DoesNotExist(templateParameters[0],
					    parameters.Single(parameter => parameter.SourceColumn == DataExtensions.IdName)))
				{
					count = ParameterizedNonQuery<TProvider>(transaction, parameters, templateParameters);
				}
			}

			return count;
		}

		/// <summary>
		/// Never counts 1 without running anything. Try also counts
		/// 1 but still runs the statement and swallows any error, so a missing optional row never
		/// fails the save.
		/// </summary>
		public int Delete<TProvider>(IDbTransaction transaction, IEnumerable<SqlCeParameter> parameters, SqlOperationMode sqlOperationMode, params string[] templateParameters)
			where TProvider : IParameterizedSqlProvider, new()
		{
			var count = 0;
			if (sqlOperationMode == SqlOperationMode.Never)
			{
				count = 1;
			}
			else if (sqlOperationMode == SqlOperationMode.Try)
			{
				try
				{
					count = 1;
					ParameterizedNonQuery<TProvider>(transaction, parameters, templateParameters);
				}
				catch
				{
				}
			}
			else
			{
				count = ParameterizedNonQuery<TProvider>(transaction, parameters, templateParameters);
			}

			return count;
		}

		/// <summary>
		/// Without a transaction, the Try mode counts 0 when the statement throws, which
		/// makes the caller's count fall short of expected.
		/// </summary>
		public int Delete<TProvider>(IEnumerable<SqlCeParameter> parameters, SqlOperationMode sqlOperationMode, params string[] templateParameters)
			where TProvider : IParameterizedSqlProvider, new()
		{
			var count = 0;
			if (sqlOperationMode != SqlOperationMode.Never)
			{
				if (sqlOperationMode == SqlOperationMode.Try)
				{
					try
					{
						count = ParameterizedNonQuery<TProvider>(parameters, templateParameters);
					}
					catch
					{
					}
				}
				else
				{
					count = ParameterizedNonQuery<TProvider>(parameters, templateParameters);
				}
			}

			return count;
		}

		public bool Delete(ISelfTracking selfTracking, SelfTrackingMapping mapping, IDbTransaction transaction)
		{
			// Unlike Create, an object that is not marked deleted reports success, so it does not
			// fail a combined save.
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

		public bool Delete<TProvider>(ISelfTracking selfTracking, SelfTrackingMapping mapping, IDbTransaction transaction)
			where TProvider : IParameterizedSqlProvider, new()
		{
			bool saved = true;
			if (selfTracking.IsDeleted)
			{
				int count = 0;
				int expected = 0;
				var tables = DeleteTableFields(selfTracking, mapping);
				if (tables != null)
				{
					expected = tables.Count();
					// Runs inside the caller's transaction in mapping order. A Try table adds 1
					// even when its statement fails, so only Required-style tables can make the
					// totals differ.
					tables.OrderBy(dtf => mapping.GetOrder(dtf.TableName)).ForEach(
						dtf => { count += Delete<TProvider>(transaction, dtf.Parameters, dtf.SqlOperationMode, dtf.TableName); });
				}
				saved = count == expected;
			}
			return saved;
		}

		public bool Delete(ISelfTracking selfTracking, SelfTrackingMapping mapping)
		{
			return Delete<ParameterizedWhereDeleteProvider>(selfTracking, mapping);
		}

		public bool Delete<TProvider>(ISelfTracking selfTracking, SelfTrackingMapping mapping)
			where TProvider : IParameterizedSqlProvider, new()
		{
			bool saved = true;

			if (selfTracking.IsDeleted)
			{
				int count = 0;
				var tables = DeleteTableFields(selfTracking, mapping);
				int expected = 0;
				if (tables != null)
				{
					// Replaces the modes on the mapping object passed in, so the delete modes for
					// this tracking type stay on that mapping for later callers.
					mapping.SqlOperationModes = SYDAFEN.Common.Utility.Map.SelfTrackingMapping.GetDeleteModes(selfTracking.TrackingType);
					// Materialized because the Select behind DeleteTableFields is lazy.
					// Enumerating it again would build fresh TableFieldInfo objects and drop the
					// modes assigned on the next line.
					tables = tables.ToArray();

					tables.ForEach(dtf => { dtf.SqlOperationMode = mapping.GetDeleteModes(dtf.TableName); });
					expected = tables.Count();
					// Unlike the transactional overload, each statement here runs on its own, with
					// no transaction around the group.
					tables.OrderBy(dtf => mapping.GetOrder(dtf.TableName)).ForEach(
						dtf => { count += Delete<TProvider>(dtf.Parameters, dtf.SqlOperationMode, dtf.TableName); });
				}

				saved = count == expected;
			}

			return saved;
		}

		protected void Delete<T>(Guid primaryKey) where T : new()
		{
			_Store.Delete<T>(primaryKey);
		}

		protected void Delete<T>(IEnumerable<Guid> primaryKeys) where T : new()
		{
			_Store.Delete<T>(primaryKeys);
		}

		private bool DeleteChild(ISelfTracking selfTracking, IDbTransaction transaction)
		{
			var saved = true;

			if (selfTracking.IsDeleted)
			{
				// For a collection, the && short-circuit means that after the first child fails,
				// the remaining children are not deleted. The method still reports false.
				if (selfTracking.IsCollection)
				{
					((IEnumerable)selfTracking).Enumerate(
						item =>
						{
							var child = (ISelfTracking)item;
							saved = saved && Delete(child, transaction);
						});
				}
				else
				{
					saved = Delete(selfTracking, transaction);
				}
			}

			return saved;
		}

		private IEnumerable<TableFieldInfo> DeleteTableFields(object obj, SelfTrackingMapping mapping)
		{
			var selfTracking = obj as ISelfTracking;
			IEnumerable<TableFieldInfo> deleteFieldInfo = null;
			if (selfTracking != null)
			{
				// Each table gets exactly one tracking field, and that field's own operation mode
				// becomes the table's mode.
				deleteFieldInfo = mapping.GetDeleteInfo(selfTracking).Select(
					trackingTable => new TableFieldInfo(trackingTable.Key.Name, trackingTable.Value.SqlOperationMode, new TrackingField[] { trackingTable.Value } ));
			}

			return deleteFieldInfo;
		}

		protected virtual void Dispose(bool disposing)
		{
			// Both a direct Dispose and a subclass override calling base close the store the same
			// way, and only once.
			if (!_disposed)
			{
				CloseTheStore();
			}
		}

		private bool DoesNotExist(string tableName, SqlCeParameter sqlCeParameter)
		{
			// The table name is placed into the SQL text, while the id value is bound through the
			// single parameter named by IdParameterName. COUNT returns one row with one column, so
			// the first cell holds the count.
			var rows = _Store.Query(
					$"SELECT COUNT({DataExtensions.IdName}) FROM {tableName} WHERE {DataExtensions.IdName} = {DataExtensions.IdParameterName}",
					new[] { sqlCeParameter });
			return (int)rows[0][0] == 0;
		}

		public IEnumerable<T> Fetch<T>(int fetchCount, int firstRowOffset, string sortField,
			FieldSearchOrder sortOrder, FilterCondition filter, bool fillReferences, bool fillTree)
			where T : new()
		{
			return _Store.Fetch<T>(fetchCount, firstRowOffset, sortField, sortOrder, filter, fillReferences, fillTree);
		}

		protected virtual void Insert(object item, bool fillReferences)
		{
			_Store.Insert(item, fillReferences);
		}

		private IEnumerable<TableFieldInfo> InsertTableFields(object obj, SelfTrackingMapping mapping)
		{
			var selfTracking = obj as ISelfTracking;
			IEnumerable<TableFieldInfo> insertFieldInfo = null;
			if (selfTracking != null)
			{
				// The table's operation mode is taken from its first field, so a table whose field
				// list is empty would throw on First.
				insertFieldInfo = mapping.GetInsertInfo(selfTracking).Select(trackingTable =>
					new TableFieldInfo(trackingTable.Key.Name, trackingTable.Value.First().SqlOperationMode,
						trackingTable.Value));
			}

			return insertFieldInfo;
		}

		/// <summary>
		/// The provider builds the SQL text from the same parameters that are then bound to it. The
		/// result is the store's affected-row count, which the Create, Delete and Update totals add
		/// up.
		/// </summary>
		public int ParameterizedNonQuery<TProvider>(IDbTransaction transaction, IEnumerable<SqlCeParameter> parameters,
			params string[] templateParameters)
			where TProvider : IParameterizedSqlProvider, new()
		{
			var provider = new TProvider();
			var sql = provider.Sql(parameters, templateParameters);
			return _Store.NonQuery(transaction, sql, parameters);
		}

		public int ParameterizedNonQuery<TProvider>(IEnumerable<SqlCeParameter> parameters, params string[] templateParameters)
			where TProvider : IParameterizedSqlProvider, new()
		{
			var provider = new TProvider();
			return _Store.NonQuery(provider.Sql(parameters, templateParameters), parameters);
		}

		protected IEnumerable<TModel> ParameterQualifiedQuery<TModel, TProvider>(IEnumerable<SqlCeParameter> parameters,
			params string[] queryTemplateParameters)
			where TModel : IQueryModel, new()
			where TProvider : IParameterizedSqlProvider, new()
		{
			var provider = new TProvider();
			var sql = provider.Sql(parameters, queryTemplateParameters);

			//grab result set and IQM'itize
			return _Store.Query(sql, parameters).Select(record =>
			{
				var model = new TModel();
				model.Map(record);
				return model;
			})
				.ToList();
		}

		protected IList<TModel> Query<TModel, TProvider>(params string[] arrayOf)
			where TModel : class, IQueryModel, new()
			where TProvider : ISqlProvider, new()
		{
			return Query<TModel, TProvider>(null, arrayOf).ToList();
		}

		protected IList<TModel> Query<TModel, TProvider>(IEnumerable<SqlCeParameter> sqlParameterCollection,
			params string[] arrayOf)
			where TModel : class, IQueryModel, new()
			where TProvider : ISqlProvider, new()
		{
			var provider = new TProvider();
			var sql = provider.Sql(arrayOf);

			return _Store.Query(sql, sqlParameterCollection).Select(record =>
			{
				var model = new TModel();
				model.Map(record);
				return model;
			})
				.ToList();
		}

		protected IList<TModel> Query<TModel, TProvider>(IEnumerable<SqlCeParameter> parameters)
			where TModel : class, IQueryModel, new()
			where TProvider : ISqlProvider, new()
		{
			return Query<TModel, TProvider>(parameters, (string[]) null).ToList();
		}

		protected virtual void RemoveRelationships()
		{
			// Drops the foreign keys of every table the store reports.
			TypeNames.ForEach(RemoveRelationships);
		}

		protected virtual void RemoveRelationships(string entityName)
		{
			_Store.DropForeignKeys(entityName);
		}

		protected virtual void RemoveType(string typeName)
		{
			_Store.DropTable(typeName);
		}

		public static void Repair(string databasePath, string password, RepairOption repairOption)
		{
			// The store is created only to derive the connection string from the path and
			// password. It is disposed before the repair starts, so the repair works from the
			// string alone.
			var store = new SqlCeDataStore(databasePath, password) { UseCommandCache = false, ConnectionBehavior = ConnectionBehavior.SingleCachedConnection };
			var connectionString = store.ConnectionString;
			store.Dispose();
			SqlCeDataStore.Repair(connectionString, repairOption);
		}

		public bool SaveInternal(ISelfTracking selfTracking, bool? doReset)
		{
			// A null object, or one with nothing to save, returns true without opening a
			// transaction.
			bool saved = selfTracking == null || !selfTracking.MustSave;
			if (!saved)
			{
				// Any exception thrown below leaves saved false, because this branch is only
				// entered when it started false. The finally block then rolls back and the
				// exception propagates.
				var transaction = _Store.BeginTransaction();
				try
				{
					{
						if (selfTracking.IsNew)
						{
							saved = Create(selfTracking, SelfTrackingMapping(selfTracking), transaction);
						}
						else if (selfTracking.IsDeleted)
						{
							saved = Delete(selfTracking, transaction);
						}
						else if (selfTracking.HasUpdatedFields)
						{
							saved = Update(selfTracking, SelfTrackingMapping(selfTracking), transaction);
						}
						else
						{
							saved = true;
						}
					}
				}
				finally
				{
					// doReset true resets the whole tracking state, false leaves it untouched, and
					// null resets only this object's own tracking. Metadata is stamped only after
					// a commit.
					if (saved)
					{
						transaction.Commit();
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

						SetDatabaseMetadata();
					}
					else
					{
						transaction.Rollback();
					}

					// The connection is taken from the transaction before the transaction is
					// disposed, and is then returned to the store's connection handling.
					_Store.DoneWithConnection(transaction.Connection);
					transaction.Dispose();
				}
			}

			return saved;
		}

		public bool SaveInternal<T>(ISelfTrackingCollection<T> selfTrackingCollection, bool? doReset)
			where T : ISelfTracking
		{
			var saved = selfTrackingCollection == null || !selfTrackingCollection.MustSave;
			if (!saved)
			{
				// From here a single false result sticks. Through the && short-circuit, later
				// items are not written at all.
				saved = true;
				// One mapping, resolved from T rather than from each item's runtime type, serves
				// every item in the collection.
				SelfTrackingMapping mapping = SelfTrackingMapping(typeof(T));
				IDbTransaction transaction;
				transaction = _Store.BeginTransaction();
				try
				{
					// Deletes run first, then creates, then updates, all in one transaction.
					selfTrackingCollection.Deleted.ForEach(
						deleted => {saved = saved && Delete(deleted, mapping, transaction);});
					selfTrackingCollection.Created.ForEach(
						created => {saved = saved && Create(created, mapping, transaction);});
					selfTrackingCollection.Updated.ForEach(
						updated => {saved = saved && Update(updated, mapping, transaction);});
				}
				catch(Exception e)
				{
					Log.Debug(e.Message);
					throw;
				}
				finally
				{
					if (saved)
					{
						(transaction as SqlCeTransaction).Commit(CommitMode.Immediate);
						// With doReset true, tracking is reset and metadata is stamped. With
						// false, only metadata is stamped. With null, neither happens here.
						if (doReset.HasValue)
						{
							if (doReset.Value)
							{
								selfTrackingCollection.ResetTracking();
							}
							SetDatabaseMetadata();
						}
					}
					else
					{
						transaction.Rollback();
					}

					_Store.DoneWithConnection(transaction.Connection);
					transaction.Dispose();
				}
			}
		    return saved;
		}

		protected virtual IEnumerable<T> Select<T>(bool fillReferences)
			where T : new()
		{
			return _Store.Select<T>(fillReferences).ToList();
		}

		protected virtual IEnumerable<T> Select<T>()
			where T : new()
		{
			return _Store.Select<T>().ToList();
		}

		protected virtual IEnumerable<T> Select<T>(string fieldName, object foreignKey)
			where T : new()
		{
			return _Store.Select<T>(fieldName, foreignKey).ToList();
		}

		protected virtual T SelectWithIncludes<T>(object primaryKey, params string[] includes) where T : new()
		{
			return _Store.SelectWithIncludes<T>(primaryKey, includes);
		}

		private SelfTrackingMapping SelfTrackingMapping(Type selfTrackingType)
		{
			// Yields null when the provider's dictionary has no entry for the type. Callers pass
			// that null straight on to the mapping-based methods.
			IDictionary<Type, SelfTrackingMapping> mappings = _SelfTrackingMappingProvider.Mappings(selfTrackingType);
			if (!mappings.ContainsKey(selfTrackingType))
			{
				return null;
			}
			else
			{
				return mappings[selfTrackingType];
			}
		}

		private SelfTrackingMapping SelfTrackingMapping(ISelfTracking selfTracking)
		{
			return SelfTrackingMapping(selfTracking.GetType());
		}

		public void SetDatabaseMetadata()
		{
			// Does nothing when no domain metadata is loaded. Otherwise the UTC modification time
			// is stamped, the metadata is saved, and only then are listeners told of the change.
			var dataGlobalDMD = _DataGlobal.DomainMetadata;
			if (dataGlobalDMD != null)
			{
				dataGlobalDMD.LastModifiedTime = DateTime.UtcNow;
				_DomainMetadataRepository.Save();
				_DbMetadataChange.Modified(dataGlobalDMD);
			}
		}

		public static void Shrink(string connectionString)
		{
			// Runs the same store compaction as Compact.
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

		public bool Update<TProvider>(ISelfTracking selfTracking, SelfTrackingMapping mapping, IDbTransaction transaction)
			where TProvider : IParameterizedSqlProvider, new()
		{
			int count = 0;
			var tables = UpdateTableFields(mapping, selfTracking);
			int expected = 0;
			if (tables != null)
			{
				// Reuses an existing array, or materializes once, so that counting and running do
				// not enumerate the lazy Select twice. Unlike create and delete, tables run in the
				// mapping's enumeration order rather than by GetOrder.
				var fieldInfos = tables as TableFieldInfo[] ?? tables.ToArray();
				expected = fieldInfos.Count();
				// Every table's update must affect rows for the total to match. An update that
				// affects 0 rows in any table makes the save report false.
				fieldInfos.ForEach(utf => { count += Update<TProvider>(transaction, utf.Parameters, utf.TableName); });
			}
			return count == expected;
		}

		public int Update<TProvider>(IEnumerable<SqlCeParameter> parameters, params string[] templateParameters)
			where TProvider : IParameterizedSqlProvider, new()
		{
			return ParameterizedNonQuery<TProvider>(parameters, templateParameters);
		}

		public int Update<TProvider>(IDbTransaction transaction, IEnumerable<SqlCeParameter> parameters,
			params string[] templateParameters)
			where TProvider : IParameterizedSqlProvider, new()
		{
			return ParameterizedNonQuery<TProvider>(transaction, parameters, templateParameters);
		}

		protected int Update(IEnumerable<SqlCeParameter> parameters, params string[] templateParameters)
		{
			// Runs IdUpdateProvider outside any transaction and returns the affected-row count.
			return Update<IdUpdateProvider>(parameters, templateParameters);
		}

		private static IEnumerable<TableFieldInfo> UpdateTableFields(SelfTrackingMapping mapping, ISelfTracking selfTracking)
		{
			IEnumerable<TableFieldInfo> updateFieldInfo = null;
			// Returns null when there is no object or no updated-field set, which Update treats as
			// zero expected tables and so as success.
			if (selfTracking != null && selfTracking.UpdatedFields != null)
			{
				updateFieldInfo = mapping.GetUpdateInfo(selfTracking).Select(
					trackingTable =>
						new TableFieldInfo(trackingTable.Key.Name, trackingTable.Value));
			}

			return updateFieldInfo;
		}

		#endregion Public Methods

		#region Public Virtual Methods

		public virtual void AddRelationships()
		{
			// Adds foreign keys for each entity type registered with the store.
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

		public virtual void Clear()
		{
			// Foreign keys are dropped before the tables are emptied and restored afterwards, so
			// no table is truncated while another table's constraint still points at it.
			RemoveRelationships();
			_Store.GetTableNames().ForEach(ClearType);
			AddRelationships();
		}

		public virtual void ClearType(string typeName)
		{
			_Store.TruncateTable(typeName);
		}

		#endregion Public Virtual Methods

		#region Public Properties

		public ConnectionBehavior ConnectionBehavior
		{
			get { return _Store.ConnectionBehavior; }
			set { _Store.ConnectionBehavior = value; }
		}

		public string ConnectionString => _Store.ConnectionString;

		public virtual string DatabasePath => _Store.FileName;

		public bool Delete(ISelfTracking selfTracking)
		{
			// Resolves the mapping from the object's runtime type and deletes without a
			// transaction.
			return Delete(selfTracking, SelfTrackingMapping(selfTracking));
		}

		public void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed because Dispose has already closed the store.
			GC.SuppressFinalize(this);
		}

		public virtual void RemoveTypes()
		{
			// Relationships are removed first so that dropping the tables does not meet
			// foreign-key constraints between them.
			RemoveRelationships();
			TypeNames.ForEach(RemoveType);
		}

		public bool Save(ISelfTracking selfTracking)
		{
			// Resets the object's full tracking state after a successful commit.
			return SaveInternal(selfTracking, true);
		}

		public bool Save<T>(ISelfTrackingCollection<T> selfTrackingCollection)
			where T : ISelfTracking
		{
			return SaveInternal(selfTrackingCollection, true);
		}

		public bool SaveNoReset(ISelfTracking selfTracking)
		{
			// Leaves the tracking flags as they are after a commit, so the object still reports
			// its changes.
			return SaveInternal(selfTracking, false);
		}

		public bool SaveNoReset<T>(ISelfTrackingCollection<T> selfTrackingCollection)
			where T : ISelfTracking
		{
			return SaveInternal(selfTrackingCollection, false);
		}

		public bool SaveResetOnlyMe(ISelfTracking selfTracking)
		{
			// Passes null, so the single-object save resets only this object's own tracking. For
			// collections, null skips both the reset and the metadata stamp.
			return SaveInternal(selfTracking, null);
		}

		public bool SaveResetOnlyMe<T>(ISelfTrackingCollection<T> selfTrackingCollection)
			where T : ISelfTracking
		{
			return SaveInternal(selfTrackingCollection, null);
		}

		public virtual IEnumerable<T> SelectGraph<T>(params string[] referenceFieldNames)
			where T : new()
		{
			return _Store.SelectGraph<T>(referenceFieldNames);
		}

		/// <summary>
		/// Reads the table names from the store on every access, so the result reflects the current
		/// schema.
		/// </summary>
		public virtual IEnumerable<string> TypeNames => _Store.GetTableNames();

		public virtual void Upsert(object item, bool fillReferences)
		{
			// Hands the insert-or-update decision to the store, with fillReferences passed
			// through.
			_Store.Upsert(item, fillReferences);
		}

		#endregion Public Virtual Methods
	}
}
