/*
 * Carries one stump tally row tied to a plot measurement by its Guid. It records bark retention,
 * damage agent, inside and outside bark diameters, length, frequency, sound wood percentage,
 * species, wildlife use and wood condition. Mapped properties keep their values in private fields
 * and route every assignment through the inherited Set with the property name, and coded fields
 * name a lookup source. ReportLink and Sort are plain auto-properties outside that route and carry
 * no EntityMap. GetProxy reads properties by name, including the inherited Id and Comments.
 */
using System;
using System.Xml.Serialization;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.ViewModel.Site
{
	[Table("StumpTally", 1)]
	[EntityMap("StumpTally")]
	public class StumpTallyVm:CommentedIdSelfTracking
	{
		#region Fields
		private string _barkRetention;
		private string _damageAgent;
		private float? _diameterInsideBark;
		private float? _diameterOutsideBark;
		private int? _frequency;
		private float? _length;
		private Guid _plotMeasurementId;
		private int? _soundWoodPercent;
		private string _treeSpecies;
		private string _wildLifeSpecies;
		private string _wildlifeUse;
		private string _woodCondition;
		#endregion
		#region Properties
		/// <summary>
		/// XmlElement(IsNullable = true) makes XmlSerializer write a null value as an element
		/// marked xsi:nil="true" instead of leaving the element out.
		/// </summary>
		[EntityMap]
		[LookupSource("BarkRetention")]
		[XmlElement(IsNullable = true)]
		public string BarkRetention
		{
			get { return _barkRetention; }
			set
			{
				Set("BarkRetention", value, ref _barkRetention);
			}
		}

		[EntityMap]
		[XmlElement(IsNullable = true)]
		[LookupSource("DamageAgent")]
		public string DamageAgent
		{
			get { return _damageAgent; }
			set
			{
				Set("DamageAgent", value, ref _damageAgent);
			}
		}

		[EntityMap]
		[XmlElement(IsNullable = true)]
		public float? DiameterInsideBark
		{
			get { return _diameterInsideBark; }
			set
			{
				Set("DiameterInsideBark", value, ref _diameterInsideBark);
			}
		}

		/// <summary>
		/// DiameterOutsideBark and Frequency carry no XmlElement attribute, unlike
		/// DiameterInsideBark and Length, so XmlSerializer applies its default handling to them.
		/// </summary>
		[EntityMap]
		public float? DiameterOutsideBark
		{
			get { return _diameterOutsideBark; }
			set
			{
				Set("DiameterOutsideBark", value, ref _diameterOutsideBark);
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

		[XmlElement(IsNullable = true)]
		[EntityMap]
		public float? Length
		{
			get { return _length; }
			set
			{
				Set("Length", value, ref _length);
			}
		}

		/// <summary>
		/// Only the Guid key to the plot measurement is kept here; the class holds no
		/// PlotMeasurement object.
		/// </summary>
		[EntityMap]
		public Guid PlotMeasurementId
		{
			get { return _plotMeasurementId; }
			set
			{
				Set("PlotMeasurementId", value, ref _plotMeasurementId);
			}
		}

		/// <summary>
		/// ReportLink and Sort bypass Set and are not marked EntityMap, so assignments go straight
		/// to the compiler-backed fields.
		/// </summary>
		[XmlElement(IsNullable = true)]
		public string ReportLink { get; set; }

		[XmlElement(IsNullable = true)]
		public string Sort { get; set; }

		/// <summary>
		/// Sound wood percent is a nullable whole number; this class sets no range on it.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[EntityMap]
		public int? SoundWoodPercent
		{
			get { return _soundWoodPercent; }
			set
			{
				Set("SoundWoodPercent", value, ref _soundWoodPercent);
			}
		}

		[EntityMap]
		[LookupSource("TreeSpecies")]
		[XmlElement(IsNullable = true)]
		public string TreeSpecies
		{
			get { return _treeSpecies; }
			set
			{
				Set("TreeSpecies", value, ref _treeSpecies);
			}
		}

		[XmlElement(IsNullable = true)]
		[EntityMap]
		[LookupSource("WildlifeSpecies")]
		public string WildlifeSpecies
		{
			// The field is spelled _wildLifeSpecies but backs WildlifeSpecies, and the Set call
			// uses the property's spelling.
			get { return _wildLifeSpecies; }
			set
			{
				Set("WildlifeSpecies", value, ref _wildLifeSpecies);
			}
		}

		[EntityMap]
		[XmlElement(IsNullable = true)]
		[LookupSource("WildlifeUse")]
		public string WildlifeUse
		{
			get { return _wildlifeUse; }
			set
			{
				Set("WildlifeUse", value, ref _wildlifeUse);
			}
		}

		[EntityMap]
		[XmlElement(IsNullable = true)]
		[LookupSource("WoodCondition")]
		public string WoodCondition
		{
			get { return _woodCondition; }
			set
			{
				Set("WoodCondition", value, ref _woodCondition);
			}
		}
		#endregion
		// GetProxy - gets object and Id properties by name
		private static object GetProxy(object obj, string name)
		{
			// A null obj returns null; any other object must be a StumpTallyVm or the cast throws
			// InvalidCastException.
			object result = null;
			if (obj != null)
			{
				var instance = (StumpTallyVm) obj;
				switch (name)
				{
					case "Id":
						result = instance.Id;
						break;
					case "Comments":
						result = instance.Comments;
						break;
					case "PlotMeasurementId":
						result = instance.PlotMeasurementId;
						break;
					case "BarkRetention":
						result = instance.BarkRetention;
						break;
					case "DamageAgent":
						result = instance.DamageAgent;
						break;
					case "DiameterInsideBark":
						result = instance.DiameterInsideBark;
						break;
					case "DiameterOutsideBark":
						result = instance.DiameterOutsideBark;
						break;
					case "Frequency":
						result = instance.Frequency;
						break;
					case "Length":
						result = instance.Length;
						break;
					case "SoundWoodPercent":
						result = instance.SoundWoodPercent;
						break;
					case "TreeSpecies":
						result = instance.TreeSpecies;
						break;
					case "WildlifeSpecies":
						result = instance.WildlifeSpecies;
						break;
					case "WildlifeUse":
						result = instance.WildlifeUse;
						break;
					case "WoodCondition":
						result = instance.WoodCondition;
						break;
					case "ReportLink":
						result = instance.ReportLink;
						break;
					// Names not listed fall to ProxyData.GetProxyOutOfRange, and result stays null
					// if that call returns.
					default:
						ProxyData.GetProxyOutOfRange(name, instance);
						break;
				}
			}
			return result;
		}
	}
}
