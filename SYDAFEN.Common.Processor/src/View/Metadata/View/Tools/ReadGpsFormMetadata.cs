/*
 * Gives the GPS reading form its caption, tag and tooltip, and declares no controls of its own.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
  /// <summary>
  /// Summary description for ReadGpsFormMetadata.
  /// </summary>
  public class ReadGpsFormMetadata : ViewMetadata
  {
    #region Constructors (1) 

    public ReadGpsFormMetadata()
    {    
        // Tag and the tooltip are both taken from Label, so they follow whatever Label holds.
        Label = string.Empty;
        Tag = Label;
        ToolTip = new TextToolTip(Label);
    }

    #endregion Constructors 
  }
}
