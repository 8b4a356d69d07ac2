/*
 * Holds one ocular layer row and serves the ORM in three ways: Map reads a result row by position,
 * ORM_GetProxy returns a property by name, and ORM_SetProxy writes named values onto an existing
 * or new instance. Map reads CalibrationCallId, Code and Density after the base fields, while the
 * proxies also cover Id, Comments, BasalArea and both references.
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
    [Serializable]
    internal class OcularLayer : CommentedEntity
    {
        /// <summary>
        /// Starts TreeSpecies as an empty list, so a new instance, including one that ORM_SetProxy
        /// creates, has an empty collection until another one is assigned.
        /// </summary>
        public OcularLayer()
        {
            TreeSpecies = new List<OcularLayerTreeSpecies>();
        }

        /// <summary>
        /// Has no Field attribute and is not read by Map; only the two proxies get and set it.
        /// </summary>
        public float? BasalArea { get; set; }

        [Reference]
        public CalibrationCall CalibrationCall { get; set; }
        [Field]
        public Guid CalibrationCallId { get; set; }

        [LookupSource("Layer")]
        [Field]
        public string Code { get; set; }

        [Field]
        public int? Density { get; set; }

        [Reference]
        public ICollection<OcularLayerTreeSpecies> TreeSpecies { get; set; }

        #region Automatically Generated

        /// <summary>
        /// Continues at the index base.Map returns and reads three slots. For example, if the base
        /// consumed slots 0 and 1, these are slots 2, 3 and 4, and 5 is returned.
        /// </summary>
        public override int Map(object[] results)
        {
            var index = base.Map(results);
            // Cast directly, so a DBNull in this slot throws InvalidCastException. Code and
            // Density go through DbNullable.
            CalibrationCallId = (Guid)results[index++];
            Code = (string)results[index++].DbNullable();
            Density = (int?)results[index++].DbNullable();
            return index;
        }

        // ReSharper disable once TooManyDeclarations
        private static object ORM_GetProxy(object obj, string name)
        {
            // Returns null for a null object whatever the name. A Density with no value also boxes
            // to null.
            object returnValue = null;
            if (obj != null)
            {
                var localObj = (OcularLayer)obj;
                switch (name)
                {
                    case "Id":
                        returnValue = localObj.Id;
                        break;
                    case "BasalArea":
                        returnValue = localObj.BasalArea;
                        break;
                    case "CalibrationCall":
                        returnValue = localObj.CalibrationCall;
                        break;
                    case "CalibrationCallId":
                        returnValue = localObj.CalibrationCallId;
                        break;
                    case "Code":
                        returnValue = localObj.Code;
                        break;
                    case "Comments":
                        returnValue = localObj.Comments;
                        break;
                    case "Density":
                        returnValue = localObj.Density;
                        break;
                    case "TreeSpecies":
                        returnValue = localObj.TreeSpecies;
                        break;
                    // An unknown name goes to GetProxyOutOfRange, and if that call returns, the
                    // method returns null.
                    default:
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, localObj);
                        break;
                }
            }
            return returnValue;
        }

        // ReSharper disable once TooManyDeclarations
        private static object ORM_SetProxy(object obj, IEnumerable<SYDAFEN.Common.Utility.BaseClass.NameValue> nameValues)
        {
            // Writes onto the given object, or onto a new OcularLayer when obj is null, and
            // returns whichever was used. A repeated name is assigned each time, so the value
            // ForEach reaches last stays.
            var entity = obj != null ? (OcularLayer)obj : new OcularLayer();
            nameValues.ForEach(nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case "Id":
                            // Unboxing needs a boxed Guid: null throws NullReferenceException and
                            // any other type throws InvalidCastException. The nullable casts for
                            // BasalArea and Density accept null.
                            entity.Id = (Guid)nameValue.Value;
                            break;
                        case "BasalArea":
                            entity.BasalArea = (float?)nameValue.Value;
                            break;
                        case "CalibrationCall":
                            entity.CalibrationCall = (CalibrationCall)nameValue.Value;
                            break;
                        case "CalibrationCallId":
                            entity.CalibrationCallId = (Guid)nameValue.Value;
                            break;
                        case "Code":
                            entity.Code = (string)nameValue.Value;
                            break;
                        case "Comments":
                            entity.Comments = (string)nameValue.Value;
                            break;
                        case "Density":
                            entity.Density = (int?)nameValue.Value;
                            break;
                        case "TreeSpecies":
                            entity.TreeSpecies = (ICollection<OcularLayerTreeSpecies>)nameValue.Value;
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
