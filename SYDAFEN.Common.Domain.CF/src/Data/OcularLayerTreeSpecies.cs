using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
	/// <summary>
	/// Serializable entity mapped to the OcularLayerTreeSpecies table; each row is one species
	/// entry within an ocular layer, ordered by Sequence.
	/// </summary>
	[Serializable]
	[EntityMap("OcularLayerTreeSpecies")]
	public class OcularLayerTreeSpecies : IdSelfTracking
	{
		#region Fields

		private Guid _ocularLayerId;
		private int _sequence;
		private string _species;
		private int? _speciesPercent;

		#endregion

		#region Properties

		/// <summary>
		/// 	Gets whether tree species is deletable (percent and species are empty).
		/// </summary>
		public bool CanDelete
		{
			get
			{
				// A row is deletable only when both fields are blank; whitespace-only species
				// counts as blank, so a row with a percent but no species is kept.
				return !SpeciesPercent.HasValue && Species.IsNullOrWhiteSpace();
			}
		}

		/// <summary>
		/// 	Gets or sets the ocular-layer for the given tree-species.
		/// </summary>
		public OcularLayer OcularLayer
		{
			get;
			set;
		}

		/// <summary>
		/// 	Gets the ocular-layer-id for the given tree-species.
		/// </summary>
		[EntityMap]
		public Guid OcularLayerId
		{
			get
			{
				return _ocularLayerId;
			}
			set
			{
				// Set receives the property name as a string, so renaming a property means
				// updating this literal too.
				Set("OcularLayerId", value, ref _ocularLayerId);
			}
		}

		/// <summary>
		/// 	Gets the tree-species order in the given ocular-layer.
		/// </summary>
		[EntityMap]
		public int Sequence
		{
			get
			{
				return _sequence;
			}
			set
			{
				Set("Sequence", value, ref _sequence);
			}
		}

		/// <summary>
		/// 	Gets the tree-species.
		/// </summary>
		[EntityMap]
		[LookupSource("TreeSpecies")]
		public string Species
		{
			get
			{
				return _species;
			}
			set
			{
				Set("Species", value, ref _species);
			}
		}

		/// <summary>
		/// 	Gets the tree percent for this ocular layer.
		/// </summary>
		[EntityMap]
		public int? SpeciesPercent
		{
			get
			{
				return _speciesPercent;
			}
			set
			{
				Set("SpeciesPercent", value, ref _speciesPercent);
			}
		}

		#endregion

		#region GetProxy
		/// <summary>
		/// Returns a property value by name without reflection; null input gives null, and any name
		/// not listed falls through to ProxyData.GetProxyOutOfRange.
		/// </summary>
		public static object GetProxy(object obj, string name)
		{
			object returnValue = null;

			if (obj != null)
			{
				// The cast throws if obj is not an OcularLayerTreeSpecies.
				OcularLayerTreeSpecies item = (OcularLayerTreeSpecies)obj;

				switch (name)
				{
					case "Id":
						returnValue = item.Id;
						break;
					case "OcularLayer":
						returnValue = item.OcularLayer;
						break;
					case "OcularLayerId":
						returnValue = item.OcularLayerId;
						break;
					case "Sequence":
						returnValue = item.Sequence;
						break;
					case "SpeciesPercent":
						returnValue = item.SpeciesPercent;
						break;
					case "Species":
						returnValue = item.Species;
						break;

					default:
						ProxyData.GetProxyOutOfRange(name, item);
						break;
				}
			}

			return returnValue;
		}
		#endregion
	}
}
