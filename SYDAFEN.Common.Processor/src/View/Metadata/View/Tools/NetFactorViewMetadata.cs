/*
 * Describes the net factor screen: four function-key buttons, decimal entry fields for defect
 * measurements with separate caption properties, and fields that describe the current log. Each
 * getter returns a new object per read, so changes a caller makes to one returned object are not
 * seen by the next read. Grade, Length, LogNumber and TotalNf start from property metadata of a
 * newly built LogAssessmentViewMetadata and then replace its label, so their remaining settings
 * follow that class.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.Processor.View.ToolTip;
using static SYDAFEN.Common.Utility.Numerics.Numeric;


namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
	public class NetFactorViewMetadata : ViewMetadata
	{
		public NetFactorViewMetadata()
		{
			Label = "Net Factor";
		}

		/// <summary>
		/// Each button puts its action and its function key on separate lines through "\r\n" with
		/// Multiline set, and undo is off for all four. Add starts enabled, Delete and Update start
		/// disabled, and the reset button sets no Enabled value.
		/// </summary>
		public ButtonMetadata BtnAdd
		{
			get
			{
				return new ButtonMetadata()
				{
					CanUndo = false,
					Multiline = true,
					Label = "Add" + "\r\n" + "F2",
					Enabled = true,
					ToolTip = new TextToolTip("Click to add the net factor.")
				};
			}
		}

		public ButtonMetadata BtnDelete
		{
			get
			{
				return new ButtonMetadata()
				{
					CanUndo = false,
					Label = "Del" + "\r\n" + "F4",
					Multiline = true,
					Enabled = false,
					ToolTip = new TextToolTip("Click to delte the net factor.")
				};
			}
		}

		public ButtonMetadata BtnResetToZero
		{
			get
			{
				return new ButtonMetadata()
				{
					CanUndo = false,
					Multiline = true,
					Label = "NF=0" + "\r\n" + "F5",
					ToolTip = new TextToolTip("Click to reset the net factor for the log to zero.")
				};
			}
		}

		public ButtonMetadata BtnUpdate
		{
			get
			{
				return new ButtonMetadata()
				{
					CanUndo = false,
					Multiline = true,
					Label = "Update" + "\r\n" + "F3",
					Enabled = false,
					ToolTip = new TextToolTip("Click to update the net factor.")
				};
			}
		}
		/// <summary>
		/// The measurement inputs all follow this pattern: a double shown with "F1", so 12.34
		/// displays as 12.3, with MaxLen 4. Each one's caption lives in its matching property
		/// ending in Label.
		/// </summary>
		public ControlMetadata DeductionDepthArg
		{
			get
			{
				return new ControlMetadata()
				{
					Format = "F1",
					MaxLen = 4,
					NumericType = Double,
					ToolTip = new TextToolTip("Enter the deduction depth.")
				};
			}
		}
		public ControlMetadata DeductionDepthArgLabel
		{
			get { return new ControlMetadata() { Label = "Depth (cm)" }; }
		}
		public ControlMetadata DeductionDiameterArg
		{
			get
			{
				return new ControlMetadata()
				{
					Format = "F1",
					MaxLen = 4,
					NumericType = Double,
					ToolTip = new TextToolTip("Enter the deduction diameter.")
				};
			}
		}
		public ControlMetadata DeductionDiameterArgLabel
		{
			get { return new ControlMetadata() { Label = "Diam.(cm):" }; }
		}
		public ControlMetadata DeductionLengthArg
		{
			get
			{
				return new ControlMetadata()
				{
					Format = "F1",
					MaxLen = 4,
					NumericType = Double,
					ToolTip = new TextToolTip("Enter the deduction length.")
				};
			}
		}
		public ControlMetadata DeductionLengthArgLabel
		{
			get { return new ControlMetadata() { Label = "Len.(m)" }; }
		}
		public ControlMetadata DeductionWidthArg
		{
			get
			{
				return new ControlMetadata()
				{
					Format = "F1",
					MaxLen = 4,
					NumericType = Double,
					ToolTip = new TextToolTip("Enter the deduction width.")
				};
			}
		}
		public ControlMetadata DeductionWidthArgLabel
		{
			get { return new ControlMetadata() { Label = "Width (cm):" }; }
		}
		public ControlMetadata DefectThicknessArg
		{
			get
			{
				return new ControlMetadata()
				{
					Format = "F1",
					MaxLen = 4,
					NumericType = Double,
					ToolTip = new TextToolTip("Enter the deduction thickness.")
				};
			}
		}
		public ControlMetadata DefectThicknessArgLabel
		{
			get { return new ControlMetadata() { Label = "Thick (cm):" }; }
		}
		/// <summary>
		/// Builds a whole LogAssessmentViewMetadata on each read just to take its Grade property
		/// metadata, then relabels it.
		/// </summary>
		public ControlMetadata Grade
		{
			get
			{
				LogAssessmentViewMetadata metadata = new LogAssessmentViewMetadata();
				PropertyMetadata propertyMetadata = metadata.Grade;

				return new ControlMetadata(propertyMetadata)
				{
					Label = "Grade:",
				};
			}
		}
		public ControlMetadata Length
		{
			get
			{
				LogAssessmentViewMetadata metadata = new LogAssessmentViewMetadata();
				PropertyMetadata propertyMetadata = metadata.Length;

				return new ControlMetadata(propertyMetadata)
				{
					Label = "Length:",
				};
			}
		}
		public ControlMetadata LogDiameterArg
		{
			get
			{
				return new ControlMetadata()
				{
					Format = "F1",
					MaxLen = 4,
					NumericType = Double,
					ToolTip = new TextToolTip("Enter the log diameter.")
				};
			}
		}
		public ControlMetadata LogDiameterArgLabel
		{
			get { return new ControlMetadata() { Label = "Log Diameter (cm):" }; }
		}

		/// <summary>
		/// Unlike the decimal inputs, the log length is an integer field with MaxLen 2. It starts
		/// both disabled and hidden.
		/// </summary>
		public ControlMetadata LogLengthArg
		{
			get
			{
				return new ControlMetadata()
				{
					NumericType = Integer,
					MaxLen = 2,
					Enabled = false,
					IsVisible = false,
					ToolTip = new TextToolTip("Enter the log length.")
				};
			}
		}
		public ControlMetadata LogLengthArgLabel
		{
			get { return new ControlMetadata() { Label = "Log Len.(m):" , IsVisible = true }; }
		}
		public ControlMetadata LogNumber
		{
			get
			{
				LogAssessmentViewMetadata metadata = new LogAssessmentViewMetadata();
				PropertyMetadata propertyMetadata = metadata.LogNumber;

				return new ControlMetadata(propertyMetadata)
				{
					Label = "Log:",
				};
			}
		}
		/// <summary>
		/// The percent deduction takes a whole number with MaxLen 2 and starts enabled.
		/// </summary>
		public ControlMetadata PercentDeductionArg
		{
			get
			{
				return new ControlMetadata()
				{
					NumericType = Integer,
					MaxLen = 2,
					Enabled = true,
					ToolTip = new TextToolTip("Enter the percent deduction.")
				};
			}
		}
		public ControlMetadata PercentDeductionArgLabel
		{
			get { return new ControlMetadata() { Label = "Percent (%)" }; }
		}
		public ControlMetadata RotDiameterArg
		{
			get
			{
				return new ControlMetadata()
				{
					Format = "F1",
					NumericType = Double,
					MaxLen = 4,
					ToolTip = new TextToolTip("Enter the rot diameter.")
				};
			}
		}
		public ControlMetadata RotDiameterArgLabel
		{
			get { return new ControlMetadata() { Label = "Rot:  Diameter (cm)" }; }
		}

		/// <summary>
		/// Starts from the Length property metadata of LogAssessmentViewMetadata, then switches it
		/// to an integer with MaxLen 3 under the caption "Defect%:".
		/// </summary>
		public ControlMetadata TotalNf
		{
			get 
			{
				LogAssessmentViewMetadata metadata = new LogAssessmentViewMetadata();
				PropertyMetadata propertyMetadata = metadata.Length;

				return new ControlMetadata(propertyMetadata)
				{
					Label = "Defect%:",
					NumericType = Integer,
					MaxLen = 3,
				};
			}
		}
	}
}
