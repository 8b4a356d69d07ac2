/*
 * Registers converters that copy an ocular layer in both directions between its domain object and
 * its data entity. Scalar fields are copied directly, the calibration call and the tree species go
 * through Mapper.Map, and the base CommentedMapping copies its own part before these fields.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class LayerMapping : CommentedMapping
    {
        #region Overrides of BaseProxy

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every get, so changing a returned instance does not
                // affect later reads.
                Dictionary<MapKey, Converter> retVal = new Dictionary<MapKey, Converter>(new MapKeyComparer());

                retVal.Add(new MapKey(typeof(OcularLayer), typeof(SYDAFEN.Common.Data.Entity.OcularLayer)), DomainToEntity);
                retVal.Add(new MapKey(typeof(SYDAFEN.Common.Data.Entity.OcularLayer), typeof(OcularLayer)), EntityToDomain);

                return retVal;
            }
        }

        #endregion

        public void DomainToEntity(Object domain, Object entity)
        {
            OcularLayer dom = (OcularLayer)domain;
            SYDAFEN.Common.Data.Entity.OcularLayer ent = (SYDAFEN.Common.Data.Entity.OcularLayer)entity;

            base.DomainToEntity(dom, ent);

            ent.CalibrationCall = Mapper.Map<SYDAFEN.Common.Data.Entity.CalibrationCall>(dom.CalibrationCall);
            ent.CalibrationCallId = dom.CalibrationCallId;
            ent.Code = dom.Code;
            ent.Comments = dom.Comments;
            ent.Density = dom.Density;
            ent.TreeSpecies = Mapper.Map<ICollection<SYDAFEN.Common.Data.Entity.OcularLayerTreeSpecies>>(dom.TreeSpecies);
        }

        /// <summary>
        /// The copy runs between TrackingOff and TrackingOn on the domain object. If any step
        /// throws, TrackingOn is not reached and tracking stays off.
        /// </summary>
        public void EntityToDomain(Object entity, Object domain)
        {
            SYDAFEN.Common.Data.Entity.OcularLayer ent = (SYDAFEN.Common.Data.Entity.OcularLayer)entity;
            OcularLayer dom = (OcularLayer)domain;

            dom.TrackingOff();

            base.EntityToDomain(ent, dom);

            dom.CalibrationCall = Mapper.Map<CalibrationCall>(ent.CalibrationCall);
            dom.CalibrationCallId = ent.CalibrationCallId;
            dom.Code = ent.Code;
            dom.Comments = ent.Comments;
            dom.Density = ent.Density;
            // Tree species become a self-tracking collection on the domain side, while
            // DomainToEntity maps them to a plain ICollection.
            dom.TreeSpecies = Mapper.Map<IIdSelfTrackingCollection<OcularLayerTreeSpecies>>(ent.TreeSpecies);

            dom.TrackingOn();
        }
    }
}
