/*
 * Describes the borderline tree calculator screen: a button, six captions and six entry boxes,
 * each built new on every read. The class derives from ViewMetadata rather than ClassViewMetadata,
 * so the boxes name their bound member with a Property string instead of a ClassMetadata member.
 * The captions spell out critical distance as DBH times PRF, but this class holds only layout and
 * performs no calculation.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    public class InOutCalcViewMetadata : ViewMetadata
    {
        public InOutCalcViewMetadata()
        {
            Label = "Borderline Tree Calculator";
            Tag = Label;
            this.ToolTip = new TextToolTip(Label);
        }

        public ButtonMetadata BtnCenterFace
        {
            get
            {
                // CanUndo is false on this button only; its label names the F2 key.
                var result = new ButtonMetadata
                             {
                                 CanUndo = false,
                                 Label = "Center F2",
                                 ToolTip = new TextToolTip("Click to toggle centre face")
                             };
                return result;
            }
        }

        public ControlMetadata LblCriticalDist
        {
            get
            {
                var result = new ControlMetadata
                             {
                                 Label = "Critical Distance = DBH x PRF ="
                             };
                return result;
            }
        }

        public ControlMetadata LblDbh
        {
            get
            {
                var result = new ControlMetadata
                             {
                                 Label = "DBH"
                             };
                return result;
            }
        }

        public ControlMetadata LblHorizontalDist
        {
            get
            {
                // Unlike the other captions, this one and LblTreeIsOut carry an action tooltip
                // with a loading message and a null first argument.
                var result = new ControlMetadata
                             {
                                 Format = "F2",
                                 Label = "Horiz. Dist.",
                                 ToolTip = new ActionToolTip(null, "Loading IPC Plot....")
                             };
                return result;
            }
        }

        public ControlMetadata LblPrf
        {
            get
            {
                var result = new ControlMetadata
                             {
                                 Label = "PRF"
                             };
                return result;
            }
        }

        public ControlMetadata LblSlopeDist
        {
            get
            {
                // One caption covers both the slope percent and slope distance boxes, with spaces
                // between the two words.
                var result = new ControlMetadata
                             {
                                 Label = "Slope%        Dist."
                             };
                return result;
            }
        }

        public ControlMetadata LblTreeIsOut
        {
            get
            {
                var result = new ControlMetadata
                             {
                                 Label = "IN/OUT",
                                 ToolTip = new ActionToolTip(null, "Loading navigation data...")
                             };
                return result;
            }
        }

        public ControlMetadata TbCriticalDist
        {
            get
            {
                // Read only, so the user cannot type the critical distance; F2 with MaxLen 5 fits
                // a value such as 12.34.
                return new ControlMetadata
                       {
                           Format = "F2",
                           MaxLen = 5,
                           NumericType = Numeric.Real,
                           Property = "CriticalDistance",
                           ReadOnly = true
                       };
            }
        }

        public ControlMetadata TbDbh
        {
            get
            {
                // The Property string names the bound member and is not checked by the compiler,
                // so renaming that member must be matched here; the same holds for every box.
                return new ControlMetadata
                       {
                           Format = "F1",
                           MaxLen = 5,
                           NumericType = Numeric.Real,
                           Property = "Diameter",
                           ToolTip = new TextToolTip("Enter the diameter")
                       };
            }
        }

        public ControlMetadata TbHorizontalDist
        {
            get
            {
                // Read only like TbCriticalDist, and its tooltip marks the value as calculated.
                return new ControlMetadata
                       {
                           Format = "F2",
                           MaxLen = 5,
                           NumericType = Numeric.Real,
                           Property = "HorizontalDistance",
                           ReadOnly = true,
                           ToolTip = new TextToolTip("Calculated horizontal distance")
                       };
            }
        }

        public ControlMetadata TbPrf
        {
            get
            {
                // F4 with MaxLen 6 fits four decimals after one digit, e.g. 0.1234 or 1.2345.
                return new ControlMetadata
                       {
                           Format = "F4",
                           MaxLen = 6,
                           NumericType = Numeric.Real,
                           Property = "Prf",
                           ToolTip = new TextToolTip("Enter the percent")
                       };
            }
        }

        public ControlMetadata TbSlopeDist
        {
            get
            {
                // F2 with MaxLen 5 fits a distance such as 25.40.
                return new ControlMetadata
                {
                    Format = "F2",
                    MaxLen = 5,
                    NumericType = Numeric.Real,
                    Property = "SlopeDistance",
                    ToolTip = new TextToolTip("Enter the distance")
                };
            }
        }

        public ControlMetadata TbSlopePct
        {
            get
            {
                // An integer box with MaxLen 3 and no Format, taking a slope percent such as 45 or
                // 100.
                return new ControlMetadata
                {
                    MaxLen = 3,
                    NumericType = Numeric.Integer,
                    Property = "Slope",
                    ToolTip = new TextToolTip("Enter the Slope %")
                };
            }
        }
    }
}
