/*
 * Describes a stored document with a required type, name and URI, an optional file name and title,
 * and collections of GPS files, photos and site diagrams. Map fills the scalar fields from a
 * positional result row after the base class has taken its own columns. Two static proxy methods
 * read or write a property chosen by name, and the setter creates the entity when none is passed
 * in. Names outside the known set are handed to ProxyData handlers.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity]
    class Document : CommentedEntity
    {
        public Document()
        {
            // Each collection starts empty, so code working with a fresh entity can add to it
            // without a null check.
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

        //============================================================================
        //	Protected Methods
        //============================================================================
        #region Protected Methods

        public override int Map(object[] results)
        {
            // Reading continues at the index the base returns, and the order Type, Name, FileName,
            // Title, Uri matches Ordinals 1 to 5; if the base consumed two columns, Type comes
            // from results[2] and the method returns 7.
            var i = base.Map(results);

            // Type, Name and Uri are cast without DbNullable, in line with AllowsNulls = false, so
            // a database null in those columns throws InvalidCastException.
            Type = (string) results[i++];
            Name = (string) results[i++];
            FileName = (string)results[i++].DbNullable();
            Title = (string)results[i++].DbNullable();
            Uri = (string) results[i++];

            return i;
        }

        #endregion

        #region ORM Boilerplate

        //	Any changes to this section go at your own risk!
        //	Any changes not made within this area WILL BE LOST!
        //	Do not modify!
        //	Proxy Methods For Get and Set
        //----------------------------------------------------------------------------
        #region Proxy Methods

        private static object ORM_GetProxy(object obj, string name)
        {
            // Returns null when obj is null; an obj that is not a Document fails the cast with
            // InvalidCastException.
            object value = null;

            if (obj != null)
            {
                var entity = (Document)obj;
                switch (name)
                {
                    // Id and Comments belong to the base class but are served here too, so one
                    // name table covers every mapped property.
                    case "Id":
                        value = entity.Id;
                        break;
                    case "Comments":
                        value = entity.Comments;
                        break;
                    case "FileName":
                        value = entity.FileName;
                        break;
                    case "GpsFiles":
                        value = entity.GpsFiles;
                        break;
                    case "Name":
                        value = entity.Name;
                        break;
                    case "Photos":
                        value = entity.Photos;
                        break;
                    case "SiteDiagrams":
                        value = entity.SiteDiagrams;
                        break;
                    case "Title":
                        value = entity.Title;
                        break;
                    case "Type":
                        value = entity.Type;
                        break;
                    case "Uri":
                        value = entity.Uri;
                        break;
                    default:
                        // If the handler returns, value stays null for the unknown name.
                        global::SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return value;
        }

        private static Document ORM_SetProxy(object obj, IEnumerable<global::SYDAFEN.Common.Utility.BaseClass.NameValue> nameValues)
        {
            // With a null obj a new Document is created, so callers must use the returned entity
            // rather than their argument.
            var entity = obj == null ? new Document() : (Document)obj;

            // Pairs are applied one at a time; a repeated name is assigned again, so the last pair
            // applied wins.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        // Each cast must match the property type: a null value for Id throws
                        // NullReferenceException when unboxed, while null for a string or
                        // collection is stored as null.
                        entity.Id = (System.Guid)nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (string)nameValue.Value;
                        break;
                    case "FileName":
                        entity.FileName = (string)nameValue.Value;
                        break;
                    case "GpsFiles":
                        entity.GpsFiles = (ICollection<GpsFile>)nameValue.Value;
                        break;
                    case "Name":
                        entity.Name = (string)nameValue.Value;
                        break;
                    case "Photos":
                        entity.Photos = (ICollection<Photo>)nameValue.Value;
                        break;
                    case "SiteDiagrams":
                        entity.SiteDiagrams = (ICollection<SiteDiagram>)nameValue.Value;
                        break;
                    case "Title":
                        entity.Title = (string)nameValue.Value;
                        break;
                    case "Type":
                        entity.Type = (string)nameValue.Value;
                        break;
                    case "Uri":
                        entity.Uri = (string)nameValue.Value;
                        break;
                    default:
                        global::SYDAFEN.Common.Utility.BaseClass.ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });

            return entity;
        }

        #endregion

        #endregion
    }
}
