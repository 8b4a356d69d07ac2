namespace SYDAFEN.Common.UI.Metadata.Tools
{
    using Processor.View.Metadata.Core;
    using Processor.View.ToolTip;
    using Utility.Numerics;
    using Dialogs.Tool;

    /// <summary>
    /// Registers this metadata for the remaining bark calculator; each property returns a new
    /// metadata object on every read.
    /// </summary>
    [ViewMetadata(typeof(RemainingBarkCalcDlg), "Remaining Bark")]
    public class RemainingBarkCalcViewMetadata : ViewMetadata
    {
        public RemainingBarkCalcViewMetadata()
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

        public ControlMetadata ExposedBark => new ControlMetadata
        {
            Label = "Exposed Bark",
            MaxLen = 5,
            NumericType = Numeric.PosFloatingPoint,
            ToolTip = new TextToolTip("Enter the total exposed bark, in the units of the diameter.")
        };

        public ControlMetadata RemainingBarkPercent => new ControlMetadata
        {
            Label = "Remaining Bark %"
        };
    }
}
