/*
 * Describes the controls of the age correction calculator dialog for the view layer. The
 * constructor sets the dialog's caption, tag, name and tooltip, and each property gives the input
 * rules, label and tooltip for one field or button. Some labels depend on the site purpose held in
 * shared global data, which is checked again on every property read.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.UI.Metadata.Tools
{
    /// <summary>
    /// Registers this metadata for the Age Correction dialog; each property returns a new
    /// ControlMetadata on every read, so changes to a returned object are not kept.
    /// </summary>
    [ViewMetadata(typeof(AgeCorrectionDlg), "Age Correction")]
    public class AgeCorrectionViewMetadata : ViewMetadata
    {
        public AgeCorrectionViewMetadata()
        {
            Label = "Age Correction Calculator";
            // Tag copies Label's current value, so it must follow the Label assignment; a later
            // change to Label does not update Tag.
            Tag = Label;
            Name = "AgeCorrectionDlg";

            // The dialog tooltip reuses the caption text.
            ToolTip = new TextToolTip(Label);
        }

        public ControlMetadata AgeCorrection
        {
            get
            {
                // A positive integral field with MaxLen 2 accepts at most two digits, so
                // corrections run from 0 to 99.
                return new ControlMetadata
                {
                    NumericType = Numeric.PosIntegral,
                    Property = "",
                    Label = "Correction",
                    MaxLen = 2,
                    ToolTip = new TextToolTip("Enter or Calculate the Age Correction.")
                };
            }
        }

        public ControlMetadata BoringAge
        {
            get
            {
                // IsPsp is called separately for the label and the tooltip, so both follow the
                // current site purpose at read time; MaxLen 4 allows ages up to 9999.
                return new ControlMetadata
                {
                    NumericType = Numeric.PosIntegral,
                    Property = "BoringAge",
                    Label = ControlMetadata._DataGlobal.SitePurpose.IsPsp() ? "Field Age" : "Bore Ht.Age",
                    MaxLen = 4,
                    ToolTip = new TextToolTip(ControlMetadata._DataGlobal.SitePurpose.IsPsp()
                        ? "Enter the field age."
                        : "Enter the boring height age."),
                    ReadOnly = true
                };
            }
        }

        public ControlMetadata Location
        {
            get
            {
                // Only a label is set here, so this entry binds no property.
                return new ControlMetadata
                {
                    Label = "Location"
                };
            }
        }

        public ButtonMetadata SiCalcLocationCode
        {
            get
            {
                return new ButtonMetadata
                {
                    Property = "SiCalcLocationCode",
                    IsToggle = true,
                    UseDoesNotApplyForNull = true,
                    UseCodeDescriptionForDisplay = true,
                    Label = "Location:",
                    ToolTip = new TextToolTip("Select the  Location for Age Correction Calculations.")
                };
            }
        }

        /// <summary>
        /// Virtual, so a derived metadata class can replace the species field settings.
        /// </summary>
        public virtual ControlMetadata Species
        {
            get
            {
                return new ControlMetadata
                {
                    Property = "Species",
                    Label = "Species",
                    ReadOnly = true
                };
            }
        }

        public ControlMetadata TotalHeight
        {
            get
            {
                // Format F1 shows one decimal place, so a height of 12.34 displays as 12.3.
                return new ControlMetadata
                {
                    NumericType = Numeric.PosFloatingPoint,
                    Property = "TotalHeight",
                    Format = "F1",
                    HasTool = true,
                    Label = "Len",
                    MaxLen = 4,
                    Section = 5,
                    ToolTip = new TextToolTip("Enter the total height of the tree."),
                    ReadOnly = true
                };
            }
        }
    }
}
