/*
 * Registers the per-row checks for a stump tally row, each placed under the Stump Tally / Stump
 * Tally List view. Property descriptors come from one StumpTallyVmMetadata instance, except
 * DiameterInsideBark, which is a static member of that class. Most entries resolve a code lookup
 * rule or a numeric range rule from the injector with named parameters. One instance-level entry
 * covers WildlifeUse and WildlifeSpecies together. Every entry lists BR3141 among its trailing
 * codes, and BR3143 also names BR1009.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.Tallys;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class StumpTallyVmValidationMetadata : ValidationMetadata
    {
        public StumpTallyVmValidationMetadata()
            : base(typeof(StumpTallyVm))
        {
            StumpTallyVmMetadata metadata = new StumpTallyVmMetadata();
            // TreeSpecies, WildlifeSpecies and WildlifeUse use NullableCodeValid, whereas
            // BarkRetention and WoodCondition use CodeValid. In each case the lookupSource is
            // named after the field.
            Add(PropertyValidation.Correctable(
                "BR001.3",
                ErrorType.Warning,
                metadata.TreeSpecies,
                SiteVisitFilter.All,
                "Stump Tally",
                "Stump Tally List",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter("TreeSpecies", "lookupSource")),
                "BR3141"
            ));
            // Besides BR3141, this entry names "STT Bark Code Max Length", a key not registered in
            // this class.
            Add(PropertyValidation.Correctable(
                "BR1006",
                ErrorType.NonCritical,
                metadata.BarkRetention,
                SiteVisitFilter.All,
                "Stump Tally",
                "Stump Tally List",
                Injector.Resolve<CodeValid>(Injector.IsParameter("BarkRetention", "lookupSource")),
                "STT Bark Code Max Length",
                "BR3141"
            ));
            // DiameterInsideBark is read from the static StumpTallyVmMetadata member, both as the
            // checked property and as the rule's name parameter. The range is 0.1 to 9999.9, so a
            // value of 0 or 10000.0 falls outside it.
            Add(PropertyValidation.Correctable(
                "BR1003",
                ErrorType.NonCritical,
                StumpTallyVmMetadata.DiameterInsideBark,
                SiteVisitFilter.All,
                "Stump Tally",
                "Stump Tally List",
                Injector.Resolve<FloatRange>(
                    Injector.IsParameter(0.1f, "min"),
                    Injector.IsParameter(9999.9f, "max"),
                    Injector.IsParameter(StumpTallyVmMetadata.DiameterInsideBark.Name, "name")),
                "BR3141"
            ));
            // Frequency has an integer range of 1 to 999: a tally of 0 or of 1000 stumps is out of
            // range, and the result is only a Warning.
            Add(PropertyValidation.Correctable(
                "BR1002",
                ErrorType.Warning,
                metadata.Frequency,
                SiteVisitFilter.All,
                "Stump Tally",
                "Stump Tally List",
                Injector.Resolve<IntRange>(
                    Injector.IsParameter(1, "min"),
                    Injector.IsParameter(999, "max"),
                    Injector.IsParameter(metadata.Frequency.Name, "name")),
                "BR3141"
            ));
            Add(PropertyValidation.Correctable(
                "BR1007",
                ErrorType.Warning,
                metadata.WoodCondition,
                SiteVisitFilter.All,
                "Stump Tally",
                "Stump Tally List",
                Injector.Resolve<CodeValid>(Injector.IsParameter("WoodCondition", "lookupSource")),
                "BR3141"
            ));
            // Length has a range of 0.1 to 1.3, so a stump length of 1.5 exceeds the max and
            // raises a NonCritical error.
            Add(PropertyValidation.Correctable(
                "BR1004",
                ErrorType.NonCritical,
                metadata.Length,
                SiteVisitFilter.All,
                "Stump Tally",
                "Stump Tally List",
                Injector.Resolve<FloatRange>(
                    Injector.IsParameter(0.1f, "min"),
                    Injector.IsParameter(1.3f, "max"),
                    Injector.IsParameter(metadata.Length.Name, "name")),
                "BR3141"
            ));
            // As with the log assessment % Sound check, only min 0 is bound, and the upper limit
            // is PercentRange's own.
            Add(PropertyValidation.Correctable(
                "BR1005",
                ErrorType.NonCritical,
                metadata.SoundWoodPercent,
                SiteVisitFilter.All,
                "Stump Tally",
                "Stump Tally List",
                Injector.Resolve<PercentRange>(
                    Injector.IsParameter(0, "min"),
                    Injector.IsParameter(metadata.SoundWoodPercent.Name, "name")),
                "BR3141"
            ));
            // The two wildlife code entries and BR3143 use AllIncludeQa, while every other stump
            // entry uses All.
            Add(PropertyValidation.Correctable(
                "BR1009",
                ErrorType.Warning,
                metadata.WildlifeSpecies,
                SiteVisitFilter.AllIncludeQa,
                "Stump Tally",
                "Stump Tally List",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter("WildlifeSpecies", "lookupSource")),
                "BR3141"
            ));
            Add(PropertyValidation.Correctable(
                "BR1008",
                ErrorType.Warning,
                metadata.WildlifeUse,
                SiteVisitFilter.AllIncludeQa,
                "Stump Tally",
                "Stump Tally List",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter("WildlifeUse", "lookupSource")),
                "BR3141"
            ));
            // Covers WildlifeUse and WildlifeSpecies together as one instance-level check. It
            // lists BR1009, the WildlifeSpecies entry above, ahead of BR3141.
            Add(InstanceValidation.Correctable(
                "BR3143",
                ErrorType.NonCritical,
                new[] { metadata.WildlifeUse, metadata.WildlifeSpecies },
                SiteVisitFilter.AllIncludeQa,
                "Stump Tally",
                "Stump Tally List",
                Injector.Resolve<StumpTallyWildifeUseExistsIfSpeciesValid>(),
                "BR1009",
                "BR3141"
            ));
            // DamageAgentStump is resolved with no bound parameters, unlike the code-lookup and
            // range entries.
            Add(PropertyValidation.Correctable(
                "BR1010",
                ErrorType.NonCritical,
                metadata.DamageAgent,
                SiteVisitFilter.All,
                "Stump Tally",
                "Stump Tally List",
                Injector.Resolve<DamageAgentStump>(),
                "BR3141"
            ));
        }
    }
}
