/*
 * Converts plot tree treatments between the domain object and the data entity in both directions.
 * Each converter casts its two arguments and lets the base entity mapping copy the shared fields
 * first. It then copies succession history id, treatment percent, treatment type and year.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Targeting.Utility;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    class PlotTreeTreatmentMapping : EntityMapping
    {

        #region Methods

        #region Public

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary, compared with MapKeyComparer, is built on every read of the
                // property, with one key per direction mapping the type pair to its converter.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof (PlotTreeTreatment), typeof (Entity.PlotTreeTreatment)),
                        DomainToEntity
                        },
                        {
                            new MapKey(typeof (Entity.PlotTreeTreatment),
                                       typeof (PlotTreeTreatment)),
                            EntityToDomain
                            }
                };

                return mappings;
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var item = (PlotTreeTreatment)domain;
            var success = (Entity.PlotTreeTreatment)entity;

            base.DomainToEntity(item, success);

            success.SuccessionHistoryId = item.SuccessionHistoryId;
            success.TreatmentPercent = item.TreatmentPercent;
            success.TreatmentType = item.TreatmentType;
            success.Year = item.Year;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var success = (Entity.PlotTreeTreatment)entity;
            var item = (PlotTreeTreatment)domain;

            // Tracking stays off through the base copy and every assignment, and is turned back on
            // only at the end; if a cast or copy throws first, the domain object is left with
            // tracking off.
            item.TrackingOff();

            base.EntityToDomain(success, item);
            item.SuccessionHistoryId = success.SuccessionHistoryId;
            item.TreatmentPercent = success.TreatmentPercent;
            item.TreatmentType = success.TreatmentType;
            item.Year = success.Year;
            item.TrackingOn();
        }

        #endregion

        #endregion
    }
}
