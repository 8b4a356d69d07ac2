/*
 * Defines screen metadata for a single access note: captions, a reset button, and controls for
 * comments and the two odometer values, with those three controls tied to fields of the note's
 * class metadata. The list form reads the odometer controls to build its grid columns. The reset
 * button is virtual so the list form can supply its own.
 */
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
  /// <summary>
  /// Summary description for AccessNoteView.
  /// </summary>
  public class AccessNoteViewMetadata : ClassViewMetadata<AccessNoteMetadata>
  {
    #region Constructors (1) 

    /// <summary>
    /// Runs before any derived constructor, so a subclass that sets Label again must also set Tag
    /// and the tooltip again, as the list form does.
    /// </summary>
    protected AccessNoteViewMetadata()
    {
      Label = "Access Note";
      Tag = Label;
      ToolTip = new TextToolTip(Label);
    }

    #endregion Constructors 

    #region Properties (4) 

    /// <summary>
    /// Virtual and rebuilt on every read; an override replaces this object entirely rather than
    /// adjusting it.
    /// </summary>
    public virtual ButtonMetadata BtnResetToZero
    {
      get
      {
        return new ButtonMetadata
               {
                 CanUndo = false,
                 Label = "Reset to 0 F8",
                 Name = "_btnResetToZero",
                 ToolTip = new TextToolTip("Click to reset point to zero."),
               };
      }
    }

    public ControlMetadata Comments
    {
      get
      {
        return new ControlMetadata(ClassMetadata.Comments)
               {
                 Multiline = true,
                ToolTip = new TextToolTip("Enter comments for this point."),
                 Section = 10,
               };
      }
    }

    public ControlMetadata OdometerIncrement
    {
      get
      {
        return new ControlMetadata(ClassMetadata.OdometerIncrement)
               {
                 Label = "Inter.",
                 Format = "F1",
                 MaxLen = 10,
                 ToolTip = new TextToolTip("Enter the distance traveled from the prior point."),
               };
      }
    }

    /// <summary>
    /// Both odometer controls use format F1 and MaxLen 10. In the list form the cumulative reading
    /// becomes grid column 0 and the increment becomes column 1.
    /// </summary>
    public ControlMetadata OdometerReading
    {
      get
      {
        return new ControlMetadata(ClassMetadata.OdometerReading)
               {
                 Label = "Cumul.",Format = "F1",
                 MaxLen = 10,
                 ToolTip = new TextToolTip("The cumulative distance traveled since the last start (0) point."),
               };
      }
    }

    #endregion Properties 
 
  }
}
