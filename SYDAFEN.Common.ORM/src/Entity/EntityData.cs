using System;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.ORM.Entity
{
    /// <summary>
    /// The base of every entity: the Id key is the first column of each table. An entity may declare
    /// static ORM_GetProxy(object, string) and ORM_SetProxy(object, IEnumerable&lt;NameValue&gt;), which the
    /// store then uses to read and set its properties by name.
    /// </summary>
    public class EntityData : ProxyData, IQueryModel
    {
        [Field(AllowsNulls = false)]
        public Guid Id { get; set; }

        public virtual int Map(object[] results)
        {
            int index = 0;

            Id = (Guid)results[index++];

            return index;
        }
    }
}
