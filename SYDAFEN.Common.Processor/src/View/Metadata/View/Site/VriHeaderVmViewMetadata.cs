/*
 * Describes how the inventory header screen lays out its controls: dates, comments, crew
 * responsibility pickers, helper pickers, a site access button and a few fixed fields. The
 * constructor sets the header's own save and error messages and keeps an IDataGlobal, which only
 * the start date getter reads. Each control getter builds a new ControlMetadata or ButtonMetadata
 * on every read, mostly wrapping the matching property of ClassMetadata, and adds a label, tag,
 * tooltip and sometimes a visibility filter. The start date label and tooltip also depend on the
 * site purpose and on SiteVisitSequence, which callers may change after construction.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    public class VriHeaderVmViewMetadata : SYDAFEN.Common.Processor.View.Metadata.Core.ClassViewMetadata<VriHeaderVmMetadata>
    {
        /// <summary>
        /// Used only by StartDate to read the site purpose, so it must be non-null before that
        /// getter runs; the constructor does not check it.
        /// </summary>
        private readonly IDataGlobal _dataGlobal;

        public VriHeaderVmViewMetadata(IDataGlobal dataGlobal)
        {
                this.ErrorMsg = "Unable to save the VRI Header.";
                this.Label = "Inventory Header";
                // Tag and tooltip reuse the label, so changing the label text here changes all
                // three.
                this.Tag = this.Label;
                this.ToolTip = new TextToolTip(this.Label);
                this.SaveMsg = "Saving Header...";
            _dataGlobal = dataGlobal;

            // Starts as Monitoring; StartDate reads this on every call, so setting it later
            // changes the start date label the next time that getter runs.
            SiteVisitSequence = SiteVisitSequence.Monitoring;
        }

        /// <summary>
        /// Built without property metadata, so it is bound to no ClassMetadata property; it carries
        /// only its label and the AllIncludeQa visibility filter.
        /// </summary>
        public ControlMetadata Bgc
        {
            get
            {
                return new ControlMetadata()
                {
                    Label = "BEC:",
                    VisibilityFilter = SiteVisitFilter.AllIncludeQa
                };
            }
        }

        /// <summary>
        /// Property names the bound value "SiteAccessCodes" by string, and CanUndo is false for
        /// this button; the tooltip gives both an idle text and a loading text.
        /// </summary>
        public ButtonMetadata BtnSiteAccess
        {
            get
            {
                return new ButtonMetadata()
                {
                    CanUndo = false,
                    Label = "Site Access",
                    Multiline = true,
                    ToolTip = new ActionToolTip("Click to enter site acccess info.",
                        "Loading site access info..."),
                    Property = "SiteAccessCodes"
                };
            }
        }

        public ControlMetadata Comments
        {
            get
            {
                // The ClassMetadata member is cast to PropertyMetadata to build the control; a
                // fresh object comes back on each read, so changes made to a returned control do
                // not persist.
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.Comments)
                {
                    Label = "Comments:",                  
                    Multiline = true,
                    ToolTip = new TextToolTip("Enter comments.")
                };
            }
        }

        public ControlMetadata
            CrewMemberCoarseWoodyDebrisResponsibility
        {
            get
            {
                // The label and the tooltip wording both come from the same "CW Debris" text; the
                // tag "CWD RESP" is a separate fixed string.
                return new ControlMetadata(
                    (PropertyMetadata) this.ClassMetadata.CrewMemberCoarseWoodyDebrisResponsibility)
                {
                    Label = "CW Debris".AppendColon(),
                    Tag = "CWD RESP",
                    ToolTip =
                        new TextToolTip(this.CrewMemberResponsibilityToolTipMessage("CW Debris")),
                    VisibilityFilter = SiteVisitFilter.CoarseWoodyDebrisIncludeQa
                };
            }
        }

        public ControlMetadata CrewMemberEcologyResponsibility
        {
            get
            {
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.CrewMemberEcologyResponsibility)
                {
                    Label = "Ecology:",
                    Tag = "ECO RESP",
                    ToolTip = new TextToolTip(this.CrewMemberResponsibilityToolTipMessage("ecological")),
                    VisibilityFilter = SiteVisitFilter.EcologyIncludeQa
                };
            }
        }

        public ControlMetadata CrewMemberSuccessionInterpretationResponsibility
        {
            get
            {
                return new ControlMetadata(
                    (PropertyMetadata) this.ClassMetadata.CrewMemberSuccessionInterpretationResponsibility)
                {
                    Label = "Succ. Int.".AppendColon(),
                    Tag = "SI RESP",
                    ToolTip =
                        new TextToolTip(this.CrewMemberResponsibilityToolTipMessage("Succ. Int.")),
                    VisibilityFilter = SiteVisitFilter.SuccessionInterpretationIncludeQa
                };
            }
        }

        public ControlMetadata CrewMemberTreeResponsibility
        {
            get
            {
                // Unlike the other crew responsibility controls it sets no VisibilityFilter, so it
                // keeps whatever ControlMetadata uses by default.
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.CrewMemberTreeResponsibility)
                {
                    Label = "Tree:",
                    ToolTip = new TextToolTip(this.CrewMemberResponsibilityToolTipMessage("tree")),
                    Tag = "TREE RESP"
                };
            }
        }

        public ControlMetadata EndDate
        {
            get
            {
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.EndDate)
                {
                    Label = "End Date:",
                    ToolTip = new TextToolTip("Enter the survey end date.")
                };
            }
        }

        public ControlMetadata FirstCrewMemberHelperResponsibility
        {
            get
            {
                // Has no property metadata, so Name is set by hand; the second helper control
                // below matches it, apart from its name, tag and tooltip.
                return new ControlMetadata()
                {
                    Label = "Helper:",
                    Name = "FirstCrewMemberHelperResponsibility",
                    Tag = "HELPER1",
                    ToolTip = new TextToolTip("Select first helper crew member."),
                    VisibilityFilter = SiteVisitFilter.CmiNfiVriPspIncludeQa
                };
            }
        }

        public ControlMetadata IsStemMapRequired
        {
            get
            {
                // Enabled is false, so this control only shows the stem map flag.
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.IsStemMapRequired)
                {
                    Label = "Stem Map Req.",
                    ToolTip = new TextToolTip("Indicates if a stem mapping is required."),
                    Enabled = false
                };
            }
        }

        public ControlMetadata NotesToCrew
        {
            get
            {
                // The label is the property's own Name with AppendColon applied rather than a
                // fixed string, and ReadOnly keeps the crew notes from being edited here.
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.NotesToCrew)
                {
                    Label = this.ClassMetadata.NotesToCrew.Name.AppendColon(),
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
                return new ControlMetadata()
                {
                    Label = "Helper:",
                    Name = "SecondCrewMemberHelperResponsibility",
                    ToolTip = new TextToolTip("Select second helper crew member."),
                    Tag = "HELPER2",
                    VisibilityFilter = SiteVisitFilter.CmiNfiVriPspIncludeQa
                };
            }
        }

        public SiteVisitSequence SiteVisitSequence { get; set; }

        public ControlMetadata StandDisturbance
        {
            get
            {
                // Sets UseCodeDescriptionForDisplay to true and gives no tooltip; it is shown only
                // under the CmiNfiVriTreeIncludeQa filter.
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.StandDisturbance)
                {
                    Label = "Stand Disturbance:",
                    Tag = "Stand Disturbance",
                    UseCodeDescriptionForDisplay = new bool?(true),
                    VisibilityFilter = SiteVisitFilter.CmiNfiVriTreeIncludeQa
                };
            }
        }

        public ControlMetadata StartDate
        {
            get
            {
                // Non-PSP defaults: label "Survey Date:" and tooltip "Enter the survey start
                // date.".
                string label = "Survey Date:";
                string survey = " survey start ";
                // For PSP purposes, Monitoring gives "Current Date" and "Enter the current date.";
                // any other sequence gives "Establish Date" and "Enter the establish date.", and
                // neither label has a colon.
                if (_dataGlobal.SitePurpose.IsPsp())
                {
                    label = SiteVisitSequence == SiteVisitSequence.Monitoring
                        ? "Current Date"
                        : "Establish Date";
                    survey = SiteVisitSequence == SiteVisitSequence.Monitoring
                        ? " current "
                        : " establish ";
                }
                return new ControlMetadata((PropertyMetadata) this.ClassMetadata.StartDate)
                {
                    Label = label,
                    ToolTip = new TextToolTip("Enter the" + survey +"date.")
                };
            }
        }

        public ControlMetadata ToggleStatus
        {
            get
            {
                // Bound to no property and given an empty label; only its tag, "ToggleStatus",
                // sets it apart.
                return new ControlMetadata()
                {
                    Label = string.Empty,
                    Tag = "ToggleStatus"
                };
            }
        }

        /// <summary>
        /// Builds the shared responsibility tooltip; for example, "tree" gives "Select the crew
        /// responsible for tree data.".
        /// </summary>
        private string CrewMemberResponsibilityToolTipMessage(string responsibility)
        {
            return "Select the crew responsible for " + responsibility + " data.";
        }
    }
}
