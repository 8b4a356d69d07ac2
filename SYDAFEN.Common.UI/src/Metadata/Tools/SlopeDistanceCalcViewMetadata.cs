/*
 * Describes the controls of the slope distance calculator. Each getter builds a new
 * ControlMetadata, and several derive from another by reading it and overriding fields.
 * HorizontalDistance derives from SlopeDistance, HorizontalDistanceSlopePercent from
 * SlopeDistanceSlopePercent, and SlopeDistanceHorizontalDistance from
 * HorizontalDistanceSlopeDistance. Because each read makes a new object, those overrides never
 * leak back into the source property.
 */
namespace SYDAFEN.Common.UI.Metadata.Tools
{
    using Processor.View.Metadata.Core;
    using Processor.View.ToolTip;
    using Utility.Numerics;
    using Domain.Metadata.Core;
    using Dialogs.Tool;

    [ViewMetadata( typeof( SlopeDistanceCalcDlg ), "Slope Distance" )]
    public class SlopeDistanceCalcViewMetadata : ViewMetadata
    {
        #region Constructors

        public SlopeDistanceCalcViewMetadata()
        {
            Label = "Slope Distance Calculator";
            Tag = Label;
            Name = "SlopeDistanceDlg";
            ToolTip = new TextToolTip( Label );
        }

        #endregion Constructors

        #region Property Metadata

        public ControlMetadata HorizontalDistance
        {
            get
            {
                // Takes SlopeDistance's F2 format, MaxLen 5 and positive floating-point type, and
                // changes only the data member.
                var metadata = SlopeDistance;
                metadata.Property = "HorizontalDistance";
                return metadata;
            }
        }

        /// <summary>
        /// The prefixes open a parenthesis in their caption that OutputFieldSuffix closes.
        /// </summary>
        public ControlMetadata HorizontalDistancePrefix
        {
            get
            {
                return new ControlMetadata
                       {
                           Label = "Horiz Dist. ("
                       };
            }
        }

        public ControlMetadata HorizontalDistanceSlopeDistance
        {
            get
            {
                // F2 gives two decimals: on a MetadataLabel, bound text 7 shows as 7.00 and 12.5
                // as 12.50, five characters, matching MaxLen 5.
                return new ControlMetadata
                       {
                           Format = "F2",
                           Label = "Slope Distance",
                           MaxLen = 5,
                           NumericType = Numeric.PosFloatingPoint,
                           Property = "HorizontalDistanceSlopeDistance",
                           ToolTip = new TextToolTip( "Enter the slope distance." )
                       };
            }
        }

        public ControlMetadata HorizontalDistanceSlopePercent
        {
            get
            {
                // Keeps the integral type, MaxLen 4, Slope % caption and tool tip of
                // SlopeDistanceSlopePercent and changes only Property.
                var metadata = SlopeDistanceSlopePercent;
                metadata.Property = "HorizontalDistanceSlopePercent";
                return metadata;
            }
        }

        public ControlMetadata OutputFieldSuffix
        {
            get
            {
                return new ControlMetadata
                       {
                           Label = ") from"
                       };
            }
        }

        public ControlMetadata SlopeDistance
        {
            get
            {
                return new ControlMetadata
                       {
                           Format = "F2",
                           MaxLen = 5,
                           NumericType = Numeric.PosFloatingPoint,
                           Property = "SlopeDistance"
                       };
            }
        }

        public ControlMetadata SlopeDistanceHorizontalDistance
        {
            get
            {
                // Starts from the slope-distance input and swaps its caption, data member and tool
                // tip, keeping F2, MaxLen 5 and the positive floating-point type.
                var metadata = HorizontalDistanceSlopeDistance;
                metadata.Label = "Horizontal Distance";
                metadata.Property = "SlopeDistanceHorizontalDistance";
                metadata.ToolTip = new TextToolTip( "Enter the horizontal distance." );
                return metadata;
            }
        }

        public ControlMetadata SlopeDistancePrefix
        {
            get
            {
                return new ControlMetadata
                       {
                           Label = "Slope Dist. ("
                       };
            }
        }

        public ControlMetadata SlopeDistanceSlopePercent
        {
            get
            {
                // No Format is set, so MetadataLabel.ShowFormattedString leaves this value's text
                // unformatted even though the type is integral.
                return new ControlMetadata
                       {
                           NumericType = Numeric.Integral,
                           MaxLen = 4,
                           Label = "Slope %",
                           Property = "SlopeDistanceSlopePercent",
                           ToolTip = new TextToolTip( "Enter the Slope %." )
                       };
            }
        }

        #endregion Property Metadata
    }
}
