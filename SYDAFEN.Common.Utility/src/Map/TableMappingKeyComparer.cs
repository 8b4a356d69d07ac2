/*
 * Treats two TableMappingKey values as equal when Name and Identifier match. The hash adds both
 * hashes, or uses Name alone when Identifier is null, so equal keys hash alike.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Map
{
    public class TableMappingKeyComparer : IEqualityComparer<TableMappingKey>
    {
        #region IEqualityComparer<TableMappingKey> Members

        public bool Equals(TableMappingKey x, TableMappingKey y)
        {
            return x.Name == y.Name && x.Identifier == y.Identifier;
        }

        public int GetHashCode(TableMappingKey obj)
        {
            if (obj.Identifier == null) return obj.Name.GetHashCode();
            return obj.Identifier.GetHashCode() + obj.Name.GetHashCode();
        }

            #endregion
        }
    }
