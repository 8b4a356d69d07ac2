/*
 * Registers two converters between the ValidationResultQm query model and the
 * Data.Entity.ValidationResult entity, one per direction, each keyed by its source and target
 * types. EntityToQueryModel and QueryModelToEntity copy the same thirteen fields, so a field added
 * to one direction has to be added to the other for a round trip to keep it.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Validation;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Validation
{
    internal class ValidationResultQmEntityMapping : CommentedMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Each access of Mappings builds a new dictionary, using MapKeyComparer for key
                // equality.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(ValidationResultQm), typeof(Data.Entity.ValidationResult)),
                        new Converter(QueryModelToEntity)
                    },
                    { new MapKey(typeof(Data.Entity.ValidationResult), typeof(ValidationResultQm)),
                        new Converter(EntityToQueryModel)
                    }
                };
            }
        }

        /// <summary>
        /// Id is copied in neither direction, so the target keeps whatever Id it already had.
        /// </summary>
        public void EntityToQueryModel(object entity, object queryModel)
        {
            var de = (Data.Entity.ValidationResult) entity;
            var qm = (ValidationResultQm)queryModel;
            qm.AcceptanceReason = de.AcceptanceReason;
            qm.AcceptedTime = de.AcceptedTime;
            qm.Comments = de.Comments;
            qm.InstanceId = de.InstanceId;
            qm.Message = de.Message;
            qm.SiteVisitId = de.SiteVisitId;
            qm.ControlNames = de.ControlNames;
            qm.ErrorType = de.ErrorType;
            qm.ExcludeValidationIds = de.ExcludeValidationIds;
            qm.Properties = de.Properties;
            qm.QualityAssuranceScore = de.QualityAssuranceScore;
            qm.ValidationId = de.ValidationId;
            qm.ViewName = de.ViewName;
        }

        /// <summary>
        /// Values are copied unchanged: ErrorType stays a byte, and the three string fields the
        /// domain mapping passes through Divorce are copied as plain strings here.
        /// </summary>
        public void QueryModelToEntity(object queryModel, object entity)
        {
            var qm = (ValidationResultQm)queryModel;
            var de = (Data.Entity.ValidationResult)entity;
            de.AcceptanceReason = qm.AcceptanceReason;
            de.AcceptedTime = qm.AcceptedTime;
            de.Comments = qm.Comments;
            de.InstanceId = qm.InstanceId;
            de.Message = qm.Message;
            de.SiteVisitId = qm.SiteVisitId;
            de.ControlNames = qm.ControlNames;
            de.ErrorType = qm.ErrorType;
            de.ExcludeValidationIds = qm.ExcludeValidationIds;
            de.Properties = qm.Properties;
            de.QualityAssuranceScore = qm.QualityAssuranceScore;
            de.ValidationId = qm.ValidationId;
            de.ViewName = qm.ViewName;
        }
    }
}
