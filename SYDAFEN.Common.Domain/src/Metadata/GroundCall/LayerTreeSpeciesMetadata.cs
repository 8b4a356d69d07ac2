/*
 * Describes the rules for an OcularLayerTreeSpecies row, labeled "Ocular SPP". It has a required
 * sequence number and a required species code from the TreeSpecies lookup, plus optional height,
 * age and species percent. Each getter creates a new PropertyMetadata every time it is read.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.GroundCall
{
	/// <summary>
	/// OcularLayerTreeSpecies metadata
	/// </summary>
	public class LayerTreeSpeciesMetadata : IdClassMetadata<OcularLayerTreeSpecies>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LayerTreeSpeciesMetadata()
			: base("Ocular SPP") { }

		/// <summary>
		/// Average Height
		/// </summary>
		public PropertyMetadata AverageHeight
		{
			get
			{
				// MaxLen 5 is the length of "999.9", the greatest average height.
				return new PropertyMetadata
				{
					IsNullable = true,
					Maximum = 999.9f,
					MaxLen = 5,
					Name = "Average Height",
					NumericType = Numeric.Decimal,
					Property = "AverageHeight"
				};
			}
		}
		/// <summary>
		/// Average Total Age
		/// </summary>
		public PropertyMetadata AverageTotalAge
		{
			get
			{
				return new PropertyMetadata
				{
					IsNullable = true,
					Maximum = 9999,
					MaxLen = 4,
					Name = "Average Total Age",
					NumericType = Numeric.PosIntegral,
					Property = "AverageTotalAge"
				};
			}
		}
		/// <summary>
		/// Sequence
		/// </summary>
		public PropertyMetadata Sequence
		{
			get
			{
				// Sequence is required and is shown under the Name Number. It is a positive
				// integer of up to 99 in two digits, with no Minimum set.
				return new PropertyMetadata
				{
					DefaultNotAllowed = true,
					IsNullable = false,
					Maximum = 99,
					MaxLen = 2,
					Name = "Number",
					NumericType = Numeric.PosIntegral,
					Property = "Sequence"
				};
			}
		}
		/// <summary>
		/// Species
		/// </summary>
		public PropertyMetadata Species
		{
			get
			{
				// Species allows up to ten upper-case letters, wider than the three-character
				// species code in StumpTallyMetadata, and it sets no display Name.
				return new PropertyMetadata
				{
					CharType = CharType.Letter | CharType.Upper,
					DefaultNotAllowed = true,
					IsNullable = false,
					LookupSource = "TreeSpecies",
					MaxLen = 10,
					Property = "Species"
				};
			}
		}
		/// <summary>
		/// Species Percent
		/// </summary>
		public PropertyMetadata SpeciesPercent
		{
			get
			{
				// Species percent tops out at 100, which is three digits.
				return new PropertyMetadata
				{
					IsNullable = true,
					Maximum = 100,
					MaxLen = 3,
					Name = "Species Percent",
					NumericType = Numeric.PosIntegral,
					Property = "SpeciesPercent"
				};
			}
		}
	}
}
