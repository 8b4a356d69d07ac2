/*
 * Supplies the metadata for the GPS-coordinates tool form: the form's own label, tag and tool-tip,
 * then one property per button, caption label and entry box. Buttons and entry boxes are built
 * from the matching members of ClassMetadata and given fixed captions, tool-tips and formats.
 * Caption labels are bare ControlMetadata carrying only a label. Every getter builds a new object
 * on each read, so a change made to a returned object is not seen by the next read.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
  using SYDAFEN.Common.Processor.View.Metadata.Core;
  using SYDAFEN.Common.Utility.Strings;
  using SYDAFEN.Common.ViewModel.Metadata.Tool;

  public class GpsCoordinatesVmViewMetadata : Core.ClassViewMetadata<GpsCoordinatesVmMetadata>
  {
    /// <summary>
    /// Protected, so only a derived class can create this view metadata.
    /// </summary>
    protected GpsCoordinatesVmViewMetadata()
    {
      ErrorMsg = string.Empty;
      Label = "Set GPS Coordinates";
      // Tag takes the label just assigned, so both hold the same text.
      Tag = Label;
      ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip(Label);
      SaveMsg = string.Empty;
    }

    public ButtonMetadata BtnCancel
    { 
      get 
      {
        // The object initializer runs after the copy from ClassMetadata, so the caption and
        // tool-tip here replace any the copy brought. BtnGpsSource and BtnSetGPS follow the same
        // pattern.
        var metadata = new ButtonMetadata(ClassMetadata.BtnCancel) { Label = "Cancel", ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Click to cancel and close form")};
        return metadata;
      }
    }

    public ButtonMetadata BtnGpsSource
    {
      get
      {
        var metadata = new ButtonMetadata(ClassMetadata.BtnGpsSource) { Label = "GPS Source", ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Select GPS Source") };
        return metadata;
      }
    }
    
    public ButtonMetadata BtnSetGPS
    {
      get 
      {
        var metadata = new ButtonMetadata(ClassMetadata.BtnSetGPS) { Label = "Set GPS", ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Get GPS coordinates from device") };
        return metadata;
      }
    }

    public ControlMetadata CbUtm
    {
      get
      {
        // Format D is the standard .NET integer format; in .NET formatting it applies only to
        // integral values.
        var metadata = new ControlMetadata(ClassMetadata.CbUtm) { Label = "UTM".AppendColon(), ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Enter UTM"), Format = "D" };
        return metadata;
      }
    }

    public ControlMetadata LblEasting
    {
      get
      {
        // Caption labels bind no property and carry only their text plus the theme colors and
        // enabled state set by Initialize.
        var metadata = new ControlMetadata() { Label = "Easting".AppendColon() };
        return metadata;
      }
    }

    public ControlMetadata LblElevation
    {
      get
      {
        var metadata = new ControlMetadata() { Label = "Elevation".AppendColon() };
        return metadata;
      }
    }

    public ControlMetadata LblGps
    {
      get
      {
        var metadata = new ControlMetadata() { Label = "GPS".AppendColon() };
        return metadata;
      }
    }

    public ControlMetadata LblGpsValue
    {
      get
      {
        // No label is given, so reading Label falls back to Name.
        var metadata = new ControlMetadata();
        return metadata;
      }
    }

    public ControlMetadata LblHdop
    {
      get
      {
        var metadata = new ControlMetadata() { Label = "HDOP".AppendColon() };
        return metadata;
      }
    }

    public ControlMetadata LblNorthing
    {
      get
      {
        var metadata = new ControlMetadata() { Label = "Northing".AppendColon() };
        return metadata;
      }
    }

    public ControlMetadata LblPdop
    {
      get
      {
        var metadata = new ControlMetadata() { Label = "PDOP".AppendColon() };
        return metadata;
      }
    }

    public ControlMetadata LblSatelliteInView
    {
      get
      {
        var metadata = new ControlMetadata() { Label = "Satellite In View".AppendColon() };
        return metadata;
      }
    }

    public ControlMetadata LblTitle
    {
      get
      {
        var metadata = new ControlMetadata() { Label = "GPS Coordinates".AppendColon() };
        return metadata;
      }
    }

    public ControlMetadata LblUpdateTimeValue
    {
      get 
      {
        // Like LblGpsValue, this value label has no caption of its own.
        var metadata = new ControlMetadata();
        return metadata;
      }
    }

    public ControlMetadata LblUpTime
    {
      get
      {
        var metadata = new ControlMetadata() { Label = "Update Time".AppendColon() };
        return metadata;
      }
    }

    public ControlMetadata LblUtm
    {
      get
      {
        var metadata = new ControlMetadata() { Label = "UTM".AppendColon() };
        return metadata;
      }
    }

    public ControlMetadata TbEasting
    {
      get
      {
        // F0 is the standard .NET fixed-point format with no decimals, so an easting such as
        // 412345.6 shows as 412346.
        var metadata = new ControlMetadata(ClassMetadata.TbEasting) { Label = "Easting".AppendColon(), ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Enter Easting"), Format = "F0" };
        return metadata;
      }
    }

    public ControlMetadata TbElevation
    {
      get
      {
        // Elevation, HDOP, PDOP and the satellite count use format D, which expects integral
        // values.
        var metadata = new ControlMetadata(ClassMetadata.TbElevation) { Label = "Elevation".AppendColon(), ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Enter Elevation"), Format = "D" };
        return metadata;
      }
    }

    public ControlMetadata TbHdop
    {
      get
      {
        var metadata = new ControlMetadata(ClassMetadata.TbHdop) { Label = "HDOP".AppendColon(), ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Enter HDOP"), Format = "D" };
        return metadata;
      }
    }

    public ControlMetadata TbNorthing
    {
      get
      {
        // Northing shares the easting's F0 format, so both coordinates show as whole numbers.
        var metadata = new ControlMetadata(ClassMetadata.TbNorthing) { Label = "Northing".AppendColon(), ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Enter Northing"), Format = "F0" };
        return metadata;
      }
    }

    public ControlMetadata TbPdop
    {
      get
      {
        var metadata = new ControlMetadata(ClassMetadata.TbPdop) { Label = "PDOP".AppendColon(), ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Enter PDOP"), Format="D" };
        return metadata;
      }
    }

    public ControlMetadata TbSatelliteInView
    {
      get
      {
        var metadata = new ControlMetadata(ClassMetadata.TbSatelliteInView) { Label = "Satellites In View".AppendColon(), ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Enter Satellites In View"), Format = "D" };
        return metadata;
      }
    }
  }
}
