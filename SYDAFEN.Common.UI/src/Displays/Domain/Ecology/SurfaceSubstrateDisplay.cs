using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the SurfaceSubstrate domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.SurfaceSubstrate}" />
    public class SurfaceSubstrateDisplay : Display<SurfaceSubstrate>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public SurfaceSubstrateDisplay(IClassMetadataProvider classMetadataProvider)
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
            // Builds "<plot full>, <transect name>, <substrate name>", with the transect placed
            // between plot and station.
            var surfaceSubstrate = (SurfaceSubstrate)instance;
            // Single throws unless exactly one transect matches the substrate's TransectId.
            var transect = Global.Transects().Single(tran => tran.Id == surfaceSubstrate.TransectId);
            var plotMeasurement = DomainProcessor.PlotMeasurement(surfaceSubstrate.PlotMeasurementId);
            return string.Format("{0}, {1}, {2}", DisplayProvider[typeof(PlotMeasurement)].FullName(plotMeasurement), DisplayProvider[typeof(Transect)].Name(transect), Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // The station number follows "station:", for example "<base> station:12"; there is no
            // space after the colon.
            var surfaceSubstrate = (SurfaceSubstrate)instance;
            return string.Format("{0} station:{1}", base.Name(instance), surfaceSubstrate.StationNumber);
        }
    }
}
