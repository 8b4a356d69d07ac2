/*
 * Builds display names for soil samples. Name shows the sample method when one is set, and the
 * sample number when it is not. FullName puts in front of that name the full name of the owning
 * plot measurement. That measurement is fetched from Global by PlotMeasurementId and named by the
 * PlotMeasurement display.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Attributes;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    public class SoilSampleDisplay : Display<SoilSample>
    {
        public SoilSampleDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider) { }

        public override string FullName(ISelfTracking instance)
        {
            var soilSample = (SoilSample) instance;
            var fullName = string.Format("{0}, {1}", 
                                        DisplayProvider[typeof(PlotMeasurement)].FullName(Global.PlotMeasurement(soilSample.PlotMeasurementId)), 
                                        Name(instance));
            return fullName;
        }

        public override string Name(ISelfTracking instance)
        {
            var soilSample = (SoilSample)instance;
            // If Method is "A", the name is "N, SMP Meth:A", where N is the base name. If Method
            // is null or whitespace and Number is 4, the name is "N #4".
            var name = soilSample.Method.IsNullOrWhiteSpace()
                           ? string.Format("{0} #{1}", base.Name(instance), soilSample.Number)
                           : string.Format("{0}, SMP Meth:{1}", base.Name(instance), soilSample.Method);
            return name;
        }
    }
}
