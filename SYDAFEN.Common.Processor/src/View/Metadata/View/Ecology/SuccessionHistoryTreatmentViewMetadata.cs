/*
 * Describes the succession plot tree treatment screen. The constructor sets captions and messages,
 * and three getters each return a new control bound to a field of the inherited ClassMetadata for
 * PlotTreeTreatmentMetadata, with short labels and tooltips.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class SuccessionHistoryTreatmentViewMetadata : ClassViewMetadata<PlotTreeTreatmentMetadata>
    {
        #region Constructors

        public SuccessionHistoryTreatmentViewMetadata()
        {
            ErrorMsg = "Unable to save the Succession Plot Tree Treatment data.";
            Label = "Succession Plot Tree Treatment";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Succession Plot Tree Treatment data ...";
        }
        #endregion Constructors

        #region  Properties

        public ControlMetadata TreatmentPercent
        {
            get
            {
                // Setting Label in the initializer replaces any label the ControlMetadata
                // constructor set, because object initializers run after the constructor.
                return new ControlMetadata(ClassMetadata.TreatmentPercent)
                {
                    Label = "%Ext",
                    ToolTip = new TextToolTip("Enter Extend Percent")
                };
            }
        }
        public ControlMetadata TreatmentType
        {
            get
            {
                // Type and Year follow the same pattern, and none of the three controls sets
                // Format or Section.
                return new ControlMetadata(ClassMetadata.TreatmentType)
                {
                    Label = "Type",
                    ToolTip = new TextToolTip("Select Treatment Type.")
                };
            }
        }
        public ControlMetadata TreatmentYear
        {
            get
            {
                return new ControlMetadata(ClassMetadata.TreatmentYear)
                {
                    Label = "Year",
                    ToolTip = new TextToolTip("Enter Treatment Year.")
                };
            }
        }
        #endregion Properties
    }
}
