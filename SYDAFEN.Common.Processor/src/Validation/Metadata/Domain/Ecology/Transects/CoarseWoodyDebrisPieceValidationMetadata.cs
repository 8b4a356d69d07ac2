/*
 * Declares the checks run on a coarse woody debris piece. The base takes the class type, rule id
 * BR3191 and the NfiIncludeQa filter. Each Add registers one rule with its id, error level, target
 * property or properties, the NfiVriIncludeQa filter, the two "Coarse Woody Debris" labels and a
 * checker resolved from the injector. Property rules check one value each, while the two instance
 * rules at the end check several properties together.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Processor.Validation.Rule.Minimum;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    public class CoarseWoodyDebrisPieceValidationMetadata : CommentedValidationMetadata
    {
        public CoarseWoodyDebrisPieceValidationMetadata() : base(typeof(CoarseWoodyDebrisPiece), "BR3191", SiteVisitFilter.NfiIncludeQa)
        {
            // Every rule takes its property descriptors from this one metadata instance.
            CoarseWoodyDebrisPieceMetadata meta = new CoarseWoodyDebrisPieceMetadata();

            // Checkers get their settings through Injector.IsParameter, which pairs a value with a
            // parameter name such as lookupSource. Here the at-transect decay class is checked
            // against the DecayClass lookup, as the whole-piece decay class is further down.
            Add(PropertyValidation.Correctable("BR3199", ErrorType.Suspect, meta.AtTransectDecayClass, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris", Injector.Resolve<CodeValid>(Injector.IsParameter("DecayClass", "lookupSource"))));
            // Depth, diameter or horizontal length, and length are each checked by
            // NullableFloatMinimum against a minimum of 0.1.
            Add(PropertyValidation.Correctable("BR3192", ErrorType.Suspect, meta.Depth, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris", Injector.Resolve<NullableFloatMinimum>(Injector.IsParameter(0.1f, "min"))));
            Add(PropertyValidation.Correctable("BR3194", ErrorType.Suspect, meta.DiameterOrHorizontalLength, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris", Injector.Resolve<NullableFloatMinimum>(Injector.IsParameter(0.1f, "min"))));
            Add(PropertyValidation.Correctable("BR3195", ErrorType.Suspect, meta.Length, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris", Injector.Resolve<NullableFloatMinimum>(Injector.IsParameter(0.1f, "min"))));
            // The two yes/no fields are the only rules here at the Erroneous level, and both use
            // the YesNo lookup.
            Add(PropertyValidation.Correctable("BR031", ErrorType.Erroneous, meta.IsMerchantable, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris", Injector.Resolve<CodeValid>(Injector.IsParameter("YesNo", "lookupSource"))));
            Add(PropertyValidation.Correctable("BR030", ErrorType.Erroneous, meta.WasLikelyRemoved, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris", Injector.Resolve<CodeValid>(Injector.IsParameter("YesNo", "lookupSource"))));
            // Sequence numbers use the non-nullable IntMinimum with a minimum of 1.
            Add(PropertyValidation.Correctable("BR3196", ErrorType.Suspect, meta.SequenceNumber, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris", Injector.Resolve<IntMinimum>(Injector.IsParameter(1, "min"))));
            // The percent range receives a minimum of 0 plus the property's own name.
            Add(PropertyValidation.Correctable("BR3198", ErrorType.Suspect, meta.SoundWoodPercent, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris", Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(meta.SoundWoodPercent.Name, "name"))));
            Add(PropertyValidation.Correctable("BR001.4", ErrorType.Suspect, meta.Species, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris", Injector.Resolve<CodeValid>(Injector.IsParameter("Species", "lookupSource"))));
            // Tilt angle is checked against a maximum of 70.
            Add(PropertyValidation.Correctable("BR036", ErrorType.Suspect, meta.TiltAngle, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris", Injector.Resolve<NullableIntMaximum>(Injector.IsParameter(70, "max"))));

            Add(PropertyValidation.Correctable("BR029", ErrorType.Suspect, meta.EntirePieceDecayClass, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris", Injector.Resolve<CodeValid>(Injector.IsParameter("DecayClass", "lookupSource"))));

            // Shape is the only rule at the Invalid level.
            Add(PropertyValidation.Correctable("BR3197", ErrorType.Invalid, meta.Shape, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris", Injector.Resolve<CodeValid>(Injector.IsParameter("PieceShape", "lookupSource"))));
            // BR032 reads shape with diameter or horizontal length, and BR033 adds depth; each
            // passes BR3197, the id of the shape rule above, as its last argument.
            Add(InstanceValidation.Correctable("BR032", ErrorType.Suspect, new PropertyMetadata[] { meta.Shape, meta.DiameterOrHorizontalLength }, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris",
                                                Injector.Resolve<CoarseWoodyDebrisPieceSmallNotRound>(), "BR3197"));
            Add(InstanceValidation.Correctable("BR033", ErrorType.Suspect, new PropertyMetadata[] { meta.Shape, meta.DiameterOrHorizontalLength, meta.Depth }, SiteVisitFilter.NfiVriIncludeQa, "Coarse Woody Debris", "Coarse Woody Debris",
                                                Injector.Resolve<CoarseWoodyDebrisHorizontalLengthDepthValid>(), "BR3197"));
        }
    }
}
