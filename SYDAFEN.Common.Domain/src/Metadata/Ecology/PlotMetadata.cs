/*
 * Declares display and validation metadata for four ecology record types: coarse woody debris
 * pieces, vegetative layer coverage, vegetative layer summaries and vegetative plot items. Each
 * property getter builds a new PropertyMetadata on every read, giving the bound property's name,
 * its label, allowed length, numeric kind, bounds, nullability and, for coded fields, the lookup
 * list that supplies valid values. Each constructor passes a label string to its base class.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
	public class CoarseWoodyDebrisPieceMetadata : CommentedClassMetadata<CoarseWoodyDebrisPiece>
	{
		public CoarseWoodyDebrisPieceMetadata() : base("CWD Piece", "Notes") { }

		public PropertyMetadata AtTransectDecayClass
		{
			get
			{
				// Name contains a CR LF pair, so the label breaks onto two lines; the value is a
				// single digit drawn from the DecayClass lookup, the same list
				// EntirePieceDecayClass uses.
				return new PropertyMetadata
				{
					CharType = CharType.Number, IsNullable = true, LookupSource = "DecayClass", MaxLen = 1, Name = "Other\r\nDC",
					Property = "AtTransectDecayClass"
				};
			}
		}

		public PropertyMetadata Depth
		{
			get
			{
				return new PropertyMetadata
				{
					IsNullable = true, MaxLen = 4, NumericType = Numeric.Decimal, Property = "Depth"
				};
			}
		}

		public PropertyMetadata DiameterOrHorizontalLength
		{
			get
			{
				// Minimum 1 rejects values below 1, whereas Length below accepts values down to
				// 0.1.
				return new PropertyMetadata
				{
					IsNullable = true, MaxLen = 4, Minimum = 1f, Name = "Diam. or\r\nH. Length", NumericType = Numeric.Decimal,
					Property = "DiameterOrHorizontalLength"
				};
			}
		}

		public PropertyMetadata EntirePieceDecayClass
		{
			get
			{
				return new PropertyMetadata
				{
					CharType = CharType.Number, IsNullable = true, LookupSource = "DecayClass", MaxLen = 1, Name = "Piece\r\nDC",
					Property = "EntirePieceDecayClass"
				};
			}
		}

		public PropertyMetadata IsMerchantable
		{
			get
			{
				// Not marked nullable and has no length or numeric type; its value comes from the
				// YesNo lookup, as does WasLikelyRemoved.
				return new PropertyMetadata {LookupSource = "YesNo", Name = "Merch", Property = "IsMerchantable"};
			}
		}

		public PropertyMetadata Length
		{
			get
			{
				return new PropertyMetadata
				{
					IsNullable = true, MaxLen = 4, Minimum = 0.1f, NumericType = Numeric.Decimal, Property = "Length"
				};
			}
		}

		public PropertyMetadata SequenceNumber
		{
			get
			{
				// Two characters with a minimum of 1 gives piece numbers from 1 to 99.
				return new PropertyMetadata
				{
					MaxLen = 2, Minimum = 1, Name = "Piece", NumericType = Numeric.Integral, Property = "SequenceNumber"
				};
			}
		}

		public PropertyMetadata Shape
		{
			get
			{
				return new PropertyMetadata
				{
					CharType = CharType.Letter, IsNullable = true, MaxLen = 1, Property = "Shape", LookupSource = "PieceShape"
				};
			}
		}

		public PropertyMetadata SoundWoodPercent
		{
			get
			{
				// Three characters are needed so that 100, the Maximum, fits; the range is 0 to
				// 100.
				return new PropertyMetadata
				{
					Name = "%DC 1", Maximum = 100, MaxLen = 3, Minimum = 0, NumericType = Numeric.Integral, Property = "SoundWoodPercent"
				};
			}
		}

		public PropertyMetadata Species
		{
			get
			{
				return new PropertyMetadata
				{
					MaxLen = 3, CharType = CharType.AlphaNumeric, LookupSource = "TreeSpecies", Property = "Species",
				};
			}
		}

		public PropertyMetadata TiltAngle
		{
			get
			{
				// Bounded 0 to 70, and two characters are enough for 70.
				return new PropertyMetadata
				{
					Name = "Tilt", MaxLen = 2, Maximum = 70, Minimum = 0, NumericType = Numeric.Integral, Property = "TiltAngle"
				};
			}
		}

		public PropertyMetadata WasLikelyRemoved
		{
			get
			{
				return new PropertyMetadata {LookupSource = "YesNo", Name = "P/R", Property = "WasLikelyRemoved"};
			}
		}
	}

	/// <summary>
	/// Extends IdClassMetadata rather than CommentedClassMetadata, unlike the other three classes
	/// here.
	/// </summary>
	public class VegetativeLayerCoverageMetadata : IdClassMetadata<VegetativeLayerCoverage>
	{
		public VegetativeLayerCoverageMetadata() : base("VegetativeLayerCoverage") { }

		public PropertyMetadata AverageHeight
		{
			get
			{
				return new PropertyMetadata
				{
					IsNullable = true, MaxLen = 5, Name = "Average Height", NumericType = Numeric.Decimal, CharType = CharType.Number,
					Property = "AverageHeight"
				};
			}
		}

		public PropertyMetadata ForestCoverLayer
		{
			get
			{
				return new PropertyMetadata
				{
					LookupSource = "ForestCoverLayer",
					CharType = CharType.AlphaNumeric,
					MaxLen = 3,
					Name = "Forest Cover Layer Code",
					Property = "ForestCoverLayer"
				};
			}
		}

		public PropertyMetadata Percentage
		{
			get
			{
				// Unlike AverageHeight, the percentage is required: IsNullable is set to false
				// explicitly.
				return new PropertyMetadata
				{
					IsNullable = false, MaxLen = 5, Name = "Percentage", NumericType = Numeric.Decimal,
					CharType = CharType.Number, Property = "Percentage"
				};
			}
		}

		public PropertyMetadata VegetativePlotItemId
		{
			get
			{
				// Only the property and its label are set, leaving every other setting at
				// PropertyMetadata's defaults.
				return new PropertyMetadata
				{
					Property = "VegetativePlotItemId",
					Name = "Vegetative Plot Item Id",
				};
			}
		}
	}

	public class VegetativeLayerSummaryMetadata : CommentedClassMetadata<VegetativeLayerSummary>
	{
		public VegetativeLayerSummaryMetadata() : base("VegetativeLayerSummary") { }

		public PropertyMetadata EstimatedTotalPercent
		{
			get
			{
				return new PropertyMetadata
				{
					IsNullable = false, MaxLen = 5, Name = "Estimated Total Percent",
					NumericType = Numeric.Decimal, Property = "EstimatedTotalPercent"
				};
			}
		}

		public PropertyMetadata ForestCoverLayer
		{
			get
			{
				// These settings are identical to ForestCoverLayer in the coverage metadata; a
				// change to the lookup or length should be made in both.
				return new PropertyMetadata
				{
					LookupSource = "ForestCoverLayer",
					CharType = CharType.AlphaNumeric,
					MaxLen = 3,
					Name = "Forest Cover Layer Code",
					Property = "ForestCoverLayer"
				};
			}
		}

		public PropertyMetadata MeasuredTotalPercent
		{
			get
			{
				// The measured percent is optional and one character shorter than the required
				// estimated percent above.
				return new PropertyMetadata
				{
					IsNullable = true, MaxLen = 4, Name = "Measured Total Percent", NumericType = Numeric.Decimal,
					Property = "MeasuredTotalPercent"
				};
			}
		}

		public PropertyMetadata PlotMeasurementId
		{
			get
			{
				return new PropertyMetadata
				{
					Property = "PlotMeasurementId",
					Name = "PlotMeasurement Id",
				};
			}
		}
	}

	public class VegetativePlotItemMetadata : CommentedClassMetadata<VegetativePlotItem>
	{
		public VegetativePlotItemMetadata() : base("VegetativePlotItem") { }

		public PropertyMetadata PlotMeasurementId
		{
			get
			{
				return new PropertyMetadata
				{
					Property = "PlotMeasurementId",
					Name = "PlotMeasurement Id",
				};
			}
		}

		public PropertyMetadata SequenceNumber
		{
			get
			{
				// Required whole number of up to five characters, much wider than the
				// two-character CWD piece number.
				return new PropertyMetadata
				{
					IsNullable = false, MaxLen = 5, Name = "Sequence Number", NumericType = Numeric.Integral, CharType = CharType.Number,
					Property = "SequenceNumber"
				};
			}
		}

		public PropertyMetadata Species
		{
			get
			{
				return new PropertyMetadata
				{
					LookupSource = "Species",
					CharType = CharType.AlphaNumeric,
					MaxLen = 3,
					Name = "Species",
					Property = "Species"
				};
			}
		}
	}
}
