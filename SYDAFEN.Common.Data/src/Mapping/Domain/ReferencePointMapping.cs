namespace SYDAFEN.Common.Data.Mapping.Domain
{
    using SYDAFEN.Common.Data.Entity;
    using EntityMapping = Core.EntityMapping;
    using DomainData = SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Utility.Map;
    using SYDAFEN.Common.Utility.Tracking;
    using System.Collections.Generic;

    /// <summary>
    /// Provides mappings for the <see cref="ReferencePoint" />.
    /// </summary>
    internal class ReferencePointMapping : EntityMapping
    {
        /// <summary>
        /// Gets the mappings for the <see cref="ReferencePointMapping"/>.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(DomainData.ReferencePoint), typeof(ReferencePoint)), DomainToEntity },
            { new MapKey(typeof(ReferencePoint), typeof(DomainData.ReferencePoint)), EntityToDomain }
        };

        /// <summary>
        /// Converts the specified domain object to an entity object.
        /// </summary>
        /// <param name="domain">The domain object to be converted.</param>
        /// <param name="entity">The entity object into which to convert.</param>
        public void DomainToEntity(object domain, object entity)
        {
            // The casts throw InvalidCastException when the mapper passes a pair other than the
            // one registered under this converter's MapKey.
            var src = (DomainData.ReferencePoint)domain;
            var dest = (ReferencePoint)entity;

            // Base properties are copied first so the members set below take precedence over
            // anything the base mapping assigns.
            base.DomainToEntity(src, dest);

                        #region Primary Properties

            dest.FeatureToReferencePinAzimuth = src.FeatureToReferencePinAzimuth;
            dest.FeatureToReferencePinDistance = src.FeatureToReferencePinDistance;
            dest.PinToReferencePointAzimuthOffset = src.PinToReferencePointAzimuthOffset;
            dest.PinToReferencePointDistanceOffset = src.PinToReferencePointDistanceOffset;

            #endregion

            #region Navigation Properties


            // Collections are mapped to ICollection on the entity side; the domain side expects
            // IIdSelfTrackingCollection, so the two directions use different target types.
            dest.ReferenceFeatures = Mapper.Map<ICollection<ReferenceFeature>>(src.ReferenceFeatures, false);
            dest.SiteNavigation = Mapper.Map<SiteNavigation>(src.SiteNavigation, false);            

                        #endregion

            #region Primary Keys

            // The key is copied after the navigation property, so the stored value is the domain
            // object's own SiteNavigationId.
            dest.SiteNavigationId = src.SiteNavigationId;

            #endregion
        }

        /// <summary>
        /// Converts the specified entity object to a domain object.
        /// </summary>
        /// <param name="entity">The entity object to be converted.</param>
        /// <param name="domain">The domain object into which to convert.</param>
        public void EntityToDomain(object entity, object domain)
        {
            var src = (ReferencePoint)entity;
            var dest = (DomainData.ReferencePoint)domain;

            // Tracking is paused before any assignment so loading stored values does not mark the
            // domain object as changed.
            dest.TrackingOff();
            base.EntityToDomain(src, dest);

                        #region Primary Properties

            dest.FeatureToReferencePinAzimuth = src.FeatureToReferencePinAzimuth;
            dest.FeatureToReferencePinDistance = src.FeatureToReferencePinDistance;
            dest.PinToReferencePointAzimuthOffset = src.PinToReferencePointAzimuthOffset;
            dest.PinToReferencePointDistanceOffset = src.PinToReferencePointDistanceOffset;

            #endregion

            #region Navigation Properties


            dest.ReferenceFeatures = Mapper.Map<IIdSelfTrackingCollection<DomainData.ReferenceFeature>>(src.ReferenceFeatures, false);
            dest.SiteNavigation = Mapper.Map<DomainData.SiteNavigation>(src.SiteNavigation, false);            

                        #endregion

            #region Primary and Foreign Keys

            dest.SiteNavigationId = src.SiteNavigationId;

            #endregion
            
            // Tracking resumes only after every property is set; an exception before this line
            // leaves tracking off.
            dest.TrackingOn();
        }
    }
}
