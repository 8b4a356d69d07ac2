using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    /// <summary>
    /// Net factor view metadata.
    /// </summary>
    public class NetFactorViewMetadata : ViewMetadata
    {
        /// <summary>
        /// Net factor view metadata.
        /// </summary>
        public NetFactorViewMetadata()
        {
            // The dialog label only. Unlike the other views here, no Tag or ToolTip is set in this
            // constructor.
            Label = "Net Factor";
        }

        /// <summary>
        /// Gets the add button meta data.
        /// </summary>
        /// <value>The add button meta data.</value>
        public ButtonMetadata BtnAdd
        {
            // The "\r\n" in the label puts the function key hint on a second line, which needs
            // Multiline set to true.
            get
            {
                // Add starts enabled while Delete and Update start disabled, so a fresh screen can
                // only add a net factor until a row is chosen.
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Multiline = true,
                               Label = "Add\r\nF2",
                               Enabled = true,
                               ToolTip = new TextToolTip("Click to add the net factor.")
                           };
            }
        }

        /// <summary>
        /// Gets the delete button meta data.
        /// </summary>
        /// <value>The delete button meta data.</value>
        public ButtonMetadata BtnDelete
        {
            get
            {
                // Disabled on creation; it has nothing to act on until a deduction is selected.
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Label = "Del\r\nF4",
                               Multiline = true,
                               Enabled = false,
                               ToolTip = new TextToolTip("Click to delte the net factor.")
                           };
            }
        }

        /// <summary>
        /// Gets the reset to zero meta data.
        /// </summary>
        /// <value>The reset to zero meta data.</value>
        public ButtonMetadata BtnResetToZero
        {
            get
            {
                // Enabled is not set here, so this button keeps the ButtonMetadata default.
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Multiline = true,
                               Label = "NF=0\r\nF5",
                               ToolTip = new TextToolTip("Click to reset the net factor for the log to zero.")
                           };
            }
        }

        /// <summary>
        /// Gets the update deduction button meta data.
        /// </summary>
        /// <value>The update deduction button meta data.</value>
        public ButtonMetadata BtnUpdate
        {
            get
            {
                // Starts disabled, like Delete, and mirrors Add on the F3 key.
                return new ButtonMetadata
                           {
                               CanUndo = false,
                               Multiline = true,
                               Label = "Update\r\nF3",
                               Enabled = false,
                               ToolTip = new TextToolTip("Click to update the net factor.")
                           };
            }
        }

        /// <summary>
        /// Gets the deduction depth arg meta data.
        /// </summary>
        /// <value>The deduction depth arg meta data.</value>
        public ControlMetadata DeductionDepthArg
        {
            get
            {
                // Format "F1" shows one decimal place, and MaxLen 4 limits input to four
                // characters, for example "12.5" or "99.9".
                return new ControlMetadata
                           {
                               Format = "F1",
                               MaxLen = 4,
                               NumericType = Numeric.Decimal,
                               ToolTip = new TextToolTip("Enter the deduction depth.")
                           };
            }
        }

        /// <summary>
        /// Gets the deduction depth arg label meta data.
        /// </summary>
        /// <value>The deduction depth arg label meta data.</value>
        public ControlMetadata DeductionDepthArgLabel
        {
            get
            {
                // Companion label for DeductionDepthArg, in centimetres; the entry field itself
                // has no label.
                return new ControlMetadata
                           {
                               Label = "Depth (cm)"
                           };
            }
        }

        /// <summary>
        /// Gets the deduction diameter arg meta data.
        /// </summary>
        /// <value>The deduction diameter arg meta data.</value>
        public ControlMetadata DeductionDiameterArg
        {
            get
            {
                // Uses the same one-decimal, four-character limit as the other centimetre inputs.
                return new ControlMetadata
                           {
                               Format = "F1",
                               MaxLen = 4,
                               NumericType = Numeric.Decimal,
                               ToolTip = new TextToolTip("Enter the deduction diameter.")
                           };
            }
        }

        /// <summary>
        /// Gets the deduction diameter arg label meta data.
        /// </summary>
        /// <value>The deduction diameter arg label.</value>
        public ControlMetadata DeductionDiameterArgLabel
        {
            get
            {
                return new ControlMetadata
                           {
                               Label = "Diam.(cm):"
                           };
            }
        }

        /// <summary>
        /// Gets the deduction length arg meta data.
        /// </summary>
        /// <value>The deduction length arg meta data.</value>
        public ControlMetadata DeductionLengthArg
        {
            get
            {
                // This length is in metres (see DeductionLengthArgLabel), yet it shares the
                // four-character limit with the centimetre fields, for example "10.5".
                return new ControlMetadata
                           {
                               Format = "F1",
                               MaxLen = 4,
                               NumericType = Numeric.Decimal,
                               ToolTip = new TextToolTip("Enter the deduction length.")
                           };
            }
        }

        /// <summary>
        /// Gets the deduction length arg label meta data.
        /// </summary>
        /// <value>The deduction length arg label meta data.</value>
        public ControlMetadata DeductionLengthArgLabel
        {
            get
            {
                return new ControlMetadata
                           {
                               Label = "Len.(m)"
                           };
            }
        }

        /// <summary>
        /// Gets the deduction width arg meta data.
        /// </summary>
        /// <value>The deduction width arg meta data.</value>
        public ControlMetadata DeductionWidthArg
        {
            get
            {
                return new ControlMetadata
                           {
                               Format = "F1",
                               MaxLen = 4,
                               NumericType = Numeric.Decimal,
                               ToolTip = new TextToolTip("Enter the deduction width.")
                           };
            }
        }

        /// <summary>
        /// Gets the deduction width arg label meta data.
        /// </summary>
        /// <value>The deduction width arg label meta data.</value>
        public ControlMetadata DeductionWidthArgLabel
        {
            get
            {
                return new ControlMetadata
                           {
                               Label = "Width (cm):"
                           };
            }
        }

        /// <summary>
        /// Gets the defect thickness arg meta data.
        /// </summary>
        /// <value>The defect thickness arg meta data.</value>
        public ControlMetadata DefectThicknessArg
        {
            get
            {
                // The tooltip says "deduction thickness" while the label reads "Thick (cm):".
                return new ControlMetadata
                           {
                               Format = "F1",
                               MaxLen = 4,
                               NumericType = Numeric.Decimal,
                               ToolTip = new TextToolTip("Enter the deduction thickness.")
                           };
            }
        }

        /// <summary>
        /// Gets the defect thickness arg label meta data.
        /// </summary>
        /// <value>The defect thickness arg label meta data.</value>
        public ControlMetadata DefectThicknessArgLabel
        {
            get
            {
                return new ControlMetadata
                           {
                               Label = "Thick (cm):"
                           };
            }
        }

        /// <summary>
        /// Gets the grade meta data.
        /// </summary>
        /// <value>The grade meta data.</value>
        public ControlMetadata Grade
        {
            get
            {
                // Copies the Grade settings from the log assessment view and replaces only the
                // label, so input limits stay consistent between the two screens.
                return new ControlMetadata(new LogAssessmentViewMetadata().Grade)
                           {
                               Label = "Grade:"
                           };
            }
        }

        /// <summary>
        /// Gets the length meta data.
        /// </summary>
        /// <value>The length meta data.</value>
        public ControlMetadata Length
        {
            get
            {
                // Starts from the log assessment Length settings, changing only the label.
                return new ControlMetadata(new LogAssessmentViewMetadata().Length)
                           {
                               Label = "Length:"
                           };
            }
        }

        /// <summary>
        /// Gets the log diameter arg meta data.
        /// </summary>
        /// <value>The log diameter arg meta data.</value>
        public ControlMetadata LogDiameterArg
        {
            get
            {
                return new ControlMetadata
                           {
                               Format = "F1",
                               MaxLen = 4,
                               NumericType = Numeric.Decimal,
                               ToolTip = new TextToolTip("Enter the log diameter.")
                           };
            }
        }

        /// <summary>
        /// Gets the log diameter arg label meta data.
        /// </summary>
        /// <value>The log diameter arg label.</value>
        public ControlMetadata LogDiameterArgLabel
        {
            get
            {
                return new ControlMetadata
                           {
                               Label = "Log Diameter (cm):"
                           };
            }
        }

        /// <summary>
        /// Gets the log length arg meta data.
        /// </summary>
        /// <value>The log length arg meta data.</value>
        public ControlMetadata LogLengthArg
        {
            get
            {
                // Hidden and disabled on creation. MaxLen 2 with an integer type allows up to 99
                // m.
                return new ControlMetadata
                           {
                               NumericType = Numeric.Integral,
                               MaxLen = 2,
                               Enabled = false,
                               IsVisible = false,
                               ToolTip = new TextToolTip("Enter the log length.")
                           };
            }
        }

        /// <summary>
        /// Gets the log length arg label meta data.
        /// </summary>
        /// <value>The log length arg label meta data.</value>
        public ControlMetadata LogLengthArgLabel
        {
            get
            {
                // This label is visible while its entry field is hidden, so the length can be
                // displayed without being typed in.
                return new ControlMetadata
                           {
                               Label = "Log Len.(m):", IsVisible = true,
                           };
            }
        }

        /// <summary>
        /// Gets the log number meta data.
        /// </summary>
        /// <value>The log number meta data.</value>
        public ControlMetadata LogNumber
        {
            get
            {
                // Reuses the log number settings from the log assessment view, with a shorter
                // label.
                return new ControlMetadata(new LogAssessmentViewMetadata().LogNumber)
                           {
                               Label = "Log:"
                           };
            }
        }

        /// <summary>
        /// Gets the percent deduction arg meta data.
        /// </summary>
        /// <value>The percent deduction arg meta data.</value>
        public ControlMetadata PercentDeductionArg
        {
            get
            {
                // MaxLen 2 caps the input at 99, so 100 percent cannot be typed in this field.
                return new ControlMetadata
                           {
                               NumericType = Numeric.Integral,
                               MaxLen = 2,
                               Enabled = true,
                               ToolTip = new TextToolTip("Enter the percent deduction.")
                           };
            }
        }

        /// <summary>
        /// Gets the percent deduction arg label meta data.
        /// </summary>
        /// <value>The percent deduction arg label meta data.</value>
        public ControlMetadata PercentDeductionArgLabel
        {
            get
            {
                return new ControlMetadata
                           {
                               Label = "Percent (%)",
                           };
            }
        }

        /// <summary>
        /// Gets the rot diameter arg meta data.
        /// </summary>
        /// <value>The rot diameter arg meta data.</value>
        public ControlMetadata RotDiameterArg
        {
            get
            {
                // Same one-decimal, four-character format as the other diameter inputs.
                return new ControlMetadata
                           {
                               Format = "F1",
                               NumericType = Numeric.Decimal,
                               MaxLen = 4,
                               ToolTip = new TextToolTip("Enter the rot diameter.")
                           };
            }
        }

        /// <summary>
        /// Gets the rot diameter arg label meta data.
        /// </summary>
        /// <value>The rot diameter arg label meta data.</value>
        public ControlMetadata RotDiameterArgLabel
        {
            get
            {
                return new ControlMetadata
                           {
                               Label = "Rot:  Diameter (cm)",
                           };
            }
        }

        /// <summary>
        /// Gets the total nf meta data.
        /// </summary>
        /// <value>The total nf meta data.</value>
        public ControlMetadata TotalNf
        {
            get
            {
                // Starts from the Length metadata of the log assessment view and then overrides
                // the label, the numeric type and MaxLen, so any other Length settings carry over.
                // MaxLen 3 allows up to 999.
                return new ControlMetadata(new LogAssessmentViewMetadata().Length)
                           {
                               Label = "Defect%:",
                               NumericType = Numeric.Integral,
                               MaxLen = 3,
                           };
            }
        }
    }
}
