/*
 * Registers the validations for a tracked collection of TreeDamage items. One ties damage agent
 * and severity rating together through TreeDamageListSeverityRatingUnique. The other checks damage
 * agent alone through DamageAgentOneAndOnlyO.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.DamageAgent;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.TreeDetail
{
    public class TreeDamageListValidationMetadata : ListValidationMetadata
    {
        public TreeDamageListValidationMetadata() : base(typeof(Utility.Tracking.IdSelfTrackingCollection<TreeDamage>))
        {
            // The metadata instance supplies the control descriptors that each validation below is
            // attached to.
            var tdm = new TreeDamageMetadata();

            // BR3172 is reported as Invalid against both the agent and its severity rating, under
            // SiteVisitFilter.All.
            Add(InstanceValidation.Correctable("BR3172", ErrorType.Invalid, new[]
            {
                tdm.DamageAgent,
                tdm.DamageAgentSeverityRating
            }, SiteVisitFilter.All, "Tree Details", "Tree Damage", Injector.Resolve<Rule.ViewModel.TreeDetail.TreeDamageListSeverityRatingUnique>()));

            // BR039.3 is reported as an Outlier rather than Invalid. It uses AllIncludeQa, a
            // different filter from the rule above.
            Add(InstanceValidation.Correctable("BR039.3", ErrorType.Outlier, tdm.DamageAgent, SiteVisitFilter.AllIncludeQa, "Tree Details", "Tree Damage",
                Injector.Resolve<DamageAgentOneAndOnlyO>()));
        }
    }
}
