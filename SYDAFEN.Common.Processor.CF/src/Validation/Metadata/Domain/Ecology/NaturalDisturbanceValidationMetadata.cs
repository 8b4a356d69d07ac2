/*
 * Registers five correctable property rules for natural disturbance records in succession history.
 * Each rule carries a rule code, Error severity and the NfiVriIncludeQa site-visit filter, and
 * each targets a property described by a SuccessionHistoryNaturalDisturbanceMetadata instance.
 * Rule objects come from Injector.Resolve, and each constructor value is paired with the name of
 * the rule parameter it fills. The two code properties use nullable code checks against their own
 * lookup source, the year uses an integer range on a string value, and the two percentages use
 * percent ranges.
 */
using System;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class NaturalDisturbanceValidationMetadata : ValidationMetadata
    {
        public NaturalDisturbanceValidationMetadata() : base(typeof(NaturalDisturbance))
        {
            // One metadata instance supplies every property descriptor and lookup source, so all
            // five rules point at the same definitions.
            var metadata = new SuccessionHistoryNaturalDisturbanceMetadata();

            Add(PropertyValidation.Correctable("BR3144", ErrorType.Error, metadata.Code, SiteVisitFilter.NfiVriIncludeQa, "Succession Additional Natural Disturbance", "Succession History Nat Dist", Injector.Resolve<NullableCodeValid>(
                Injector.IsParameter(metadata.Code.LookupSource, "lookupSource"))));

            // The upper bound is read from DateTime.Today when this constructor runs and then
            // stays fixed. For example, an instance built during 2024 accepts years 1900 to 2024
            // for as long as it lives.
            Add(PropertyValidation.Correctable("BR3148", ErrorType.Error, metadata.Year, SiteVisitFilter.NfiVriIncludeQa, "Succession Additional Natural Disturbance", "Succession History Nat Dist", Injector.Resolve<StringIntRange>(
                Injector.IsParameter(1900, "min"),
                Injector.IsParameter(DateTime.Today.Year, "max"),
                Injector.IsParameter(metadata.Year.Name, "name"))));

            // Only the minimum of 1 is given here, so a value of 0 fails. The maximum is whatever
            // PercentRange uses when none is passed.
            Add(PropertyValidation.Correctable("BR3145", ErrorType.Error, metadata.DisturbancePercent, SiteVisitFilter.NfiVriIncludeQa, "Succession Additional Natural Disturbance", "Succession History Nat Dist", Injector.Resolve<PercentRange>(
                Injector.IsParameter(1, "min"),
                Injector.IsParameter(metadata.DisturbancePercent.Name, "name"))));

            Add(PropertyValidation.Correctable("BR3147", ErrorType.Error, metadata.MortalityPercent, SiteVisitFilter.NfiVriIncludeQa, "Succession Additional Natural Disturbance", "Succession History Nat Dist", Injector.Resolve<PercentRange>(
                Injector.IsParameter(1, "min"),
                Injector.IsParameter(metadata.MortalityPercent.Name, "name"))));

            Add(PropertyValidation.Correctable("BR3146", ErrorType.Error, metadata.MortalityBasis, SiteVisitFilter.NfiVriIncludeQa, "Succession Additional Natural Disturbance", "Succession History Nat Dist", Injector.Resolve<NullableCodeValid>(
                Injector.IsParameter(metadata.MortalityBasis.LookupSource, "lookupSource"))));
        }
    }
}
