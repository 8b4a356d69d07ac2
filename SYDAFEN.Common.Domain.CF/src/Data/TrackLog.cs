/*
 * Links a GPS file to a site as a track log, keeping each related object beside its Guid key.
 * Object references go through the inherited SetObject and the mapped Guid keys through Set, and
 * GetProxy reads any of them, or Id, by name.
 */
using System;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
	[Serializable]
	[EntityMapAttribute("TrackLog")]
	public class TrackLog:IdSelfTracking
	{
		#region Fields
		private GpsFile _gpsFile;
		private Guid _gpsFileId;
		private Site _site;
		private Guid _siteId;
		#endregion
		#region Properties
		/// <summary>
		/// Nothing here keeps GpsFile and GpsFileId in step, nor Site and SiteId; each pair must be
		/// set separately.
		/// </summary>
		public GpsFile GpsFile
		{
			get { return _gpsFile; }
			set
			{
				SetObject("GpsFile", value, ref _gpsFile);
			}
		}

		[EntityMap]
		public Guid GpsFileId
		{
			get { return _gpsFileId; }
			set
			{
				Set("GpsFileId", value, ref _gpsFileId);
			}
		}

		public Site Site
		{
			get { return _site; }
			set
			{
				SetObject("Site", value, ref _site);
			}
		}

		[EntityMap]
		public Guid SiteId
		{
			get { return _siteId; }
			set
			{
				Set("SiteId", value, ref _siteId);
			}
		}
		#endregion
		// GetProxy - gets object and Id properties by name
		private static object GetProxy(object obj, string name)
		{
			object result = null;
			if (obj != null)
			{
				var instance = (TrackLog) obj;
				switch (name)
				{
					case "Id":
						result = instance.Id;
						break;
					case "GpsFile":
						result = instance.GpsFile;
						break;
					case "GpsFileId":
						result = instance.GpsFileId;
						break;
					case "Site":
						result = instance.Site;
						break;
					case "SiteId":
						result = instance.SiteId;
						break;
					// Unknown names reach ProxyData.GetProxyOutOfRange; a null obj skips the
					// switch and returns null.
					default:
						ProxyData.GetProxyOutOfRange(name, instance);
						break;
				}
			}
			return result;
		}
	}
}
