/*
 * Holds a name/identifier pair, plus an equality comparer for MappedObjectsKey that treats two
 * keys as equal when their thread id and source type match.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Map
{
    public class TableMappingKey
    {
        public string Identifier { get; set; }
        public string Name { get; set; }
    }

  
    public class MappedObjectsKeyComparer : IEqualityComparer<MappedObjectsKey>
    {
        public bool Equals(MappedObjectsKey x, MappedObjectsKey y)
        {
            var isEqual = x.ThreadId == y.ThreadId && x.SourceType == y.SourceType;
            return isEqual;
        }

        public int GetHashCode(MappedObjectsKey obj)
        {
            // Hashes the type's full name joined with the thread id; equal keys give equal
            // strings, so the hash stays consistent with Equals.
            return string.Format("{0}{1}", obj.SourceType.FullName, obj.ThreadId).GetHashCode();
        }
    }
}
