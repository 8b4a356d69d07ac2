/*
 * Turns a land cover classification query row into its manual lookup domain object, in one
 * direction only. The base id query model mapping runs first. Land base type, component, cover
 * type, landscape position, non-vegetated category, sort order and hot key are then copied across.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Targeting.Utility;
using SYDAFEN.Common.Utility.Map;
using Data = SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using Domain = SYDAFEN.Common.Domain.Data.Lookup.Manual;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    class LandCoverClassificationQmMapping : IdQueryModelMapping
    {
        #region Methods

        #region Public

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof (Data.LandCoverClassificationQm), typeof (Domain.LandCoverClassification)),
                        QueryModelToDomain
                        }
                };

                return mappings;
            }
        }

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            Data.LandCoverClassificationQm quey = (Data.LandCoverClassificationQm) queryModel;
            Domain.LandCoverClassification landCoverManual = (Domain.LandCoverClassification) domain;

            // The base call runs first, and the lookup-specific values below are copied after
            // whatever it sets.
            base.QueryModelToDomain(quey, landCoverManual);

            landCoverManual.LandBaseType = quey.LandBaseType;
            landCoverManual.LandCoverComponent = quey.LandCoverComponent;
            landCoverManual.LandCoverType = quey.LandCoverType;
            landCoverManual.LandscapePosition = quey.LandscapePosition;
            landCoverManual.NonVegetatedCategory = quey.NonVegetatedCategory;
            landCoverManual.Sort = quey.Sort;
            landCoverManual.HotKey = quey.HotKey;
        }

        #endregion

        #endregion
    }
}
