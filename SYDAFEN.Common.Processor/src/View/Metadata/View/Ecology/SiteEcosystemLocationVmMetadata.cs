/*
 * Lists the property metadata for the site ecosystem location view model, under the display name
 * passed to the base class. Each member is expression-bodied, so every read builds a fresh
 * PropertyMetadata, and changes made to a returned object are not seen by the next read.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
  using Domain.Metadata.Core;
  using Utility.Strings;
  using ViewModel.Model.Ecology;

  public class SiteEcosystemLocationVmMetadata : CommentedClassMetadata<SiteEcoSystemLocationVm>
  {
    public SiteEcosystemLocationVmMetadata()
      : base("Site Ecosystem Location VM")
    {
    }

    /// <summary>
    /// L1 to L5 take alphanumeric codes checked against their named lookup sources and may be left
    /// null.
    /// </summary>
    public PropertyMetadata L1 => new PropertyMetadata { CharType = CharType.AlphaNumeric, LookupSource = "LandBaseType", IsNullable = true, Property = "L1" };

    public PropertyMetadata L2 => new PropertyMetadata { CharType = CharType.AlphaNumeric, LookupSource = "LandCoverType", IsNullable = true, Property = "L2" };

    public PropertyMetadata L3 => new PropertyMetadata { CharType = CharType.AlphaNumeric, LookupSource = "LandscapePosition", IsNullable = true, Property = "L3" };

    public PropertyMetadata L4 => new PropertyMetadata { CharType = CharType.AlphaNumeric, LookupSource = "LandCoverComponent", IsNullable = true, Property = "L4" };

    public PropertyMetadata L5 => new PropertyMetadata { CharType = CharType.AlphaNumeric, LookupSource = "NonVegetatedCategory", IsNullable = true, Property = "L5" };

    public PropertyMetadata Location => new PropertyMetadata { CharType = CharType.Letter, IsNullable = true, MaxLen = 1, Name = "Location", Property = "Location" };

    /// <summary>
    /// MaxLen 3 allows up to three digits, enough for 100.
    /// </summary>
    public PropertyMetadata SiteSeriesPercentage => new PropertyMetadata { IsNullable = true, Name = "%", Property = "SiteSeriesPercentage", NumericType = Utility.Numerics.Numeric.Integral, MaxLen = 3 };

    /// <summary>
    /// The Property value is "SMR", not the member name.
    /// </summary>
    public PropertyMetadata SoilMoistureRegime => new PropertyMetadata { IsNullable = true, Name = "SMR", Property = "SMR", CharType = CharType.AlphaNumeric };

    public PropertyMetadata SoilNutrientRegime => new PropertyMetadata { IsNullable = true, Name = "SNR", Property = "SNR", CharType = CharType.AlphaNumeric };
  }
}
