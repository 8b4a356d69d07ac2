/*
 * Entity for a GPS file that belongs to a document and carries a collection of locations, mapped
 * through EntityMap and built on the self-tracking base, whose Set and SetObject calls record each
 * change under a property name. The constructor creates an empty Locations collection between
 * TrackingOff and TrackingOn, so that first assignment runs with tracking off. Location is a
 * single-item view over Locations. GetProxy returns any mapped property's value from its name.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("GpsFile")]
    public class GpsFile : IdSelfTracking
    {
        private Document _document;
        private Guid _documentId;
        private IIdSelfTrackingCollection<Location> _locations;

        public GpsFile()
        {
            // TrackingOn must follow the assignment, or later setter calls on this instance would
            // also run with tracking off.
            TrackingOff();
            Locations = new IdSelfTrackingCollection<Location>();
            TrackingOn();
        }
       
        public Document Document
        {
            get
            {
                return _document;
            }
            set
            {
                SetObject("Document", value, ref _document);
            }
        }

        [EntityMap]
        public Guid DocumentId
        {
            get
            {
                return _documentId;
            }
            set
            {
                Set("DocumentId", value, ref _documentId);
            }
        }

        public Location Location
        {
            // SingleOrDefault gives null for an empty collection and throws if more than one
            // Location is present.
            get { return Locations == null ? null : Locations.SingleOrDefault(); }
            set
            {
                // Replaces rather than appends: with Locations holding A, setting B removes A and
                // adds B, and setting null only removes A.
                var item = Location;
                if (item != null)
                {
                    Locations.Remove(item);
                }

                if (value != null)
                {
                    Locations.Add(value);
                }
            }
        }

        public IIdSelfTrackingCollection<Location> Locations
        {
            get
            {
                return _locations;
            }
            set
            {
                SetObject("Locations", value, ref _locations);
            }
        }
        private static object GetProxy(object obj, string name)
        {
            object res = null;
            if (obj != null)
            {
                var v = (GpsFile)obj;
                switch (name)
                {
                    case "Id":
                        {
                            res = v.Id;
                            break;
                        }
                    case "Document":
                        {
                            res = v.Document;
                            break;
                        }
                    case "DocumentId":
                        {
                            res = v.DocumentId;
                            break;
                        }
                    case "Location":
                        {
                            res = v.Location;
                            break;
                        }
                    case "Locations":
                        {
                            res = v.Locations;
                            break;
                        }
                    default:
                        {
                            // Names not listed go to GetProxyOutOfRange; if that call returns, the
                            // method returns null.
                            ProxyData.GetProxyOutOfRange(name, v);
                            break;
                        }
                }
            }
            return res;
        }
    }
}
