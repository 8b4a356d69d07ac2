/*
 * Registers a converter from an IdQueryModel to BaseData that copies only the id; subclasses
 * override both members to supply their own type pairs and fields.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Core
{
    internal class IdQueryModelMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var convertions = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                        {new MapKey(typeof (IdQueryModel), typeof (BaseData)), QueryModelToDomain}
                    };
                return convertions;
            }
        }

        /// <summary>
        /// Virtual so that a derived mapping can call this for the id and then copy its own fields.
        /// </summary>
        public virtual void QueryModelToDomain(object queryModel, object domain)
        {
            var qm = (IdQueryModel)queryModel;
            var baseData = (BaseData)domain;

            baseData.Id = qm.Id;
        }
    }
}
