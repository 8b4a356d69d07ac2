using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.ORM.SQLStoreBase;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.ORM
{
    /// <summary>
    /// A SQL Server Compact database file: its tables are made from the entity attributes (AddType,
    /// AddForeignKeys), entities are written as whole graphs (Insert, Upsert), read with SELECT * and the
    /// entity's Map (Select, Fetch), and deleted with their cascading children (Delete). Plain SQL runs
    /// through Query, NonQuery and CommandQuery. Each store holds one connection.
    /// </summary>
    public class SqlCeDataStore : DataStore<SqlEntityInfo>
    {
        #region Private Fields

        private readonly string _password;
        private readonly Dictionary<string, string> _sqlCache = new Dictionary<string, string>();
        private SqlCeConnection _connection;

        /// <summary>
        /// The store's own transaction while Insert, Upsert or Delete run; a Delete raised from a
        /// BeforeDelete handler runs in the same one.
        /// </summary>
        private SqlCeTransaction _transaction;

        #endregion Private Fields

        #region Constructors

        public SqlCeDataStore(string fileName, string password)
        {
            FileName = fileName;
            _password = password;
            UseCommandCache = true;
        }

        #endregion Constructors

        #region Public Properties

        public ConnectionBehavior ConnectionBehavior { get; set; }

        /// <summary>
        /// Keeps the statements made for each entity, rather than making them again on every call.
        /// </summary>
        public bool UseCommandCache { get; set; }

        public string FileName { get; private set; }

        public string ConnectionString
        {
            get
            {
                var builder = new DbConnectionStringBuilder();
                builder["Data Source"] = FileName;
                builder["Password"] = _password;
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// The store's connection, made at first use; the store opens it again when it was closed.
        /// </summary>
        public SqlCeConnection Connection => _connection ?? (_connection = new SqlCeConnection(ConnectionString));

        #endregion Public Properties

        #region Public Static Methods

        public static void Compact(string connectionString)
        {
            using (var engine = new SqlCeEngine(connectionString))
            {
                engine.Compact(null);
            }
        }

        public static void Repair(string connectionString, RepairOption repairOption)
        {
            using (var engine = new SqlCeEngine(connectionString))
            {
                engine.Repair(null, repairOption);
            }
        }

        #endregion Public Static Methods

        #region SQL

        public IList<object[]> Query(string sql)
        {
            return Query(sql, null);
        }

        /// <summary>
        /// All rows, each as its column values; parameters may be null.
        /// </summary>
        public IList<object[]> Query(string sql, IEnumerable<SqlCeParameter> parameters)
        {
            var rows = new List<object[]>();
            using (var command = Command(_transaction, sql, parameters))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// Runs the statement in the transaction and returns the number of rows it affected.
        /// </summary>
        public int NonQuery(IDbTransaction transaction, string sql, IEnumerable<SqlCeParameter> parameters)
        {
            using (var command = Command((SqlCeTransaction)transaction, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        public int NonQuery(string sql, IEnumerable<SqlCeParameter> parameters)
        {
            return NonQuery(_transaction, sql, parameters);
        }

        public int CommandQuery(string sql)
        {
            return NonQuery(sql, null);
        }

        public int CommandQuery(SqlCeCommand command)
        {
            command.Connection = OpenConnection();
            command.Transaction = _transaction;
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// A transaction on the store's connection, which the caller commits or rolls back and then hands
        /// back with DoneWithConnection.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            return OpenConnection().BeginTransaction();
        }

        public void DoneWithConnection(IDbConnection connection)
        {
            DoneWithConnection(connection, false);
        }

        /// <summary>
        /// The connection stays open for the next call, unless the store is ManualContinuous and the
        /// caller asks for it to be closed.
        /// </summary>
        public void DoneWithConnection(IDbConnection connection, bool closeConnection)
        {
            if (closeConnection && ConnectionBehavior == ConnectionBehavior.ManualContinuous && connection != null)
            {
                connection.Close();
            }
        }

        #endregion SQL

        #region Schema

        /// <summary>
        /// Makes the entity's table when the database has none of that name.
        /// </summary>
        public void AddType(Type entityType)
        {
            var entity = EntityFor(entityType);
            if (!GetTableNames().Contains(entity.EntityName, StringComparer.OrdinalIgnoreCase))
            {
                NonQuery(entity.CreateTableSql(), null);
            }
        }

        /// <summary>
        /// Adds the foreign key of each single parent that the table does not have yet.
        /// </summary>
        public void AddForeignKeys(Type entityType)
        {
            var entity = EntityFor(entityType);
            var existing = ForeignKeyNames(entity.EntityName);
            foreach (var reference in entity.References.Where(reference => !reference.IsCollection && reference.ForeignKeyField != null))
            {
                if (!existing.Contains(entity.ForeignKeyName(reference), StringComparer.OrdinalIgnoreCase))
                {
                    NonQuery(entity.AddForeignKeySql(reference, EntityFor(reference.ReferencedType).EntityName), null);
                }
            }
        }

        public void DropForeignKeys(string tableName)
        {
            foreach (var name in ForeignKeyNames(tableName))
            {
                NonQuery($"ALTER TABLE [{tableName}] DROP CONSTRAINT [{name}]", null);
            }
        }

        public void DropTable(string tableName)
        {
            NonQuery($"DROP TABLE [{tableName}]", null);
        }

        public void TruncateTable(string tableName)
        {
            NonQuery($"DELETE FROM [{tableName}]", null);
        }

        public string[] GetTableNames()
        {
            return Query("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'TABLE'")
                .Select(row => (string)row[0])
                .ToArray();
        }

        #endregion Schema

        #region Write

        /// <summary>
        /// Inserts the entity. With fillReferences the whole graph is written: each single parent first,
        /// inserted only when its row is missing (a parent may be in the database already), then the
        /// entity, then the children of every collection, each the same way. A row reached twice is
        /// written once. The graph is written in one transaction.
        /// </summary>
        public void Insert(object item, bool fillReferences)
        {
            InTransaction(() => Write(item, fillReferences, false, false, new HashSet<string>(), new HashSet<string>()));
        }

        /// <summary>
        /// As Insert, but a row that exists is updated instead.
        /// </summary>
        public void Upsert(object item, bool fillReferences)
        {
            InTransaction(() => Write(item, fillReferences, true, false, new HashSet<string>(), new HashSet<string>()));
        }

        private void Write(object item, bool fillReferences, bool upsert, bool asParent, ISet<string> written, ISet<string> walked)
        {
            if (item == null)
            {
                return;
            }

            var entity = EntityFor(item.GetType());
            var id = entity.GetValue(item, DataExtensions.IdName);
            var key = entity.EntityName + ":" + id;
            // A row first reached as a parent still has its children written when it is reached again
            // from a collection.
            if (asParent ? written.Contains(key) : !walked.Add(key))
            {
                return;
            }

            if (written.Add(key))
            {
                if (fillReferences)
                {
                    foreach (var reference in entity.References.Where(reference => !reference.IsCollection))
                    {
                        Write(entity.GetValue(item, reference.Name), true, upsert, true, written, walked);
                    }
                }

                var parameters = entity.Parameters(item);
                if (upsert)
                {
                    if (NonQuery(CachedSql(entity, "Update", entity.UpdateSql), parameters) == 0)
                    {
                        NonQuery(CachedSql(entity, "Insert", entity.InsertSql), parameters);
                    }
                }
                else if (!asParent || !Exists(entity, id))
                {
                    NonQuery(CachedSql(entity, "Insert", entity.InsertSql), parameters);
                }
            }

            if (fillReferences && !asParent)
            {
                foreach (var reference in entity.References.Where(reference => reference.IsCollection))
                {
                    foreach (var child in entity.GetItems(item, reference).ToList())
                    {
                        Write(child, true, upsert, false, written, walked);
                    }
                }
            }
        }

        private bool Exists(SqlEntityInfo entity, object id)
        {
            return Query(CachedSql(entity, "Exists", () => $"SELECT [{DataExtensions.IdName}] FROM [{entity.EntityName}] WHERE [{DataExtensions.IdName}] = {DataExtensions.IdParameterName}"),
                new[] { id.IdParameter() }).Any();
        }

        #endregion Write

        #region Delete

        /// <summary>
        /// Deletes the entity of T's name (T may be any type of that name) with the given key. Before the
        /// row goes, BeforeDelete is raised with the entity and its references filled, and the children
        /// whose reference to it cascades are deleted the same way, each raising BeforeDelete. A key with
        /// no row does nothing.
        /// </summary>
        public void Delete<T>(Guid primaryKey) where T : new()
        {
            var entity = EntityFor(typeof(T));
            InTransaction(() => Delete(entity, primaryKey));
        }

        public void Delete<T>(IEnumerable<Guid> primaryKeys) where T : new()
        {
            var entity = EntityFor(typeof(T));
            var keys = primaryKeys.ToList();
            InTransaction(() => keys.ForEach(primaryKey => Delete(entity, primaryKey)));
        }

        private void Delete(SqlEntityInfo entity, Guid primaryKey)
        {
            var item = Load(entity, DataExtensions.IdName, primaryKey, (reference, depth) => depth == 0).SingleOrDefault();
            if (item == null)
            {
                return;
            }

            OnBeforeDelete(entity.EntityName, item);

            // The collections are read after the handlers ran, which may have emptied them.
            foreach (var reference in entity.References.Where(reference => reference.IsCollection))
            {
                var child = EntityFor(reference.ReferencedType);
                var parent = ParentReference(child, entity);
                if (parent != null && parent.CascadeDelete)
                {
                    foreach (var childItem in entity.GetItems(item, reference).ToList())
                    {
                        Delete(child, (Guid)child.GetValue(childItem, DataExtensions.IdName));
                    }
                }
            }

            NonQuery(CachedSql(entity, "Delete", entity.DeleteSql), new[] { primaryKey.IdParameter() });
        }

        #endregion Delete

        #region Select

        public IEnumerable<T> Select<T>() where T : new()
        {
            return Select<T>(false);
        }

        /// <summary>
        /// Every row; with fillReferences each entity's parents and children are loaded too (one level).
        /// </summary>
        public IEnumerable<T> Select<T>(bool fillReferences) where T : new()
        {
            return Load(EntityFor(typeof(T)), null, null, (reference, depth) => fillReferences && depth == 0).Cast<T>();
        }

        /// <summary>
        /// The rows whose field holds the key.
        /// </summary>
        public IEnumerable<T> Select<T>(string fieldName, object foreignKey) where T : new()
        {
            return Load(EntityFor(typeof(T)), fieldName, foreignKey, (reference, depth) => false).Cast<T>();
        }

        /// <summary>
        /// The entity with the key and the named references loaded; default when there is none.
        /// </summary>
        public T SelectWithIncludes<T>(object primaryKey, params string[] includes) where T : new()
        {
            return Load(EntityFor(typeof(T)), DataExtensions.IdName, primaryKey, (reference, depth) => depth == 0 && includes.Contains(reference.Name))
                .Cast<T>()
                .SingleOrDefault();
        }

        /// <summary>
        /// Every row, following the named references at every level of the graph.
        /// </summary>
        public IEnumerable<T> SelectGraph<T>(params string[] referenceFieldNames) where T : new()
        {
            return Load(EntityFor(typeof(T)), null, null, (reference, depth) => referenceFieldNames.Contains(reference.Name)).Cast<T>();
        }

        /// <summary>
        /// One page of rows ordered by the sort field (the key when none is given), optionally filtered
        /// by a field value. fillReferences loads one level of references, fillTree the whole graph.
        /// </summary>
        public IEnumerable<T> Fetch<T>(int fetchCount, int firstRowOffset, string sortField,
            FieldSearchOrder sortOrder, FilterCondition filter, bool fillReferences, bool fillTree)
            where T : new()
        {
            var entity = EntityFor(typeof(T));
            var parameters = new List<SqlCeParameter> { firstRowOffset.Parameter("FirstRowOffset"), fetchCount.Parameter("FetchCount") };
            var where = string.Empty;
            if (filter != null)
            {
                where = $" WHERE [{filter.FieldName}] = @{filter.FieldName}";
                parameters.Add(filter.Value.Parameter(filter.FieldName));
            }
            var sql = $"SELECT * FROM [{entity.EntityName}]{where} ORDER BY [{sortField ?? DataExtensions.IdName}] {(sortOrder == FieldSearchOrder.Descending ? "DESC" : "ASC")} OFFSET @FirstRowOffset ROWS FETCH NEXT @FetchCount ROWS ONLY";
            return Materialize(entity, Query(sql, parameters), (reference, depth) => fillTree || (fillReferences && depth == 0), 0, new Dictionary<string, object>())
                .Cast<T>();
        }

        private IList<object> Load(SqlEntityInfo entity, string whereField, object whereValue, Func<EntityReference, int, bool> follow)
        {
            return Load(entity, whereField, whereValue, follow, 0, new Dictionary<string, object>());
        }

        private IList<object> Load(SqlEntityInfo entity, string whereField, object whereValue, Func<EntityReference, int, bool> follow,
            int depth, IDictionary<string, object> loaded)
        {
            var rows = Query(CachedSql(entity, "Select" + whereField, () => entity.SelectSql(whereField)),
                whereField == null ? null : new[] { whereValue.Parameter(whereField) });
            return Materialize(entity, rows, follow, depth, loaded);
        }

        /// <summary>
        /// Maps each row to a new entity, then loads the references that follow allows at this depth. A
        /// row already loaded in this call gives the same instance, so a graph with cycles ends.
        /// </summary>
        private IList<object> Materialize(SqlEntityInfo entity, IEnumerable<object[]> rows, Func<EntityReference, int, bool> follow,
            int depth, IDictionary<string, object> loaded)
        {
            var items = new List<object>();
            foreach (var row in rows)
            {
                var item = Activator.CreateInstance(entity.EntityType);
                ((IQueryModel)item).Map(row);
                var key = entity.EntityName + ":" + entity.GetValue(item, DataExtensions.IdName);
                object known;
                if (loaded.TryGetValue(key, out known))
                {
                    items.Add(known);
                    continue;
                }
                loaded[key] = item;
                items.Add(item);

                foreach (var reference in entity.References.Where(reference => follow(reference, depth)))
                {
                    var referenced = EntityFor(reference.ReferencedType);
                    if (reference.IsCollection)
                    {
                        var childKey = ParentReference(referenced, entity)?.ForeignKeyField;
                        if (childKey != null)
                        {
                            var children = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(reference.ReferencedType));
                            foreach (var child in Load(referenced, childKey, entity.GetValue(item, DataExtensions.IdName), follow, depth + 1, loaded))
                            {
                                children.Add(child);
                            }
                            entity.SetValue(item, reference.Name, children);
                        }
                    }
                    else if (reference.ForeignKeyField != null)
                    {
                        var parentKey = entity.GetValue(item, reference.ForeignKeyField);
                        if (parentKey != null)
                        {
                            entity.SetValue(item, reference.Name,
                                Load(referenced, DataExtensions.IdName, parentKey, follow, depth + 1, loaded).SingleOrDefault());
                        }
                    }
                }
            }
            return items;
        }

        #endregion Select

        #region Private Methods

        /// <summary>
        /// The entity of the type's name: the one known to the store, else the type itself when it is an
        /// entity.
        /// </summary>
        private SqlEntityInfo EntityFor(Type type)
        {
            var entity = FindEntity(type.Name);
            if (entity == null)
            {
                if (!type.GetCustomAttributes(typeof(EntityAttribute), false).Any())
                {
                    throw new ArgumentException($"{type.FullName} is not an entity known to the store.");
                }
                entity = new SqlEntityInfo(type);
                AddEntity(entity);
            }
            return entity;
        }

        /// <summary>
        /// The child's single reference to the parent entity, which holds the child's key to it.
        /// </summary>
        private static EntityReference ParentReference(SqlEntityInfo child, SqlEntityInfo parent)
        {
            return child.References.FirstOrDefault(reference =>
                !reference.IsCollection && reference.ForeignKeyField != null && reference.ReferencedType.Name == parent.EntityName);
        }

        private IList<string> ForeignKeyNames(string tableName)
        {
            return Query("SELECT CONSTRAINT_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE TABLE_NAME = @TableName AND CONSTRAINT_TYPE = 'FOREIGN KEY'",
                    new[] { tableName.Parameter("TableName") })
                .Select(row => (string)row[0])
                .ToList();
        }

        private string CachedSql(SqlEntityInfo entity, string kind, Func<string> make)
        {
            if (!UseCommandCache)
            {
                return make();
            }
            string sql;
            var key = entity.EntityName + ":" + kind;
            if (!_sqlCache.TryGetValue(key, out sql))
            {
                _sqlCache[key] = sql = make();
            }
            return sql;
        }

        private SqlCeCommand Command(SqlCeTransaction transaction, string sql, IEnumerable<SqlCeParameter> parameters)
        {
            var command = new SqlCeCommand(sql, transaction?.Connection ?? OpenConnection()) { Transaction = transaction };
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
            }
            return command;
        }

        private SqlCeConnection OpenConnection()
        {
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }
            return Connection;
        }

        /// <summary>
        /// Runs the work in the store's own transaction, or in the one already running.
        /// </summary>
        private void InTransaction(Action work)
        {
            if (_transaction != null)
            {
                work();
                return;
            }

            _transaction = OpenConnection().BeginTransaction();
            try
            {
                work();
                _transaction.Commit();
            }
            catch
            {
                _transaction.Rollback();
                throw;
            }
            finally
            {
                _transaction.Dispose();
                _transaction = null;
            }
        }

        #endregion Private Methods

        #region IDisposable

        public override void Dispose()
        {
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }

        #endregion IDisposable
    }
}
