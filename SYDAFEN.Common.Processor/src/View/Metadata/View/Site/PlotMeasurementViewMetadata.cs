/*
 * Defines metadata for the plot measurement screen: captions plus save and error messages in the
 * constructor, and one status control in section 5 tied to the measurement status field.
 */
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
  public class PlotMeasurementViewMetadata : ClassViewMetadata<PlotMeasurementMetadata>
  {
    #region Constructors (1) 

    /// <summary>
    /// Public, unlike most of the other constructors in this namespace, so this class can be
    /// created directly with new.
    /// </summary>
    public PlotMeasurementViewMetadata()
    {
      Label = "Plo tMeasurement";
      Tag = Label;
      ToolTip = new TextToolTip(Label);
      SaveMsg = "Saving Plot Measurement...";
      ErrorMsg = "Unable to save Plot Measurement.";
    }

    #endregion Constructors 

    #region Properties (1) 

    /// <summary>
    /// Sets UseCodeDescriptionForDisplay and is rebuilt on every read.
    /// </summary>
    public ControlMetadata MeasurementStatus
    {
      get
      {
        return new ControlMetadata(ClassMetadata.MeasurementStatus)
               {
                 Label = "Status:",
                 Section = 5,
                 ToolTip = new TextToolTip("Select collection status."),
                 UseCodeDescriptionForDisplay = true,
               };
      }
    }

    #endregion Properties 
  }
}
