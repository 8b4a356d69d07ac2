/*
 * Entity for a photo linked to both a document and a site visit, each held as a navigation object
 * plus a mapped Guid key, with a photo type named against the GroundPhotoType lookup. It derives
 * from CommentedIdSelfTracking, which supplies Id and Comments. Every setter goes through Set or
 * SetObject with the property name, so the base class can record the change. GetProxy returns any
 * of these values from a property name.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("Photo")]
    public class Photo : CommentedIdSelfTracking
    {
        /// <summary>
        /// The navigation objects and their Guid keys are set independently; nothing here keeps
        /// Document and DocumentId, or SiteVisit and SiteVisitId, in step.
        /// </summary>
        private Document _document;
        private Guid _documentId;
        private string _photoType;
        private SiteVisit _siteVisit;
        private Guid _siteVisitId;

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

        public SiteVisit SiteVisit
        {
            get
            {
                return _siteVisit;
            }
            set
            {
                SetObject("SiteVisit", value, ref _siteVisit);
            }
        }

        [EntityMap]
        public Guid SiteVisitId
        {
            get
            {
                return _siteVisitId;
            }
            set
            {
                Set("SiteVisitId", value, ref _siteVisitId);
            }
        }

        /// <summary>
        /// Only the attribute names the GroundPhotoType table; the setter does no check of its own
        /// before Set.
        /// </summary>
        [LookupSource("GroundPhotoType")]
        [EntityMap]
        public string Type
        {
            get
            {
                return _photoType;
            }
            set
            {
                Set("Type", value, ref _photoType);
            }
        }
        /// <summary>
        /// Returns the named property's value for a Photo; a null obj gives null, and an obj that
        /// is not a Photo makes the cast throw InvalidCastException.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object res = null;
            if (obj != null)
            {
                var v = (Photo)obj;
                switch (name)
                {
                    case "Id":
                        {
                            res = v.Id;
                            break;
                        }
                    // Comments comes from the CommentedIdSelfTracking base, so it is readable here
                    // although this class does not declare it.
                    case "Comments":
                        {
                            res = v.Comments;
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
                    case "SiteVisit":
                        {
                            res = v.SiteVisit;
                            break;
                        }
                    case "SiteVisitId":
                        {
                            res = v.SiteVisitId;
                            break;
                        }
                    case "Type":
                        {
                            res = v.Type;
                            break;
                        }
                    default:
                        {
                            // Names not listed go to GetProxyOutOfRange; if that call returns,
                            // null is returned.
                            ProxyData.GetProxyOutOfRange(name, v);
                            break;
                        }
                }
            }
            return res;
        }
    }
}
