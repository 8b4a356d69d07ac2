/*
 * Converts validation results both ways between the ValidationResultQm query model and the
 * ValidationResult entity, with one converter registered per direction under its type pair. Both
 * converters assign the same thirteen fields one by one, so a field added to only one of them is
 * lost on a round trip. The class derives from CommentedMapping, but neither converter calls its
 * helpers; Comments is assigned directly like the other fields.
 */
namespace SYDAFEN.Common.Data.Mapping.Query.Validation {
    using System.Collections.Generic;
    using SYDAFEN.Common.Data.Entity;
    using SYDAFEN.Common.Data.Mapping.Core;
    using SYDAFEN.Common.Data.CRUD.Read.Model.Validation;
    using SYDAFEN.Common.Utility.Map;

    internal class ValidationResultQmEntityMapping : CommentedMapping {
        /// <summary>
        /// There are two entries, one per direction, and the dictionary is rebuilt on every read.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {
            {
                new MapKey(typeof(ValidationResultQm), typeof(ValidationResult)),
                QueryModelToEntity
            },
            {
                new MapKey( typeof(ValidationResult), typeof(ValidationResultQm))
                ,EntityToQueryModel
            }
        };

        /// <summary>
        /// Field for field, this is the reverse of QueryModelToEntity. The casts throw
        /// InvalidCastException unless the arguments are a ValidationResult and a
        /// ValidationResultQm.
        /// </summary>
        public void EntityToQueryModel(object entity, object queryModel) {
            var source = (ValidationResult)entity;
            var target = (ValidationResultQm)queryModel;

            target.AcceptanceReason = source.AcceptanceReason;
            target.AcceptedTime = source.AcceptedTime;
            target.Comments = source.Comments;
            target.InstanceId = source.InstanceId;
            target.Message = source.Message;
            target.SiteVisitId = source.SiteVisitId;

            target.ControlNames = source.ControlNames;
            target.ErrorType = source.ErrorType;
            target.ExcludeValidationIds = source.ExcludeValidationIds;
            target.Properties = source.Properties;
            target.QualityAssuranceScore = source.QualityAssuranceScore;
            target.ValidationId = source.ValidationId;
            target.ViewName = source.ViewName;
        }

        /// <summary>
        /// Mirrors EntityToQueryModel, so mapping a query model to an entity and back keeps all
        /// thirteen fields.
        /// </summary>
        public void QueryModelToEntity(object queryModel, object entity) {
            var source = (ValidationResultQm)queryModel;
            var target = (ValidationResult)entity;
            target.AcceptanceReason = source.AcceptanceReason;
            target.AcceptedTime = source.AcceptedTime;
            target.Comments = source.Comments;
            target.InstanceId = source.InstanceId;
            target.Message = source.Message;
            target.SiteVisitId = source.SiteVisitId;

            target.ControlNames = source.ControlNames;
            target.ErrorType = source.ErrorType;
            target.ExcludeValidationIds = source.ExcludeValidationIds;
            target.Properties = source.Properties;
            target.QualityAssuranceScore = source.QualityAssuranceScore;
            target.ValidationId = source.ValidationId;
            target.ViewName = source.ViewName;
        }
    }
}
