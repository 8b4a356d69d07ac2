using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the SoilHorizon domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.SoilHorizon}" />
    public class SoilHorizonDisplay : Display<SoilHorizon>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public SoilHorizonDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        { }

        /// <summary>
        /// Returns the full display name for an object.
        /// Tells you the complete story of the object.
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string FullName(ISelfTracking instance)
        {
            var soilSample = Global.CurrentVisitSoilSample(((SoilHorizon)instance).SoilSampleId);
            return string.Format("{0}, {1}",
                DisplayProvider[typeof(PlotMeasurement)].FullName(Global.PlotMeasurement(soilSample.PlotMeasurementId)),
                Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // The horizon name starts with the parent soil sample's full name, so it already
            // contains the plot measurement chain before the horizon's own base name.
            return string.Format("{0}, {1}", DisplayProvider[typeof(SoilSample)].FullName(Global.CurrentVisitSoilSample(((SoilHorizon)instance).SoilSampleId)), base.Name(instance));
        }

        /// <summary>
        /// Returns a short display name for an object.
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string ShortName(ISelfTracking instance)
        {
            // The short name prefers the recorded designation; only when Designation is null does
            // it fall back to a position number.
            var soilHorizon = (SoilHorizon)instance;
            // The fallback number is the horizon's zero-based index in its sample's Horizons list
            // plus one, so the third horizon shows as "#3". If the horizon is not found, the index
            // is -1 and the label shows "#0".
            return string.Format("{0} {1}",
                base.Name(instance),
                soilHorizon.Designation ?? string.Format("#{0}", Global.CurrentVisitSoilSample(soilHorizon.SoilSampleId).Horizons.IndexOf(sh => sh.Id == soilHorizon.Id) + 1));
        }
    }
}
