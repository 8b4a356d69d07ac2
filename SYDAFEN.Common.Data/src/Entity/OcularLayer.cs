/*
 * Holds one ocular layer as a database entity: a child of CalibrationCall through
 * CalibrationCallId, with a Code tagged with the Layer lookup source, a density, an optional basal
 * area and a collection of OcularLayerTreeSpecies rows. It derives from CommentedEntity, which
 * supplies the Comments property the proxies reach. Map reads the stored columns in a fixed order
 * after the base columns. ORM_GetProxy and ORM_SetProxy read and write properties by name.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity
{
    [Serializable]
    [EntityAttribute]
    class OcularLayer : CommentedEntity
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public OcularLayer()
        {
            // TreeSpecies starts as an empty list, so species rows can be added to a new layer at
            // once. Map does not fill it, and ORM_SetProxy may replace it, even with null.
            TreeSpecies = new List<OcularLayerTreeSpecies>();
        }
        #endregion

        #region Public Properties


        /// <summary>
        /// Gets or sets the BasalArea
        /// </summary>
        public Single? BasalArea { get; set; }

        /// <summary>
        /// Gets or sets the CalibrationCall
        /// </summary>
        [ReferenceAttribute]
        public CalibrationCall CalibrationCall { get; set; }

        /// <summary>
        /// Gets or sets the CalibrationCallId
        /// </summary>
        [FieldAttribute]
        public Guid CalibrationCallId { get; set; }

        /// <summary>
        /// Gets or sets the Code
        /// </summary>
        [LookupSource("Layer")]
        [FieldAttribute]
        public String Code { get; set; }
        /// <summary>
        /// Gets or sets the Density
        /// </summary>
        [FieldAttribute]
        public Int32? Density { get; set; }

        /// <summary>
        /// Gets or sets the TreeSpecies
        /// </summary>
        [ReferenceAttribute]
        public ICollection<OcularLayerTreeSpecies> TreeSpecies { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// BasalArea carries no FieldAttribute and is not read here, so after Map it keeps whatever
        /// it held before; only the proxy methods set it. The columns read are CalibrationCallId,
        /// Code and Density, in that order, starting at the index base.Map returns. The index after
        /// Density is returned.
        /// </summary>
        public override int Map(object[] results)
        {
            // The CommentedEntity base maps its own columns first and returns where this class
            // starts, so the base columns must come before CalibrationCallId in the row.
            int i = base.Map(results);
            // Unboxed straight to Guid, so this column must hold a value; a null or DBNull throws.
            CalibrationCallId = (Guid)results[i++];
            Code = (String)results[i++].DbNullable();
            Density = (Int32?)results[i++].DbNullable();
            return i;
        }

        #region ProxyMethods
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                var entity = (OcularLayer)obj;
                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "BasalArea":
                        result = entity.BasalArea;
                        break;
                    case "CalibrationCall":
                        result = entity.CalibrationCall;
                        break;
                    case "CalibrationCallId":
                        result = entity.CalibrationCallId;
                        break;
                    case "Code":
                        result = entity.Code;
                        break;
                    // Comments is inherited from CommentedEntity, yet it is read and written by
                    // name here like the class's own properties.
                    case "Comments":
                        result = entity.Comments;
                        break;
                    case "Density":
                        result = entity.Density;
                        break;
                    case "TreeSpecies":
                        result = entity.TreeSpecies;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return result;
        }

        private static object ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // A null obj gives a new OcularLayer with an empty TreeSpecies list. Pairs are applied
            // in order, and the last one for a name wins.
            var entity = obj != null ? (OcularLayer)obj : new OcularLayer();
            nameValues.ForEach(nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case "Id":
                            entity.Id = (Guid)nameValue.Value;
                            break;
                        case "BasalArea":
                            entity.BasalArea = (Single?)nameValue.Value;
                            break;
                        case "CalibrationCall":
                            entity.CalibrationCall = (CalibrationCall)nameValue.Value;
                            break;
                        case "CalibrationCallId":
                            entity.CalibrationCallId = (Guid)nameValue.Value;
                            break;
                        case "Code":
                            entity.Code = (String)nameValue.Value;
                            break;
                        case "Comments":
                            entity.Comments = (String)nameValue.Value;
                            break;
                        case "Density":
                            entity.Density = (Int32?)nameValue.Value;
                            break;
                        case "TreeSpecies":
                            entity.TreeSpecies = (ICollection<OcularLayerTreeSpecies>)nameValue.Value;
                            break;
                        default:
                            ProxyData.SetProxyOutOfRange(nameValue, entity);
                            break;
                    }
                });

            return entity;
        }
        #endregion
        #endregion
    }
}
