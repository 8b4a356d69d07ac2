// This is generated code. Please do not change.

using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

/*MetaSection0*/
/*MetaSection1*/
/*MetaSection2*/
#pragma warning disable 0168 // variable declared but not used.
#pragma warning disable 0169 // private field is not used.
#pragma warning disable 0414 // private field is assigned but its value is never used.
#pragma warning disable 0649 // could remove private never-assigned field.

namespace SYDAFEN.Common.Domain.Metadata.Ecology {
	/// <summary>
	/// Generated.
	/// </summary>
	public class SiteEcosystemLocationMetadata: CommentedClassMetadata <SYDAFEN.Common.Domain.Data.SiteEcosystemLocation> {
		/// <summary>
		/// The base class receives the display label "Site Ecosystem Location" for
		/// SiteEcosystemLocation entities. Being a CommentedClassMetadata, it is the commented
		/// variant of the metadata base.
		/// </summary>
		public SiteEcosystemLocationMetadata (): base ("Site Ecosystem Location") {}

		public PropertyMetadata BecSiteSeries {
			// Each getter builds a new PropertyMetadata on every read, so changing a returned
			// instance has no effect on the next read of the same property.
			get  {
				var metaProperty = new PropertyMetadata  {
					IsNullable = true,
					Name = "Bec Site Series",
					Property = "BecSiteSeries",
				};
				return metaProperty;
			}
		}
		/// <summary>
		/// Property repeats the getter's own name, while Name is the spaced label. All five entries
		/// in this class set IsNullable to true.
		/// </summary>
		public PropertyMetadata SiteDescriptionLocation {
			get  {
				var metaProperty = new PropertyMetadata  {
					IsNullable = true,
					Name = "Site Description Location",
					Property = "SiteDescriptionLocation",
				};
				return metaProperty;
			}
		}
		/// <summary>
		/// This is the only entry here with a NumericType, NaturalNumber. No Minimum or Maximum is
		/// given for it.
		/// </summary>
		public PropertyMetadata SiteSeriesPercentage {
			get  {
				var metaProperty = new PropertyMetadata  {
					IsNullable = true,
					Name = "Site Series Percentage",
					NumericType = Numeric.NaturalNumber,
					Property = "SiteSeriesPercentage",
				};
				return metaProperty;
			}
		}
		public PropertyMetadata SoilMoistureRegime {
			get  {
				var metaProperty = new PropertyMetadata  {
					IsNullable = true,
					Name = "Soil Moisture Regime",
					Property = "SoilMoistureRegime",
				};
				return metaProperty;
			}
		}
		/// <summary>
		/// No MaxLen, CharType or LookupSource is set, so only nullability, the label and the
		/// member name are described.
		/// </summary>
		public PropertyMetadata SoilNutrientRegime {
			get  {
				var metaProperty = new PropertyMetadata  {
					IsNullable = true,
					Name = "Soil Nutrient Regime",
					Property = "SoilNutrientRegime",
				};
				return metaProperty;
			}
		}
	} // class
/*MetaSection3*/
/*MetaSection4*/
} //namespace
