/*
 * Attaches five correctable Warning-level rules to the NaturalDisturbance type. Each rule is
 * reported under the same screen and section labels and is limited by the NfiVriIncludeQa
 * site-visit filter. The constructor passes the type to the base class and then builds the rules,
 * so they are in place once construction ends. Each rule takes its field descriptor from a
 * SuccessionHistoryNaturalDisturbanceMetadata object. Each rule gets its checker from the
 * Injector, using named parameters such as lookupSource, min, max and name.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;
using System;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class NaturalDisturbanceValidationMetadata : ValidationMetadata
    {
        #region Constructor
        public NaturalDisturbanceValidationMetadata()
            : base(typeof(NaturalDisturbance)) { InitializeValidation(); }
        #endregion

        #region Private Methods
        private void InitializeValidation()
        {
            // The descriptor object supplies each rule's field, its display name through Name and,
            // for code fields, the lookup source passed to the checker.
            var modelMetadata = new SuccessionHistoryNaturalDisturbanceMetadata();

            #region UID Errors
            // Both code fields, Code here and MortalityBasis below, use the nullable variant of
            // the code check, fed the lookup source held by the field's own descriptor.
            Add(PropertyValidation.Correctable("BR3144", ErrorType.Warning, modelMetadata.Code, SiteVisitFilter.NfiVriIncludeQa, "Succession Additional Natural Disturbance", "Succession History Nat Dist",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter(modelMetadata.Code.LookupSource, "lookupSource"))));

            // The upper year bound is read from the local clock once, when this object is built,
            // so a long-lived instance keeps that year as its maximum after the calendar year
            // changes.
            var currentYear = DateTime.Today.Year;
            // Year goes through StringIntRange, so a value from 1900 through the captured current
            // year is in range.
            Add(PropertyValidation.Correctable("BR3148", ErrorType.Warning,
                modelMetadata.Year, SiteVisitFilter.NfiVriIncludeQa,
                "Succession Additional Natural Disturbance", "Succession History Nat Dist",
                Injector.Resolve<StringIntRange>(
                    Injector.IsParameter(1900, "min"),
                    Injector.IsParameter(currentYear, "max"),
                    Injector.IsParameter(modelMetadata.Year.Name, "name"))));

            // The percentage rules here and on MortalityPercent pass only a minimum of 1 and the
            // field name. No maximum is passed, so any upper limit comes from PercentRange itself.
            Add(PropertyValidation.Correctable("BR3145", ErrorType.Warning, modelMetadata.DisturbancePercent, SiteVisitFilter.NfiVriIncludeQa, "Succession Additional Natural Disturbance", "Succession History Nat Dist",
                Injector.Resolve<PercentRange>(Injector.IsParameter(1, "min"), Injector.IsParameter(modelMetadata.DisturbancePercent.Name, "name"))));

            Add(PropertyValidation.Correctable("BR3147", ErrorType.Warning, modelMetadata.MortalityPercent, SiteVisitFilter.NfiVriIncludeQa, "Succession Additional Natural Disturbance", "Succession History Nat Dist",
                Injector.Resolve<PercentRange>(Injector.IsParameter(1, "min"), Injector.IsParameter(modelMetadata.MortalityPercent.Name, "name"))));

            Add(PropertyValidation.Correctable("BR3146", ErrorType.Warning, modelMetadata.MortalityBasis, SiteVisitFilter.NfiVriIncludeQa, "Succession Additional Natural Disturbance", "Succession History Nat Dist",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter(modelMetadata.MortalityBasis.LookupSource, "lookupSource"))));
            #endregion
        }
        #endregion 
    }
}
