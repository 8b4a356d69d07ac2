using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.BaseStation.UI.Metadata.Tool
{
    /// <summary>
    /// Metadata of the remaining bark calculator: the tree's DBH, the grid of exposed bark lengths,
    /// the remaining bark percent they give and the two buttons. Each property returns a new
    /// metadata object on every read.
    /// </summary>
    [ViewMetadata(typeof(RemainingBarkCalcDlg), "Remaining Bark")]
    public class RemainingBarkCalcDlgMetadata : ViewMetadata
    {
        public RemainingBarkCalcDlgMetadata()
        {
            Label = "Remaining Bark Calculator";
            Tag = Label;
            Name = "RemainingBarkCalcDlg";
            ToolTip = new TextToolTip(Label);
        }

        public ButtonMetadata BtnApply => new ButtonMetadata
        {
            CanUndo = false,
            Label = "Apply F4",
            ToolTip = new TextToolTip("Click to save the remaining bark % to the tree.")
        };

        public ButtonMetadata BtnCancel => new ButtonMetadata
        {
            CanUndo = false,
            Label = "Cancel - ESC",
            ToolTip = new TextToolTip("Click to close the calculator and NOT save the data.")
        };

        public ControlMetadata Diameter => new ControlMetadata
        {
            Label = "DBH",
            Format = "F1",
            MaxLen = 5,
            NumericType = Numeric.PosFloatingPoint,
            Property = "Diameter",
            ReadOnly = true
        };

        /// <summary>
        /// One column, the length (ExposedBarkLength.Value), in the units of the diameter.
        /// </summary>
        public GridMetadata ExposedBarkLengthGrid => new GridMetadata
        {
            Label = "Exposed Bark Lengths",
            Name = "Exposed Bark Length",
            Columns =
            {
                new ColumnMetadata
                {
                    Label = "Length",
                    Format = "F1",
                    MaxLen = 5,
                    NumericType = Numeric.PosFloatingPoint,
                    Property = "Value",
                    ToolTip = new TextToolTip("Enter an exposed bark length, in the units of the diameter."),
                    Width = 100
                }
            }
        };

        public ControlMetadata RemainingBarkPercent => new ControlMetadata
        {
            Label = "Remaining Bark %",
            Property = "RemainingBarkPercent",
            ReadOnly = true
        };
    }
}
