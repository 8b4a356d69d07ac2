/*
 * Builds the display text for a small woody debris measurement. Its full name puts the owning plot
 * measurement's full name in front of this record's short name. It looks up the plot by the stored
 * PlotMeasurementId and asks the display registered for PlotMeasurement to name it.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
using System.Diagnostics.CodeAnalysis;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// Defines the <see cref="SmallWoodyDebrisMeasurementDisplay" /> class.
    /// </summary>
    public class SmallWoodyDebrisMeasurementDisplay : Display<SmallWoodyDebrisMeasurement>
    {
        #region Constructors (1)

        /// <summary>
        /// Only passes the metadata provider to the base display.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "Inherited classes may need this property.")]
        public SmallWoodyDebrisMeasurementDisplay(IClassMetadataProvider classMetadataProvider) :
            base(classMetadataProvider)
        {
        }
        #endregion Constructors

        #region Public Methods (1)

        /// <summary>
        /// Gets the full description for this instance.
        /// </summary>
        /// <param name="instance">The Domain Object to name.</param>
        /// <returns>Returns the full description for this instance.</returns>
        public override string FullName(ISelfTracking instance)
        {
            // A direct cast, so passing any other tracked type throws an InvalidCastException.
            var swd = (SmallWoodyDebrisMeasurement)instance;
            // Loads the parent plot measurement through its id, so the full name always shows
            // which plot this debris record belongs to.
            var plot = DomainProcessor.PlotMeasurement(swd.PlotMeasurementId);
            // Joins the two parts with a comma and a space. If the plot's full name is "Plot 3"
            // and Name gives "SWD 1", the result is "Plot 3, SWD 1".
            var result = string.Format(
                "{0}, {1}",
                DisplayProvider[typeof(PlotMeasurement)].FullName(plot),
                Name(instance));
            return result;
        }
        #endregion Public Methods
    }
}
