/*
 * Ties a Document, held both as an object and as a DocumentId, to a tracked collection of Location
 * items, and offers Location as a single-item view over that collection. Location has no field of
 * its own and only edits Locations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("GpsFile")]
    public class GpsFile : IdSelfTracking
    {
        public GpsFile()
        {
            // The starting Locations collection is assigned between TrackingOff and TrackingOn, so
            // the SetObject call it makes runs with tracking switched off.
            TrackingOff();
            Locations = new IdSelfTrackingCollection<Location>();
            TrackingOn();
        }
        private Document _document;

        public Document Document
        {
            get { return _document; }
            set { SetObject("Document", value, ref _document); }
        }

        private Guid _documentId;

        [EntityMap]
        public Guid DocumentId
        {
            get { return _documentId; }
            set { Set("DocumentId", value, ref _documentId); }
        }

        public Location Location
        {
            get
            {
                if (Locations == null)
                    return null;
                // SingleOrDefault gives null for an empty collection and throws if the collection
                // holds more than one item.
                return Locations.SingleOrDefault();
            }
            set
            {
                // Removing the current item before adding the new one keeps the collection at one
                // item at most, and assigning null just empties it.
                var item = Location;
                if (item != null)
                    Locations.Remove(item);
                if (value != null)
                    Locations.Add(value);
            }
        }

        private IIdSelfTrackingCollection<Location> _locations;

        public IIdSelfTrackingCollection<Location> Locations
        {
            get { return _locations; }
            set { SetObject("Locations", value, ref _locations); }
        }
    }
}
