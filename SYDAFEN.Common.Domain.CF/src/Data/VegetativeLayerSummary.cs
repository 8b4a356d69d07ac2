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
    [EntityMap("VegetativeLayerSummary")]
	public class VegetativeLayerSummary: SYDAFEN.Common.Utility.Tracking.CommentedIdSelfTracking {
/*MetaSection3*/
		#pragma warning restore 169
		#pragma warning restore 414
		#pragma warning restore 649
		private float _estimatedTotalPercent; 
		/// <summary>
		/// EstimatedTotalPercent is a plain float and reads 0 until set, while MeasuredTotalPercent
		/// is nullable and reads null.
		/// </summary>
		private string _forestCoverLayer; 
		private System.Nullable<float> _measuredTotalPercent; 
		/// <summary>
		/// The related PlotMeasurement and its Guid key are separate fields. Neither setter here
		/// assigns the other, so a caller that changes one sets the other as well.
		/// </summary>
		private SYDAFEN.Common.Domain.Data.PlotMeasurement _plotMeasurement; 
		private System.Guid _plotMeasurementId; 
/*MetaSection_xml3*/
/*MetaSection_xml4*/

/*MetaSection_xml5*/
		[EntityMap()]
/*MetaSection_xml6*/
		public float EstimatedTotalPercent {
			get {
				return _estimatedTotalPercent; 
			}
			set {
				// Each setter hands its property name, value and backing field by reference to the
				// inherited Set, so every write goes through the base class.
				Set<float> ("EstimatedTotalPercent", value, ref _estimatedTotalPercent);
			}
		}

/*MetaSection_xml7*/
		[LookupSource ("ForestCoverLayer")]
/*MetaSection_xml8*/
		[EntityMap()]
/*MetaSection_xml9*/
		public string ForestCoverLayer {
			get {
				return _forestCoverLayer; 
			}
			set {
				Set<string> ("ForestCoverLayer", value, ref _forestCoverLayer);
			}
		}

/*MetaSection_xml10*/
		[EntityMap()]
/*MetaSection_xml11*/
		public System.Nullable<float> MeasuredTotalPercent {
			get {
				return _measuredTotalPercent; 
			}
			set {
				Set<System.Nullable<float>> ("MeasuredTotalPercent", value, ref _measuredTotalPercent);
			}
		}

/*MetaSection_xml12*/
		public SYDAFEN.Common.Domain.Data.PlotMeasurement PlotMeasurement {
			get {
				return _plotMeasurement; 
			} 
			set {
				// References to other entities use SetObject instead of Set. This property has no
				// EntityMap attribute, while PlotMeasurementId below does.
				this.SetObject <SYDAFEN.Common.Domain.Data.PlotMeasurement> ("PlotMeasurement", value, ref _plotMeasurement);
			} 
		}
/*MetaSection_xml13*/
/*MetaSection_xml14*/
		[EntityMap()]
		public System.Guid PlotMeasurementId {
			get {
				return _plotMeasurementId; 
			}
			set {
				Set<System.Guid> ("PlotMeasurementId", value, ref _plotMeasurementId);
			}
		}

/*MetaSection_xml15*/
/*MetaSection_xml21*/
		private static object GetProxy(object obj, string name) {
			// Returns a property by name as object. It gives null for a null obj or a null-valued
			// property, boxes value types such as the float EstimatedTotalPercent, and throws
			// InvalidCastException when obj is not a VegetativeLayerSummary.
			object retValue = null;

			if (obj != null) {
				var entity = (SYDAFEN.Common.Domain.Data.VegetativeLayerSummary)obj;

				switch (name) {
					// Id and Comments come from CommentedIdSelfTracking, because this class does
					// not declare them.
					case "Id": retValue = entity.Id; break;
					case "Comments": retValue = entity.Comments; break;
					case "EstimatedTotalPercent": retValue = entity.EstimatedTotalPercent; break;
					case "ForestCoverLayer": retValue = entity.ForestCoverLayer; break;
					case "MeasuredTotalPercent": retValue = entity.MeasuredTotalPercent; break;
					case "PlotMeasurement": retValue = entity.PlotMeasurement; break;
					case "PlotMeasurementId": retValue = entity.PlotMeasurementId; break;
					// Unmatched names go to ProxyData.GetProxyOutOfRange. If that returns, the
					// result stays null.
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
