/*
 * Loads an AccessNote from an AccessNoteQm row. With the note's tracking switched off, the note is
 * marked not new and six stored fields are copied. Tracking is then switched back on.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
    internal class AccessNoteQmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(AccessNoteQm), typeof(AccessNote)), QueryToDomain}
        };

        public void QueryToDomain(object queryModel, object domain)
        {
            var qm = (AccessNoteQm) queryModel;
            var model = (AccessNote) domain;
            // TrackingOff comes before IsNew and every field, and TrackingOn comes only after
            // them. An exception in between leaves tracking off.
            model.TrackingOff();
            model.IsNew = false;

            model.Id = qm.Id;
            model.Comments = qm.Comments;
            model.OdometerIncrement = qm.OdometerIncrement;
            model.OdometerReading = qm.OdometerReading;
            model.SequenceNumber = qm.SequenceNumber;
            model.SiteId = qm.SiteId;

            model.TrackingOn();
        }
    }
}
