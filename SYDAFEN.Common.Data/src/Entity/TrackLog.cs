using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// Path that was followed by a GPS receiver when collecting a site.
    /// </summary>
    [UniqueAttribute("SiteId", "GpsFileId")]
    [EntityAttribute]
    internal class TrackLog : EntityData
    {
        /// <summary>
        /// The GpsFile this TrackLog is for.
        /// </summary>
        [ReferenceAttribute]
        public GpsFile GpsFile { get; set; }

        /// <summary>
        /// Unique identifier for the associated GpsFile.
        /// </summary>
        [FieldAttribute(Ordinal = 2)]
        public Guid GpsFileId { get; set; }

        /// <summary>
        /// The Site this TrackLog is for.
        /// </summary>
        [ReferenceAttribute(false)]
        public Site Site { get; set; }

        /// <summary>
        /// Unique identifier for the associated Site.
        /// </summary>
        [FieldAttribute(Ordinal = 1)]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Populates the entity from an object so that it has all public entity properties.
        /// </summary>
        /// <param name="results">Object with all public properties mapped from the database.</param>
        /// <returns>Number of fields.</returns>
        public override int Map(object[] results)
        {
            // SiteId is read before GpsFileId because its Ordinal is 1 and GpsFileId's is 2;
            // swapping them would mix up the two keys.
            var offset = base.Map(results);

            // Both keys are required Guid values, so a NULL in either column throws.
            SiteId = (Guid)results[offset++];
            GpsFileId = (Guid)results[offset++];

            return offset;
        }

        #region ORM Methods
        /// <summary>
        /// A name with no case leaves result as null after the out-of-range handler returns.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var entity = (TrackLog)obj;
                switch (name)
                {
                    case "Id": result = entity.Id; break;
                    case "GpsFile": result = entity.GpsFile; break;
                    case "GpsFileId": result = entity.GpsFileId; break;
                    case "Site": result = entity.Site; break;
                    case "SiteId": result = entity.SiteId; break;
                    default: ProxyData.GetProxyOutOfRange(name, entity); break;
                }
            }

            return result;
        }

        /// <summary>
        /// A new TrackLog is created when obj is null, so its keys stay Guid.Empty until they are
        /// set in nameValues.
        /// </summary>
        private static TrackLog ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            var entity = obj == null ? new TrackLog() : (TrackLog)obj;

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id": entity.Id = (Guid)nameValue.Value; break;
                    case "GpsFile": entity.GpsFile = (GpsFile)nameValue.Value; break;
                    // The pair of SiteId and GpsFileId must be unique, so setting these keys can
                    // create a duplicate of an existing TrackLog.
                    case "GpsFileId": entity.GpsFileId = (Guid)nameValue.Value; break;
                    case "Site": entity.Site = (Site)nameValue.Value; break;
                    case "SiteId": entity.SiteId = (Guid)nameValue.Value; break;
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });

            return entity;
        }
        #endregion
    }
}
