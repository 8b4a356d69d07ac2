/*
 * Describes the view for setting GPS coordinates on top of GpsCoordinatesVmMetadata, reached
 * through the inherited ClassMetadata member. Buttons and input controls are built from their
 * matching ClassMetadata entry and then given display text and tooltips. Plain label controls are
 * built from scratch. Every property returns a new object on each read, so callers must keep the
 * instance they want to change.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Metadata.Tool;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    public class GpsCoordinatesVmViewMetadata : ClassViewMetadata<GpsCoordinatesVmMetadata>
    {
        /// <summary>
        /// The constructor is protected, so only a derived type can create this view. The tag and
        /// tooltip copy the label set just above, and both message strings start out non-null.
        /// </summary>
        protected GpsCoordinatesVmViewMetadata()
        {
            ErrorMsg = string.Empty;
            Label = "Set GPS Coordinates";
            this.Tag = this.Label;
            this.ToolTip = new TextToolTip(this.Label);
            SaveMsg = string.Empty;
        }

        /// <summary>
        /// Object initializers run after the ButtonMetadata constructor, so the Label and ToolTip
        /// set here replace any the constructor took from the ClassMetadata entry.
        /// </summary>
        public ButtonMetadata BtnCancel => new ButtonMetadata(ClassMetadata.BtnCancel) { Label = "Cancel", ToolTip = new TextToolTip("Click to cancel and close form") };
        public ButtonMetadata BtnGpsSource => new ButtonMetadata(ClassMetadata.BtnGpsSource) { Label = "GPS Source", ToolTip = new TextToolTip("Select GPS Source") };
        public ButtonMetadata BtnSetGPS => new ButtonMetadata(ClassMetadata.BtnSetGPS) { Label = "Set GPS", ToolTip = new TextToolTip("Get GPS coordinates from device") };
		public ControlMetadata CbUtm => new ControlMetadata(ClassMetadata.CbUtm) { Label = StringExtension.AppendColon("UTM"), ToolTip = new TextToolTip("Enter UTM"), Format = "D" };
		/// <summary>
		/// Label controls take no ClassMetadata entry and set only a label passed through
		/// StringExtension.AppendColon. LblGpsValue and LblUpdateTimeValue set nothing at all, so
		/// every value they hold comes from ControlMetadata defaults.
		/// </summary>
		public ControlMetadata LblEasting => new ControlMetadata { Label = StringExtension.AppendColon("Easting") };
		public ControlMetadata LblElevation => new ControlMetadata { Label = StringExtension.AppendColon("Elevation") };
		public ControlMetadata LblGps => new ControlMetadata { Label = StringExtension.AppendColon("GPS") };
		public ControlMetadata LblGpsValue =>  new ControlMetadata();
        public ControlMetadata LblHdop => new ControlMetadata { Label = StringExtension.AppendColon("HDOP") };
        public ControlMetadata LblNorthing => new ControlMetadata { Label = StringExtension.AppendColon("Northing") };
        public ControlMetadata LblPdop => new ControlMetadata { Label = StringExtension.AppendColon("PDOP") };
        public ControlMetadata LblSatelliteInView => new ControlMetadata { Label = StringExtension.AppendColon("Satellite In View") };
        public ControlMetadata LblTitle => new ControlMetadata { Label = StringExtension.AppendColon("GPS Coordinates") };
        public ControlMetadata LblUpdateTimeValue => new ControlMetadata();
        public ControlMetadata LblUpTime => new ControlMetadata { Label = StringExtension.AppendColon("Update Time") };
        public ControlMetadata LblUtm => new ControlMetadata { Label = StringExtension.AppendColon("UTM") };
        /// <summary>
        /// Easting and Northing use Format "F0", while the other numeric text boxes use "D". Each
        /// text box has a label control of the same name with matching text, except for the
        /// satellite pair.
        /// </summary>
        public ControlMetadata TbEasting => new ControlMetadata(ClassMetadata.TbEasting) { Label = StringExtension.AppendColon("Easting"), ToolTip = new TextToolTip("Enter Easting"), Format = "F0" };
        public ControlMetadata TbElevation => new ControlMetadata(ClassMetadata.TbElevation) { Label = StringExtension.AppendColon("Elevation"), ToolTip = new TextToolTip("Enter Elevation"), Format = "D" };
        public ControlMetadata TbHdop => new ControlMetadata(ClassMetadata.TbHdop) { Label = StringExtension.AppendColon("HDOP"), ToolTip = new TextToolTip("Enter HDOP"), Format = "D" };
        public ControlMetadata TbNorthing => new ControlMetadata(ClassMetadata.TbNorthing) { Label = StringExtension.AppendColon("Northing"), ToolTip = new TextToolTip("Enter Northing"), Format = "F0" };
        public ControlMetadata TbPdop =>  new ControlMetadata(ClassMetadata.TbPdop) { Label = StringExtension.AppendColon("PDOP"), ToolTip = new TextToolTip("Enter PDOP"), Format = "D" };
		public ControlMetadata TbSatelliteInView => new ControlMetadata(ClassMetadata.TbSatelliteInView) { Label = StringExtension.AppendColon("Satellites In View"), ToolTip = new TextToolTip("Enter Satellites In View"), Format = "D" };
    }
}
