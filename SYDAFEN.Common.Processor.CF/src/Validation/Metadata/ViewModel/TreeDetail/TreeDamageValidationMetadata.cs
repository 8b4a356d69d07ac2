/*
 * Registers two correctable tree damage checks under the NeedsDamageAgent site visit filter. The
 * first is a property check that the damage agent code is valid, at ErrorType.None. The second is
 * a critical instance check that the severity rating value fits the damage agent.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.DamageAgent;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.TreeDetail
{
   public class TreeDamageValidationMetadata : IdSelfTrackedValidationMetadata
    {
       public TreeDamageValidationMetadata() : base(typeof(SYDAFEN.Common.Domain.Data.TreeDamage))
        {
            TreeDamageMetadata damageMetadata = new TreeDamageMetadata();

            // The trailing array names BR039, the instance rule registered next, which reads this
            // same DamageAgent property.
            Add(PropertyValidation.Correctable(
                "BR039.2",
                ErrorType.None,
                damageMetadata.DamageAgent,
                SiteVisitFilter.NeedsDamageAgent,
                "Tree Details",
                "Tree Damage",
                Injector.Resolve<DamageCodeValid>(),
                new string[] { "BR039" }));

            // Both severity rating value and damage agent are listed because
            // DamageAgentSeverityRatingValid judges them as a pair, not each field alone.
            Add(InstanceValidation.Correctable(
                "BR039",
                ErrorType.Critical,
                new PropertyMetadata[] { damageMetadata.SeverityRatingValue, damageMetadata.DamageAgent },
                SiteVisitFilter.NeedsDamageAgent,
                "Tree Details",
                "Tree Damage",
                Injector.Resolve<DamageAgentSeverityRatingValid>()));
        }
    }
}
