/*
 * Holds one shrub tally entry for a plot measurement: basal diameter class, extance, species, a
 * whole-number count and an optional frequency. The mapped properties pass through the inherited
 * Set, while PlotMeasurement and its Id are plain auto-properties. GetProxy returns any of these,
 * or Id, by name.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
	/// <summary>
	/// Site Shrub Tally is an entity that can be used to store Shrub information.
	/// </summary>
	[Serializable]
	[EntityMap("ShrubTally")]
	public class ShrubTally:IdSelfTracking
	{
		#region Fields
		private string _basalDiameterClass;
		private string _extance;
		/// <summary>
		/// Frequency may be null, while Number is a non-nullable int that stays 0 until set.
		/// </summary>
		private int? _frequency;
		private int _number;
		private string _species;
		#endregion
		#region Properties
		[LookupSource("BasalDiameterClass")]
		[EntityMap]
		public string BasalDiameterClass
		{
			get { return _basalDiameterClass; }
			set
			{
				Set("BasalDiameterClass", value, ref _basalDiameterClass);
			}
		}
		[LookupSource("ShrubExtance")]
		[EntityMap]
		public string Extance
		{
			get { return _extance; }
			set
			{
				Set("Extance", value, ref _extance);
			}
		}

		[EntityMap]
		public int? Frequency
		{
			get { return _frequency; }
			set
			{
				Set("Frequency", value, ref _frequency);
			}
		}

		[EntityMap]
		public int Number
		{
			get { return _number; }
			set
			{
				Set("Number", value, ref _number);
			}
		}

		/// <summary>
		/// PlotMeasurement and PlotMeasurementId are independent auto-properties that bypass Set,
		/// so assigning one does not update the other.
		/// </summary>
		public PlotMeasurement PlotMeasurement { get; set; }

		[EntityMap]
		public Guid PlotMeasurementId { get; set; }

		[LookupSource("ShrubSpecies")]
		[EntityMap]
		public string Species
		{
			get { return _species; }
			set
			{
				Set("Species", value, ref _species);
			}
		}
		#endregion
		// GetProxy - gets object and Id properties by name
		private static object GetProxy(object obj, string name)
		{
			// Returns null for a null obj, or for an unknown name once
			// ProxyData.GetProxyOutOfRange returns. An obj that is not a ShrubTally fails the
			// cast.
			object result = null;
			if (obj != null)
			{
				var instance = (ShrubTally) obj;
				switch (name)
				{
					case "Id":
						result = instance.Id;
						break;
					case "BasalDiameterClass":
						result = instance.BasalDiameterClass;
						break;
					case "Extance":
						result = instance.Extance;
						break;
					case "Frequency":
						result = instance.Frequency;
						break;
					case "Number":
						result = instance.Number;
						break;
					case "PlotMeasurement":
						result = instance.PlotMeasurement;
						break;
					case "PlotMeasurementId":
						result = instance.PlotMeasurementId;
						break;
					case "Species":
						result = instance.Species;
						break;
					default:
						ProxyData.GetProxyOutOfRange(name, instance);
						break;
				}
			}
			return result;
		}
	}
}
