using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Map
{
    /// <summary>
    /// Our key to store mapped objects
    /// </summary>
    /// <remarks>
    /// We could nest storage to store mapped objects
    /// </remarks>
    public class MappedObjectsKey
    {
        /// <summary>
        /// Scopes stored mapped objects per source type and per thread.
        /// </summary>
        public MappedObjectsKey(Type sourceType, int threadId)
        {
            SourceType = sourceType;
            ThreadId = threadId;
        }

        /// <summary>
        /// Gets or sets source type 
        /// </summary>
        public Type SourceType { get; set; }

        /// <summary>
        /// Gets or sets thread id
        /// </summary>
        public int ThreadId { get; set; }
    }

    /// <summary>
    /// Equality needs both the thread id and the source type to match.
    /// </summary>
    public class MappedObjectsKeyComparer : IEqualityComparer<MappedObjectsKey>
    {
        public bool Equals(MappedObjectsKey x, MappedObjectsKey y)
        {
            return x.ThreadId == y.ThreadId && x.SourceType == y.SourceType;
        }

        public int GetHashCode(MappedObjectsKey obj)
        {
            // Builds the hash from the type name followed by the thread id; a null SourceType
            // throws.
            return $"{obj.SourceType.FullName}{obj.ThreadId}".GetHashCode();
        }
    }
}
