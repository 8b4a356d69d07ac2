/*
 * Lists the input rules for a SoilSample. Depths, sample dimensions, volume and a sample number
 * carry numeric ranges, while location, method, sample type and horizon measurement type are short
 * coded values tied to lookup sources. Every field here is marked nullable. Each getter returns a
 * new PropertyMetadata on every call, so the objects are not shared between callers.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
	/// <summary>
	/// Soil Sample metadata
	/// </summary>
	public class SoilSampleMetadata : ClassMetadata<SoilSample>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SoilSampleMetadata()
			: base("Soil Sample") { }

		/// <summary>
		/// Bottom Depth
		/// </summary>
		public PropertyMetadata BottomDepth
		{
			get
			{
				// Top and bottom depth share the same limits of 1.0 to 999.9, and MaxLen 5 is
				// exactly the length of "999.9".
				return new PropertyMetadata
				{
					IsNullable = true,
					Minimum = 1.0f,
					Maximum = 999.9,
					MaxLen = 5,
					Name = "Bottom Depth",
					NumericType = Numeric.Decimal,
					Property = "BottomDepth"
				};
			}
		}
		/// <summary>
		/// Horizon Measurement Type
		/// </summary>
		public PropertyMetadata HorizonMeasurementType
		{
			get
			{
				// A single-letter code checked against the HorizonMeasurementType lookup.
				return new PropertyMetadata
				{
					CharType = CharType.Letter,
					IsNullable = true,
					LookupSource = "HorizonMeasurementType",
					MaxLen = 1,
					Name = "Horizon Measurement Type",
					Property = "HorizonMeasurementType"
				};
			}
		}
		/// <summary>
		/// Length
		/// </summary>
		public PropertyMetadata Length
		{
			get
			{
				// Length and Width both allow 0 to 99 as positive integers, so two digits at most.
				return new PropertyMetadata
				{
					IsNullable = true,
					Minimum = 0,
					Maximum = 99,
					MaxLen = 2,
					NumericType = Numeric.PosIntegral,
					Property = "Length"
				};
			}
		}
		/// <summary>
		/// Location
		/// </summary>
		public PropertyMetadata Location
		{
			get
			{
				// Location allows both letters and digits, unlike the letter-only coded fields, up
				// to three characters from the SoilPitLocation lookup.
				return new PropertyMetadata
				{
					CharType = CharType.AlphaNumeric,
					IsNullable = true,
					LookupSource = "SoilPitLocation",
					MaxLen = 3,
					Name = "Soil Pit Location",
					Property = "Location"
				};
			}
		}
		/// <summary>
		/// Method
		/// </summary>
		public PropertyMetadata Method
		{
			get
			{
				return new PropertyMetadata
				{
					CharType = CharType.Letter,
					IsNullable = true,
					LookupSource = "SoilSampleMethod",
					MaxLen = 1,
					Name = "Soil Sample Method",
					Property = "Method"
				};
			}
		}
		/// <summary>
		/// Number
		/// </summary>
		public PropertyMetadata Number
		{
			get
			{
				// The numeric kind is PosFloatingPoint, but MaxLen 1 with a range of 1 to 9 still
				// allows only one digit.
				return new PropertyMetadata
				{
					IsNullable = true,
					Minimum = 1,
					Maximum = 9,
					MaxLen = 1,
					NumericType = Numeric.PosFloatingPoint,
					Property = "Number"
				};
			}
		}
		/// <summary>
		/// Sample Type
		/// </summary>
		public PropertyMetadata SampleType
		{
			get
			{
				// Sample type is a letter code of up to two characters, so it has a wider MaxLen
				// than Method.
				return new PropertyMetadata
				{
					CharType = CharType.Letter,
					IsNullable = true,
					LookupSource = "SoilSampleType",
					MaxLen = 2,
					Name = "Soil Sample Type",
					Property = "SampleType"
				};
			}
		}
		/// <summary>
		/// Top Depth
		/// </summary>
		public PropertyMetadata TopDepth
		{
			get
			{
				return new PropertyMetadata
				{
					IsNullable = true,
					Minimum = 1.0f,
					Maximum = 999.9,
					MaxLen = 5,
					Name = "Top Depth",
					NumericType = Numeric.Decimal,
					Property = "TopDepth"
				};
			}
		}
		/// <summary>
		/// Volume
		/// </summary>
		public PropertyMetadata Volume
		{
			get
			{
				// Volume runs from 0 to 99999, and MaxLen 5 gives exactly the five digits of the
				// maximum.
				return new PropertyMetadata
				{
					IsNullable = true,
					Minimum = 0,
					Maximum = 99999,
					MaxLen = 5,
					NumericType = Numeric.PosIntegral,
					Property = "Volume"
				};
			}
		}
		/// <summary>
		/// Width
		/// </summary>
		public PropertyMetadata Width
		{
			get
			{
				return new PropertyMetadata
				{
					IsNullable = true,
					Minimum = 0,
					Maximum = 99,
					MaxLen = 2,
					NumericType = Numeric.PosIntegral,
					Property = "Width"
				};
			}
		}
	}
}
