/*
 * An access-note record that holds optional odometer values, a sequence number and a site, with
 * every property setter going through the inherited Set or SetObject helper instead of writing its
 * field directly. Id, Comments and IsDeleted come from the CommentedIdSelfTracking base. A copy
 * constructor copies each property through those setters, a private getter reads properties by
 * name, and TryToPurge marks the note deleted when it holds no data.
 */
using SYDAFEN.Common.Utility.Strings;
using System;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [EntityMap("AccessNote")]
    [Serializable]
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
        /// The copy goes through the property setters, not the fields, so each assignment passes
        /// through Set or SetObject as an ordinary edit would. The source must not be null.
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
            set { Set("OdometerIncrement", value, ref _odometerIncrement); }
        }

        [EntityMap]
        public float? OdometerReading
        {
            get { return _odometerReading; }
            set { Set("OdometerReading", value, ref _odometerReading); }
        }

        [EntityMap]
        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set { Set("SequenceNumber", value, ref _sequenceNumber); }
        }

        /// <summary>
        /// Site has no EntityMap attribute, while SiteId does, and each has its own setter. Nothing
        /// here keeps the two in step.
        /// </summary>
        public Site Site
        {
            get { return _site; }
            set { SetObject("Site", value, ref _site); }
        }

        [EntityMap]
        public Guid SiteId
        {
            get { return _siteId; }
            set { Set("SiteId", value, ref _siteId); }
        }

        /// <summary>
        /// Returns the named property's value, or null when obj is null; a non-AccessNote obj makes
        /// the cast throw. Any other name goes to ProxyData.GetProxyOutOfRange, and if that call
        /// returns, the result stays null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object objReturn = null;
            if (obj != null)
            {
                var accessNote = (AccessNote)obj;

                switch (name)
                {
                    case "Id":
                        objReturn = accessNote.Id;
                        break;
                    case "Comments":
                        objReturn = accessNote.Comments;
                        break;
                    case "OdometerIncrement":
                        objReturn = accessNote.OdometerIncrement;
                        break;
                    case "OdometerReading":
                        objReturn = accessNote.OdometerReading;
                        break;
                    case "SequenceNumber":
                        objReturn = accessNote.SequenceNumber;
                        break;
                    case "Site":
                        objReturn = accessNote.Site;
                        break;
                    case "SiteId":
                        objReturn = accessNote.SiteId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return objReturn;
        }

        /// <summary>
        /// SequenceNumber and Site are not checked. For example, a null OdometerReading, an
        /// OdometerIncrement of 0 and empty Comments keep the note, because 0 is not null.
        /// </summary>
        public void TryToPurge()
        {
            if(OdometerReading == null 
                && OdometerIncrement == null 
                && Comments.IsNullOrWhiteSpace())
                IsDeleted = true; 
        }
    }
}
