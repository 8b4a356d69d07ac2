/*
 * Links a GPS file record to its parent Document through DocumentId and exposes the Locations and
 * TrackLogs collections tied to it. Map reads only DocumentId after the base columns. The Document
 * object and both collections are therefore filled only through ORM_SetProxy or direct assignment.
 * ORM_GetProxy and ORM_SetProxy read and write each property by name.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.Entity {

    [Entity]
    internal class GpsFile : EntityData {

        /// <summary>
        /// Only Locations gets an empty list here. TrackLogs starts null on a new GpsFile until
        /// something assigns it, including a GpsFile built by ORM_SetProxy from a null obj.
        /// </summary>
        public GpsFile() {
            Locations = new List<Location>();
        }

        [Reference]
        public Document Document { get; set; }
        [Field(Ordinal = 1)]
        public Guid DocumentId { get; set; }

        [Reference]
        public ICollection<Location> Locations { get; set; }

        [Reference]
        public ICollection<TrackLog> TrackLogs { get; set; }

        public override int Map(params object[] results) {
            int index = base.Map(results);
            // DocumentId is a non-nullable Guid and is cast without DbNullable, so a DBNull column
            // fails the unboxing cast.
            DocumentId = (Guid)results[index++];
            return index;
        }

        /// <summary>
        /// Returns the named value or null. An unknown name is passed to
        /// ProxyData.GetProxyOutOfRange, and null is returned if that call returns.
        /// </summary>
        static object ORM_GetProxy(object obj, string name) {
            object result = null;
            if (obj != null) {
                var entity = (GpsFile)obj;
                switch (name) {
                    case "Id": result = entity.Id; return result;
                    case "Document": result = entity.Document; return result;
                    case "DocumentId": result = entity.DocumentId; return result;
                    case "Locations": result = entity.Locations; return result;
                    case "TrackLogs": result = entity.TrackLogs; return result;
                    default: ProxyData.GetProxyOutOfRange(name, entity); return result;
                }
            }
            return result;
        }

        /// <summary>
        /// A null value for Id or DocumentId throws NullReferenceException when unboxed to Guid.
        /// Document, Locations and TrackLogs accept null and simply replace the current value.
        /// </summary>
        static GpsFile ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues) {
            var entity = obj == null ? new GpsFile() : (GpsFile)obj;
            nameValues.ForEach(nameValue => {
                switch (nameValue.Name) {
                    case "Id": entity.Id = (Guid)nameValue.Value; break;
                    case "Document": entity.Document = (Document)nameValue.Value; break;
                    case "DocumentId": entity.DocumentId = (Guid)nameValue.Value; break;
                    case "Locations": entity.Locations = (ICollection<Location>)nameValue.Value; break;
                    case "TrackLogs": entity.TrackLogs = (ICollection<TrackLog>)nameValue.Value; break;
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });
            return entity;
        }
    }
}
