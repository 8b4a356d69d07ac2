/*
 * Describes the input cell for each member of a single vegetative plot row: the sequence number,
 * species, the percentage covers and the two shrub heights. Each getter builds a new
 * ControlMetadata from the matching member of the inherited ClassMetadata and sets a tooltip.
 * Percentages are right-aligned, and heights use a one-decimal format. HamTasViewMetadata turns
 * these descriptions into grid columns and sets the widths and headers there.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.Ecology;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    /// <summary>
    /// No constructor is declared, so unlike the summary metadata, no caption or save and error
    /// messages are set here. Grids that use this class supply their own headers.
    /// </summary>
    public class VegetativePlotItemVmViewMetadata : ClassViewMetadata<VegetativePlotItemVmMetadata>
    {
        /// <summary>
        /// Right alignment lines the percentage digits up in a column.
        /// </summary>
        public virtual ControlMetadata HerbsPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.HerbsPercentage)
                {
                    Alignment = HorizontalAlignment.Right,
                    ToolTip = new TextToolTip("Enter herbs percentage.")
                };

                return txtMetadata;
            }
        }

        /// <summary>
        /// "F1" is the standard fixed-point format with one decimal place, so 3 displays as "3.0"
        /// and 1.26 as "1.3". Alignment is not set here, but the tree/shrub grid sets it to Right
        /// for this column.
        /// </summary>
        public virtual ControlMetadata LowShrubsHeight
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.LowShrubsHeight)
                {
                    ToolTip = new TextToolTip("Enter low shrubs height."),
                    Format = "F1"
                };

                return txtMetadata;
            }
        }

        public virtual ControlMetadata LowShrubsPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.LowShrubsPercentage)
                {
                    Alignment = HorizontalAlignment.Right,
                    ToolTip = new TextToolTip("Enter low shrubs percentage.")
                };

                return txtMetadata;
            }
        }

        public virtual ControlMetadata RockPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.RockPercentage)
                {
                    Alignment = HorizontalAlignment.Right,
                    ToolTip = new TextToolTip("Enter a rock percentage.")
                };

                return txtMetadata;
            }
        }

        /// <summary>
        /// Not virtual, unlike most members here. The value is read-only and labelled "#", and both
        /// grids still set their own "#" header and frozen width.
        /// </summary>
        public ControlMetadata SequenceNumber
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.SequenceNumber)
                {
                    Label = "#",
                    ReadOnly = true,
                    ToolTip = new TextToolTip("The sequence number.")
                };

                return txtMetadata;
            }
        }

        public virtual ControlMetadata SoilPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.SoilPercentage)
                {
                    Alignment = HorizontalAlignment.Right,
                    ToolTip = new TextToolTip("Enter a soil percentage.")
                };

                return txtMetadata;
            }
        }

        /// <summary>
        /// Not virtual. Each grid sets a different LookupSource on the column built from this, so
        /// the available species depend on which grid shows it.
        /// </summary>
        public ControlMetadata Species
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.Species)
                {
                    ToolTip = new TextToolTip("Enter species.")
                };

                return txtMetadata;
            }
        }

        /// <summary>
        /// Uses the same one-decimal "F1" format as LowShrubsHeight, so tall and low shrub heights
        /// display alike.
        /// </summary>
        public virtual ControlMetadata TallShrubsHeight
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.TallShrubsHeight)
                {
                    ToolTip = new TextToolTip("Enter tall shrubs height."),
                    Format = "F1"
                };

                return txtMetadata;
            }
        }

        public virtual ControlMetadata TallShrubsPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.TallShrubsPercentage)
                {
                    Alignment = HorizontalAlignment.Right,
                    ToolTip = new TextToolTip("Enter tall shrubs percentage.")
                };

                return txtMetadata;
            }
        }

        public virtual ControlMetadata TreePercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.TreePercentage)
                {
                    Alignment = HorizontalAlignment.Right,
                    ToolTip = new TextToolTip("Enter a tree percentage.")
                };

                return txtMetadata;
            }
        }

        /// <summary>
        /// Right-aligned like the other percentage members.
        /// </summary>
        public virtual ControlMetadata WoodPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.WoodPercentage)
                {
                    Alignment = HorizontalAlignment.Right,
                    ToolTip = new TextToolTip("Enter a wood percentage.")
                };

                return txtMetadata;
            }
        }
    }
}
