/*
 * Registers two correctable validations on a single TreeDamage record. The first is a property
 * check that the damage agent code is valid. The second is an instance check that the severity
 * rating and damage agent agree. Both use the NeedsDamageAgent filter.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.DamageAgent;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.TreeDetail
{
    public class TreeDamageValidationMetadata : IdSelfTrackedValidationMetadata
    {
        public TreeDamageValidationMetadata() : base(typeof(Domain.Data.TreeDamage))
        {
            // Provides the control descriptors that the validations point at.
            var tdm = new TreeDamageMetadata();
            
            // BR039.2 is reported as Missing, and is checked by DamageCodeValid. The trailing
            // "BR039" argument is the same code as the instance validation registered next.
            Add(PropertyValidation.Correctable("BR039.2", ErrorType.Missing, tdm.DamageAgent, SiteVisitFilter.NeedsDamageAgent,
                $"Tree Details", $"Tree Damage", 
                Injector.Resolve<DamageCodeValid>(),  "BR039"));

            // Two controls are listed here, so the DamageAgentSeverityRatingValid result can be
            // flagged against both fields.
            Add(InstanceValidation.Correctable("BR039", ErrorType.Invalid, new[]
            {
                tdm.SeverityRatingValue,
                tdm.DamageAgent
            }, SiteVisitFilter.NeedsDamageAgent, "Tree Details", "Tree Damage", Injector.Resolve<DamageAgentSeverityRatingValid>()));
        }
    }
}
