/*
 * Describes how each VegetativeLayerCoverage property is named, typed and bounded. Every getter
 * builds a new PropertyMetadata on each read, so edits to a returned instance do not carry over to
 * the next read.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
	public class VegetativeLayerCoverageMetadata:IdClassMetadata<VegetativeLayerCoverage>
	{
		#region Constructors
		public VegetativeLayerCoverageMetadata():base("VegetativeLayerCoverage")
		{

		}
		#endregion
		#region Properties
		public PropertyMetadata AverageHeight
		{
			get
			{
				// Allows up to 5 characters of numeric input, typed as a nullable float;
				// NumericType combines its flags with bitwise OR.
				var prop =
					new PropertyMetadata
					{
						IsNullable = true,
						MaxLen = 5,
						Name = "Average Height",
						NumericType =  Numeric.Float |Numeric.Nullable,
						CharType = CharType.Number,
						Property = "AverageHeight"
					};
				return prop;
			}
		}

		public PropertyMetadata ForestCoverLayer
		{
			get
			{
				// Codes come from the ForestCoverLayer lookup and may mix letters and digits, up
				// to 3 characters.
				var prop =
					new PropertyMetadata
					{
						LookupSource = "ForestCoverLayer",
						CharType = CharType.AlphaAndNumber,
						MaxLen = 3,
						Name = "Forest Cover Layer Code",
						Property = "ForestCoverLayer"
					};
				return prop;
			}
		}

		public PropertyMetadata Percentage
		{
			get
			{
				var prop =
					new PropertyMetadata()
					{
						IsNullable = false,
						MaxLen = 5,
						Name = "Percentage",
						NumericType = Numeric.Float | Numeric.Nullable ,
						CharType = CharType.Number,
						Property = "Percentage"
					};
				return prop;
			}
		}

		public PropertyMetadata VegetativePlotItemId
		{
			get
			{
				// Only Property and Name are set; every other setting keeps its PropertyMetadata
				// default.
				var prop =
					new PropertyMetadata
					{
						Property = "VegetativePlotItemId",
						Name = "Vegetative Plot Item Id"
					};
				return prop;
			}
		}
		#endregion
	}
}
