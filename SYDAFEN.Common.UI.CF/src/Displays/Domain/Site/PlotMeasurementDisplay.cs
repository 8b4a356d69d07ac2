/*
 * Names a plot measurement according to the site purpose read from DataGlobal. Ground call sites
 * get a fixed label or a plot number, and VRI sites get compass letters or IPC. Other sites use
 * the lookup description of the measurement type. FullName puts the site identifier in front of
 * Name.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Site
{
    public class PlotMeasurementDisplay : Display<PlotMeasurement>
    {
        public PlotMeasurementDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            return string.Format("{0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
        }

        public override string Name(ISelfTracking instance)
        {
            var pm = (PlotMeasurement) instance;
            // On ground call sites every measurement is named "Ground Call" whatever its type;
            // otherwise the enum name is the key into the PlotMeasurementType lookup.
            return
                string.Format("{0}",
                    DataGlobal.SitePurpose.IsGroundCall()
                        ? "Ground Call"
                        : LookupCache.Description("PlotMeasurementType", pm.MeasurementType.ToString()));
        }

        public override string ShortName(ISelfTracking instance)
        {
            var pm = (PlotMeasurement) instance;
            // The cases are checked in order. Ground call gives "p" plus the plot number, e.g.
            // "p3". VRI maps East, North, South, West and IPC to E, N, S, W and IPC, and other
            // types to their lookup description. Any other purpose gives an empty string for
            // HerbShrub and the lookup description for the rest.
            return
                string.Format("{0}",
                    DataGlobal.SitePurpose.IsGroundCall() ? $"p{pm.PlotNumber}" : DataGlobal.SitePurpose.IsVri() ? (pm.MeasurementType == PlotMeasurementType.East ? "E" : pm.MeasurementType == PlotMeasurementType.North ? "N" : pm.MeasurementType == PlotMeasurementType.South ? "S" : pm.MeasurementType == PlotMeasurementType.West ? "W" : pm.MeasurementType == PlotMeasurementType.IPC ? "IPC" : LookupCache.Description("PlotMeasurementType", pm.MeasurementType.ToString())) : pm.MeasurementType == PlotMeasurementType.HerbShrub ? string.Empty : LookupCache.Description("PlotMeasurementType", pm.MeasurementType.ToString()));
        }
    }
}
