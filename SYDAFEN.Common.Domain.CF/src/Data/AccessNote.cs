/*
 * Defines a serializable, entity-mapped note tied to a site, with optional odometer reading and
 * increment, a sequence number, and the inherited Id and Comments. Each property writes through
 * the inherited Set or SetObject helper, passing an expression naming the property and its backing
 * field by ref, while reads return the field directly. The copy constructor and the name-keyed
 * GetProxy lookup each list the properties by hand, so a new property must be added to both.
 * TryToPurge decides IsDeleted from whether any odometer or comment data is present.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{

    [System.Serializable()]

    [EntityMap("AccessNote")]

    public class AccessNote : CommentedIdSelfTracking
    {
        private float? _odometerIncrement;
        private float? _odometerReading;
        private int _sequenceNumber;
        private Site _site;
        private Guid _siteId;



        public AccessNote()
        {
        }



        /// <summary>
        /// Copies the inherited Id and Comments and every property of the given note through the
        /// setters. A null argument throws NullReferenceException on the first read. Site and
        /// SiteId are copied separately, so they agree only if they agreed on the source.
        /// </summary>
        public AccessNote(AccessNote accessNote)
        {
            Id = accessNote.Id;
            Comments = accessNote.Comments;
            OdometerReading = accessNote.OdometerReading;
            OdometerIncrement = accessNote.OdometerIncrement;
            SequenceNumber = accessNote.SequenceNumber;
            Site = accessNote.Site;
            SiteId = accessNote.SiteId;
        }


        [EntityMap]

        public float? OdometerIncrement
        {
            get { return _odometerIncrement; }
            set { Set(() => OdometerIncrement, value, ref _odometerIncrement); }
        }


        [EntityMap]

        public float? OdometerReading
        {
            get { return _odometerReading; }
            set { Set(() => OdometerReading, value, ref _odometerReading); }
        }


        [EntityMap]

        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set { Set(() => SequenceNumber, value, ref _sequenceNumber); }
        }


        /// <summary>
        /// Unlike SiteId, this navigation object has no EntityMap attribute, and it is written
        /// through SetObject rather than Set.
        /// </summary>
        public Site Site
        {
            get { return _site; }
            set { SetObject(() => Site, value, ref _site); }
        }


        [EntityMap]
        public Guid SiteId
        {
            get { return _siteId; }
            set { Set(() => SiteId, value, ref _siteId); }
        }


        /// <summary>
        /// Returns the named property's value boxed as object; for example, SequenceNumber 3 comes
        /// back as a boxed int 3. A null obj gives null, and an obj of another type throws
        /// InvalidCastException at the cast. Unknown names go to ProxyData.GetProxyOutOfRange, and
        /// if that call returns, the result is null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var entity = (AccessNote)obj;
                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "Comments":
                        result = entity.Comments;
                        break;
                    case "OdometerIncrement":
                        result = entity.OdometerIncrement;
                        break;
                    case "OdometerReading":
                        result = entity.OdometerReading;
                        break;
                    case "SequenceNumber":
                        result = entity.SequenceNumber;
                        break;
                    case "Site":
                        result = entity.Site;
                        break;
                    case "SiteId":
                        result = entity.SiteId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets IsDeleted to true only when both odometer values are null and Comments is null or
        /// whitespace. Any data sets it back to false; for example, OdometerReading 12.5 with no
        /// comments gives IsDeleted false.
        /// </summary>
        public void TryToPurge()
        {
            IsDeleted = OdometerReading == null && OdometerIncrement == null && Comments.IsNullOrWhiteSpace();
        }
    }
}
