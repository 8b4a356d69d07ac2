/*
 * Holds one validation outcome tied to a site visit, with its message, error type, acceptance
 * details and score. Map reads the row's columns in a fixed order after CommentedEntity's
 * Comments. The private ORM_GetProxy and ORM_SetProxy methods read and write properties by name,
 * and names outside their switches go to ProxyData. InstanceId and ValidationId are declared
 * together as a unique pair.
 */
namespace SYDAFEN.Common.Data.Entity
{
    using System;
    using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
    using SYDAFEN.Common.Data.Entity.Core;
    using SYDAFEN.Common.ORM.Attribute;
    using SYDAFEN.Common.Utility;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Extensions;

    [EntityAttribute, UniqueAttribute("InstanceId", "ValidationId")]
    internal class ValidationResult : CommentedEntity
    {
        [FieldAttribute(Length = 1000)]
        public string AcceptanceReason { get; set; }

        [FieldAttribute]
        public DateTime? AcceptedTime { get; set; }

        [FieldAttribute(Length = 1000)]
        public string ControlNames { get; set; }

        [FieldAttribute]
        public byte ErrorType { get; set; }

        [FieldAttribute(Length = 1000)]
        public string ExcludeValidationIds { get; set; }

        [FieldAttribute]
        public Guid InstanceId { get; set; }

        [FieldAttribute(AllowsNulls = false, Length = 1000)]
        public string Message { get; set; }

        [FieldAttribute(Length = 1000)]
        public string Properties { get; set; }

        [FieldAttribute]
        public float? QualityAssuranceScore { get; set; }

        /// <summary>
        /// Ordinal 1 puts SiteVisitId directly after Comments, which has Ordinal 0; Map reads it
        /// first for that reason.
        /// </summary>
        [FieldAttribute(Ordinal = 1)]
        public Guid SiteVisitId { get; set; }

        [FieldAttribute(AllowsNulls = false, Length = 25)]
        public string ValidationId { get; set; }

        [FieldAttribute(Length = 100)]
        public string ViewName { get; set; }

        public override int Map(object[] results)
        {
            var i = base.Map(results);

            // This order must match the row layout: SiteVisitId, then the remaining fields
            // alphabetically. Changing it shifts every later cast onto the wrong column.
            SiteVisitId = (Guid)results[i++];
            AcceptanceReason = (string)results[i++].DbNullable();
            AcceptedTime = (DateTime?)results[i++].DbNullable();
            ControlNames = (string)results[i++].DbNullable();
            // ErrorType, InstanceId and ValidationId skip DbNullable, so a database null in those
            // columns makes the cast throw.
            ErrorType = (byte)results[i++];
            ExcludeValidationIds = (string)results[i++].DbNullable();
            InstanceId = (Guid)results[i++];
            Message = (string)results[i++].DbNullable();
            Properties = (string)results[i++].DbNullable();
            // Unboxing needs the exact type, so this column must come back as a boxed float or
            // null; a boxed double throws InvalidCastException.
            QualityAssuranceScore = (float?)results[i++].DbNullable();
            ValidationId = (string)results[i++];
            ViewName = (string)results[i++].DbNullable();

            return i;
        }

        /// <summary>
        /// Returns the named property boxed, or null when obj is null. A non-null obj must be a
        /// ValidationResult, or the cast throws.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var entity = (ValidationResult)obj; 
                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "Comments":
                        result = entity.Comments;
                        break;
                    case "AcceptanceReason":
                        result = entity.AcceptanceReason;
                        break;
                    case "AcceptedTime":
                        result = entity.AcceptedTime;
                        break;
                    case "ControlNames":
                        result = entity.ControlNames;
                        break;
                    case "ErrorType":
                        result = entity.ErrorType;
                        break;
                    case "ExcludeValidationIds":
                        result = entity.ExcludeValidationIds;
                        break;
                    case "Properties":
                        result = entity.Properties;
                        break;
                    case "InstanceId":
                        result = entity.InstanceId;
                        break;
                    case "Message":
                        result = entity.Message;
                        break;
                    case "SiteVisitId":
                        result = entity.SiteVisitId;
                        break;
                    case "ValidationId":
                        result = entity.ValidationId;
                        break;
                    case "ViewName":
                        result = entity.ViewName;
                        break;
                    case "QualityAssuranceScore":
                        result = entity.QualityAssuranceScore;
                        break;
                    // Unknown names go to GetProxyOutOfRange, and result is left null, so null is
                    // returned if that call returns.
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the given ValidationResult in place, or a new one when obj is null, and returns
        /// it.
        /// </summary>
        private static ValidationResult ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            var entity = obj == null ? new ValidationResult() : (ValidationResult)obj; 

            // Each pair's Name picks the property, and its Value is unboxed or cast to that
            // property's exact type. A value of another type throws InvalidCastException.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;

                    case "Comments":
                        entity.Comments = (String)nameValue.Value;
                        break;

                    case "AcceptanceReason":
                        entity.AcceptanceReason = (String)nameValue.Value;
                        break;

                    case "AcceptedTime":
                        // Unboxing to DateTime? accepts null, so a null value clears AcceptedTime.
                        entity.AcceptedTime = (DateTime?)nameValue.Value;
                        break;

                    case "ControlNames":
                        entity.ControlNames = (String)nameValue.Value;
                        break;

                    case "ErrorType":
                        // A null value throws NullReferenceException here, since unboxing to byte
                        // needs a boxed byte; the Guid cases behave the same way.
                        entity.ErrorType = (byte)nameValue.Value;
                        break;

                    case "ExcludeValidationIds":
                        entity.ExcludeValidationIds = (String)nameValue.Value;
                        break;
                                              
                    case "Properties":
                        entity.Properties = (String)nameValue.Value;
                        break;

                    case "InstanceId":
                        entity.InstanceId = (Guid)nameValue.Value;
                        break;

                    case "Message":
                        entity.Message = (String)nameValue.Value;
                        break;

                    case "SiteVisitId":
                        entity.SiteVisitId = (Guid)nameValue.Value;
                        break;

                    case "ValidationId":
                        entity.ValidationId = (String)nameValue.Value;
                        break;

                    case "ViewName":
                        entity.ViewName = (String)nameValue.Value;
                        break;

                    // Unrecognized names are passed on with the entity, and the remaining pairs
                    // are still processed if that call returns.
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });

            return entity;
        }
    }
}
