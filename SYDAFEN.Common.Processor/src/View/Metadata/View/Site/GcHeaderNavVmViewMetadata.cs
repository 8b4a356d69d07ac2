/*
 * Defines metadata for the inventory header and its navigation: combo boxes for call type and
 * project, comment and crew note boxes, three crew responsibility pickers, a location toggle and a
 * start date. Controls built from ClassMetadata are tied to fields of the header view model
 * metadata, while the crew pickers stand alone and are identified by Name and Tag. Most properties
 * build a fresh object on every read. The navigation metadata is instead created once with the
 * instance and shared, and the tree responsibility caption is worked out from the current site
 * purpose each time it is read.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
  /// <summary>
  /// Summary description for GcHeaderNavVmView.
  /// </summary>
  public class GcHeaderNavVmViewMetadata : ClassViewMetadata<GcHeaderVmMetadata>
  {
    /// <summary>
    /// Created once when the instance is built, so every read of SiteNav returns the same object
    /// and changes made to it persist for this instance.
    /// </summary>
    private readonly SiteNavigationVmViewMetadata _siteNavigationVmViewMetadata = new SiteNavigationVmViewMetadata();

    protected GcHeaderNavVmViewMetadata()
    {
      ErrorMsg = "Unable to save the GC Header.";
      Label = "Inventory Header and Navigation";
      Tag = Label;
      ToolTip = new TextToolTip(Label);
      SaveMsg = "Saving Header...";
    }

    #region Properties (10) 

    /// <summary>
    /// Both header combo boxes are read-only and use the same text for Name and Tag.
    /// </summary>
    public ControlMetadata CbCallType
    {
      get
      {
        return new ControlMetadata(ClassMetadata.CallType)
               {
                 Label = "Call Type:",
                 Name = "CbCallType",
                 ToolTip = new TextToolTip("Click to select Call Type"),
                 Tag = "CbCallType",
                 ReadOnly = true,
               };
      }
    }

    public ControlMetadata CbProject
    {
      get
      {
        return new ControlMetadata(ClassMetadata.Project)
               {
                 Label = "Project:",
                 Name = "CbProject",
                 ToolTip = new TextToolTip("Click to select Project"),
                 Tag = "CbProject",
                 ReadOnly = true,
               };
      }
    }

    public ControlMetadata Comments
    {
      get
      {
        return new ControlMetadata(ClassMetadata.Comments)
               {
                 Label = "Comments:",
                 Multiline = true,
                 ToolTip = new TextToolTip("Enter comments."),
               };
      }
    }
 
     /// <summary>
     /// Its caption follows the global site purpose at the moment of reading: "Cruiser:" for a
     /// ground call purpose, otherwise "Tree:". The tooltip sentence comes from the helper method
     /// at the end of the class.
     /// </summary>
     public ControlMetadata CrewMemberTreeResponsibility
    {
      get
      {
        return new ControlMetadata
               {
                 Label = _DataGlobal.SitePurpose.IsGroundCall()?"Cruiser:":"Tree:",
                 Name = "CrewMemberTreeResponsibility",
                 ToolTip = new TextToolTip(CrewMemberResponsibilityToolTipMessage("tree")),
                 Tag = "TREE RESP",
               };
      }
    }

    /// <summary>
    /// The two helper pickers share the caption "Helper:" and differ by Name, Tag (HELPER1 or
    /// HELPER2) and tooltip.
    /// </summary>
    public ControlMetadata FirstCrewMemberHelperResponsibility
    {
      get
      {
        return new ControlMetadata
               {
                 Label = "Helper:",
                 Name = "FirstCrewMemberHelperResponsibility",
                 Tag = "HELPER1",
                 ToolTip =
                   new TextToolTip(
                     "Select which crew member is the first helper."),
               };
      }
    }

    public ControlMetadata NotesToCrew
    {
      get
      {
        // The caption comes from the field's own Name through AppendColon rather than from a fixed
        // string, so renaming the field changes the caption.
        return new ControlMetadata(ClassMetadata.NotesToCrew)
               {
                 Label = ClassMetadata.NotesToCrew.Name.AppendColon(),
                 Multiline = true,
                 ReadOnly = true,
                 ToolTip = new TextToolTip("Notes to the crew for this Site."),
               };
      }
    }

    public ControlMetadata SecondCrewMemberHelperResponsibility
    {
      get
      {
        return new ControlMetadata
               {
                 Label = "Helper:",
                 Name = "SecondCrewMemberHelperResponsibility",
                 ToolTip =
                   new TextToolTip(
                     "Select which crew member is the second helper."),
                 Tag = "HELPER2",
               };
      }
    }

    /// <summary>
    /// Built as a button rather than a control, bound to the location code field, with the toggle
    /// and display flags set.
    /// </summary>
    public ButtonMetadata SiCalcLocationCode
    {
      get
      {
        return new ButtonMetadata(ClassMetadata.SiCalcLocationCode)
               {
                 IsToggle          = true,
                 UseDoesNotApplyForNull               = true,
                 UseCodeDescriptionForDisplay      = true,
                 Label             = "Location:",
                 ToolTip           = new TextToolTip( "Select the  Location for Age Correction Calculations."),
               };
      }
    }

    public SiteNavigationVmViewMetadata SiteNav
    {
      get { return _siteNavigationVmViewMetadata; }
    }

    public ControlMetadata StartDate
    {
      get
      {
        // The tooltip is assembled from pieces: "Enter the" + " survey start " + "date." gives
        // "Enter the survey start date.".
        var label = "Start Date:";
        var item = " survey start ";

        return new ControlMetadata(ClassMetadata.StartDate)
               {
                 Label = label,
                 ToolTip = new TextToolTip("Enter the" + item + "date."),
               };
      }
    }

    #endregion Properties 

    #region Methods (1) 

    // Private Methods (1) 

    private string CrewMemberResponsibilityToolTipMessage(string responsibility)
    {
      // Puts the responsibility word into a fixed sentence; for example, "tree" gives "Select crew
      // responsible for tree data.".
      return string.Format("Select crew responsible for {0} data.", responsibility);
    }

    #endregion Methods 
  }
}
