// This is generated code. Please do not change.

using System;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;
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
	public class SoilSampleMetadata: ClassMetadata <SYDAFEN.Common.Domain.Data.SoilSample> {
		/// <summary>
		/// The base class receives the label "Soil Sample". This class derives from plain
		/// ClassMetadata rather than the commented variant.
		/// </summary>
		public SoilSampleMetadata (): base ("Soil Sample") {}

		public PropertyMetadata BottomDepth {
			// A fresh PropertyMetadata is built on each read. The largest value, 999.9, takes
			// exactly the five characters that MaxLen allows, counting the decimal point.
			get  {
				var metaProperty = new PropertyMetadata  {
					IsNullable = true,
					 Minimum = 1f,
					 Maximum = 999.9,
					 MaxLen = 5,
					Name = "Bottom Depth",
					NumericType = Numeric.Float,
					Property = "BottomDepth",
				};
				return metaProperty;
			}
		}
		/// <summary>
		/// One alphanumeric character, drawn from the HorizonMeasurementType lookup source.
		/// </summary>
		public PropertyMetadata HorizonMeasurementType {
			get  {
				var metaProperty = new PropertyMetadata  {
					CharType = CharType.AlphaNum,
					IsNullable = true,
					LookupSource = "HorizonMeasurementType",
					MaxLen = 1,
					Name = "Horizon Measurement Type",
					Property = "HorizonMeasurementType",
				};
				return metaProperty;
			}
		}
		/// <summary>
		/// Length, Volume and Width all allow 0. Each Maximum has as many digits as its MaxLen: 99
		/// fits 2, and 99999 fits 5.
		/// </summary>
		public PropertyMetadata Length {
			get  {
				var metaProperty = new PropertyMetadata  {
					IsNullable = true,
					 Minimum = 0,
					 Maximum = 99,
					 MaxLen = 2,
					NumericType = Numeric.Integer,
					Property = "Length",
				};
				return metaProperty;
			}
		}
		/// <summary>
		/// The lookup key SoilPitLocation and the label differ from the property name Location.
		/// CharType is Entry here, where the other coded fields use AlphaNum.
		/// </summary>
		public PropertyMetadata Location {
			get  {
				var metaProperty = new PropertyMetadata  {
					CharType = CharType.Entry,
					IsNullable = true,
					LookupSource = "SoilPitLocation",
					MaxLen = 3,
					Name = "Soil Pit Location",
					Property = "Location",
				};
				return metaProperty;
			}
		}
		/// <summary>
		/// One alphanumeric character from the SoilSampleMethod lookup source.
		/// </summary>
		public PropertyMetadata Method {
			get  {
				var metaProperty = new PropertyMetadata  {
					CharType = CharType.AlphaNum,
					IsNullable = true,
					LookupSource = "SoilSampleMethod",
					MaxLen = 1,
					Name = "Soil Sample Method",
					Property = "Method",
				};
				return metaProperty;
			}
		}
		/// <summary>
		/// The range 1 to 9 fits the single character MaxLen allows, and the PositiveInteger type
		/// excludes 0.
		/// </summary>
		public PropertyMetadata Number {
			get  {
				var metaProperty = new PropertyMetadata  {
					IsNullable = true,
					 Minimum = 1,
					 Maximum = 9,
					 MaxLen = 1,
					NumericType = Numeric.PositiveInteger,
					Property = "Number",
				};
				return metaProperty;
			}
		}
		/// <summary>
		/// Two alphanumeric characters from the SoilSampleType lookup source.
		/// </summary>
		public PropertyMetadata SampleType {
			get  {
				var metaProperty = new PropertyMetadata  {
					CharType = CharType.AlphaNum,
					IsNullable = true,
					LookupSource = "SoilSampleType",
					MaxLen = 2,
					Name = "Soil Sample Type",
					Property = "SampleType",
				};
				return metaProperty;
			}
		}
		public PropertyMetadata TopDepth {
			// Same bounds as BottomDepth. Nothing in this metadata relates the top depth to the
			// bottom depth.
			get  {
				var metaProperty = new PropertyMetadata  {
					IsNullable = true,
					 Minimum = 1f,
					 Maximum = 999.9,
					 MaxLen = 5,
					Name = "Top Depth",
					NumericType = Numeric.Float,
					Property = "TopDepth",
				};
				return metaProperty;
			}
		}
		public PropertyMetadata Volume {
			// Integer from 0 to 99999, with MaxLen 5 matching the five digits of the maximum.
			get  {
				var metaProperty = new PropertyMetadata  {
					IsNullable = true,
					 Minimum = 0,
					 Maximum = 99999,
					 MaxLen = 5,
					NumericType = Numeric.Integer,
					Property = "Volume",
				};
				return metaProperty;
			}
		}
		public PropertyMetadata Width {
			// Integer from 0 to 99, with the same bounds as Length.
			get  {
				var metaProperty = new PropertyMetadata  {
					IsNullable = true,
					 Minimum = 0,
					 Maximum = 99,
					 MaxLen = 2,
					NumericType = Numeric.Integer,
					Property = "Width",
				};
				return metaProperty;
			}
		}
	} // class
/*MetaSection3*/
/*MetaSection4*/
} //namespace
