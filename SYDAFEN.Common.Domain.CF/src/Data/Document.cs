/*
 * Models a document record that owns three child collections (GPS files, photos and site diagrams)
 * alongside mapped string fields such as file name, name, title, type and URI. The constructor
 * fills each collection with an empty one. The singular GpsFile, Photo and SiteDiagram properties
 * read and replace the one item expected in the matching collection. String setters hand the name,
 * value and backing field to the inherited Set, and collection setters hand them to SetObject.
 * GetProxy returns any of these properties, plus Id and Comments, from a property name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
	/// <summary>
	/// A document can be a GPS file, a site diagram, or a photo.
	/// </summary>
	[Serializable]
	[EntityMap("Document")]
	public class Document:CommentedIdSelfTracking
	{
		#region Fields
		private string _documentType;
		private string _fileName;
		private IIdSelfTrackingCollection<GpsFile> _gpsFiles;
		private string _name;
		private IIdSelfTrackingCollection<Photo> _photos;
		private IIdSelfTrackingCollection<SiteDiagram> _siteDiagrams;
		private string _title;
		private string _uri;
		#endregion
		#region Constructors
		/// <summary>
		/// The three collections are assigned between TrackingOff and TrackingOn, so they are set
		/// while tracking is switched off. A new Document therefore starts with non-null, empty
		/// collections.
		/// </summary>
		public Document()
		{
			TrackingOff();
			GpsFiles = new IdSelfTrackingCollection<GpsFile>();
			Photos = new IdSelfTrackingCollection<Photo>();
			SiteDiagrams = new IdSelfTrackingCollection<SiteDiagram>();
			TrackingOn();
		}

		#endregion
		#region Properties

		/// <summary>
		/// Name of file
		/// </summary>
		[EntityMap]
		public string FileName
		{
			get { return _fileName; }
			set
			{
				Set("FileName", value, ref _fileName);
			}
		}

		public GpsFile GpsFile
		{
			get
			{
				// SingleOrDefault gives null for a null or empty collection and the sole item when
				// there is one. With two or more items it throws InvalidOperationException, so the
				// collection is read as holding at most one GPS file.
				return GpsFiles == null ? null : GpsFiles.SingleOrDefault();
			}

			// Replaces the single item: the current one, found through the getter, is removed
			// first, then a non-null value is added. Assigning null just empties the collection.
			// Adding needs GpsFiles to be non-null.
			set
			{
				var existingValue = GpsFile;
				if (existingValue != null)
					GpsFiles.Remove(existingValue);
				if (value != null)
					GpsFiles.Add(value);
			}
		}

		public IIdSelfTrackingCollection<GpsFile> GpsFiles
		{
			get { return _gpsFiles; }
			set
			{
				SetObject("GpsFiles", value, ref _gpsFiles);
			}
		}

		[EntityMap]
		public string Name
		{
			get { return _name; }
			set
			{
				Set("Name", value, ref _name);
			}
		}

		public Photo Photo
		{
			get
			{
				return Photos == null ? null : Photos.SingleOrDefault();
			}

			// Same replace-one rule as GpsFile, applied to Photos.
			set
			{
				var existingValue = Photo;
				if (existingValue != null)
					Photos.Remove(existingValue);
				if (value != null)
					Photos.Add(value);
			}
		}

		public IIdSelfTrackingCollection<Photo> Photos
		{
			get { return _photos; }
			set
			{
				SetObject("Photos", value, ref _photos);
			}
		}

		public SiteDiagram SiteDiagram
		{
			get
			{
				return SiteDiagrams == null ? null : SiteDiagrams.SingleOrDefault();
			}

			// Same replace-one rule as GpsFile, applied to SiteDiagrams.
			set
			{
				var existingValue = SiteDiagram;
				if (existingValue != null)
					SiteDiagrams.Remove(existingValue);
				if (value != null)
					SiteDiagrams.Add(value);
			}
		}

		public IIdSelfTrackingCollection<SiteDiagram> SiteDiagrams
		{
			get { return _siteDiagrams; }
			set
			{
				SetObject("SiteDiagrams", value, ref _siteDiagrams);
			}
		}

		/// <summary>
		/// Title
		/// </summary>
		[EntityMap]
		public string Title
		{
			get { return _title; }
			set
			{
				Set("Title", value, ref _title);
			}
		}

		/// <summary>
		/// Type of document
		/// </summary>
		[EntityMap]
		public string Type
		{
			get { return _documentType; }
			set
			{
				Set("Type", value, ref _documentType);
			}
		}

		/// <summary>
		/// Relative path and file name.
		/// </summary>
		[EntityMap]
		public string Uri
		{
			get { return _uri; }
			set
			{
				Set("Uri", value, ref _uri);
			}
		}
		#endregion
		// GetProxy - gets object and Id properties by name
		private static object GetProxy(object obj, string name)
		{
			// Matches the exact, case-sensitive property name. A null obj yields null, and any obj
			// that is not a Document makes the cast throw.
			object result = null;
			if (obj != null)
			{
				var instance = (Document) obj;
				switch (name)
				{
					case "Id":
						result = instance.Id;
						break;
					case "Comments":
						result = instance.Comments;
						break;
					case "FileName":
						result = instance.FileName;
						break;
					case "GpsFile":
						result = instance.GpsFile;
						break;
					case "GpsFiles":
						result = instance.GpsFiles;
						break;
					case "Name":
						result = instance.Name;
						break;
					case "Photo":
						result = instance.Photo;
						break;
					case "Photos":
						result = instance.Photos;
						break;
					case "SiteDiagram":
						result = instance.SiteDiagram;
						break;
					case "SiteDiagrams":
						result = instance.SiteDiagrams;
						break;
					case "Title":
						result = instance.Title;
						break;
					case "Type":
						result = instance.Type;
						break;
					case "Uri":
						result = instance.Uri;
						break;
					// Unknown names are passed to ProxyData.GetProxyOutOfRange; if that call
					// returns, result stays null.
					default:
						ProxyData.GetProxyOutOfRange(name, instance);
						break;
				}
			}
			return result;
		}
	}
}
