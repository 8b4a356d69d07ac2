/*
 * Labels a plot measurement according to the site purpose read from DataGlobal. The general case
 * is the description that LookupCache holds under PlotMeasurementType, keyed by the measurement
 * type's enum name.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class PlotMeasurementDisplay : Display<PlotMeasurement>
    {
        public PlotMeasurementDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            return $"{DataGlobal.DomainMetadata.SiteIdentifier}, {Name(instance)}";
        }

        public override string Name(ISelfTracking instance)
        {
            var plotMeasurement = (PlotMeasurement) instance;

            // Ground call sites always show the fixed text 'Ground Call'. Every other site purpose
            // shows the lookup description for the measurement type.
            return (DataGlobal.SitePurpose.IsGroundCall() ? $"Ground Call" : LookupCache.Description("PlotMeasurementType", plotMeasurement.MeasurementType.ToString()));
        }

        public override string ShortName(ISelfTracking instance)
        {
            var plotMeasurement = (PlotMeasurement)instance;

            // A ground call site gives 'p' plus the plot number, e.g. 'p3'. A VRI site maps AuxE,
            // AuxN, AuxS and AuxW to E, N, S and W, maps TM to IPC, and uses the lookup
            // description for every other type. Any other site purpose gives an empty string for
            // TM and the lookup description otherwise.
            return (DataGlobal.SitePurpose.IsGroundCall() ? "p" + plotMeasurement.PlotNumber :  DataGlobal.SitePurpose.IsVri() ? (plotMeasurement.MeasurementType == PlotMeasurementType.AuxE ? "E" : plotMeasurement.MeasurementType == PlotMeasurementType.AuxN ? "N" : plotMeasurement.MeasurementType == PlotMeasurementType.AuxS ? "S" : plotMeasurement.MeasurementType == PlotMeasurementType.AuxW ? "W" :  plotMeasurement.MeasurementType == PlotMeasurementType.TM ? "IPC" : LookupCache.Description("PlotMeasurementType", plotMeasurement.MeasurementType.ToString())) : plotMeasurement.MeasurementType == PlotMeasurementType.TM ? string.Empty : LookupCache.Description("PlotMeasurementType", plotMeasurement.MeasurementType.ToString()));
        }
    }
}
