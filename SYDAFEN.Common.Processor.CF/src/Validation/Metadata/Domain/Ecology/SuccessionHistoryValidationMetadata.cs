/*
 * Registers three correctable, low-severity code checks on SuccessionHistory: StandStructure as
 * BR3149, SuccessionStage as BR3150 and WetlandClass as BR3151. All three use the NfiVriIncludeQa
 * filter and the view name "Succession History". Each check is a CodeValid rule resolved from the
 * injector, with that property's own LookupSource supplied as the parameter named lookupSource. As
 * a result, every property is checked against its own lookup source rather than a shared one.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SuccessionHistoryValidationMetadata : Core.ValidationMetadata
    {
        public SuccessionHistoryValidationMetadata()
            : base(typeof(SuccessionHistory))
        {
            // One metadata instance supplies both the property descriptors and their lookup
            // sources for all three rules.
            var metadata = new SuccessionHistoryMetadata();

            Add(
                PropertyValidation.Correctable(
                    "BR3149",
                    ErrorType.Low,
                    metadata.StandStructure,
                    SiteVisitFilter.NfiVriIncludeQa,
                    "Succession History",
                    Injector.Resolve<CodeValid>(
                        Injector.IsParameter(metadata.StandStructure.LookupSource, "lookupSource"))));

            Add(
                PropertyValidation.Correctable(
                    "BR3150",
                    ErrorType.Low,
                     metadata.SuccessionStage,
                    SiteVisitFilter.NfiVriIncludeQa,
                    "Succession History",
                    Injector.Resolve<CodeValid>(
                        Injector.IsParameter(metadata.SuccessionStage.LookupSource, "lookupSource"))));

            Add(
                PropertyValidation.Correctable(
                    "BR3151",
                    ErrorType.Low,
                    metadata.WetlandClass,
                    SiteVisitFilter.NfiVriIncludeQa,
                    "Succession History",
                    Injector.Resolve<CodeValid>(
                        Injector.IsParameter(metadata.WetlandClass.LookupSource, "lookupSource"))));
        }
    }
}
