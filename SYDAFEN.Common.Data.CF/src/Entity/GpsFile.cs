/*
 * Represents a stored GPS file row linked to a document, with referenced locations and track logs.
 * Map reads the document key from the column after the base columns. The two private static proxy
 * methods read and write properties by name and pass any name they do not list to ProxyData.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    [EntityAttribute]
    internal class GpsFile : EntityData
    {
        public GpsFile()
        {
            // Only Locations starts as an empty list; TrackLogs stays null until something assigns
            // it.
            Locations = new List<Location>();
        }

        [ReferenceAttribute]
        public Document Document { get; set; }

        [FieldAttribute(Ordinal = 1)]
        public Guid DocumentId { get; set; }

        [ReferenceAttribute]
        public ICollection<Location> Locations { get; set; }

        [ReferenceAttribute]
        public ICollection<TrackLog> TrackLogs { get; set; }

        public override int Map(object[] results)
        {
            var shortOffset = base.Map(results);

            // Casts straight to Guid, so this column must hold a non-null Guid or the cast throws;
            // the returned index is one past it.
            DocumentId = (Guid)results[shortOffset++];

            return shortOffset;
        }

        private static object ORM_GetProxy(object obj, string name)
        {
            // Stays null when obj is null, and also after an unknown name, because the default
            // branch does not assign it.
            object result = null;

            if (obj != null)
            {
                var entity = (GpsFile)obj;

                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "Document":
                        result = entity.Document;
                        break;
                    case "DocumentId":
                        result = entity.DocumentId;
                        break;
                    case "Locations":
                        result = entity.Locations;
                        break;
                    case "TrackLogs":
                        result = entity.TrackLogs;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return result;
        }

        private static GpsFile ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // A null obj yields a new GpsFile, so this method both updates and creates entities.
            var entity = obj != null ? (GpsFile)obj : new GpsFile();

            // Pairs are applied in sequence, so if a name repeats, the last value wins; each value
            // is cast directly to the property type.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Document":
                        entity.Document = (Document)nameValue.Value;
                        break;
                    case "DocumentId":
                        entity.DocumentId = (Guid)nameValue.Value;
                        break;
                    case "Locations":
                        entity.Locations = (ICollection<Location>)nameValue.Value;
                        break;
                    case "TrackLogs":
                        entity.TrackLogs = (ICollection<TrackLog>)nameValue.Value;
                        break;
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });

            return entity;
        }
    }
}
