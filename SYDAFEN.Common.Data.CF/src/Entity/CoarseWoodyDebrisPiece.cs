/*
 * Maps one coarse woody debris piece, placed by transect, plot measurement and sequence number,
 * between a positional database row, name-keyed property access and an entity object. Map reads a
 * row from the index the CommentedEntity base returns, ORM_GetProxy returns one property by name
 * and ORM_SetProxy builds an entity from name/value pairs, each through its own string switch. A
 * new property reaches none of these paths unless it is added to each of them and to the query's
 * columns at the matching position.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// SequenceNumber and TransectId are declared unique as a pair; those two plus
    /// PlotMeasurementId carry Ordinals 1 to 3, the same order in which Map reads them first.
    /// </summary>
    [UniqueAttribute("SequenceNumber", "TransectId")]
    [EntityAttribute]
    internal class CoarseWoodyDebrisPiece : CommentedEntity
    {        
        [FieldAttribute(Length = 10)]
        public string AtTransectDecayClass { get; set; }

        [FieldAttribute]
        public float? Depth { get; set; }

        [FieldAttribute]
        public float? DiameterOrHorizontalLength { get; set; }

        /// <summary>
        /// This column is tied to the DecayClass lookup source; the other lookup-backed strings use
        /// YesNo, PieceShape and Species.
        /// </summary>
        [LookupSourceAttribute("DecayClass")]
        [FieldAttribute(Length = 1)]
        public string EntirePieceDecayClass { get; set; }

        [LookupSourceAttribute("YesNo")]
        [FieldAttribute(Length = 1)]
        public string IsMerchantable { get; set; }

        [FieldAttribute]
        public float? Length { get; set; }

        /// <summary>
        /// Map never fills this reference object, only PlotMeasurementId; within this class it is
        /// set only through ORM_SetProxy.
        /// </summary>
        [ReferenceAttribute]
        public PlotMeasurement PlotMeasurement { get; set; }

        [FieldAttribute(Ordinal = 2)]
        public Guid PlotMeasurementId { get; set; }

        [FieldAttribute(Ordinal = 3)]
        public int SequenceNumber { get; set; }

        [LookupSourceAttribute("PieceShape")]
        [FieldAttribute(Length = 1)]
        public string Shape { get; set; }

        [FieldAttribute]
        public int? SoundWoodPercent { get; set; }

        [LookupSourceAttribute("Species")]
        [FieldAttribute(Length = 10)]
        public string Species { get; set; }

        [FieldAttribute]
        public int? TiltAngle { get; set; }

        [FieldAttribute(Ordinal = 1)]
        public Guid TransectId { get; set; }

        /// <summary>
        /// One-character string like IsMerchantable, but with no lookup source attribute.
        /// </summary>
        [FieldAttribute(Length = 1)]
        public string WasLikelyRemoved { get; set; }

        /// <summary>
        /// Reads TransectId, PlotMeasurementId and SequenceNumber, then the other fields
        /// alphabetically, and returns the index past the last; with k base columns it reads k to
        /// k+13 and returns k+14.
        /// </summary>
        public override int Map(object[] results)
        {
            var index = base.Map(results);
            // The three key columns are cast directly, so null or DBNull.Value in any of them
            // throws; every later column passes through DbNullable before its nullable or
            // reference cast.
            TransectId = (Guid)results[index++];
            PlotMeasurementId = (Guid)results[index++];
            SequenceNumber = (int)results[index++];
            AtTransectDecayClass = ((string)results[index++].DbNullable());
            Depth = ((float?)results[index++].DbNullable());
            DiameterOrHorizontalLength = ((float?)results[index++].DbNullable());
            EntirePieceDecayClass = ((string)results[index++].DbNullable());
            IsMerchantable = ((string)results[index++].DbNullable());
            Length = ((float?)results[index++].DbNullable());
            Shape = ((string)results[index++].DbNullable());
            SoundWoodPercent = ((int?)results[index++].DbNullable());
            Species = ((string)results[index++].DbNullable());
            TiltAngle = ((int?)results[index++].DbNullable());
            WasLikelyRemoved = ((string)results[index++].DbNullable());
            return index;
        }

        /// <summary>
        /// Returns one property value, boxed, by name, or null for a null obj; the float? and int?
        /// properties come back as a boxed float, a boxed int or null.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                // A non-null obj of any other type throws InvalidCastException on this cast.
                var coarseWoodyDebrisPiece = (CoarseWoodyDebrisPiece)obj;
                switch (name)
                {
                    // Id and Comments come from the base entity types and are served here
                    // alongside this class's own properties.
                    case "Id":
                        result = coarseWoodyDebrisPiece.Id;
                        break;
                    case "DiameterOrHorizontalLength":
                        result = coarseWoodyDebrisPiece.DiameterOrHorizontalLength;
                        break;
                    case "Comments":
                        result = coarseWoodyDebrisPiece.Comments;
                        break;
                    case "AtTransectDecayClass":
                        result = coarseWoodyDebrisPiece.AtTransectDecayClass;
                        break;
                    case "Depth":
                        result = coarseWoodyDebrisPiece.Depth;
                        break;
                    case "EntirePieceDecayClass":
                        result = coarseWoodyDebrisPiece.EntirePieceDecayClass;
                        break;
                    case "IsMerchantable":
                        result = coarseWoodyDebrisPiece.IsMerchantable;
                        break;
                    case "Length":
                        result = coarseWoodyDebrisPiece.Length;
                        break;
                    case "PlotMeasurement":
                        result = coarseWoodyDebrisPiece.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        result = coarseWoodyDebrisPiece.PlotMeasurementId;
                        break;
                    case "SequenceNumber":
                        result = coarseWoodyDebrisPiece.SequenceNumber;
                        break;
                    case "Shape":
                        result = coarseWoodyDebrisPiece.Shape;
                        break;
                    case "SoundWoodPercent":
                        result = coarseWoodyDebrisPiece.SoundWoodPercent;
                        break;
                    case "Species":
                        result = coarseWoodyDebrisPiece.Species;
                        break;
                    case "TiltAngle":
                        result = coarseWoodyDebrisPiece.TiltAngle;
                        break;
                    case "TransectId":
                        result = coarseWoodyDebrisPiece.TransectId;
                        break;
                    case "WasLikelyRemoved":
                        result = coarseWoodyDebrisPiece.WasLikelyRemoved;
                        break;
                    // This branch never assigns result, so if GetProxyOutOfRange returns normally
                    // the method returns null.
                    default:
                        ProxyData.GetProxyOutOfRange(name, coarseWoodyDebrisPiece);
                        break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Builds an entity from name/value pairs applied in sequence, so a repeated name keeps its
        /// last value. obj is not read: every call returns a new instance, and the object passed in
        /// is left unchanged.
        /// </summary>
        private static CoarseWoodyDebrisPiece ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            // NOTE THIS IS TO IGNORE OBJ. BAD IDEA, BAD PROXY FIX.
            var entity = new CoarseWoodyDebrisPiece();
            // Each value is unboxed to the exact property type: Id, PlotMeasurementId and
            // TransectId need a non-null boxed Guid and SequenceNumber a boxed int, while the
            // float? and int? properties accept null but throw for other numeric types, such as a
            // Depth of 2.5 boxed as double.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid) nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (string) nameValue.Value;
                        break;
                    case "AtTransectDecayClass":
                        entity.AtTransectDecayClass = (string) nameValue.Value;
                        break;
                    case "DiameterOrHorizontalLength":
                        entity.DiameterOrHorizontalLength = (float?) nameValue.Value;
                        break;
                    case "Depth":
                        entity.Depth = (float?) nameValue.Value;
                        break;
                    case "EntirePieceDecayClass":
                        entity.EntirePieceDecayClass = (string) nameValue.Value;
                        break;
                    case "IsMerchantable":
                        entity.IsMerchantable = (string) nameValue.Value;
                        break;
                    case "Length":
                        entity.Length = (float?) nameValue.Value;
                        break;
                    // Setting this reference leaves PlotMeasurementId as it was; each is assigned
                    // only under its own name.
                    case "PlotMeasurement":
                        entity.PlotMeasurement = (PlotMeasurement) nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        entity.PlotMeasurementId = (Guid) nameValue.Value;
                        break;
                    case "SequenceNumber":
                        entity.SequenceNumber = (int)nameValue.Value;
                        break;
                    case "Shape":
                        entity.Shape = (string) nameValue.Value;
                        break;
                    case "SoundWoodPercent":
                        entity.SoundWoodPercent = (int?) nameValue.Value;
                        break;
                    case "Species":
                        entity.Species = (string) nameValue.Value;
                        break;
                    case "TiltAngle":
                        entity.TiltAngle = (int?)nameValue.Value;
                        break;
                    case "TransectId":
                        entity.TransectId = (Guid) nameValue.Value;
                        break;
                    case "WasLikelyRemoved":
                        entity.WasLikelyRemoved = (string) nameValue.Value;
                        break;
                    // Unlisted names, including ones spelled differently from a property, go to
                    // SetProxyOutOfRange with the new entity.
                    default:
                        nameValue.SetProxyOutOfRange(entity);
                        break;
                }
            });
            return entity;
        }
    }
}
