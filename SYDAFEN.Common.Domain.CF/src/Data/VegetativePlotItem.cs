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
    [EntityMap("VegetativePlotItem")]
	public class VegetativePlotItem: SYDAFEN.Common.Utility.Tracking.CommentedIdSelfTracking {
/*MetaSection3*/
		#pragma warning restore 169
		#pragma warning restore 414
		#pragma warning restore 649
		private SYDAFEN.Common.Domain.Data.PlotMeasurement _plotMeasurement; 
		/// <summary>
		/// The Guid key reads Guid.Empty until set, and SequenceNumber reads 0.
		/// </summary>
		private System.Guid _plotMeasurementId; 
		private int _sequenceNumber; 
		private string _species; 
		private SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.VegetativeLayerCoverage> _vegetativeLayerCoverages; 
/*MetaSection_xml3*/
/*MetaSection_xml4*/

		public VegetativePlotItem () {
			// The coverage collection is created empty, so it is non-null right after
			// construction. No TrackingOff and TrackingOn pair surrounds this assignment, so its
			// SetObject call runs in whatever tracking state the base class starts with.
			VegetativeLayerCoverages = new IdSelfTrackingCollection <SYDAFEN.Common.Domain.Data.VegetativeLayerCoverage> ();
		}


/*MetaSection_xml5*/
		public SYDAFEN.Common.Domain.Data.PlotMeasurement PlotMeasurement {
			get {
				return _plotMeasurement; 
			} 
			set {
				// SetObject receives the name, the new PlotMeasurement and its backing field by
				// reference. Nothing here copies the new object's id into PlotMeasurementId.
				this.SetObject <SYDAFEN.Common.Domain.Data.PlotMeasurement> ("PlotMeasurement", value, ref _plotMeasurement);
			} 
		}
/*MetaSection_xml6*/
/*MetaSection_xml7*/
		[EntityMap()]
		public System.Guid PlotMeasurementId {
			get {
				return _plotMeasurementId; 
			}
			set {
				// Scalar values go through the inherited Set helper, with the property name passed
				// as a string that matches the property.
				Set<System.Guid> ("PlotMeasurementId", value, ref _plotMeasurementId);
			}
		}

/*MetaSection_xml8*/
		[EntityMap()]
/*MetaSection_xml9*/
		public int SequenceNumber {
			get {
				return _sequenceNumber; 
			}
			set {
				// Any int is accepted here: the setter does no range or uniqueness check on the
				// sequence number.
				Set<int> ("SequenceNumber", value, ref _sequenceNumber);
			}
		}

/*MetaSection_xml10*/
		[EntityMap()]
/*MetaSection_xml11*/
		[LookupSource ("Species")]
		public string Species {
			get {
				return _species; 
			}
			set {
				// Species names its lookup source, but the stored string is not checked against it
				// in this setter.
				Set<string> ("Species", value, ref _species);
			}
		}

/*MetaSection_xml12*/
		public SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.VegetativeLayerCoverage> VegetativeLayerCoverages {
			get {
				return _vegetativeLayerCoverages; 
			} 
			set {
				// The collection setter also uses SetObject, and like PlotMeasurement it has no
				// EntityMap attribute.
				this.SetObject <SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.VegetativeLayerCoverage>> ("VegetativeLayerCoverages", value, ref _vegetativeLayerCoverages);
			} 
		}
/*MetaSection_xml13*/
/*MetaSection_xml14*/
/*MetaSection_xml15*/
		private static object GetProxy(object obj, string name) {
			// Maps a property name to its value. It returns null for a null obj or a null
			// property, and boxes SequenceNumber and PlotMeasurementId. A cast of an obj of
			// another type throws.
			object retValue = null;

			if (obj != null) {
				var entity = (SYDAFEN.Common.Domain.Data.VegetativePlotItem)obj;

				switch (name) {
					// Id and Comments are inherited from CommentedIdSelfTracking.
					case "Id": retValue = entity.Id; break;
					case "Comments": retValue = entity.Comments; break;
/*MetaSection_xml21*/
					case "SequenceNumber": retValue = entity.SequenceNumber; break;
/*MetaSection_xml22*/
					case "Species": retValue = entity.Species; break;
					case "VegetativeLayerCoverages": retValue = entity.VegetativeLayerCoverages; break;
					case "PlotMeasurement": retValue = entity.PlotMeasurement; break;
					case "PlotMeasurementId": retValue = entity.PlotMeasurementId; break;
					// Names not listed are passed to ProxyData.GetProxyOutOfRange. If that call
					// returns, the method yields null.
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
