/*
 * Describes the ground-call header and navigation screen over the GC header view-model metadata:
 * read-only call type and project pickers, comments and crew notes, crew-member pickers, a
 * location toggle and the start date. Controls built with a ClassMetadata property are tied to
 * that property. The three crew-member controls are built without one and carry only a name, tag
 * and label. Every control property returns a fresh object per get, while SiteNav returns one
 * navigation metadata instance held for this object's lifetime.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    public class GcHeaderNavVmViewMetadata : ClassViewMetadata<GcHeaderVmMetadata>
    {
        /// <summary>
        /// Created together with this object and returned by every SiteNav read, unlike the per-get
        /// control objects.
        /// </summary>
        private readonly SiteNavigationVmViewMetadata _siteNavigationVmViewMetadata = new SiteNavigationVmViewMetadata();


        /// <summary>
        /// Protected, so instances come only from derived types. The label also serves as the tag
        /// and the tooltip.
        /// </summary>
        protected GcHeaderNavVmViewMetadata()
        {
            ErrorMsg = "Unable to save the GC Header.";
            Label = "Inventory Header and Navigation";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Header...";
        }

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
                    ReadOnly = true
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
                    ReadOnly = true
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
                    ToolTip = new TextToolTip("Enter comments.")
                };
            }
        }

        public ControlMetadata CrewMemberTreeResponsibility
        {
            get
            {
                // The label is chosen at each get from the current site purpose: Cruiser: for
                // ground call, Tree: otherwise.
                return new ControlMetadata
                {
                    Label = ControlMetadata._DataGlobal.SitePurpose.IsGroundCall() ? "Cruiser:" : "Tree:",
                    Name = "CrewMemberTreeResponsibility",
                    ToolTip = new TextToolTip(CrewMemberResponsibilityToolTipMessage("tree")),
                    Tag = "TREE RESP"
                };
            }
        }

        public ControlMetadata FirstCrewMemberHelperResponsibility
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "Helper:",
                    Name = "FirstCrewMemberHelperResponsibility",
                    Tag = "HELPER1",
                    ToolTip = new TextToolTip("Select which crew member is the first helper.")
                };
            }
        }

        public ControlMetadata NotesToCrew
        {
            get
            {
                // The label is built from the property's own name through AppendColon, so it
                // follows any rename in the class metadata. The notes are shown read-only.
                return new ControlMetadata(ClassMetadata.NotesToCrew)
                {
                    Label = ClassMetadata.NotesToCrew.Name.AppendColon(),
                    Multiline = true,
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Notes to the crew for this Site.")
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
                    ToolTip = new TextToolTip("Select which crew member is the second helper."),
                    Tag = "HELPER2"
                };
            }
        }

        public ButtonMetadata SiCalcLocationCode
        {
            get
            {
                return new ButtonMetadata(ClassMetadata.SiCalcLocationCode)
                {
                    IsToggle = true,
                    UseDoesNotApplyForNull = true,
                    UseCodeDescriptionForDisplay = true,
                    Label = "Location:",
                    ToolTip = new TextToolTip("Select the  Location for Age Correction Calculations.")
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
                // The constants combine into the tooltip Enter the survey start date.
                const string startDate = "Start Date:";
                const string surveyStart = " survey start ";

                return new ControlMetadata(ClassMetadata.StartDate)
                {
                    Label = startDate,
                    ToolTip = new TextToolTip("Enter the" + surveyStart + "date.")
                };
            }
        }


        /// <summary>
        /// Fills the responsibility word into a fixed sentence. For example, tree yields Select
        /// crew responsible for tree data.
        /// </summary>
        private string CrewMemberResponsibilityToolTipMessage(string responsibility)
        {
            return string.Format("Select crew responsible for {0} data.", responsibility);
        }
    }
}
