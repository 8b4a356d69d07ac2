/*
 * Gives the tree-damage view its label and tool-tip, and builds metadata for the damage agent,
 * height, sequence number and severity rating controls. Each control's metadata is created anew on
 * every read.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail
{
  using SYDAFEN.Common.Domain.Metadata.TreeDetail;
  using SYDAFEN.Common.Processor.View.Metadata.Core;

  public class TreeDamageViewMetadata : Core.ClassViewMetadata<TreeDamageMetadata>
  {
    public TreeDamageViewMetadata()
    {
      // The label also serves as the tool-tip text.
      Label = "Tree Damage";
      ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip(Label);
    }

    public ControlMetadata DamageAgent
    { 
      get 
      {
        // Built from a fresh TreeDamageMetadata rather than the shared ClassMetadata instance.
        ControlMetadata metadata = new ControlMetadata(new TreeDamageMetadata().DamageAgent) { Label = "Dmg" };
        return metadata;
      }
    }

    public ControlMetadata Height
    {
      get
      {
        var metadata = new ControlMetadata(ClassMetadata.Height) { MaxLen = 5, ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Enter the height.") };
        return metadata;
      }
    } 

    public ControlMetadata SequenceNumber
    {
      get
      {
        // No label is given, so Label comes from the source metadata or falls back to Name.
        var metadata = new ControlMetadata(ClassMetadata.SequenceNumber) { ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Enter the sequence number.") };
        return metadata;
      }
    }

    public ControlMetadata SeverityRatingValue
    {
      get
      {
        var metadata = new ControlMetadata(ClassMetadata.SeverityRatingValue) { Label = "Sev", ToolTip = new SYDAFEN.Common.Processor.View.ToolTip.TextToolTip("Enter the severity rating value.") };
        return metadata;
      }
    }
  }
}
