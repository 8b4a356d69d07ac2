/*
 * Links a Document to a SiteVisit as a photo with a type code from the GroundPhotoType lookup, and
 * carries comments from its base class. Object references go through SetObject and their Guid keys
 * through Set, and only the keys and Type are mapped.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("Photo")]
    public class Photo : CommentedIdSelfTracking
    {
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

        private SiteVisit _siteVisit;

        public SiteVisit SiteVisit
        {
            get { return _siteVisit; }
            set { SetObject("SiteVisit", value, ref _siteVisit); }
        }

        private Guid _siteVisitId;

        [EntityMap]
        public Guid SiteVisitId
        {
            get { return _siteVisitId; }
            set { Set("SiteVisitId", value, ref _siteVisitId); }
        }

        private string _photoType;
        [EntityMap]
        [LookupSource("GroundPhotoType")]
        public string Type
        {
            get { return _photoType; }
            set { Set("Type", value, ref _photoType); }
        }
    }
}
