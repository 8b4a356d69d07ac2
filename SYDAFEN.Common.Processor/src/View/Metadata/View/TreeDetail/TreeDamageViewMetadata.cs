/*
 * Describes the controls for a tree damage record, each based on a field of ClassMetadata with a
 * label, tooltip or length limit added on top.
 */
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
    public class TreeDamageViewMetadata : ClassViewMetadata<TreeDamageMetadata>
    {
        public TreeDamageViewMetadata()
        {
            Label = "Tree Damage";
            ToolTip = new TextToolTip(Label);
        }

        /// <summary>
        /// DamageAgent takes its base field from a fresh TreeDamageMetadata instance, not from
        /// ClassMetadata as the other three controls do.
        /// </summary>
        public ControlMetadata DamageAgent => new ControlMetadata(new TreeDamageMetadata().DamageAgent) {Label = "Dmg"};

        public ControlMetadata Height => new ControlMetadata(ClassMetadata.Height)
        {
            MaxLen = 5,
            ToolTip = new TextToolTip("Enter the height.")
        };

        /// <summary>
        /// SequenceNumber sets no Label of its own and only adds a tooltip.
        /// </summary>
        public ControlMetadata SequenceNumber => new ControlMetadata(ClassMetadata.SequenceNumber)
        {
            ToolTip = new TextToolTip("Enter the sequence number.")
        };

        public ControlMetadata SeverityRatingValue => new ControlMetadata(ClassMetadata.SeverityRatingValue)
        {
            Label = "Sev",
            ToolTip = new TextToolTip("Enter the severity rating value.")
        };
    }
}
