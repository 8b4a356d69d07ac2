/*
 * Defines metadata for the grid number dialog: a caption, empty save and error messages, two
 * unbound label controls, and one entry box tied to the grid value field of the view model
 * metadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.Tool;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
  public class SetGridNumberVmViewMetadata : ClassViewMetadata<SetGridNumberVmMetadata>
  {
    #region Constructors (1) 

    /// <summary>
    /// Protected, so only derived classes construct it. Label must come before Tag and the tooltip,
    /// which copy it.
    /// </summary>
    protected SetGridNumberVmViewMetadata()
    {
      ErrorMsg = string.Empty;
      Label = "Set Grid#";
      Tag = Label;
      ToolTip = new TextToolTip(Label);
      SaveMsg = string.Empty;
    }

    #endregion Constructors 

    #region Properties (3) 

    /// <summary>
    /// The instruction label and the grid label are not tied to any field; they set only a caption
    /// and MaxLen 10.
    /// </summary>
    public ControlMetadata LblEscape
    {
      get
      {
        return new ControlMetadata
               {
                 Label = "Press ESC key to Exit, ENTER to set Grid#.",
                 MaxLen = 10,
               };
      }
    }

    public ControlMetadata LblGrid
    {
      get
      {
        return new ControlMetadata
               {
                 Label = "Grid#:",
                 MaxLen = 10,
               };
      }
    }

    public ControlMetadata TbGridValue
    {
      get
      {
        // The only bound control; it uses Format "D" and adds a tooltip to the caption.
        return new ControlMetadata(ClassMetadata.TbGridValue)
               {
                 Label = "Grid#",
                 ToolTip = new TextToolTip("Enter Grid#"),
                 Format = "D",
               };
      }
    }

    #endregion Properties 
  }
}
