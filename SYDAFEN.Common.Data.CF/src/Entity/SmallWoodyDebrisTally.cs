/*
 * Holds one small woody debris tally row and serves the ORM through Map, which reads a result row
 * by position, and two proxies that get or set properties by name. After the base fields, Map
 * reads the two ids marked Ordinal 1 and 2 before Class and PieceCount, so query columns must come
 * back in that order.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    [SYDAFEN.Common.ORM.Attribute.Entity]
    internal class SmallWoodyDebrisTally : CommentedEntity
    {
        /// <summary>
        /// Declared non-null with length 1, and Map casts its slot straight to string, so a DBNull
        /// there throws InvalidCastException.
        /// </summary>
        [Field(AllowsNulls = false, Length = 1)]
        [LookupSource("SmallWoodyDebrisClass")]
        public string Class { get; set; }

        [Field]
        public int? PieceCount { get; set; }

        [Reference]
        public SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement { get; set; }

        /// <summary>
        /// The measurement reference and its id are separate properties, and Map fills only the id.
        /// </summary>
        [Field(Ordinal = 1)]
        public Guid SmallWoodyDebrisMeasurementId { get; set; }
        [Field(Ordinal = 2)]
        public Guid TransectId { get; set; }

        #region Automatically Generated

        public override int Map(object[] results)
        {
            var index = base.Map(results);
            // Reads begin at the index the base returns. Both Guid casts throw on DBNull, while
            // PieceCount passes through DbNullable.
            SmallWoodyDebrisMeasurementId = (Guid)results[index++];
            TransectId = (Guid)results[index++];
            Class = (string)results[index++];
            PieceCount = (int?)results[index++].DbNullable();
            return index;
        }

        private static object ORM_GetProxy(object obj, string name)
        {
            // A null object gives null for any name, and a PieceCount with no value also boxes to
            // null, so a null result alone does not tell the two apart.
            object returnValue = null;
            if (obj != null)
            {
                var localObj = (SmallWoodyDebrisTally)obj;
                switch (name)
                {
                    case "Id":
                        returnValue = localObj.Id;
                        break;
                    case "Comments":
                        returnValue = localObj.Comments;
                        break;
                    case "Class":
                        returnValue = localObj.Class;
                        break;
                    case "PieceCount":
                        returnValue = localObj.PieceCount;
                        break;
                    case "SmallWoodyDebrisMeasurement":
                        returnValue = localObj.SmallWoodyDebrisMeasurement;
                        break;
                    case "SmallWoodyDebrisMeasurementId":
                        returnValue = localObj.SmallWoodyDebrisMeasurementId;
                        break;
                    case "TransectId":
                        returnValue = localObj.TransectId;
                        break;
                    default:
                        // An unknown name goes to GetProxyOutOfRange, and the method returns null
                        // if that call returns.
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, localObj);
                        break;
                }
            }
            return returnValue;
        }

        // ReSharper disable once TooManyDeclarations
        private static SmallWoodyDebrisTally ORM_SetProxy(object obj, IEnumerable<SYDAFEN.Common.Utility.BaseClass.NameValue> nameValues)
        {
            // Updates the given object, or a new instance when obj is null, and returns it typed
            // as SmallWoodyDebrisTally. A repeated name keeps the value ForEach reaches last.
            var entity = obj != null ? (SmallWoodyDebrisTally)obj : new SmallWoodyDebrisTally();
            nameValues.ForEach(nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case "Id":
                            // The Guid casts throw NullReferenceException on null and
                            // InvalidCastException on another boxed type, while PieceCount accepts
                            // null.
                            entity.Id = (Guid)nameValue.Value;
                            break;
                        case "Comments":
                            entity.Comments = (string)nameValue.Value;
                            break;
                        case "Class":
                            entity.Class = (string)nameValue.Value;
                            break;
                        case "PieceCount":
                            entity.PieceCount = (int?)nameValue.Value;
                            break;
                        case "SmallWoodyDebrisMeasurement":
                            entity.SmallWoodyDebrisMeasurement = (SmallWoodyDebrisMeasurement)nameValue.Value;
                            break;
                        case "SmallWoodyDebrisMeasurementId":
                            entity.SmallWoodyDebrisMeasurementId = (Guid)nameValue.Value;
                            break;
                        case "TransectId":
                            entity.TransectId = (Guid)nameValue.Value;
                            break;
                        default:
                            SYDAFEN.Common.Utility.BaseClass.ProxyData.SetProxyOutOfRange(nameValue, entity);
                            break;
                    }
                });
            return entity;
        }

        #endregion
    }
}
