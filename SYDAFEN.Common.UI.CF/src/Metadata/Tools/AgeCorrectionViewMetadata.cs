/*
 * Describes the Age Correction dialog's fields for the view layer. The constructor sets the
 * dialog's label, tag, name and tooltip. Each property getter then returns a newly built metadata
 * object for one control. Because every read constructs a new instance, no state is shared between
 * reads. It also means the boring age label and tooltip reflect the site purpose at the moment the
 * property is read.
 */
using System;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.UI.Metadata.Tools
{
	[ViewMetadata(typeof(AgeCorrectionDlg), "Age Correction")]
	public class AgeCorrectionViewMetadata : ViewMetadata
	{
        public AgeCorrectionViewMetadata()
		{
		    // Label is set first because Tag and the tooltip below both copy its value.
		    Label = "Age Correction Calculator";
            Tag = Label;
			Name = "AgeCorrectionDlg";
			ToolTip = new Processor.View.ToolTip.TextToolTip(Label);
		}

	    public ControlMetadata AgeCorrection
		{
			get
			{
				// A new instance is built on every read, so a caller's edits to the returned
				// object do not carry over to later reads.
				var metadata = new ControlMetadata()
				{
				    NumericType = Numeric.IntegerBounded,
				    Property = "",
					Label = "Correction" ,
					MaxLen = 2 ,
					ToolTip = new Processor.View.ToolTip.TextToolTip("Enter or Calculate the Age Correction.")
				};

				return metadata;
			}
		}

	    public ControlMetadata BoringAge
		{
			get
			{
				// The label and tooltip run the same site purpose test: field-age wording is used
				// when it holds and boring-height wording otherwise.
				var metadata = new ControlMetadata()
				{
                    NumericType = Numeric.IntegerBounded , 
					Property = 	"BoringAge" ,
					Label = Domain.Enum.EnumExtension.IsPsp(_DataGlobal.SitePurpose) ? "Field Age" : "Bore Ht.Age",
					MaxLen = 4 ,
					ToolTip = new Processor.View.ToolTip.TextToolTip(Domain.Enum.EnumExtension.IsPsp(_DataGlobal.SitePurpose) ? "Enter the field age.": "Enter the boring height age."),
					ReadOnly = true
				};

				return metadata;
			}
		}

	    public ControlMetadata Location
		{
			get
			{
				var metadata = new ControlMetadata()
				{
					Label = "Location"
				};

				return metadata;
			}
		}

	    public ButtonMetadata SiCalcLocationCode
		{
			get
			{
				var metadata = new ButtonMetadata()
				{
					Property = 	"SiCalcLocationCode" ,
					IsToggle = true,
					UseDoesNotApplyForNull = true ,
					UseCodeDescriptionForDisplay = true ,
					Label = "Location:",
					ToolTip = new Processor.View.ToolTip.TextToolTip("Select the  Location for Age Correction Calculations.")
				};

				return metadata;
			}
		}

	    /// <summary>
	    /// Virtual, so a subclass can replace the species control's metadata.
	    /// </summary>
	    public virtual ControlMetadata Species
		{
			get
			{
				var metadata = new ControlMetadata()
				{
					Property = 	"Species" ,
					Label = "Species" ,
					ReadOnly = true
				};

				return metadata;
			}
		}

	    public ControlMetadata TotalHeight
		{
			get
			{
				var metadata = new ControlMetadata()
				{
					NumericType = Numeric.Integer ,
					Property = 	"TotalHeight" ,
					Format = "F1" ,
					HasTool = true ,
					Label = "Len" ,
					MaxLen = 4 ,
					Section = 5 ,
					ToolTip = new Processor.View.ToolTip.TextToolTip("Enter the total height of the tree."),
					ReadOnly = true
				};

				return metadata;
			}
		}
	}
}
