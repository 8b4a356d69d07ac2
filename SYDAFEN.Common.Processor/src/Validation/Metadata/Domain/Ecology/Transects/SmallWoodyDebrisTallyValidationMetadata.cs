/*
 * Declares checks on a small woody debris tally: a suspect decay class code and a suspect piece
 * count with a maximum of 999, both under the NfiIncludeQa filter.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Maximum;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    public class SmallWoodyDebrisTallyValidationMetadata : CommentedValidationMetadata
    {
        public SmallWoodyDebrisTallyValidationMetadata() : base(typeof(SmallWoodyDebrisTally), "BR3128", SiteVisitFilter.NfiIncludeQa)
        {
            SmallWoodyDebrisTallyMetadata meta = new SmallWoodyDebrisTallyMetadata();

            // The uncorrectable rule receives the Id property name and checks Class against the
            // DecayClass lookup.
            Add(PropertyValidation.Uncorrectable("BR3126", meta.Id.Property, ErrorType.Suspect, meta.Class.Property, SiteVisitFilter.NfiIncludeQa,
                Injector.Resolve<CodeValid>(Injector.IsParameter("DecayClass", "lookupSource"))));
            // The correctable rule names SmallWoodyDebrisMeasurementId and uses the method below
            // to name its view-model field.
            Add(PropertyValidation.Correctable("BR3127", "SmallWoodyDebrisMeasurementId", ErrorType.Suspect, meta.PieceCount.Property,
                SiteVisitFilter.NfiIncludeQa, "Coarse Woody Debris", "Small Woody Debris", GetSmallWoodyDebrisTallyPieceCountViewModelProperty,
                Injector.Resolve<NullableIntMaximum>(Injector.IsParameter(999, "max"))));

        }
        /// <summary>
        /// Appends the tally's Class to the PieceCount property name, so "PieceCount" with class 2
        /// gives "PieceCount2"; any other instance type makes the cast throw.
        /// </summary>
        private static IEnumerable<string> GetSmallWoodyDebrisTallyPieceCountViewModelProperty(object instance)
        {
            var meta = new SmallWoodyDebrisTallyMetadata();
            SmallWoodyDebrisTally parent = (SmallWoodyDebrisTally) instance;
            return new[]
            {
                meta.PieceCount.Property + parent.Class
            };

        }
    }
}
