/*
 * Describes the fields of a self-tracking collection of AccessNote items as PropertyMetadata
 * objects: the note grid, the owning Site and its SiteId. Each getter builds a new object on every
 * read, so changes made to a returned object are not kept.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Metadata.TreeDetail
{
    public class AccessNoteListMetadata : ClassMetadata<IdSelfTrackingCollection<AccessNote>>
    {
        /// <summary>
        /// Passes the same "Access Note" label that AccessNoteMetadata gives its base.
        /// </summary>
        public AccessNoteListMetadata()
            : base("Access Note")
        {
        }

        public PropertyMetadata AccessNoteGrid
        {
            get
            {
                // Name and Property both hold "Access Notes", so here Property differs from the C#
                // member name, unlike Site and SiteId.
                return new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Access Notes",
                    Property = "Access Notes",
                };
            }
        }

        public PropertyMetadata Site
        {
            get
            {
                return new PropertyMetadata
                {
                    Property = "Site",
                };
            }
        }

        public PropertyMetadata SiteId
        {
            get
            {
                return new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    Name = "Site Id",
                    Property = "SiteId",
                };
            }
        }
    }
}
