/*
 * Describes the controls of a calculator view: one input group for diameter with PRF, one for
 * slope percent with slope distance, and two read-only boxes bound to CriticalDistance and
 * HorizontalDistance that only display values. Every property is expression-bodied, so each read
 * builds a fresh metadata object, and changes made to one instance never reach the next read.
 * Bound boxes name their model property by string in Property, and numeric boxes state their
 * number kind and, except for slope percent, a standard .NET fixed-point format.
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
            // Tag and tooltip both reuse the label text, so Label must be set before them.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        public ButtonMetadata BtnCenterFace => new ButtonMetadata
        {
            CanUndo = false,
            Label = "Center F2",
            ToolTip = new TextToolTip("Click to toggle centre face")
        };

        public ControlMetadata LblCriticalDist => new ControlMetadata {Label = "Critical Distance = DBH x PRF ="};

        public ControlMetadata LblDbh => new ControlMetadata {Label = "DBH"};

        /// <summary>
        /// ActionToolTip returns only its action text, so this label's tooltip is always the
        /// loading message and the null template plays no part.
        /// </summary>
        public ControlMetadata LblHorizontalDist => new ControlMetadata {Format = "F2", Label = "Horiz. Dist.", ToolTip = new ActionToolTip(null, "Loading IPC Plot....")};

        public ControlMetadata LblPrf => new ControlMetadata {Label = "PRF"};

        public ControlMetadata LblSlopeDist => new ControlMetadata {Label = "Slope%        Dist."};

        public ControlMetadata LblTreeIsOut => new ControlMetadata {Label = "IN/OUT", ToolTip = new ActionToolTip(null, "Loading navigation data...")};

        /// <summary>
        /// F2 shows two decimals, e.g. 3.456 displays as 3.46; ReadOnly keeps the user from typing
        /// a critical distance.
        /// </summary>
        public ControlMetadata TbCriticalDist => new ControlMetadata
        {
            Format = "F2",
            MaxLen = 5,
            NumericType = Numeric.FloatingPoint,
            Property = "CriticalDistance",
            ReadOnly = true
        };

        public ControlMetadata TbDbh => new ControlMetadata
        {
            Format = "F1",
            MaxLen = 5,
            NumericType = Numeric.FloatingPoint,
            Property = "Diameter",
            ToolTip = new TextToolTip("Enter the diameter")
        };

        public ControlMetadata TbHorizontalDist => new ControlMetadata
        {
            Format = "F2",
            MaxLen = 5,
            NumericType = Numeric.FloatingPoint,
            Property = "HorizontalDistance",
            ReadOnly = true,
            ToolTip = new TextToolTip("Calculated horizontal distance")
        };

        /// <summary>
        /// F4 keeps four decimals, so 0.5 shows as 0.5000, which is six characters long, the same
        /// as the MaxLen set here.
        /// </summary>
        public ControlMetadata TbPrf => new ControlMetadata
        {
            Format = "F4",
            MaxLen = 6,
            NumericType = Numeric.FloatingPoint,
            Property = "Prf",
            ToolTip = new TextToolTip("Enter the percent")
        };

        public ControlMetadata TbSlopeDist => new ControlMetadata
        {
            Format = "F2",
            MaxLen = 5,
            NumericType = Numeric.FloatingPoint,
            Property = "SlopeDistance",
            ToolTip = new TextToolTip("Enter the distance")
        };

        /// <summary>
        /// Slope is the only integral box and the only numeric box without a Format.
        /// </summary>
        public ControlMetadata TbSlopePct => new ControlMetadata
        {
            MaxLen = 3,
            NumericType = Numeric.Integral,
            Property = "Slope",
            ToolTip = new TextToolTip("Enter the Slope %")
        };
    }
}
