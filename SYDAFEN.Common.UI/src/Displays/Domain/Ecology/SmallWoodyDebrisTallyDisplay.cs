using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the SmallWoodyDebrisTally domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.SmallWoodyDebrisTally}" />
    public class SmallWoodyDebrisTallyDisplay : Display<SmallWoodyDebrisTally>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public SmallWoodyDebrisTallyDisplay(IClassMetadataProvider classMetadataProvider)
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
            // The full name takes the transect from the tally, but takes the plot from the tally's
            // small woody debris measurement.
            var swdt = (SmallWoodyDebrisTally)instance;
            // Single throws unless exactly one transect matches.
            var transect = Global.Transects().Single(tran => tran.Id == swdt.TransectId);
            // The plot is reached in two steps, tally to measurement to plot, so both ids must
            // resolve.
            var swdm = DomainProcessor.SmallWoodyDebrisMeasurement(swdt.SmallWoodyDebrisMeasurementId);
            var plotMeasurement = DomainProcessor.PlotMeasurement(swdm.PlotMeasurementId);
            return string.Format("{0}, {1}, {2}", DisplayProvider[typeof(PlotMeasurement)].FullName(plotMeasurement), DisplayProvider[typeof(Transect)].Name(transect), Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // Class "1" shows "1.1 to 3.0" and class "2" shows "3.1 to 5.0". Every other value,
            // including null, shows "5.1 to 7.5", for example "<base> (5.1 to 7.5)".
            var swdt = (SmallWoodyDebrisTally)instance;
            return string.Format("{0} ({1})", base.Name(instance), swdt.Class == "1" ? "1.1 to 3.0" : swdt.Class == "2" ? "3.1 to 5.0" : "5.1 to 7.5");
        }
    }
}
