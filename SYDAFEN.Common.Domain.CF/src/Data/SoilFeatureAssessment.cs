// This is generated code. Please do not change.

using System;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Domain.Attributes;

/*MetaSection0*/
/*MetaSection1*/
using SYDAFEN.Common.Utility.BaseClass;

using SYDAFEN.Common.Utility.Tracking;
/*MetaSection2*/
#pragma warning disable 0168

namespace SYDAFEN.Common.Domain.Data {
	/// <summary>
	/// Generated entity.
	/// </summary>
	[Serializable()]
    [EntityMap("SoilFeatureAssessment")]
	public class SoilFeatureAssessment: SYDAFEN.Common.Utility.Tracking.CommentedIdSelfTracking {
/*MetaSection3*/
		#pragma warning restore 169
		#pragma warning restore 414
		#pragma warning restore 649
		private System.Nullable<float> _bedrockDepth; 
		/// <summary>
		/// The depth fields are nullable floats, so each reads null until it is set, while the flag
		/// _depthIsNotApplicable starts as false.
		/// </summary>
		private System.Nullable<float> _carbonatesDepth; 
		private bool _depthIsNotApplicable; 
		private System.Nullable<float> _frozenLayerDepth; 
		private string _humusForm; 
		private string _measurementLocation; 
		private System.Nullable<float> _mottlesDepth; 
		/// <summary>
		/// Both description collections hold SoilDescription items. The constructor fills each one,
		/// so they are not null after construction unless a setter later assigns null.
		/// </summary>
		private SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilDescription> _organicSoilDescriptions; 
		private System.Nullable<float> _pitDepth; 
		private string _predominantSurficialMaterial; 
		private System.Nullable<float> _rootRestPanDepth; 
		private string _secondarySurficialMaterial; 
		private string _soilClassification; 
		private string _soilColor; 
		private SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilDescription> _soilDescriptions; 
		private string _soilDrainage; 
		private string _soilMoisture; 
		private System.Nullable<float> _waterTableDepth; 
/*MetaSection_xml3*/
		public SoilFeatureAssessment () {
			// Both collection assignments run between TrackingOff and TrackingOn, so their
			// SetObject calls happen inside that window. Any other initial value set here belongs
			// inside the same pair.
			this.TrackingOff ();
			SoilDescriptions = new IdSelfTrackingCollection <SYDAFEN.Common.Domain.Data.SoilDescription> ();
			OrganicSoilDescriptions = new IdSelfTrackingCollection <SYDAFEN.Common.Domain.Data.SoilDescription> ();
			this.TrackingOn ();
		}

/*MetaSection_xml4*/
		[EntityMap()]
/*MetaSection_xml5*/
		public System.Nullable<float> BedrockDepth {
			get {
				return _bedrockDepth; 
			}
			set {
				// The setter never assigns the field itself. It passes the property name, the new
				// value and the backing field by reference to the inherited Set helper. Every
				// scalar property below repeats this pattern, each with its own name string.
				Set<System.Nullable<float>> ("BedrockDepth", value, ref _bedrockDepth);
			}
		}

/*MetaSection_xml6*/
		[EntityMap()]
/*MetaSection_xml7*/
		public System.Nullable<float> CarbonatesDepth {
			get {
				return _carbonatesDepth; 
			}
			set {
				Set<System.Nullable<float>> ("CarbonatesDepth", value, ref _carbonatesDepth);
			}
		}

/*MetaSection_xml8*/
		[EntityMap()]
/*MetaSection_xml9*/
		public bool DepthIsNotApplicable {
			get {
				return _depthIsNotApplicable; 
			}
			set {
				// Plain bool, so it reads false on a new instance until a value is set.
				Set<bool> ("DepthIsNotApplicable", value, ref _depthIsNotApplicable);
			}
		}

/*MetaSection_xml10*/
		[EntityMap()]
/*MetaSection_xml11*/
		public System.Nullable<float> FrozenLayerDepth {
			get {
				return _frozenLayerDepth; 
			}
			set {
				Set<System.Nullable<float>> ("FrozenLayerDepth", value, ref _frozenLayerDepth);
			}
		}

/*MetaSection_xml12*/
		[EntityMap()]
/*MetaSection_xml13*/
		[LookupSource ("HumusForm")]
		public string HumusForm {
			get {
				return _humusForm; 
			}
			set {
				// LookupSource names where HumusForm values come from, but this setter stores any
				// string it is given without checking it against that source.
				Set<string> ("HumusForm", value, ref _humusForm);
			}
		}

/*MetaSection_xml14*/
		[EntityMap()]
/*MetaSection_xml15*/
		[LookupSource ("MeasurementLocation")]
		public string MeasurementLocation {
			get {
				return _measurementLocation; 
			}
			set {
				Set<string> ("MeasurementLocation", value, ref _measurementLocation);
			}
		}

/*MetaSection_xml21*/
		[EntityMap()]
/*MetaSection_xml22*/
		public System.Nullable<float> MottlesDepth {
			get {
				return _mottlesDepth; 
			}
			set {
				Set<System.Nullable<float>> ("MottlesDepth", value, ref _mottlesDepth);
			}
		}

/*MetaSection_xml23*/
		public SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilDescription> OrganicSoilDescriptions {
			get {
				return _organicSoilDescriptions; 
			} 
			set {
				// Collections go through SetObject rather than Set, and they carry no EntityMap
				// attribute, unlike the scalar properties.
				this.SetObject <SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilDescription>> ("OrganicSoilDescriptions", value, ref _organicSoilDescriptions);
			} 
		}
/*MetaSection_xml24*/
/*MetaSection_xml25*/
		[EntityMap()]
/*MetaSection_xml31*/
		public System.Nullable<float> PitDepth {
			get {
				return _pitDepth; 
			}
			set {
				Set<System.Nullable<float>> ("PitDepth", value, ref _pitDepth);
			}
		}

/*MetaSection_xml32*/
		public SYDAFEN.Common.Domain.Data.PlotMeasurement PlotMeasurement { get; set; }
/*MetaSection_xml33*/
		[EntityMap()]
		public System.Guid PlotMeasurementId { get; set; }
/*MetaSection_xml34*/
		[LookupSource ("SurficialMaterial")]
/*MetaSection_xml35*/
		[EntityMap()]
/*MetaSection_xml41*/
		public string PredominantSurficialMaterial {
			get {
				return _predominantSurficialMaterial; 
			}
			set {
				// Both surficial-material properties name the same SurficialMaterial lookup
				// source.
				Set<string> ("PredominantSurficialMaterial", value, ref _predominantSurficialMaterial);
			}
		}

/*MetaSection_xml42*/
		[EntityMap()]
/*MetaSection_xml43*/
		public System.Nullable<float> RootRestPanDepth {
			get {
				return _rootRestPanDepth; 
			}
			set {
				Set<System.Nullable<float>> ("RootRestPanDepth", value, ref _rootRestPanDepth);
			}
		}

/*MetaSection_xml44*/
		[EntityMap()]
/*MetaSection_xml45*/
		[LookupSource ("SurficialMaterial")]
		public string SecondarySurficialMaterial {
			get {
				return _secondarySurficialMaterial; 
			}
			set {
				Set<string> ("SecondarySurficialMaterial", value, ref _secondarySurficialMaterial);
			}
		}

/*MetaSection_xml51*/
		[EntityMap()]
/*MetaSection_xml52*/
		public string SoilClassification {
			get {
				return _soilClassification; 
			}
			set {
				Set<string> ("SoilClassification", value, ref _soilClassification);
			}
		}

/*MetaSection_xml53*/
		[LookupSource ("SoilColour")]
/*MetaSection_xml54*/
		[EntityMap()]
/*MetaSection_xml55*/
		public string SoilColor {
			get {
				return _soilColor; 
			}
			set {
				// The lookup source key is spelled SoilColour while the property is SoilColor, so
				// one cannot be built from the other.
				Set<string> ("SoilColor", value, ref _soilColor);
			}
		}

/*MetaSection_xml61*/
		public SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilDescription> SoilDescriptions {
			get {
				return _soilDescriptions; 
			} 
			set {
				this.SetObject <SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilDescription>> ("SoilDescriptions", value, ref _soilDescriptions);
			} 
		}
/*MetaSection_xml62*/
		[LookupSource ("SoilDrainage")]
/*MetaSection_xml63*/
		[EntityMap()]
/*MetaSection_xml64*/
		public string SoilDrainage {
			get {
				return _soilDrainage; 
			}
			set {
				Set<string> ("SoilDrainage", value, ref _soilDrainage);
			}
		}

/*MetaSection_xml65*/
		[LookupSource ("SoilMoisture")]
/*MetaSection_xml71*/
		[EntityMap()]
/*MetaSection_xml72*/
		public string SoilMoisture {
			get {
				return _soilMoisture; 
			}
			set {
				Set<string> ("SoilMoisture", value, ref _soilMoisture);
			}
		}

/*MetaSection_xml73*/
		[EntityMap()]
/*MetaSection_xml74*/
		public System.Nullable<float> WaterTableDepth {
			get {
				return _waterTableDepth; 
			}
			set {
				Set<System.Nullable<float>> ("WaterTableDepth", value, ref _waterTableDepth);
			}
		}

/*MetaSection_xml75*/
		private static object GetProxy(object obj, string name) {
			// Reads a property by its name through a switch rather than through reflection. A null
			// obj gives null, and an obj of another type makes the cast throw. A matched name
			// returns the value as object. For example, "PitDepth" returns null while PitDepth is
			// unset, and a boxed float once it holds 0.5f.
			object retValue = null;

			if (obj != null) {
				var entity = (SYDAFEN.Common.Domain.Data.SoilFeatureAssessment)obj;

				switch (name) {
					// Id and Comments are not declared in this class, so they come from
					// CommentedIdSelfTracking.
					case "Id": retValue = entity.Id; break;
					case "Comments": retValue = entity.Comments; break;
					case "BedrockDepth": retValue = entity.BedrockDepth; break;
					case "CarbonatesDepth": retValue = entity.CarbonatesDepth; break;
					case "DepthIsNotApplicable": retValue = entity.DepthIsNotApplicable; break;
					case "FrozenLayerDepth": retValue = entity.FrozenLayerDepth; break;
					case "HumusForm": retValue = entity.HumusForm; break;
					case "MeasurementLocation": retValue = entity.MeasurementLocation; break;
					case "MottlesDepth": retValue = entity.MottlesDepth; break;
					case "OrganicSoilDescriptions": retValue = entity.OrganicSoilDescriptions; break;
					case "PitDepth": retValue = entity.PitDepth; break;
					case "PredominantSurficialMaterial": retValue = entity.PredominantSurficialMaterial; break;
					case "RootRestPanDepth": retValue = entity.RootRestPanDepth; break;
					case "SecondarySurficialMaterial": retValue = entity.SecondarySurficialMaterial; break;
					case "SoilClassification": retValue = entity.SoilClassification; break;
					case "SoilColor": retValue = entity.SoilColor; break;
					case "SoilDescriptions": retValue = entity.SoilDescriptions; break;
					case "SoilDrainage": retValue = entity.SoilDrainage; break;
					case "SoilMoisture": retValue = entity.SoilMoisture; break;
					// PlotMeasurement and PlotMeasurementId are auto-properties, so their values
					// are read from compiler-generated fields, and writes to them never pass
					// through Set.
					case "PlotMeasurement": retValue = entity.PlotMeasurement; break;
					case "PlotMeasurementId": retValue = entity.PlotMeasurementId; break;
					case "WaterTableDepth": retValue = entity.WaterTableDepth; break;
					// An unknown name goes to ProxyData.GetProxyOutOfRange along with the entity.
					// If that call returns, retValue is still null.
					default: ProxyData.GetProxyOutOfRange(name, entity); break;
				}
			}

			return retValue;
		}
/*MetaSection4*/
	} //class
/*MetaSection5*/
/*MetaSection6*/
/*MetaSection7*/
} //namespace
