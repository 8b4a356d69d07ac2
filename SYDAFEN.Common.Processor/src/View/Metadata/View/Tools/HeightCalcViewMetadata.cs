/*
 * Describes the height calculator view. The constructor sets its label, tag and tooltip. Three
 * buttons describe its actions, and eight controls describe numeric fields, each with its own
 * length limit, numeric kind and, for some, a display format.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
	public class HeightCalcViewMetadata : ViewMetadata
	{
		public HeightCalcViewMetadata()
		{
			Label = "Height Calculator";
			this.Tag = this.Label;
			this.ToolTip = new TextToolTip(this.Label);
		}
		/// <summary>
		/// All three buttons turn off CanUndo and turn on Multiline. Each label names a function
		/// key alongside its action: F4 to calculate, F2 to close without copying and F6 to copy to
		/// the tree.
		/// </summary>
		public ButtonMetadata BtnCalculate => new ButtonMetadata { CanUndo = false, Multiline = true, Label = "Calculate F4", ToolTip = new TextToolTip("Click to calculate tree height information.") };
		public ButtonMetadata BtnClose => new ButtonMetadata { CanUndo = false, Multiline = true, Label = "Close, no Copy F2", ToolTip = new TextToolTip("Click to close the calculator and NOT save the data.") };
		public ButtonMetadata BtnCopyToTree => new ButtonMetadata { CanUndo = false, Multiline = true, Label = "Copy to Tree F6", ToolTip = new TextToolTip("Click to close the calculator and SAVE the height calculations.") };
		/// <summary>
		/// NumericType splits the fields. Crown length, distance and total height are
		/// FloatingPoint, the three percents are Integral, and crown ratio and correction are
		/// PosIntegral. MaxLen is 5 for Distance and TotalHeight, 4 for CrownLength and 3 for the
		/// rest. Some labels carry a typed colon instead of using AppendColon.
		/// </summary>
		public ControlMetadata CrownLength => new ControlMetadata {  Label = "Crown Length:", Format = "F1", MaxLen = new int?(4), NumericType = Numeric.FloatingPoint };
		public ControlMetadata CrownPercent => new ControlMetadata { Label = "Crown %", MaxLen = new int?(3), NumericType = Numeric.Integral };
		public ControlMetadata CrownRatio => new ControlMetadata { Label = "Crown Ratio:", MaxLen = new int?(3), NumericType = Numeric.PosIntegral };
		public ControlMetadata Distance => new ControlMetadata { Format = "F2", Label = "Dist.", MaxLen = new int?(5), NumericType = Numeric.FloatingPoint, ToolTip = new TextToolTip("Enter the distance to the tree.") };
		public ControlMetadata HeightCorrection => new ControlMetadata { Format = "F1", Label = "Correction", MaxLen = new int?(3), NumericType = Numeric.PosIntegral, ToolTip = new TextToolTip("Enter the height at which slope percent was taken.") };
		public ControlMetadata SlopePercent => new ControlMetadata { Label = "Slope %", MaxLen = new int?(3), NumericType = Numeric.Integral, ToolTip = new TextToolTip("Enter the slope percent to the height used on the base of tree.") };
		public ControlMetadata TopPercent => new ControlMetadata { Label = "Top %", MaxLen = new int?(3), NumericType = Numeric.Integral, ToolTip = new TextToolTip("Enter the tree top slope percent.") };
		public ControlMetadata TotalHeight => new ControlMetadata { Label = "Total Ht.:", Format = "F1", MaxLen = new int?(5), NumericType = Numeric.FloatingPoint };
	}
}
