/*
 * Base contract for a disposable repository. It covers connection settings and location,
 * registering entity types and their relationships, clearing data, deleting, and several save
 * variants. It also offers graph selection and upsert.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.ORM.SQLStoreBase;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Repository
{
    public interface IBaseRepository : IDisposable
    {
        ConnectionBehavior ConnectionBehavior { get; set; }
        string ConnectionString { get; }
        string DatabasePath { get; }
        IEnumerable<string> TypeNames { get; }
        void AddRelationships();
        void AddRelationships<T>() where T : class;
        void AddRelationships(Type entityType);
        void AddType(Type entityType);
        void Clear();
        void ClearType(string typeName);
        bool Delete(ISelfTracking selfTracking);
        void RemoveTypes();
        bool Save(ISelfTracking selfTracking);
        /// <summary>
        /// Each save variant has a single-object overload and a collection overload taking
        /// ISelfTrackingCollection of T.
        /// </summary>
        bool Save<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking;
        bool SaveNoReset(ISelfTracking selfTracking);
        bool SaveNoReset<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking;
        bool SaveResetOnlyMe(ISelfTracking selfTracking);
        bool SaveResetOnlyMe<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking;
        /// <summary>
        /// T needs a parameterless constructor, and reference field names are passed as a variable
        /// argument list.
        /// </summary>
        IEnumerable<T> SelectGraph<T>(params string[] referenceFieldNames) where T : new();
        void Upsert(object item, bool fillReferences);
    }
}
