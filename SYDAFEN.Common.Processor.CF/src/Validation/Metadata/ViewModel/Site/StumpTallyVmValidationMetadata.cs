/*
 * Defines validation for the stump tally view model using property descriptors from
 * StumpTallyVmMetadata. Each property rule is a correctable check aimed at the "Stump Tally" and
 * "Stump Tally List" names. These include code lookups, numeric ranges, a percent range, a
 * damage-agent rule, and one instance rule that spans both wildlife fields. Every rule lists
 * "BR3141" in its trailing id array.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.Tallys;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class StumpTallyVmValidationMetadata : ValidationMetadata 
    {
        #region "Constructors"
        public StumpTallyVmValidationMetadata() : base(typeof(StumpTallyVm)) 
        {
            StumpTallyVmMetadata viewModelMetadata = new StumpTallyVmMetadata();
            // Tree species is looked up with the nullable code rule. The bark and wood-condition
            // codes below use CodeValid instead.
            this.Add(
                PropertyValidation.Correctable("BR001.3", ErrorType.Error, viewModelMetadata.TreeSpecies, SiteVisitFilter.All, "Stump Tally", "Stump Tally List",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter("TreeSpecies", "lookupSource")), new[] { "BR3141" }));

            // This is the only rule whose array also names "STT Bark Code Max Length".
            this.Add(
                PropertyValidation.Correctable("BR1006", ErrorType.Warning, viewModelMetadata.BarkRetention, SiteVisitFilter.All, "Stump Tally", "Stump Tally List",
                Injector.Resolve<CodeValid>(Injector.IsParameter("BarkRetention", "lookupSource")), new[] { "STT Bark Code Max Length", "BR3141" }));

            // Unlike the other descriptors, DiameterInsideBark is read statically from the
            // metadata type. Its name and descriptor come from there too.
            this.Add(
                PropertyValidation.Correctable("BR1003", ErrorType.Warning, StumpTallyVmMetadata.DiameterInsideBark, SiteVisitFilter.All, "Stump Tally", "Stump Tally List",
                Injector.Resolve<FloatRange>(Injector.IsParameter(0.1f, "min"), Injector.IsParameter(9999.9f, "max"), Injector.IsParameter(StumpTallyVmMetadata.DiameterInsideBark.Name, "name")), new[] { "BR3141" }));

            // Frequency is checked as an integer from 1 to 999, so a count of 0 or 1000 falls
            // outside the bounds.
            this.Add(
                PropertyValidation.Correctable("BR1002", ErrorType.Error, viewModelMetadata.Frequency, SiteVisitFilter.All, "Stump Tally", "Stump Tally List",
                Injector.Resolve<IntRange>(Injector.IsParameter(1, "min"), Injector.IsParameter(999, "max"), Injector.IsParameter(viewModelMetadata.Frequency.Name, "name")), new[] { "BR3141" }));


            this.Add(
                PropertyValidation.Correctable("BR1007", ErrorType.Error, viewModelMetadata.WoodCondition, SiteVisitFilter.All, "Stump Tally", "Stump Tally List",
                Injector.Resolve<CodeValid>(Injector.IsParameter("WoodCondition", "lookupSource")), new[] { "BR3141" }));

            // Length uses a much tighter range of 0.1 to 1.3, compared with 0.1 to 9999.9 for the
            // diameter.
            this.Add(
                PropertyValidation.Correctable("BR1004", ErrorType.Warning, viewModelMetadata.Length, SiteVisitFilter.All, "Stump Tally", "Stump Tally List",
                Injector.Resolve<FloatRange>(Injector.IsParameter(0.1f, "min"), Injector.IsParameter(1.3f, "max"), Injector.IsParameter(viewModelMetadata.Length.Name, "name")), new[] { "BR3141" }));

            // Only the lower bound of 0 is passed here. The upper bound is whatever PercentRange
            // applies itself.
            this.Add(
                PropertyValidation.Correctable("BR1005", ErrorType.Warning, viewModelMetadata.SoundWoodPercent, SiteVisitFilter.All, "Stump Tally", "Stump Tally List",
                Injector.Resolve<PercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(viewModelMetadata.SoundWoodPercent.Name, "name")), new[] { "BR3141" }));

            // The wildlife rules use AllIncludeQa, whereas the other rules use All.
            this.Add(
                PropertyValidation.Correctable("BR1009", ErrorType.Error, viewModelMetadata.WildlifeSpecies, SiteVisitFilter.AllIncludeQa, "Stump Tally", "Stump Tally List",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter("WildlifeSpecies", "lookupSource")), new[] { "BR3141" }));

            this.Add(
                PropertyValidation.Correctable("BR1008", ErrorType.Error, viewModelMetadata.WildlifeUse, SiteVisitFilter.AllIncludeQa, "Stump Tally", "Stump Tally List",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter("WildlifeUse", "lookupSource")), new[] { "BR3141" }));

            // BR3143 is an instance-level Warning over both wildlife fields. Its array names
            // BR1009, the species code check, together with BR3141.
            this.Add(
                InstanceValidation.Correctable("BR3143", ErrorType.Warning, new[] { viewModelMetadata.WildlifeUse, viewModelMetadata.WildlifeSpecies }, SiteVisitFilter.AllIncludeQa, "Stump Tally", "Stump Tally List",
                    Injector.Resolve<StumpTallyWildifeUseExistsIfSpeciesValid>(), new[] { "BR1009", "BR3141" }));

            // DamageAgentStump is resolved with no injected parameters, so its checks come
            // entirely from the rule itself.
            this.Add(
                PropertyValidation.Correctable("BR1010", ErrorType.Warning, viewModelMetadata.DamageAgent, SiteVisitFilter.All, "Stump Tally", "Stump Tally List",
                Injector.Resolve<DamageAgentStump>(), new[] { "BR3141" }));
        }

        #endregion
    }
}
