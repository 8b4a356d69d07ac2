/*
 * Links the GPS dialog to view metadata named "GPS Coordinates", inheriting all settings from its
 * base class.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Mobile.UI.Dialogs.Tool;

namespace SYDAFEN.Mobile.UI.Metadata.Tool
{
    [ViewMetadata(typeof(DlgGps), "GPS Coordinates")]
    public class DlgGpsMetadata : GpsCoordinatesVmViewMetadata
    {
        #region Constructors

        public DlgGpsMetadata()
        {
        }

        #endregion
    }
}
