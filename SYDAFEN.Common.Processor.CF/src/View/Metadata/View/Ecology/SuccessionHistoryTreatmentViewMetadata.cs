using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    /// <summary>
    /// SuccessionHistory Treatment view metadata.
    /// </summary>
    public class SuccessionHistoryTreatmentViewMetadata : ClassViewMetadata<PlotTreeTreatmentMetadata>
    {
        /// <summary>
        /// Initializes a new instance of the SuccessionHistoryTreatmentViewMetadata class.
        /// </summary>
        public SuccessionHistoryTreatmentViewMetadata()
        {
            // The error, title and save messages all name "Succession Plot Tree Treatment",
            // although the class is bound to PlotTreeTreatmentMetadata.
            ErrorMsg = "Unable to save the Succession Plot Tree Treatment data.";
            Label = "Succession Plot Tree Treatment";

            Tag = Label;
            ToolTip = new TextToolTip(Label);

            SaveMsg = "Saving Succession Plot Tree Treatment data ...";
        }

        /// <summary>
        /// Gets the treatment Percent meta data.
        /// </summary>
        /// <value>The treatment Percent meta data.</value>
        public ControlMetadata TreatmentPercent
        {
            get
            {
                // Input limits come from the class metadata field; only the label and tooltip are
                // overridden here.
                ControlMetadata ctrlMetadata = new ControlMetadata(ClassMetadata.TreatmentPercent)
                                                   {
                                                       Label = "%Ext",
                                                       ToolTip = new TextToolTip("Enter Extend Percent"),
                                                   };
                return ctrlMetadata;
            }
        }

        /// <summary>
        /// Gets the treatment type meta data.
        /// </summary>
        /// <value>The treatment type meta data.</value>
        public ControlMetadata TreatmentType
        {
            get
            {
                // The type field also comes from the class metadata, so its allowed values are set
                // there.
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.TreatmentType)
                                                      {
                                                          Label = "Type",
                                                          ToolTip = new TextToolTip("Select Treatment Type.")
                                                      };
                return controlMetadata;
            }
        }

        /// <summary>   
        /// Gets the treatment year meta data.
        /// </summary>
        /// <value>The treatment year meta data.</value>
        public ControlMetadata TreatmentYear
        {
            get
            {
                // Only the label and the tooltip change; the limits on the year field come from
                // ClassMetadata.TreatmentYear.
                ControlMetadata ctrlMetadata = new ControlMetadata(ClassMetadata.TreatmentYear)
                                                   {
                                                       Label = "Year",
                                                       ToolTip = new TextToolTip("Enter Treatment Year."),
                                                   };
                return ctrlMetadata;
            }
        }
    }
}
