/*
 * Registers one converter, keyed by the IdQueryModel and BaseData type pair, that copies a query
 * model's Id onto a domain object.
 */
namespace SYDAFEN.Common.Data.Mapping.Query.Core {
    using System.Collections.Generic;
    using CRUD.Read.Model.Core;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Map;

    internal class IdQueryModelMapping : ObjectMapping {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {
            {
                new MapKey(typeof(IdQueryModel), typeof(BaseData)),
                QueryModelToDomain
            }
        };

        /// <summary>
        /// Only Id is written. The casts throw InvalidCastException on any other types, and
        /// overrides can copy more fields.
        /// </summary>
        public virtual void QueryModelToDomain(object queryModel, object domain) {
            var source = (IdQueryModel)queryModel;
            var target = (BaseData)domain;
            target.Id = source.Id;
        }
    }

}
