/*
 * Registers rules that validate a whole IdSelfTrackingCollection of TreeDamage rather than single
 * items. Both rules are correctable and are shown under "Tree Details" / "Tree Damage". They
 * differ in severity, in the site-visit filter and in how many properties they are attached to.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.DamageAgent;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.TreeDetail
{
    using Domain = SYDAFEN.Common.Domain;

    public class TreeDamageListValidationMetadata : ListValidationMetadata
    {
        #region Constructors

        public TreeDamageListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<TreeDamage>))
        {
            var treeDamageMetadata = new TreeDamageMetadata();
            // Critical, filtered by All, and attached to both the damage agent and its severity
            // rating, so a failure is reported against both properties.
            Add(InstanceValidation.Correctable("BR3172", SYDAFEN.Common.Domain.Enum.ErrorType.Critical, new[] { treeDamageMetadata.DamageAgent, treeDamageMetadata.DamageAgentSeverityRating }, SYDAFEN.Common.Domain.Core.SiteVisitFilter.All, "Tree Details", "Tree Damage", Injector.Resolve<TreeDamageListSeverityRatingUnique>()));
            // Fatal and filtered by AllIncludeQa, attached to the damage agent alone.
            Add(InstanceValidation.Correctable("BR039.3", SYDAFEN.Common.Domain.Enum.ErrorType.Fatal, treeDamageMetadata.DamageAgent, SYDAFEN.Common.Domain.Core.SiteVisitFilter.AllIncludeQa, "Tree Details", "Tree Damage", Injector.Resolve<DamageAgentOneAndOnlyO>()));
        }

        #endregion Constructors
    }
}
