using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    using SoilSample = SYDAFEN.Common.Domain.Data.SoilSample;

    /// <summary>
    /// The display objects for the SoilSample domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.SoilSample}" />
    public class SoilSampleDisplay : Display<SoilSample>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public SoilSampleDisplay(IClassMetadataProvider classMetadataProvider)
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
            // The full name is the plot measurement's full name followed by this sample's name,
            // with the plot looked up by PlotMeasurementId.
            var sample = (SoilSample)instance;
            return string.Format("{0}, {1}", DisplayProvider[typeof(SYDAFEN.Common.Domain.Data.PlotMeasurement)].FullName(Global.PlotMeasurement(sample.PlotMeasurementId)), Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // A sample with no method (null, empty or whitespace) is labelled by its number, for
            // example "<base> #2". Otherwise it is labelled by its method, for example "<base>,
            // SMP Meth:X", and the number is not shown.
            var sample = (SoilSample)instance;
            return sample.Method.IsNullOrWhiteSpace() ? 
                string.Format("{0} #{1}", base.Name(instance), sample.Number) :
                string.Format("{0}, SMP Meth:{1}", base.Name(instance), sample.Method);
        }
    }
}
