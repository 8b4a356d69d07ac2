/*
 * Maps one database row onto a note record linked to a site, and exposes its properties to the ORM
 * by name. Map starts at the column position that base.Map leaves and reads four columns in
 * Ordinal order. ORM_GetProxy and ORM_SetProxy read and write the same properties through string
 * switches that share one set of names.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
    [SYDAFEN.Common.ORM.Attribute.EntityAttribute]
    internal class AccessNote : CommentedEntity
    {
        [SYDAFEN.Common.ORM.Attribute.Field(Ordinal = 4)]
        public float? OdometerIncrement { get; set; }
        [SYDAFEN.Common.ORM.Attribute.Field(Ordinal = 3)]
        public float? OdometerReading { get; set; }
        [SYDAFEN.Common.ORM.Attribute.Field(Ordinal = 2)]
        public int SequenceNumber { get; set; }

        /// <summary>
        /// Map does not fill Site. It reads only SiteId from the row and leaves this reference as
        /// it was.
        /// </summary>
        [SYDAFEN.Common.ORM.Attribute.Reference]
        public Site Site { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field(Ordinal = 1)]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Map reads by position. If base.Map returns k, SiteId comes from results[k],
        /// SequenceNumber from k+1, OdometerReading from k+2 and OdometerIncrement from k+3, and
        /// k+4 is returned so a caller can keep reading. Only the two odometer columns pass through
        /// DbNullable. Unboxing needs the exact boxed type, so a boxed double in a float? column
        /// throws InvalidCastException. ORM_SetProxy updates obj in place when one is given, or
        /// else a new instance, and a name given twice keeps its last value.
        /// </summary>
        public override int Map(object[] results) { var index = base.Map(results); SiteId = (System.Guid)results[index++]; SequenceNumber = (int)results[index++]; OdometerReading = (float?)results[index++].DbNullable(); OdometerIncrement = (float?)results[index++].DbNullable(); return index; } private static object ORM_GetProxy(object obj, string name) { object data = null; if(obj != null) { var entityData = (AccessNote)obj; switch(name) { case "Id": data = entityData.Id; break; case "Comments": data = entityData.Comments; break; case "OdometerIncrement": data = entityData.OdometerIncrement; break; case "OdometerReading": data = entityData.OdometerReading; break; case "SequenceNumber": data = entityData.SequenceNumber; break; case "Site": data = entityData.Site; break; case "SiteId": data = entityData.SiteId; break; default: ProxyData.GetProxyOutOfRange(name, entityData); break; } } return data; } private static AccessNote ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues) { var entityData = obj != null ? (AccessNote)obj : new AccessNote(); nameValues.ForEach(nameValue => { switch(nameValue.Name) { case "Id": entityData.Id = (System.Guid)nameValue.Value; break; case "Comments": entityData.Comments = (string)nameValue.Value; break; case "OdometerIncrement": entityData.OdometerIncrement = (float?)nameValue.Value; break; case "OdometerReading": entityData.OdometerReading = (float?)nameValue.Value; break; case "SequenceNumber": entityData.SequenceNumber = (int)nameValue.Value; break; case "Site": entityData.Site = (Site)nameValue.Value; break; case "SiteId": entityData.SiteId = (System.Guid)nameValue.Value; break; default: ProxyData.SetProxyOutOfRange(nameValue, entityData); break; } }); return entityData; }
    }
}
