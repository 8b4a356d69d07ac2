/*
 * Holds one measured debris piece, keyed to a transect and a plot measurement, and moves its
 * values between a row array and the object. Map first reads the three Ordinal fields (TransectId,
 * PlotMeasurementId, SequenceNumber), then the other eleven columns in alphabetical order of
 * property name. ORM_GetProxy and ORM_SetProxy get and set the same properties by string name. The
 * row order and the Map order must stay in step, because every value is taken by position.
 */
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ORM;
using SYDAFEN.Common.Utility.BaseClass; using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Utility; using SYDAFEN.Common.Domain; using SYDAFEN.Common.Data.CRUD.Read.Model;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// The pair named here is TransectId (Ordinal 1) and SequenceNumber (Ordinal 3).
    /// PlotMeasurementId (Ordinal 2) is not part of it.
    /// </summary>
    [SYDAFEN.Common.ORM.Attribute.UniqueAttribute("SequenceNumber", "TransectId")]
    [SYDAFEN.Common.ORM.Attribute.EntityAttribute]
    internal class CoarseWoodyDebrisPiece : CommentedEntity
    {
        /// <summary>
        /// This is free text of Length 10 with no LookupSource. By contrast, EntirePieceDecayClass
        /// is a single character tagged with the DecayClass lookup.
        /// </summary>
        [SYDAFEN.Common.ORM.Attribute.Field(Length = 10)]
        public string AtTransectDecayClass { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field]
        public float? Depth { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field]
        public float? DiameterOrHorizontalLength { get; set; }

        [LookupSource("DecayClass")]
        [SYDAFEN.Common.ORM.Attribute.Field(Length = 1)]
        public string EntirePieceDecayClass { get; set; }

        /// <summary>
        /// This is a one-character string, not a bool, tagged with the YesNo lookup.
        /// WasLikelyRemoved has the same length but no lookup.
        /// </summary>
        [LookupSource("YesNo")]
        [SYDAFEN.Common.ORM.Attribute.Field(Length = 1)]
        public string IsMerchantable { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field]
        public float? Length { get; set; }

        /// <summary>
        /// Map never fills this reference. Only PlotMeasurementId comes from the row, so this
        /// property keeps whatever it held until ORM_SetProxy or direct assignment sets it.
        /// </summary>
        [SYDAFEN.Common.ORM.Attribute.Reference]
        public PlotMeasurement PlotMeasurement { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field(Ordinal = 2)]
        public Guid PlotMeasurementId { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field(Ordinal = 3)]
        public int SequenceNumber { get; set; }

        [LookupSource("PieceShape")]
        [SYDAFEN.Common.ORM.Attribute.Field(Length = 1)]
        public string Shape { get; set; }

        /// <summary>
        /// Map and ORM_SetProxy can unbox int? columns such as this one and TiltAngle only from a
        /// boxed int. A boxed long or short throws InvalidCastException.
        /// </summary>
        [SYDAFEN.Common.ORM.Attribute.Field]
        public int? SoundWoodPercent { get; set; }

        [LookupSource("Species")]
        [SYDAFEN.Common.ORM.Attribute.Field(Length = 10)]
        public string Species { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field]
        public int? TiltAngle { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field(Ordinal = 1)]
        public Guid TransectId { get; set; }

        [SYDAFEN.Common.ORM.Attribute.Field(Length = 1)]
        public string WasLikelyRemoved { get; set; }
        /// <summary>
        /// With k as the index base.Map returns, TransectId is results[k], PlotMeasurementId k+1,
        /// SequenceNumber k+2 and AtTransectDecayClass k+3, continuing alphabetically to
        /// WasLikelyRemoved at k+13, and k+14 is returned. The three key columns are cast straight
        /// to Guid or int, so a DBNull there throws InvalidCastException; the other eleven pass
        /// through DbNullable. ORM_SetProxy applies name-value pairs in sequence, so a repeated
        /// name keeps its last value. ORM_GetProxy returns null for a null obj, and data stays null
        /// for a name passed to GetProxyOutOfRange if that call returns.
        /// </summary>
        public override int Map(object[] results) { var index = base.Map(results); TransectId = (Guid)results[index++]; PlotMeasurementId = (Guid)results[index++]; SequenceNumber = (int)results[index++]; AtTransectDecayClass = (string)results[index++].DbNullable(); Depth = (float?)results[index++].DbNullable(); DiameterOrHorizontalLength = (float?)results[index++].DbNullable(); EntirePieceDecayClass = (string)results[index++].DbNullable(); IsMerchantable = (string)results[index++].DbNullable(); Length = (float?)results[index++].DbNullable(); Shape = (string)results[index++].DbNullable(); SoundWoodPercent = (int?)results[index++].DbNullable(); Species = (string)results[index++].DbNullable(); TiltAngle = (int?)results[index++].DbNullable(); WasLikelyRemoved = (string)results[index++].DbNullable(); return index; } private static object ORM_GetProxy(object obj, string name) { object data = null; if(obj != null) { var entityData = (CoarseWoodyDebrisPiece)obj; switch(name) { case "Id": data = entityData.Id; break; case "DiameterOrHorizontalLength": data = entityData.DiameterOrHorizontalLength; break; case "Comments": data = entityData.Comments; break; case "AtTransectDecayClass": data = entityData.AtTransectDecayClass; break; case "Depth": data = entityData.Depth; break; case "EntirePieceDecayClass": data = entityData.EntirePieceDecayClass; break; case "IsMerchantable": data = entityData.IsMerchantable; break; case "Length": data = entityData.Length; break; case "PlotMeasurement": data = entityData.PlotMeasurement; break; case "PlotMeasurementId": data = entityData.PlotMeasurementId; break; case "SequenceNumber": data = entityData.SequenceNumber; break; case "Shape": data = entityData.Shape; break; case "SoundWoodPercent": data = entityData.SoundWoodPercent; break; case "Species": data = entityData.Species; break; case "TiltAngle": data = entityData.TiltAngle; break; case "TransectId": data = entityData.TransectId; break; case "WasLikelyRemoved": data = entityData.WasLikelyRemoved; break; default: ProxyData.GetProxyOutOfRange(name, entityData); break; } } return data; } private static CoarseWoodyDebrisPiece ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues) { var entityData = new CoarseWoodyDebrisPiece(); nameValues.ForEach(nameValue => { switch(nameValue.Name) { case "Id": entityData.Id = (System.Guid)nameValue.Value; break; case "Comments": entityData.Comments = (string)nameValue.Value; break; case "AtTransectDecayClass": entityData.AtTransectDecayClass = (string)nameValue.Value; break; case "DiameterOrHorizontalLength": entityData.DiameterOrHorizontalLength = (float?)nameValue.Value; break; case "Depth": entityData.Depth = (float?)nameValue.Value; break; case "EntirePieceDecayClass": entityData.EntirePieceDecayClass = (string)nameValue.Value; break; case "IsMerchantable": entityData.IsMerchantable = (string)nameValue.Value; break; case "Length": entityData.Length = (float?)nameValue.Value; break; case "PlotMeasurement": entityData.PlotMeasurement = (PlotMeasurement)nameValue.Value; break; case "PlotMeasurementId": entityData.PlotMeasurementId = (System.Guid)nameValue.Value; break; case "SequenceNumber": entityData.SequenceNumber = (int)nameValue.Value; break; case "Shape": entityData.Shape = (string)nameValue.Value; break; case "SoundWoodPercent": entityData.SoundWoodPercent = (int?)nameValue.Value; break; case "Species": entityData.Species = (string)nameValue.Value; break; case "TiltAngle": entityData.TiltAngle = (int?)nameValue.Value; break; case "TransectId": entityData.TransectId = (System.Guid)nameValue.Value; break; case "WasLikelyRemoved": entityData.WasLikelyRemoved = (string)nameValue.Value; break; default: ProxyData.SetProxyOutOfRange(nameValue, entityData); break; } }); return entityData; }
    }
}
