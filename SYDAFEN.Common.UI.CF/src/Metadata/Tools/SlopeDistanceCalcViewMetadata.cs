/*
 * Describes the controls of the slope distance calculator dialog as metadata objects, registered
 * against SlopeDistanceCalcDlg through the ViewMetadata attribute. Each property getter returns a
 * new ControlMetadata. Several getters start from another getter and then change the property name
 * or the labels; the source object is not shared, because each source getter builds a new one on
 * every read. The prefix and suffix items carry only label text.
 */
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.UI.Metadata.Tools
{
    [ViewMetadata(typeof(SlopeDistanceCalcDlg), "Slope Distance")]
    public class SlopeDistanceCalcViewMetadata : ViewMetadata
    {
        public SlopeDistanceCalcViewMetadata()
        {
            this.Label = "Slope Distance Calculator";
            // Tag reuses the label text, and the tool tip shows the same text.
            this.Tag = this.Label;
            this.Name = "SlopeDistanceDlg";
            this.ToolTip = new TextToolTip(Label);
        }

        /// <summary>
        /// Same float type, 'F2' format and length limit as SlopeDistance, but bound to
        /// HorizontalDistance; e.g. 3.14159 shows as 3.14.
        /// </summary>
        public ControlMetadata HorizontalDistance {
            get { 
                ControlMetadata metadata = SlopeDistance; 
                metadata.Property = "HorizontalDistance";

                return metadata;
            }
        }

        public ControlMetadata HorizontalDistancePrefix {
            get { 
                return new ControlMetadata { 
                    Label = "Horiz Dist. ("
                };
            }
        }

        public ControlMetadata HorizontalDistanceSlopeDistance
        {
            get
            {
                // Format 'F2' gives two decimal places, with a MaxLen of 5 and a float type for
                // the entered slope distance.
                return new ControlMetadata
                {
                    Format = "F2",  
                    Label = "Slope Distance", 
                    MaxLen = 5, 
                    NumericType = Numeric.Float, 
                    Property = "HorizontalDistanceSlopeDistance", 
                    ToolTip = new TextToolTip("Enter the slope distance.") 
                };
            }
        }

        public ControlMetadata HorizontalDistanceSlopePercent {
            get { 
                // Reuses the integer slope-percent definition, including its label and tool tip,
                // and only renames the property.
                ControlMetadata metadata = SlopeDistanceSlopePercent; 
                metadata.Property = "HorizontalDistanceSlopePercent"; 

                return metadata; 
            }
        }

        public ControlMetadata OutputFieldSuffix {
            get { 
                return new ControlMetadata { 
                    Label = ") from" }; }
        }

        public ControlMetadata SlopeDistance
        {
          get
          {
            return new ControlMetadata
            {
              Format = "F2",
              MaxLen = 5,
              NumericType = Numeric.Float,
              Property = "SlopeDistance"
            };
          }
        }

        public ControlMetadata SlopeDistanceHorizontalDistance
        {
            get
            {
                // Copies the slope-distance input definition and swaps the label, property and
                // tool tip, so the float format and length limit stay the same.
                ControlMetadata metadata = HorizontalDistanceSlopeDistance;
                metadata.Label = "Horizontal Distance";
                metadata.Property = "SlopeDistanceHorizontalDistance";
                metadata.ToolTip = new TextToolTip("Enter the horizontal distance.");

                return metadata;
            }
        }

        public ControlMetadata SlopeDistancePrefix {
            get { 
                return new ControlMetadata { 
                    Label = "Slope Dist. ("
                };
            }
        }

        /// <summary>
        /// Slope percent is an integer with a MaxLen of 4 and, unlike the distance fields, no
        /// Format.
        /// </summary>
        public ControlMetadata SlopeDistanceSlopePercent {
            get { 
                return new ControlMetadata { 
                    NumericType = Numeric.Int,
                    MaxLen = 4,
                    Label = "Slope %", 
                    Property = "SlopeDistanceSlopePercent", 
                    ToolTip = new TextToolTip("Enter the Slope %.") };
               }
        }
  }
}
