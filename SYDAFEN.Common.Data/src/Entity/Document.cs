/*
 * Describes a stored file or link record: a required type, name and URI, an optional file name and
 * title, and Comments from the CommentedEntity base. Map copies a query row into the scalar
 * properties in Field ordinal order, after the base columns. The two static proxy methods get and
 * set every property by name, including the three child collections. The constructor gives each
 * collection an empty list, so code can add children to a new Document without checking for null.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;

namespace SYDAFEN.Common.Data.Entity {

    [Entity]
    internal class Document : CommentedEntity {

        /// <summary>
        /// Starts GpsFiles, Photos and SiteDiagrams as empty lists. When ORM_SetProxy builds a
        /// Document from a null obj, any collection not named in its input stays empty rather than
        /// null because of this.
        /// </summary>
        public Document() {
            GpsFiles = new List<GpsFile>();
            Photos = new List<Photo>();
            SiteDiagrams = new List<SiteDiagram>();
        }
        [Field(Ordinal = 3, Length = 255)]
        public string FileName { get; set; }

        [Reference]
        public ICollection<GpsFile> GpsFiles { get; set; }
        [Field(Ordinal = 2, Length = 255, AllowsNulls = false)]
        public string Name { get; set; }

        [Reference]
        public ICollection<Photo> Photos { get; set; }

        [Reference]
        public ICollection<SiteDiagram> SiteDiagrams { get; set; }
        [Field(Ordinal = 4, Length = 255)]
        public string Title { get; set; }
        [Field(Ordinal = 1, Length = 255, AllowsNulls = false)]
        public string Type { get; set; }
        [Field(Ordinal = 5, Length = 1000, AllowsNulls = false)]
        public string Uri { get; set; }

        /// <summary>
        /// Reads Type, Name, FileName, Title and Uri in that order, matching ordinals 1 to 5, and
        /// returns the index after Uri. Only FileName and Title pass through DbNullable. Type, Name
        /// and Uri are declared AllowsNulls = false and are cast directly, so a DBNull in those
        /// columns would throw InvalidCastException. The collections are not read here.
        /// </summary>
        public override int Map(params object[] results) {
            int index = base.Map(results);
            Type = (string)results[index++];
            Name = (string)results[index++];
            FileName = (string)results[index++].DbNullable();
            Title = (string)results[index++].DbNullable();
            Uri = (string)results[index++];
            return index;
        }

        /// <summary>
        /// Looks up a property value by name, including Comments from the base class. It returns
        /// null for a null obj. For an unknown name it returns null after calling
        /// ProxyData.GetProxyOutOfRange, if that call returns.
        /// </summary>
        static object ORM_GetProxy(object obj, string name) {
            object result = null;
            if (obj != null) {
                var entity = (Document)obj;
                switch (name) {
                    case "Id": result = entity.Id; return result;
                    case "Comments": result = entity.Comments; return result;
                    case "FileName": result = entity.FileName; return result;
                    case "GpsFiles": result = entity.GpsFiles; return result;
                    case "Name": result = entity.Name; return result;
                    case "Photos": result = entity.Photos; return result;
                    case "SiteDiagrams": result = entity.SiteDiagrams; return result;
                    case "Title": result = entity.Title; return result;
                    case "Type": result = entity.Type; return result;
                    case "Uri": result = entity.Uri; return result;
                    default: ProxyData.GetProxyOutOfRange(name, entity); return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets properties by name on obj or on a new Document. A collection value replaces the
        /// list made by the constructor rather than adding to it. A null value given for a
        /// collection name leaves that property null.
        /// </summary>
        static Document ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues) {
            var entity = obj == null ? new Document() : (Document)obj;
            nameValues.ForEach(nameValue => {
                switch (nameValue.Name) {
                    case "Id": entity.Id = (Guid)nameValue.Value; break;
                    case "Comments": entity.Comments = (string)nameValue.Value; break;
                    case "FileName": entity.FileName = (string)nameValue.Value; break;
                    case "GpsFiles": entity.GpsFiles = (ICollection<GpsFile>)nameValue.Value; break;
                    case "Name": entity.Name = (string)nameValue.Value; break;
                    case "Photos": entity.Photos = (ICollection<Photo>)nameValue.Value; break;
                    case "SiteDiagrams": entity.SiteDiagrams = (ICollection<SiteDiagram>)nameValue.Value; break;
                    case "Title": entity.Title = (string)nameValue.Value; break;
                    case "Type": entity.Type = (string)nameValue.Value; break;
                    case "Uri": entity.Uri = (string)nameValue.Value; break;
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });
            return entity;
        }
    }
}
