/*
 * Fills an existing BasalAreaFactorValue from a BasalAreaFactorValueQm by copying six fields one
 * for one. Mappings pairs the source and target types in a MapKey with this converter, so a lookup
 * on that pair reaches QueryModelToDomain. The caller supplies both objects and nothing is
 * returned.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    internal class BasalAreaFactorValueQmMapping : IdQueryModelMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(BasalAreaFactorValueQm), typeof(BasalAreaFactorValue)), QueryModelToDomain}
        };

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            var model = (BasalAreaFactorValueQm) queryModel;
            var value = (BasalAreaFactorValue) domain;
            // Id is set directly here. This override never calls the base QueryModelToDomain.
            value.Id = model.Id;
            value.Band = model.Band;
            value.BafDisplay = model.BafDisplay;
            value.BafValue = model.BafValue;
            value.PlotRadiusFactorToCenter = model.PlotRadiusFactorToCenter;
            value.PlotRadiusFactorToFace = model.PlotRadiusFactorToFace;
        }
    }
}
