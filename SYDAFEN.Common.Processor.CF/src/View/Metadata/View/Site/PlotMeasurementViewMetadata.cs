/*
 * Sets the plot measurement view's label, tag, tooltip, save message and error message, and
 * describes the measurement status control.
 */
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    public class PlotMeasurementViewMetadata : ClassViewMetadata<PlotMeasurementMetadata>
    {
        public PlotMeasurementViewMetadata()
        {
            Label = "Plo tMeasurement";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Plot Measurement...";
            ErrorMsg = "Unable to save Plot Measurement.";
        }

        /// <summary>
        /// Built anew on each get in section 5 and bound to the class metadata's MeasurementStatus.
        /// It is set to display the code's description.
        /// </summary>
        public ControlMetadata MeasurementStatus
        {
            get
            {
                var cm = new ControlMetadata(ClassMetadata.MeasurementStatus)
                {
                    Label = "Status:",
                    Section = 5,
                    ToolTip = new TextToolTip("Select collection status."),
                    UseCodeDescriptionForDisplay = true
                };
                return cm;
            }
        }
    }
}
