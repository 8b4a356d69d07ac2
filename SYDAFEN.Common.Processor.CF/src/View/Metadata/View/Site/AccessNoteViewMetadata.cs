/*
 * Describes the access note view: a reset button, a comments box and two odometer distance
 * controls. Every getter returns a newly built metadata object.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
  public class AccessNoteViewMetadata : ClassViewMetadata<AccessNoteMetadata>
  {
    /// <summary>
    /// Protected, so only subclasses create this metadata.
    /// </summary>
    protected AccessNoteViewMetadata()
    {
      Label=Tag = "Access Note";
      
      ToolTip=new TextToolTip(Label);
    }

    #region Buttons

    /// <summary>
    /// Virtual so a subclass can replace the button. CanUndo is false for the reset.
    /// </summary>
    public virtual ButtonMetadata BtnResetToZero
    {
      get
      {
        return new ButtonMetadata
        {
          CanUndo=false,
          Label = "Reset to 0 F8",
          Name = "_btnResetToZero",
          ToolTip = new TextToolTip("Click to reset point to zero.")
        };
      }
    }
    #endregion

    #region Data Controls

    public ControlMetadata Comments
    {
      get
      {
        return new ControlMetadata(ClassMetadata.Comments)
        {
          Multiline = true,
          ToolTip = new TextToolTip("Enter comments for this point."),
          Section = 10
        };
      }
    }

    public ControlMetadata OdometerIncrement
    {
      get
      {
        // Both odometer controls use format F1, one decimal place, so 12.345 shows as 12.3. Input
        // is limited to 10 characters.
        return new ControlMetadata(ClassMetadata.OdometerIncrement)
        {
          Format = "F1",
          Label = "Inter.",
          MaxLen = 10,
          ToolTip = new TextToolTip("Enter the distance traveled from the prior point.")
        };
      }
    }

    public ControlMetadata OdometerReading
    {
      get
      {
        return new ControlMetadata(ClassMetadata.OdometerReading)
        {
          Format = "F1", 
          Label="Cumul.",
          MaxLen = 10, 
          ToolTip = new TextToolTip( "The cumulative distance traveled since the last start (0) point.")
        };
      }
    }
    #endregion
  }
}
