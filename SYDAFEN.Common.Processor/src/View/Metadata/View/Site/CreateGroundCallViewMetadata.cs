/*
 * Defines metadata for the dialog that creates a ground call record: four action buttons, a
 * read-only project grid, an identifier entry and two call type radio buttons. Only the grid
 * column is tied to a field of the ground call project class metadata. The buttons, the identifier
 * and the radio buttons stand alone and are told apart by their Name. Each property returns a
 * newly built object on every read.
 */
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
  /// <summary>
  /// Summary description for CreateGroundCallView.
  /// </summary>
  public class CreateGroundCallViewMetadata : ClassViewMetadata<GroundCallProjectMetadata>
  {
    #region Constructors (1) 

    /// <summary>
    /// Tag and the tooltip copy Label, so Label has to be set before them.
    /// </summary>
    protected CreateGroundCallViewMetadata()
    {
      Label = "Create Ground Call Record";
      Tag = Label;
      ToolTip = new TextToolTip(Label);
      SaveMsg = "Saving Ground Call Site...";
      ErrorMsg = "Unable to save Ground Call Site.";
    }

    #endregion Constructors 

    #region Properties (8) 

    /// <summary>
    /// Sets Name but no Label. It shares its tooltip text with the create-another and exit buttons,
    /// so only Name tells these three apart.
    /// </summary>
    public ButtonMetadata BtnBeginDataEntry
    {
      get
      {
        return new ButtonMetadata
        {
          CanUndo = false,
          Name = "Begin Data Entry",
          ToolTip = new TextToolTip("Creating a ground call project site."),
        };
      }
    }

    public ButtonMetadata BtnCancel
    {
      get
      {
        return new ButtonMetadata
        {
          CanUndo = false,
          Name = "Cancel",
        };
      }
    }

    public ButtonMetadata BtnCreateAnother
    {
      get
      {
        return new ButtonMetadata
                           {
                             CanUndo = false,
                             Name = "Create Another",
                             ToolTip = new TextToolTip("Creating a ground call project site."),
                           };
      }
    }

    public ButtonMetadata BtnExitToHome
    {
      get
      {
        return new ButtonMetadata
        {
          CanUndo = false,
          Name = "Exit to Home",
          ToolTip = new TextToolTip("Creating a ground call project site."),
        };
      }
    }

    /// <summary>
    /// A read-only grid with a single frozen column, 150 wide, that shows the project name.
    /// </summary>
    public GridMetadata GroundCallProjectGrid
    {
      get
      {
        return new GridMetadata
               {
                 Label = "Ground Call Projects",
                 Name = "Ground Call Project",
                 ReadOnly = true,
                 Columns = {
                             new ColumnMetadata(ClassMetadata.ProjectName)
                             {
                               ColumnVisibility = ColumnVisibility.Frozen,
                               Label = "Project",
                               ToolTip = new TextToolTip("The name of the project the site will be created in."),
                               Width = 150,
                             }
                           },
               };
      }
    }


    /// <summary>
    /// Not tied to a class field. Its input limits are given here as CharType Upper, NumericType
    /// Integral and MaxLen 7.
    /// </summary>
    public ControlMetadata SiteIdentifier
    {
      get
      {
        return new ControlMetadata
               {
                 CharType = Utility.Strings.CharType.Upper,
                 NumericType = Numeric.Integral,
                 MaxLen = 7,
                 Name = "Ground Call Number", 
                 ToolTip = new TextToolTip(("Enter the ground call number."))
               };
      }
    }

    /// <summary>
    /// The two radio buttons differ only in Name and tooltip text: XGV here and XGO below.
    /// </summary>
    public RadioButtonMetadata SitePurposeXg
    {
      get
      {
        return new RadioButtonMetadata
               {
                 Name = "XGV",
                 ToolTip =
                   new TextToolTip(
                     ("Call Type XGV was selected.")),
               };
      }
    }

    public RadioButtonMetadata SitePurposeXgo
    {
      get
      {
        return new RadioButtonMetadata
               {
                 Name = "XGO",
                 ToolTip =
                   new TextToolTip(
                     ("Call Type XGO was selected.")),
               };
      }
    }

    #endregion Properties 
  }
}
