/*
 * Holds the rules for an OcularLayer, labeled "Ocular Layer" for the base class. They cover a
 * layer code from the Layer lookup plus optional basal area and stem density, each returned as a
 * fresh PropertyMetadata.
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
	/// OcularLayer metadata
	/// </summary>
	public class LayerMetadata : CommentedClassMetadata<OcularLayer>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LayerMetadata()
			: base("Ocular Layer") { }

		/// <summary>
		/// Basal Area
		/// </summary>
		public PropertyMetadata BasalArea
		{
			get
			{
				// The seven characters of the maximum, "10000.0", fit within MaxLen 9.
				return new PropertyMetadata
				{
					IsNullable = true,
					Maximum = 10000.0f,
					MaxLen = 9,
					Name = "Basal Area",
					NumericType = Numeric.Decimal,
					Property = "BasalArea"
				};
			}
		}
		/// <summary>
		/// Code
		/// </summary>
		public PropertyMetadata Code
		{
			get
			{
				// Code sets no IsNullable or CharType, only a one-character value from the Layer
				// lookup, and is shown under the Name Layer.
				return new PropertyMetadata
				{
					LookupSource = "Layer",
					MaxLen = 1,
					Name = "Layer",
					Property = "Code"
				};
			}
		}
		/// <summary>
		/// Density
		/// </summary>
		public PropertyMetadata Density
		{
			get
			{
				// Shown as Stems/HA. Eight digits cover the maximum of 99999999.
				return new PropertyMetadata
				{
					IsNullable = true,
					Maximum = 99999999,
					MaxLen = 8,
					Name = "Stems/HA",
					NumericType = Numeric.PosIntegral,
					Property = "Density"
				};
			}
		}
	}
}
