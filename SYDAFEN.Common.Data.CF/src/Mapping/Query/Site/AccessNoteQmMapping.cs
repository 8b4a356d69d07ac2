/*
 * Converts an access note query result into a domain access note, copying the id, site key,
 * sequence number, odometer values and comments.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
    internal class AccessNoteQmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get {
                var convertions = new Dictionary<MapKey, Converter>(new MapKeyComparer()) 
                    {
                        {new MapKey(typeof (AccessNoteQm), typeof (AccessNote)), QueryToDomain}
                    };
                return convertions; 
            }
        }

        public void QueryToDomain(object queryModel, object domain)
        {
            var qm = (AccessNoteQm) queryModel;
            var accessNote = (AccessNote) domain;

            // Every assignment, including marking the note as not new, happens with tracking off,
            // and TrackingOn runs last; it is skipped if a step throws.
            accessNote.TrackingOff();
            accessNote.IsNew = false;
            accessNote.Id = qm.Id;
            accessNote.Comments = qm.Comments;
            accessNote.OdometerIncrement = qm.OdometerIncrement;
            accessNote.OdometerReading = qm.OdometerReading;
            accessNote.SequenceNumber = qm.SequenceNumber;
            accessNote.SiteId = qm.SiteId;
            accessNote.TrackingOn();
        }
    }
}
