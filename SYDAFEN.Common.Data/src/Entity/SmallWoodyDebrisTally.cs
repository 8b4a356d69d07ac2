/*
 * Holds one small woody debris tally: a required class code and an optional piece count, keyed to
 * its SmallWoodyDebrisMeasurement and to a transect, with inherited Comments. Map reads the two
 * Ordinal keys, then Class and PieceCount, after base.Map. The proxy pair reads or writes each of
 * these, plus Id, Comments and the SmallWoodyDebrisMeasurement navigation, by name, and it builds
 * a new tally when no object is supplied.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity]
    internal class SmallWoodyDebrisTally : CommentedEntity
    {
        /// <summary>
        /// AllowsNulls = false matches Map casting Class without DbNullable; a row value other than
        /// a string or a null reference fails that cast.
        /// </summary>
        [LookupSource("SmallWoodyDebrisClass")]
        [Field(AllowsNulls = false, Length = 1)]
        public string Class { get; set; }
        [Field]
        public int? PieceCount { get; set; }
        [Reference]
        public SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement { get; set; }
        [Field(Ordinal = 1)]
        public Guid SmallWoodyDebrisMeasurementId { get; set; }
        [Field(Ordinal = 2)]
        public Guid TransectId { get; set; }
        /// <summary>
        /// The return value of base.Map, whatever it is, fixes the position of the first read. With
        /// a base count of 3, the four reads use results[3] through results[6] and Map returns 7.
        /// </summary>
        public override int Map(object[] results)
        {
            var count = base.Map(results);
            SmallWoodyDebrisMeasurementId = (Guid)results[count++];
            TransectId = (Guid)results[count++];
            Class = (string)results[count++];
            // PieceCount needs a boxed Int32 or null from DbNullable; a count of zero is stored as
            // 0, which stays distinct from null.
            PieceCount = (int?)results[count++].DbNullable();
            return count;
        }
        /// <summary>
        /// Comments is listed along with Id, as in RangeMeasurement, the other CommentedEntity type
        /// here; a null obj or an unmatched name returns null.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
                switch (name)
                {
                    case nameof(Id):
                        result = ((SmallWoodyDebrisTally)obj).Id;
                        break;
                    case nameof(Comments):
                        result = ((SmallWoodyDebrisTally)obj).Comments;
                        break;
                    case nameof(Class):
                        result = ((SmallWoodyDebrisTally)obj).Class;
                        break;
                    case nameof(PieceCount):
                        result = ((SmallWoodyDebrisTally)obj).PieceCount;
                        break;
                    case nameof(SmallWoodyDebrisMeasurement):
                        result = ((SmallWoodyDebrisTally)obj).SmallWoodyDebrisMeasurement;
                        break;
                    case nameof(SmallWoodyDebrisMeasurementId):
                        result = ((SmallWoodyDebrisTally)obj).SmallWoodyDebrisMeasurementId;
                        break;
                    case nameof(TransectId):
                        result = ((SmallWoodyDebrisTally)obj).TransectId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }

            return result;
        }
        /// <summary>
        /// Pairs are applied in the order given, so when a name occurs twice the later value wins;
        /// names not listed go to ProxyData.SetProxyOutOfRange with the instance being filled.
        /// </summary>
        private static SmallWoodyDebrisTally ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            var result = obj != null ? (SmallWoodyDebrisTally)obj : new SmallWoodyDebrisTally();
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case nameof(Id):
                        result.Id = (Guid)(object)nameValue.Value;
                        break;
                    case nameof(Comments):
                        result.Comments = (string)(object)nameValue.Value;
                        break;
                    case nameof(Class):
                        result.Class = (string)(object)nameValue.Value;
                        break;
                    case nameof(PieceCount):
                        result.PieceCount = (int?)(object)nameValue.Value;
                        break;
                    case nameof(SmallWoodyDebrisMeasurement):
                        result.SmallWoodyDebrisMeasurement = (SmallWoodyDebrisMeasurement)(object)nameValue.Value;
                        break;
                    case nameof(SmallWoodyDebrisMeasurementId):
                        result.SmallWoodyDebrisMeasurementId = (Guid)(object)nameValue.Value;
                        break;
                    case nameof(TransectId):
                        result.TransectId = (Guid)(object)nameValue.Value;
                        break;
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, result);
                        break;
                }

            });
            return result;
        }
    }
}
