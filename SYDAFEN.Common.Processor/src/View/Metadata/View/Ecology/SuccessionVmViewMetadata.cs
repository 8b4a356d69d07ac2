/*
 * Defines the controls of the succession view: buttons, labels, text boxes and other controls,
 * each built from the matching entry of the plot measurement class metadata created in the base
 * constructor. The constructor sets the view's label, tag, tooltip and save and error messages.
 * Every member is expression-bodied, so each read returns a new metadata object, and settings
 * changed on one instance are lost on the next read.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
  using System.Drawing;
  using Core;
  using Domain.Metadata.Site;
  using ToolTip;
  using Utility.Strings;

  public class SuccessionVmViewMetadata : ClassViewMetadata<PlotMeasurementMetadata>
  {
    public SuccessionVmViewMetadata()
    {
      ErrorMsg = "Unable to save the Succession data.";
      Label = "Succession";
      // Reads Label back through its getter, so Tag gets "Succession".
      Tag = Label;
      ToolTip = new TextToolTip(Label);
      SaveMsg = "Saving Succession ...";
    }

    /// <summary>
    /// Each button starts from its class metadata entry and takes the button defaults (button back
    /// color, centered, editable) before the initializer sets its label and tooltip.
    /// </summary>
    public ButtonMetadata BtnCanopyGaps => new ButtonMetadata(ClassMetadata.CanopyGaps) { Label = "Canopy gap due to tree mortality".AppendColon(), ToolTip = new TextToolTip("Select Canopy gap due to tree mortality") };

    public ButtonMetadata BtnOldGrowthForest => new ButtonMetadata(ClassMetadata.OldGrowthForest) { Label = "Old Growth Forest".AppendColon(), ToolTip = new TextToolTip("Select Old Growth Forest") };

    public ButtonMetadata BtnSnags => new ButtonMetadata(ClassMetadata.Snags) { Label = "Snags (> 25cm DBH)".AppendColon(), ToolTip = new TextToolTip("Select Snags (> 25cm DBH)") };

    public ButtonMetadata BtnSnagsCoarseWoodyDebrisRating => new ButtonMetadata(ClassMetadata.SnagsCoarseWoodyDebrisRating) { Label = "Snags/CWD - all stanges/sizes".AppendColon(), ToolTip = new TextToolTip("Select Snags/CWD - all stanges/sizes") };

    public ButtonMetadata BtnSuccessionalStability => new ButtonMetadata(ClassMetadata.SuccessionalStability) { Label = "Successional Stability".AppendColon(), ToolTip = new TextToolTip("Select Successional Stability") };

    public ButtonMetadata BtnTreeAge => new ButtonMetadata(ClassMetadata.TreeAge) { Label = "Tree age for species, site series".AppendColon(), ToolTip = new TextToolTip("Select Tree age for species, site series") };

    public ButtonMetadata BtnTreeHarvesting => new ButtonMetadata(ClassMetadata.TreeHarvesting) { Label = "Tree Harvesting".AppendColon(), ToolTip = new TextToolTip("Select Tree Harvesting") };

    public ButtonMetadata BtnTreeSize => new ButtonMetadata(ClassMetadata.TreeSize) { Label = "Tree size for species, site series".AppendColon(), ToolTip = new TextToolTip("Select Tree size for species, site series") };

    public ButtonMetadata BtnVerticalStructure => new ButtonMetadata(ClassMetadata.VerticalStructure) { Label = "Vertical Structure".AppendColon(), ToolTip = new TextToolTip("Select Vertical Structure") };

    /// <summary>
    /// These four set only a short label and keep whatever tooltip and other settings the
    /// constructor leaves.
    /// </summary>
    public ControlMetadata CbFactors1 => new ControlMetadata(ClassMetadata.SuccessionInterpretationDisturbance1) { Label = "FI 1" };

    public ControlMetadata CbFactors2 => new ControlMetadata(ClassMetadata.SuccessionInterpretationDisturbance2) { Label = "FI 2" };

    public ControlMetadata CbFactors3 => new ControlMetadata(ClassMetadata.SuccessionInterpretationDisturbance3) { Label = "FI 3" };

    public ControlMetadata CbFactors4 => new ControlMetadata(ClassMetadata.SuccessionInterpretationDisturbance4) { Label = "FI 4" };

    public ControlMetadata CbStructuralStages => new ControlMetadata(ClassMetadata.StructuralStages) { Label = "Structural Stages".AppendColon(), ToolTip = new TextToolTip("Select Structural Stages") };

    /// <summary>
    /// Label-only entries use the default constructor: enabled with theme colors.
    /// </summary>
    public ControlMetadata LblCurrent => new ControlMetadata { Label = "Current" };

    public ControlMetadata LblFactorsInfluencing => new ControlMetadata { Label = "Factors Influencing Vegetation Establishment" };

    /// <summary>
    /// Each read creates a new 7-point underlined Tahoma font.
    /// </summary>
    public ControlMetadata LblOldTreeCounts => new ControlMetadata { Label = "Old Tree Counts", Font = new Font("Tahoma", 7, FontStyle.Underline) };

    public ControlMetadata LblPrevious => new ControlMetadata { Label = "Previous" };

    public ControlMetadata LblToggleStatus => new ControlMetadata { Label = "F10 - Toggle Label" };

    public ControlMetadata LblTreeSppSuccession => new ControlMetadata { Label = "Tree SPP Succession" };

    public ControlMetadata TbComments => new ControlMetadata(ClassMetadata.Comments) { Label = "Comments".AppendColon(), ToolTip = new TextToolTip("Enter Comments"), Multiline = true };

    /// <summary>
    /// Initializer assignments run in order after the constructor. ToolTip is set first, so the
    /// LookupSource setter keeps this text tooltip instead of making a code tooltip. That setter
    /// also recomputes the tool flag, which is true only if the control is enabled and not
    /// read-only, so the earlier HasTool = true is overwritten.
    /// </summary>
    public ControlMetadata TbCurrentSpp1 => new ControlMetadata(ClassMetadata.CurrentSpp1) { Label = "Spp 1", ToolTip = new TextToolTip("Enter Current Spp 1"), HasTool = true, LookupSource = "TreeSpecies" };

    public ControlMetadata TbCurrentSpp2 => new ControlMetadata(ClassMetadata.CurrentSpp2) { Label = "Spp 2", ToolTip = new TextToolTip("Enter Current Spp 2"), HasTool = true, LookupSource = "TreeSpecies" };

    /// <summary>
    /// "D" is the .NET integral decimal format string, suited to these whole counts.
    /// </summary>
    public ControlMetadata TbOldTreeDead => new ControlMetadata(ClassMetadata.OldTreeDead) { Label = "Dead", ToolTip = new TextToolTip("Enter Old Trees Dead Count"), Format = "D" };

    public ControlMetadata TbOldTreeFallen => new ControlMetadata(ClassMetadata.OldTreeFallen) { Label = "Fallen", ToolTip = new TextToolTip("Enter Old Trees Fallen Count"), Format = "D" };

    public ControlMetadata TbOldTreeLive => new ControlMetadata(ClassMetadata.OldTreeLive) { Label = "Live", ToolTip = new TextToolTip("Enter Old Trees Live Count"), Format = "D" };

    public ControlMetadata TbOldTreeStumps => new ControlMetadata(ClassMetadata.OldTreeStumps) { Label = "Stumps", ToolTip = new TextToolTip("Enter Old Trees Stumps"), Format = "D" };

    public ControlMetadata TbPercentLivingOldTrees => new ControlMetadata(ClassMetadata.PercentLivingOldTrees) { Label = "% Old Live Trees".AppendColon(), ToolTip = new TextToolTip("Enter % Old Live Trees"), Format = "D" };

    /// <summary>
    /// Same ordering as the current species boxes: the lookup setter decides the final tool flag.
    /// </summary>
    public ControlMetadata TbPreviousSpp1 => new ControlMetadata(ClassMetadata.PreviousSpp1) { Label = "Spp 1", ToolTip = new TextToolTip("Enter Previous Spp 1"), HasTool = true, LookupSource = "TreeSpecies" };

    public ControlMetadata TbPreviousSpp2 => new ControlMetadata(ClassMetadata.PreviousSpp2) { Label = "Spp 2", ToolTip = new TextToolTip("Enter Previous Spp 2"), HasTool = true, LookupSource = "TreeSpecies" };
  }
}
