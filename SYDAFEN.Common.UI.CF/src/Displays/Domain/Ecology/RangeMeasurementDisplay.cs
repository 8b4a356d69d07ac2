/*
 * Builds display text for a RangeMeasurement by putting the full name of its parent plot
 * measurement in front of its own name. Only FullName is overridden, so Name and ShortName come
 * from the base Display.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class RangeMeasurementDisplay : Display<RangeMeasurement>
    {
        public RangeMeasurementDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        public override string FullName(ISelfTracking instance)
        {
            RangeMeasurement rangeMeasurement = (RangeMeasurement)instance;
            // The parent is looked up by id through Global. The result reads "<plot measurement
            // full name>, <range name>".
            PlotMeasurement pmParent = Global.PlotMeasurement(rangeMeasurement.PlotMeasurementId);

            string fullName = string.Format("{0}, {1}",
                DisplayProvider[typeof (PlotMeasurement)].FullName(pmParent),
                Name(instance));

            return fullName;
        }
    }
}
