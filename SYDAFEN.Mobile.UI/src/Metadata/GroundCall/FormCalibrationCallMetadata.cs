/*
 * Attaches FormCalibrationCall to its view name through ViewMetadata, with all metadata coming
 * unchanged from CalibrationCallViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.GroundCall;
using SYDAFEN.Mobile.UI.Forms.GroundCall;

namespace SYDAFEN.Mobile.UI.Metadata.GroundCall
{
    [ViewMetadata(typeof(FormCalibrationCall), "Ground Call Ecology")]
    public class FormCalibrationCallMetadata : CalibrationCallViewMetadata
    {
        public FormCalibrationCallMetadata()
        {
        }
    }
}
