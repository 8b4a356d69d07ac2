/*
 * Gives the SuccessionHistory type three correctable Error-level code checks, for stand structure,
 * succession stage and wetland class. Each check is reported under Succession History and filtered
 * by NfiVriIncludeQa. Each checker is CodeValid, resolved from the Injector with the lookup source
 * carried by the matching field in SuccessionHistoryMetadata.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SuccessionHistoryValidationMetadata : ValidationMetadata
    {
        #region Constructor
        public SuccessionHistoryValidationMetadata()
            : base(typeof(SuccessionHistory)) { InitializeValidation(); }
        #endregion

        #region Private Methods
        private void InitializeValidation()
        {
            // A new descriptor object is built for each metadata instance. The rules take their
            // fields and lookup sources from it.
            var modelMetadata = new SuccessionHistoryMetadata();

            #region UID Errors
            // These rules pass a single screen label and no section label, unlike the disturbance
            // and treatment rules, which pass both.
            Add(PropertyValidation.Correctable("BR3149", ErrorType.Error,
                modelMetadata.StandStructure, SiteVisitFilter.NfiVriIncludeQa, "Succession History",
                Injector.Resolve<CodeValid>(Injector.IsParameter(modelMetadata.StandStructure.LookupSource, "lookupSource"))));

            Add(PropertyValidation.Correctable("BR3150", ErrorType.Error,
                modelMetadata.SuccessionStage, SiteVisitFilter.NfiVriIncludeQa, "Succession History",
                Injector.Resolve<CodeValid>(Injector.IsParameter(modelMetadata.SuccessionStage.LookupSource, "lookupSource"))));

            Add(PropertyValidation.Correctable("BR3151", ErrorType.Error,
                modelMetadata.WetlandClass, SiteVisitFilter.NfiVriIncludeQa, "Succession History",
                Injector.Resolve<CodeValid>(Injector.IsParameter(modelMetadata.WetlandClass.LookupSource, "lookupSource"))));
            #endregion
        }
        #endregion
    }
}
