/*
 * Holds one non-vegetated cover row as a database entity: a child of CalibrationCall linked
 * through CalibrationCallId, with a Category string and a nullable CoverPercent. Map reads the
 * three stored columns after the EntityData base columns. The two proxy methods get and set
 * properties by name, including the CalibrationCall reference that Map leaves unset.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity
{
    [Serializable]
    [EntityAttribute]
    class NonVegetatedCover : EntityData
    {
        #region Public Properties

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
        /// Gets or sets the Category
        /// </summary>
        [FieldAttribute]
        public String Category { get; set; }

        /// <summary>
        /// Gets or sets the CoverPercent
        /// </summary>
        [FieldAttribute]
        public Int32? CoverPercent { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Reads CalibrationCallId, Category and CoverPercent in that order, starting at the index
        /// base.Map returns, and returns the index just past them. If the base returns 3, indexes 3
        /// to 5 are read and 6 is returned.
        /// </summary>
        public override int Map(object[] results)
        {
            int i = base.Map(results);
            // The parent key is unboxed straight to Guid without DbNullable, so a null or DBNull
            // in this column throws instead of leaving the link empty.
            CalibrationCallId = (Guid)results[i++];
            Category = (String)results[i++].DbNullable();
            CoverPercent = (Int32?)results[i++].DbNullable();
            return i;
        }

        #region ProxyMethods
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                var entity = (NonVegetatedCover)obj;
                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "CalibrationCall":
                        result = entity.CalibrationCall;
                        break;
                    case "CalibrationCallId":
                        result = entity.CalibrationCallId;
                        break;
                    case "Category":
                        result = entity.Category;
                        break;
                    case "CoverPercent":
                        result = entity.CoverPercent;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike the getter, this returns the concrete NonVegetatedCover type. A null obj yields a
        /// new instance, and a later pair with the same name overwrites an earlier one.
        /// </summary>
        private static NonVegetatedCover ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            var entity = obj != null ? (NonVegetatedCover)obj : new NonVegetatedCover();
            nameValues.ForEach(nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case "Id":
                            entity.Id = (Guid)nameValue.Value;
                            break;
                        case "CalibrationCall":
                            // Setting the CalibrationCall reference does not update
                            // CalibrationCallId, and setting the Id does not update the reference;
                            // each name sets only its own property.
                            entity.CalibrationCall = (CalibrationCall)nameValue.Value;
                            break;
                        case "CalibrationCallId":
                            entity.CalibrationCallId = (Guid)nameValue.Value;
                            break;
                        case "Category":
                            entity.Category = (String)nameValue.Value;
                            break;
                        case "CoverPercent":
                            entity.CoverPercent = (Int32?)nameValue.Value;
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
