/*
 * Registers FormRangeMeasurementVri under a display name through ViewMetadata, taking all of its
 * metadata unchanged from RangeMeasurementViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Mobile.UI.Forms.Ecology;

namespace SYDAFEN.Mobile.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(FormRangeMeasurementVri), "Range Neasurement Vri")]
    public class FormRangeMeasurementVriMetadata : RangeMeasurementViewMetadata
    {
        public FormRangeMeasurementVriMetadata()
        {
        }
    }
}
