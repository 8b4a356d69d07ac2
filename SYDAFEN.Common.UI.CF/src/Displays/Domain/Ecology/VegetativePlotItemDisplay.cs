/*
 * Builds display names for vegetative plot items: the short name joins a label picked from the
 * parent measurement's type with the item's sequence number, and the full name puts the current
 * site identifier in front.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
	public class VegetativePlotItemDisplay : Display<VegetativePlotItem>
	{
		public VegetativePlotItemDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
		{
		}

		public override string FullName(ISelfTracking instance)
		{
			// The full name reuses Name, so it does the same measurement lookup.
			return string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
		}

		public override string Name(ISelfTracking instance)
		{
			var o = (VegetativePlotItem)instance;
			// Looks up the parent measurement. Its type picks the label, so a missing measurement
			// would throw.
			var vegetativePlotMeasurement = DomainProcessor.PlotMeasurement(o.PlotMeasurementId);
			// Any measurement type other than ShrubMeasurement is labelled "Herb & Moss"; sequence
			// number 3 under a shrub measurement gives "Tree & Shrub #3".
			return string.Format("{0} #{1}", vegetativePlotMeasurement.MeasurementType == MeasurementType.ShrubMeasurement ? "Tree & Shrub" : "Herb & Moss", o.SequenceNumber);
		}
	}
}
