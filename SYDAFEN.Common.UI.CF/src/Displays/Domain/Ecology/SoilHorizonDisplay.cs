/*
 * Builds display strings for a soil horizon by chaining up through its soil sample in the current
 * visit to that sample's plot measurement. FullName puts the plot measurement's full name in front
 * of Name, and Name puts the soil sample's full name in front of the base name. ShortName uses the
 * horizon's designation, or, when that is null, its one-based position among the sample's
 * horizons.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class SoilHorizonDisplay : Display<SoilHorizon>
    {
        public SoilHorizonDisplay(IClassMetadataProvider classMetadataProvider) : base(classMetadataProvider) {}

        public override string FullName(ISelfTracking instance) {
            var soilHorizon = (SoilHorizon) instance;
            var soilSample = Global.CurrentVisitSoilSample(soilHorizon.SoilSampleId);

            // The result is comma-joined: the plot measurement full name first, then everything
            // Name produces.
            var fullName = string.Format("{0}, {1}", DisplayProvider[typeof (PlotMeasurement)].FullName(Global.PlotMeasurement(soilSample.PlotMeasurementId)), Name(instance));

            return fullName;
        }

        public override string Name(ISelfTracking instance) {
            var name = string.Format("{0}, {1}", DisplayProvider[typeof (SoilSample)].FullName(Global.CurrentVisitSoilSample(((SoilHorizon) instance).SoilSampleId)), base.Name(instance));

            return name;
        }

        public override string ShortName(ISelfTracking instance) {
            var soilHorizon = (SoilHorizon) instance;

            // A null Designation falls back to '#' plus the one-based index found by matching Id,
            // e.g. the third horizon gives '<base name> #3'.
            var shortname = string.Format("{0} {1}", base.Name(instance),
                                          soilHorizon.Designation ?? string.Format("#{0}",
                                                                                   Global.CurrentVisitSoilSample(
                                                                                       soilHorizon.SoilSampleId).
                                                                                       Horizons.IndexOf(
                                                                                           sh => sh.Id == soilHorizon.
                                                                                                              Id) + 1));

            return shortname;
        }
    }
}
