/*
 * Converts a severity rating allowed value query model into its domain lookup object. The Mappings
 * override returns only this type pair. The converter calls the base to copy the id before it
 * copies the rating fields.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    internal class SeverityRatingAllowedValueQmMapping : IdQueryModelMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get {
                var convertions = new Dictionary<MapKey, Converter>(new MapKeyComparer()) 
                    {
                        {new MapKey(typeof (SeverityRatingAllowedValueQm), typeof (SeverityRatingAllowedValue)), QueryModelToDomain}
                    };
                return convertions; 
            }
        }

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            // Both casts throw InvalidCastException if the converter is invoked with other types.
            var qm = (SeverityRatingAllowedValueQm)queryModel;
            var severityRatingAllowedValueVM = (SeverityRatingAllowedValue)domain;

            base.QueryModelToDomain(qm, severityRatingAllowedValueVM);
            // Fields are assigned directly; unlike the domain mappings, this converter does not
            // switch tracking off around them.
            severityRatingAllowedValueVM.DamageAgentSeverity = qm.DamageAgentSeverity;
            severityRatingAllowedValueVM.Low = qm.Low;
            severityRatingAllowedValueVM.High = qm.High;
            severityRatingAllowedValueVM.Meaning = qm.Meaning;
            severityRatingAllowedValueVM.Sort = qm.Sort;
            severityRatingAllowedValueVM.HotKey = qm.HotKey;
        }
    }
}
