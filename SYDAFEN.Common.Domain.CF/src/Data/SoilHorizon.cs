using System;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
	/// <summary>
	/// Soil Horizon describes soil layer at a particular site
	/// </summary>
	[Serializable]
	[EntityMap("SoilHorizon")]
	public class SoilHorizon:IdSelfTracking
	{
		#region Fields
		private string _designation;
		#endregion
		#region Properties
		[EntityMap]
		public string Designation
		{
			get { return _designation; }
			set
			{
				// Only Designation goes through Set, so it is the only field here that change
				// tracking records.
				Set("Designation", value, ref _designation);
			}
		}

		/// <summary>
		/// SoilSample and SoilSampleId are plain auto-properties. Setting them makes no Set call,
		/// so change tracking does not see the change.
		/// </summary>
		public SoilSample SoilSample { get; set; }

		/// <summary>
		/// Id of soil sample
		/// </summary>
		[EntityMap]
		public Guid SoilSampleId { get; set; }
		#endregion
		// GetProxy - gets object and Id properties by name
		private static object GetProxy(object obj, string name)
		{
			// Returns null for a null obj. Unknown names go to ProxyData.GetProxyOutOfRange.
			object result = null;
			if (obj != null)
			{
				var instance = (SoilHorizon) obj;
				switch (name)
				{
					case "Id":
						result = instance.Id;
						break;
					case "Designation":
						result = instance.Designation;
						break;
					case "SoilSample":
						result = instance.SoilSample;
						break;
					case "SoilSampleId":
						result = instance.SoilSampleId;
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
