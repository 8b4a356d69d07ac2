/*
 * Turns a dimension limits query row into the domain lookup object, copying species with its
 * maximum age, diameter and height and the height-to-diameter ratio.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Targeting.Utility;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    class DimensionLimitsQmMapping : ObjectMapping
    {
        #region Methods

        #region Public


        #region Properties

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Only the query-model-to-domain direction is registered, so no converter exists
                // here for the reverse pair.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof (DimensionLimitsQm), typeof (DimensionLimits)),
                        QueryModelToDomain
                        }
                };

                return mappings;
            }
        }

        /// <summary>
        /// There is no base step and no tracking toggle here. Exactly the five listed values are
        /// copied, and any other state on the domain object is left as it was.
        /// </summary>
        public virtual void QueryModelToDomain(object queryModel, object domain)
        {
            var model = (DimensionLimitsQm)queryModel;
            var dim = (DimensionLimits) domain;

            dim.Species = model.Species;
            dim.MaxAge = model.MaxAge;
            dim.MaxDbh = model.MaxDbh;
            dim.MaxHt = model.MaxHt;
            dim.HtDbhRatio = model.HtDbhRatio;
        }

        #endregion

        #endregion

        #endregion
    }
}
