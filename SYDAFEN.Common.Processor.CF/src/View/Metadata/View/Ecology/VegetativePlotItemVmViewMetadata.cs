/*
 * Describes how each field of a vegetative plot item is shown in the Windows Forms view. Each
 * property builds a fresh ControlMetadata from the matching class metadata entry and adds display
 * settings. All seven percentage fields are right-aligned, the two height fields use one-decimal
 * formatting, and the sequence number is read-only. Most properties are virtual so a derived
 * metadata class can change a control's settings, but SequenceNumber and Species are not virtual.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.Ecology;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class VegetativePlotItemVmViewMetadata : ClassViewMetadata<VegetativePlotItemVmMetadata>
    {
        /// <summary>
        /// A new object is built on every read, so changes made to a returned instance are not seen
        /// by later reads.
        /// </summary>
        public virtual ControlMetadata HerbsPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.HerbsPercentage)
                {
                    Alignment = HorizontalAlignment.Right,
                    ToolTip = new TextToolTip("Enter herbs percentage.")
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata LowShrubsHeight
        {
            get
            {
                // F1 is the standard one-decimal numeric format, so a value of 3.14 is shown as
                // 3.1.
                var controlMetadata = new ControlMetadata(ClassMetadata.LowShrubsHeight)
                {
                    ToolTip = new TextToolTip("Enter low shrubs height."),
                    Format = "F1"
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata LowShrubsPercentage
        {
            get
            {
                // This follows the same pattern as the other percentage fields: right alignment
                // plus a tooltip, with no format set.
                var controlMetadata = new ControlMetadata(ClassMetadata.LowShrubsPercentage)
                {
                    Alignment = HorizontalAlignment.Right,
                    ToolTip = new TextToolTip("Enter low shrubs percentage.")
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata RockPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.RockPercentage)
                {
                    Alignment = HorizontalAlignment.Right,                                        
                    ToolTip = new TextToolTip("Enter a rock percentage.")
                };
                return controlMetadata;
            }
        }

        public ControlMetadata SequenceNumber
        {
            get
            {
                // The "#" label keeps the column narrow, and ReadOnly stops the user from editing
                // the number.
                var controlMetadata = new ControlMetadata(ClassMetadata.SequenceNumber)
                {
                    Label = "#",
                    ReadOnly = true,
                    ToolTip = new TextToolTip("The sequence number.")
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata SoilPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.SoilPercentage)
                {
                    Alignment = HorizontalAlignment.Right,
                    ToolTip = new TextToolTip("Enter a soil percentage.")
                };
                return controlMetadata;
            }
        }

        public ControlMetadata Species
        {
            get
            {
                // Only a tooltip is set, so alignment and format stay at whatever ControlMetadata
                // supplies by default.
                var controlMetadata = new ControlMetadata(ClassMetadata.Species)
                {
                    ToolTip = new TextToolTip("Enter species.")
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata TallShrubsHeight
        {
            get
            {
                // This uses the same one-decimal format as LowShrubsHeight, and unlike the
                // percentage fields it sets no alignment.
                var controlMetadata = new ControlMetadata(ClassMetadata.TallShrubsHeight)
                {
                    ToolTip = new TextToolTip("Enter tall shrubs height."),
                    Format = "F1"
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata TallShrubsPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.TallShrubsPercentage)
                {
                    Alignment = HorizontalAlignment.Right,
                    ToolTip = new TextToolTip("Enter tall shrubs percentage.")
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata TreePercentage
        {
            get
            {
                // The rock, soil, tree and wood tooltips share the "Enter a ... percentage"
                // wording.
                var controlMetadata = new ControlMetadata(ClassMetadata.TreePercentage)
                {
                    Alignment = HorizontalAlignment.Right,                                        
                    ToolTip = new TextToolTip("Enter a tree percentage.")
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata WoodPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.WoodPercentage)
                {
                    Alignment = HorizontalAlignment.Right,                                        
                    ToolTip = new TextToolTip("Enter a wood percentage.")
                };
                return controlMetadata;
            }
        }
    }
}
