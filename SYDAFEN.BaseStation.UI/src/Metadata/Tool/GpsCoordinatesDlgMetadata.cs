/*
 * Binds the GPS coordinates dialog to "GPS Coordinates" through ViewMetadata; all of its settings
 * come from GpsCoordinatesVmViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.BaseStation.UI.Dialogs.Tool;

namespace SYDAFEN.BaseStation.UI.Metadata.Tool
{
    [ViewMetadata(typeof(GpsCoordinatesDlg), "GPS Coordinates")]
    public class GpsCoordinatesDlgMetadata : GpsCoordinatesVmViewMetadata
    {
    }
}
