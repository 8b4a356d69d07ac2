using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Processor.Validation.Rule.Maximum;
using SYDAFEN.Common.Processor.Validation.Rule.Minimum;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
  public class
  CoarseWoodyDebrisPieceValidationMetadata :
  CommentedValidationMetadata
  {
    /// <summary>
    /// The base registration uses BR3191 with the NfiIncludeQa filter, while every rule below uses
    /// the wider NfiVriIncludeQa filter.
    /// </summary>
    public CoarseWoodyDebrisPieceValidationMetadata() : base(typeof(CoarseWoodyDebrisPiece), "BR3191",SiteVisitFilter.NfiIncludeQa)
    {
      var model = new CoarseWoodyDebrisPieceMetadata();
      // One filter is shared by all piece rules, so changing it changes them all.
      var filter = SiteVisitFilter.NfiVriIncludeQa;

      //BR3199 Must enter valid Decay Class at Transect.
      Add(PropertyValidation.Correctable(
        "BR3199", ErrorType.Error, model.AtTransectDecayClass, filter,
        "Coarse Woody Debris", "Coarse Woody Debris",
        Injector.Resolve<Rule.Code.CodeValid>(Injector.IsParameter("DecayClass", "lookupSource"))));
      //BR3192 Depth must be valid value
      Add(PropertyValidation.Correctable(
        "BR3192", ErrorType.Error, model.Depth, filter,
        "Coarse Woody Debris", "Coarse Woody Debris",
        Injector.Resolve<NullableFloatMinimum>(Injector.IsParameter(0.1f, "min"))));
      //BR3194 Diameter/Horizontal Length must be valid value
      Add(PropertyValidation.Correctable(
        "BR3194", ErrorType.Error, model.DiameterOrHorizontalLength, filter,
        "Coarse Woody Debris", "Coarse Woody Debris",
        Injector.Resolve<NullableFloatMinimum>(Injector.IsParameter(0.1f, "min"))));
      //BR3195 Length/Vertical Length must be valid value
      Add(PropertyValidation.Correctable(
        "BR3195", ErrorType.Error, model.Length, filter,
        "Coarse Woody Debris", "Coarse Woody Debris",
        Injector.Resolve<NullableFloatMinimum>(Injector.IsParameter(0.1f, "min"))));
      //BR031 Is Merchantable value must be Yes or No
      Add(PropertyValidation.Correctable(
        "BR031", ErrorType.Warning, model.IsMerchantable, filter,
        "Coarse Woody Debris", "Coarse Woody Debris",
        Injector.Resolve<Rule.Code.CodeValid>(Injector.IsParameter("YesNo", "lookupSource"))));
      //BR030 Was likely removed value must be Yes or No
      Add(PropertyValidation.Correctable(
        "BR030", ErrorType.Warning, model.WasLikelyRemoved, filter,
        "Coarse Woody Debris", "Coarse Woody Debris",
        Injector.Resolve<Rule.Code.CodeValid>(Injector.IsParameter("YesNo", "lookupSource"))));
      //BR3196 Sequence Number must be set
      Add(PropertyValidation.Correctable(
            "BR3196", ErrorType.Error, model.SequenceNumber, filter,
            "Coarse Woody Debris", "Coarse Woody Debris",
          Injector.Resolve<IntMinimum>(Injector.IsParameter(1, "min"))));
      //BR3198 must be valid
      Add(PropertyValidation.Correctable(
        "BR3198", ErrorType.Error, model.SoundWoodPercent, filter,
        "Coarse Woody Debris", "Coarse Woody Debris",
        Injector.Resolve<Rule.Range.NullablePercentRange>(Injector.IsParameter(0, "min"),Injector.IsParameter(model.SoundWoodPercent.Name,"name"))));
      //BR001.4 Species is not null 
      Add(PropertyValidation.Correctable(
              "BR001.4",
              ErrorType.Error,
              model.Species,
              filter,
              "Coarse Woody Debris",
              "Coarse Woody Debris",
        Injector.Resolve<Rule.Code.CodeValid>(Injector.IsParameter("Species","lookupSource"))));
      //BR036 Tilt Angle is not more than 70
      Add(PropertyValidation.Correctable(
        "BR036", ErrorType.Error, model.TiltAngle, filter,
        "Coarse Woody Debris", "Coarse Woody Debris",
        Injector.Resolve<NullableIntMaximum>(Injector.IsParameter(70, "max"))));
      //BR029 'Entire Piece Decay Class at Transect must be valid
      Add(PropertyValidation.Correctable(
            "BR029", ErrorType.Error, model.EntirePieceDecayClass, filter,
            "Coarse Woody Debris", "Coarse Woody Debris",
            Injector.Resolve<Rule.Code.CodeValid>(Injector.IsParameter("DecayClass","lookupSource"))));
      //BR3197 Shape must be valid
      Add(PropertyValidation.Correctable(
            "BR3197", ErrorType.Fatal, model.Shape, filter,
            "Coarse Woody Debris", "Coarse Woody Debris",
            Injector.Resolve<Rule.Code.CodeValid>(Injector.IsParameter("PieceShape","lookupSource"))));
      //BR032 When diameter/horizontal length is out of range and piece shape is small notround.
      Add(
        InstanceValidation.Correctable(
          "BR032", ErrorType.Error, new PropertyMetadata[] {model.Shape, model.DiameterOrHorizontalLength}, filter,
          "Coarse Woody Debris", "Coarse Woody Debris",
          Injector.Resolve<CoarseWoodyDebrisPieceSmallNotRound>(),
          "BR3197"));

      //BR033 When diameter/horizontal length is out of range and Piece Shape  is not small not round end. Must be valid or N/A
      Add(
        InstanceValidation.Correctable(
          "BR033", ErrorType.Error, new PropertyMetadata[] { model.Shape, model.DiameterOrHorizontalLength,model.Depth }, filter,
          "Coarse Woody Debris", "Coarse Woody Debris",
          Injector.Resolve<CoarseWoodyDebrisHorizontalLengthDepthValid>(),
          "BR3197"));
    }
  }
}
