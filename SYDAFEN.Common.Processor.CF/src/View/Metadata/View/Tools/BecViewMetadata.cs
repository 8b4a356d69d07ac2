/*
 * Describes the observed BEC view with four controls: Phase, Subzone, Variant and Zone. None is
 * bound to class metadata. Each getter builds a new visible control whose Name and Tag are the
 * same literal, such as "BgcZone", and whose tooltip repeats its label.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
  public class BecViewMetadata : ViewMetadata
  {
    #region Constructors

    public BecViewMetadata()
    {
      Label = Tag = "Observed BEC";
      ToolTip = new TextToolTip(Label);
    }

    #endregion

    #region Observed


    public ControlMetadata Phase
    {
      get
      {
        // Uses the parameterless constructor, so label, name, tag and visibility are all set here
        // by hand, as in the three controls after it.
        var metadata = new ControlMetadata
        {
          Label = "Phase",
          Name = "BgcPhase",
          ToolTip = new TextToolTip("Phase"),
          Tag = "BgcPhase",
          IsVisible = true
        };
        return metadata;
      }
    }
    public ControlMetadata Subzone
    {
      get
      {
        var metadata = new ControlMetadata
        {
          Label = "Subzone",
          Name = "BgcSubzone",
          ToolTip = new TextToolTip("Subzone"),
          Tag = "BgcSubzone",
          IsVisible = true
        };
        return metadata;
      }
    }
    public ControlMetadata Variant
    {
      get
      {
        var metadata = new ControlMetadata
        {
          Label = "Variant",
          Name = "BgcVariant",
          ToolTip = new TextToolTip("Variant"),
          Tag = "BgcVariant",
          IsVisible = true
        };
        return metadata;
      }
    }
    public ControlMetadata Zone
    {
      get
      {
        var metadata = new ControlMetadata
        {
          Label = "Zone",
          Name = "BgcZone",
          ToolTip = new TextToolTip("Zone"),
          Tag = "BgcZone",
          IsVisible = true
        };
        return metadata;
      }
    }

    #endregion
  }
}
