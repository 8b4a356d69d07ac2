namespace SYDAFEN.Common.Data.Mapping.Domain
{
    using SYDAFEN.Common.Data.Entity;
    using EntityMapping = Core.EntityMapping;
    using DomainData = SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Utility.Map;
    using System.Collections.Generic;

    /// <summary>
    /// Provides mappings for the <see cref="ReferenceFeature" />.
    /// </summary>
    internal class ReferenceFeatureMapping : EntityMapping
    {
        /// <summary>
        /// Gets the mappings for the <see cref="ReferenceFeatureMapping"/>.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(DomainData.ReferenceFeature), typeof(ReferenceFeature)), DomainToEntity },
            { new MapKey(typeof(ReferenceFeature), typeof(DomainData.ReferenceFeature)), EntityToDomain }
        };

        /// <summary>
        /// Converts the specified domain object to an entity object.
        /// </summary>
        /// <param name="domain">The domain object to be converted.</param>
        /// <param name="entity">The entity object into which to convert.</param>
        public void DomainToEntity(object domain, object entity)
        {
            var src = (DomainData.ReferenceFeature)domain;
            var dest = (ReferenceFeature)entity;

            // Base properties are copied before the members below.
            base.DomainToEntity(src, dest);

                        #region Primary Properties

            dest.Type = src.Type;

            #endregion

            #region Navigation Properties


            // Each navigation object and its key are copied separately, so the Id is set from the
            // source key even when the navigation object is null.
            dest.ReferencePoint = Mapper.Map<ReferencePoint>(src.ReferencePoint, false);
            dest.ReferencePointId = src.ReferencePointId;

            dest.ReferenceTagNumber = src.ReferenceTagNumber;
            dest.ReferenceTreeDiameter = src.ReferenceTreeDiameter;
            dest.TiePoint = Mapper.Map<TiePoint>(src.TiePoint, false);
            dest.TiePointId = src.TiePointId;
            dest.TreeSpecies = src.TreeSpecies;            

                        #endregion
        }

        /// <summary>
        /// Converts the specified entity object to a domain object.
        /// </summary>
        /// <param name="entity">The entity object to be converted.</param>
        /// <param name="domain">The domain object into which to convert.</param>
        public void EntityToDomain(object entity, object domain)
        {
            var src = (ReferenceFeature)entity;
            var dest = (DomainData.ReferenceFeature)domain;

            // Tracking is off for the whole load so the assignments below are not recorded as
            // edits.
            dest.TrackingOff();
            base.EntityToDomain(src, dest);

                        #region Primary Properties

            dest.Type = src.Type;

            #endregion

            #region Navigation Properties


            // The back reference to the reference point goes through the mapper.
            dest.ReferencePoint = Mapper.Map<DomainData.ReferencePoint>(src.ReferencePoint, false);
            dest.ReferencePointId = src.ReferencePointId;
            dest.ReferenceTagNumber = src.ReferenceTagNumber;
            dest.ReferenceTreeDiameter = src.ReferenceTreeDiameter;
            dest.TiePoint = Mapper.Map<DomainData.TiePoint>(src.TiePoint, false);
            dest.TiePointId = src.TiePointId;
            dest.TreeSpecies = src.TreeSpecies;            

                        #endregion
            
            // Reached only when every assignment succeeds; an exception above leaves tracking off
            // on this object.
            dest.TrackingOn();
        }
    }
}
