/*
 * Describes a catalogued file by name, title, type, file name and URI, with three child
 * collections of GPS files, photos and site diagrams; Comments comes from the base class. The
 * constructor creates all three collections. Each collection also has a single-item property that
 * reads it through SingleOrDefault and, on set, removes the current sole item before adding the
 * new one. That makes it a one-to-one view over a list that must hold at most one entry for the
 * view to work. GetProxy returns any of these properties by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
// ReSharper disable CheckNamespace
namespace SYDAFEN.Common.Domain.Data
// ReSharper restore CheckNamespace
{
    /// <inheritdoc />
    /// <summary>
    /// Represents a file that has been catalogued
    /// in the database
    /// </summary>
    [Serializable]
    [EntityMap("Document")]
    public class Document : CommentedIdSelfTracking
    {
        /// <summary>
        /// Backs the Type property; the name passed to Set is "Type", not the field name.
        /// </summary>
        private string _documentType;

        private string _fileName;

        private IIdSelfTrackingCollection<GpsFile> _gpsFiles;
        private string _name;

        private IIdSelfTrackingCollection<Photo> _photos;

        private IIdSelfTrackingCollection<SiteDiagram> _siteDiagrams;

        private string _title;

        private string _uri;

        #region Constructors

        public Document()
        {
            // The three collections are assigned between TrackingOff and TrackingOn, as in the
            // other entities; the single-item properties below need these collections to be
            // non-null.
            TrackingOff();
            GpsFiles = new IdSelfTrackingCollection<GpsFile>();
            Photos = new IdSelfTrackingCollection<Photo>();
            SiteDiagrams = new IdSelfTrackingCollection<SiteDiagram>();
            TrackingOn();
        }

        #endregion Constructors

        [EntityMap]
        public string FileName
        {
            get { return _fileName; }
            set { Set("FileName", value, ref _fileName); }
        }

        public GpsFile GpsFile
        {
            // Returns null when GpsFiles is null or empty, and the only item when there is one. It
            // throws InvalidOperationException when there are two or more.
            get { return GpsFiles?.SingleOrDefault(); }
            set
            {
                // Replaces by remove-then-add: with GpsFiles holding {A}, setting B removes A and
                // adds B, leaving {B}; setting null only removes A, leaving it empty. If GpsFiles
                // is null and value is not, Add throws NullReferenceException. If the collection
                // already holds two items, reading existing throws before anything changes.
                var existing = GpsFile;
                if (existing != null)
                    GpsFiles.Remove(existing);
                if (value != null)
                    GpsFiles.Add(value);
            }
        }

        public IIdSelfTrackingCollection<GpsFile> GpsFiles
        {
            get { return _gpsFiles; }
            set { SetObject("GpsFiles", value, ref _gpsFiles); }
        }

        [EntityMap]
        public string Name
        {
            get { return _name; }
            set { Set("Name", value, ref _name); }
        }

        /// <summary>
        /// Gets or sets the photo.
        /// </summary>
        /// <value>The photo.</value>
        public Photo Photo
        {
            // Same single-item pattern as GpsFile, applied to Photos.
            get { return Photos?.SingleOrDefault(); }
            set
            {
                var existing = Photo;
                if (existing != null)
                    Photos.Remove(existing);
                if (value != null)
                    Photos.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets the photos.
        /// </summary>
        /// <value>The photos.</value>
        public IIdSelfTrackingCollection<Photo> Photos
        {
            get { return _photos; }
            set { SetObject("Photos", value, ref _photos); }
        }

        public SiteDiagram SiteDiagram
        {
            // Same single-item pattern as GpsFile, applied to SiteDiagrams.
            get { return SiteDiagrams?.SingleOrDefault(); }
            set
            {
                var existing = SiteDiagram;
                if (existing != null)
                    SiteDiagrams.Remove(existing);
                if (value != null)
                    SiteDiagrams.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets the site diagrams.
        /// </summary>
        /// <value>The site diagrams.</value>
        public IIdSelfTrackingCollection<SiteDiagram> SiteDiagrams
        {
            get { return _siteDiagrams; }
            set { SetObject("SiteDiagrams", value, ref _siteDiagrams); }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        [EntityMap]
        public string Title
        {
            get { return _title; }
            set { Set("Title", value, ref _title); }
        }

        [EntityMap]
        public string Type
        {
            get { return _documentType; }
            set { Set("Type", value, ref _documentType); }
        }

        /// <summary>
        /// Gets or sets the URI.
        /// </summary>
        /// <value>The URI.</value>
        [EntityMap]
        public string Uri
        {
            get { return _uri; }
            set { Set("Uri", value, ref _uri); }
        }

        #region Methods

#pragma warning disable S101
        #pragma warning disable CS1591
        /// <summary>
        /// Looks up a property value by name; a null obj gives null, and a non-Document obj makes
        /// the cast throw. Both the single-item names (GpsFile, Photo, SiteDiagram) and the
        /// collection names are accepted. Reading a single-item name throws if that collection has
        /// more than one entry.
        /// </summary>
        private static object GetProxy(object obj, String name)
        {
            object retval = null;

            if (obj == null)
                return retval;

            var instance = (Document)obj;
            switch (name)
            {
                case "Id":
                    retval = instance.Id;
                    break;
                case "Comments":
                    retval = instance.Comments;
                    break;
                case "FileName":
                    retval = instance.FileName;
                    break;
                case "GpsFile":
                    retval = instance.GpsFile;
                    break;
                case "GpsFiles":
                    retval = instance.GpsFiles;
                    break;
                case "Name":
                    retval = instance.Name;
                    break;
                case "Photo":
                    retval = instance.Photo;
                    break;
                case "Photos":
                    retval = instance.Photos;
                    break;
                case "SiteDiagram":
                    retval = instance.SiteDiagram;
                    break;
                case "SiteDiagrams":
                    retval = instance.SiteDiagrams;
                    break;
                case "Title":
                    retval = instance.Title;
                    break;
                case "Type":
                    retval = instance.Type;
                    break;
                case "Uri":
                    retval = instance.Uri;
                    break;
                default:
                    // Unmatched names go to GetProxyOutOfRange; if it returns, null is returned.
                    Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, instance);
                    break;
            }

            return retval;
        }

        #pragma warning restore CS1591
#pragma warning restore S101

        #endregion Methods
    }
}
