/*
 * Builds the display description for the survey header screen. Each property getter creates and
 * returns a new ControlMetadata or ButtonMetadata on every read, filled with label, tag, tooltip
 * and, for most crew controls, a visibility filter. StartDate is the only getter that depends on
 * state: it reads the site purpose from the injected global data and the SiteVisitSequence
 * property at the moment it is called, so its label and tooltip follow whatever those hold at that
 * time. The four crew responsibility controls share one private helper that builds their tooltip
 * sentence from a short data name.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    /// <summary>
    /// Screen description for the survey header. Some labels depend on the site purpose in the
    /// shared global data and on the visit sequence.
    /// </summary>
    public class VriHeaderVmViewMetadata : ClassViewMetadata<VriHeaderVmMetadata>
    {
        /// <summary>
        /// Only StartDate reads this, for the site purpose. It is read on each call, so a later
        /// change to the purpose in the shared data shows on the next read of StartDate.
        /// </summary>
        private readonly IDataGlobal _dataGlobal;

        /// <summary>
        /// The window-level texts are set once here. Tag and the window tooltip are built from
        /// Label, so both read "Inventory Header" as well.
        /// </summary>
        public VriHeaderVmViewMetadata(IDataGlobal dataGlobal)
        {
            ErrorMsg = "Unable to save the VRI Header.";
            Label = "Inventory Header";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Header...";
            _dataGlobal = dataGlobal;
            // Starts at 0. StartDate reads this value, so it must be set before StartDate is read
            // for a later visit.
            SiteVisitSequence = 0;

        }

        /// <summary>
        /// No ClassMetadata property is passed, so nothing binds this control to a view-model
        /// property through the constructor. Only the label and the AllIncludeQa filter are set.
        /// </summary>
        public ControlMetadata Bgc
        {
            get
            {
                var md = new ControlMetadata
                {
                    Label = "BEC:",
                    VisibilityFilter = SiteVisitFilter.AllIncludeQa
                };

                return md;
            }
        }

        /// <summary>
        /// Property holds the view-model property name as a plain string, so renaming
        /// "SiteAccessCodes" breaks the link without a compile error.
        /// </summary>
        public ButtonMetadata BtnSiteAccess
        {
            get
            {
                var md = new ButtonMetadata
                {
                    CanUndo = false,
                    Label = "Site Access",
                    Multiline = true,
                    ToolTip = new ActionToolTip("Click to enter site acccess info.", "Loading site access info..."),
                    Property = "SiteAccessCodes"
                };
                return md;
            }
        }

        /// <summary>
        /// Built from ClassMetadata.Comments and made multiline. Unlike NotesToCrew, it is left
        /// editable.
        /// </summary>
        public ControlMetadata Comments
        {
            get
            {
                var md = new ControlMetadata(ClassMetadata.Comments)
                {
                    Label = "Comments:",
                    Multiline = true,
                    ToolTip = new TextToolTip("Enter comments.")
                };

                return md;
            }
        }

        public ControlMetadata CrewMemberCoarseWoodyDebrisResponsibility
        {
            get
            {
                // Each crew responsibility control is shown only for the visit types that collect
                // that kind of data. The tag names the field in short form.
                var md = new ControlMetadata(ClassMetadata.CrewMemberCoarseWoodyDebrisResponsibility)
                {
                    Label = ("CW Debris").AppendColon(),
                    Tag = "CWD RESP",
                    ToolTip = new TextToolTip(CrewMemberResponsibilityToolTipMessage("CW Debris")),
                    VisibilityFilter = SiteVisitFilter.CoarseWoodyDebrisIncludeQa
                };

                return md;
            }
        }

        /// <summary>
        /// The tooltip uses the word "ecological" rather than the label, so it reads "Select the
        /// crew responsible for ecological data."
        /// </summary>
        public ControlMetadata CrewMemberEcologyResponsibility
        {
            get
            {
                var md = new ControlMetadata(ClassMetadata.CrewMemberEcologyResponsibility)
                {
                    Label = "Ecology:",
                    Tag = "ECO RESP",
                    ToolTip = new TextToolTip(CrewMemberResponsibilityToolTipMessage("ecological")),
                    VisibilityFilter = SiteVisitFilter.EcologyIncludeQa
                };

                return md;
            }
        }

        /// <summary>
        /// Label and tooltip both use the abbreviation, giving the label "Succ. Int.:" and the
        /// tooltip "Select the crew responsible for Succ. Int. data."
        /// </summary>
        public ControlMetadata CrewMemberSuccessionInterpretationResponsibility
        {
            get
            {
                var md = new ControlMetadata(ClassMetadata.CrewMemberSuccessionInterpretationResponsibility)
                {
                    Label = ("Succ. Int.").AppendColon(),
                    Tag = "SI RESP",
                    ToolTip = new TextToolTip(CrewMemberResponsibilityToolTipMessage("Succ. Int.")),
                    VisibilityFilter = SiteVisitFilter.SuccessionInterpretationIncludeQa
                };

                return md;
            }
        }

        public ControlMetadata CrewMemberTreeResponsibility
        {
            get
            {
                // Has no visibility filter, so the tree responsibility is shown on every visit
                // type.
                var md = new ControlMetadata(ClassMetadata.CrewMemberTreeResponsibility)
                {
                    Label = "Tree:",
                    ToolTip = new TextToolTip(CrewMemberResponsibilityToolTipMessage("tree")),
                    Tag = "TREE RESP"
                };

                return md;
            }
        }

        /// <summary>
        /// Unlike StartDate, this label and tooltip are fixed and do not depend on site purpose or
        /// visit sequence.
        /// </summary>
        public ControlMetadata EndDate
        {
            get
            {
                var md = new ControlMetadata(ClassMetadata.EndDate)
                {
                    Label = "End Date:",
                    ToolTip = new TextToolTip("Enter the survey end date.")
                };

                return md;
            }
        }

        public ControlMetadata FirstCrewMemberHelperResponsibility
        {
            get
            {
                // Not built from ClassMetadata, so the name has to be given explicitly for
                // binding.
                var md = new ControlMetadata
                {
                    Label = "Helper:",
                    Name = "FirstCrewMemberHelperResponsibility",
                    Tag = "HELPER1",
                    ToolTip = new TextToolTip("Select first helper crew member."),
                    VisibilityFilter = SiteVisitFilter.CmiNfiVriPspIncludeQa
                };

                return md;
            }
        }

        public ControlMetadata IsStemMapRequired
        {
            get
            {
                // Disabled because the flag is for display only and is not edited here.
                var md = new ControlMetadata(ClassMetadata.IsStemMapRequired)
                {
                    Label = "Stem Map Req.",
                    ToolTip = new TextToolTip("Indicates if a stem mapping is required."),
                    Enabled = false
                };

                return md;
            }
        }

        public ControlMetadata NotesToCrew
        {
            get
            {
                // The label comes from the property name, so renaming that property changes the
                // label.
                var md = new ControlMetadata(ClassMetadata.NotesToCrew)
                {
                    Label = (ClassMetadata.NotesToCrew.Name).AppendColon(),
                    Multiline = true,
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Notes to the crew for this Site.")
                };

                return md;
            }
        }

        /// <summary>
        /// Matches the first helper in label and filter. Only the Name, the tag "HELPER2" and the
        /// tooltip differ, so the two helpers are told apart by those.
        /// </summary>
        public ControlMetadata SecondCrewMemberHelperResponsibility
        {
            get
            {
                var md = new ControlMetadata
                {
                    Label = "Helper:",
                    Name = "SecondCrewMemberHelperResponsibility",
                    ToolTip = new TextToolTip("Select second helper crew member."),
                    Tag = "HELPER2",
                    VisibilityFilter = SiteVisitFilter.CmiNfiVriPspIncludeQa
                };

                return md;
            }
        }
        /// <summary>
        /// StartDate compares this only against SiteVisitSequence.Current. Any other value is
        /// treated as a later visit.
        /// </summary>
        public SiteVisitSequence SiteVisitSequence { get; set; }

        /// <summary>
        /// The tag repeats the label text without the colon. The CmiNfiVriTreeIncludeQa filter
        /// decides on which visit types the control appears.
        /// </summary>
        public ControlMetadata StandDisturbance
        {
            get
            {
                var md = new ControlMetadata(ClassMetadata.StandDisturbance)
                {
                    Label = "Stand Disturbance:",
                    Tag = "Stand Disturbance",
                    UseCodeDescriptionForDisplay = true,
                    VisibilityFilter = SiteVisitFilter.CmiNfiVriTreeIncludeQa,
                };

                return md;
            }
        }

        public ControlMetadata StartDate
        {
            get
            {
                // These defaults apply to every purpose that is not a permanent sample plot.
                var lbl = "Survey Date:";
                // The word is padded with spaces because it is placed between "Enter the" and
                // "date." in the tooltip below.
                var survey = " survey start ";
                // For permanent sample plots, sequence 0 gives a "Current Date" label and any
                // later sequence gives "Establish Date". Other purposes always show "Survey Date".
                if (_dataGlobal.SitePurpose.IsPsp())
                {
                    // Example: a permanent sample plot at Current gives the label "Current Date".
                    // At any later sequence it gives "Establish Date".
                    lbl = SiteVisitSequence == SiteVisitSequence.Current ? "Current Date" : "Establish Date";
                    // Example tooltips: "Enter the current date." or "Enter the establish date."
                    // for a permanent sample plot, and "Enter the survey start date." for any
                    // other purpose.
                    survey = SiteVisitSequence == SiteVisitSequence.Current ? " current " : " establish ";
                }

                // Built from ClassMetadata.StartDate, so the binding is fixed and only the label
                // and tooltip vary.
                var md = new ControlMetadata(ClassMetadata.StartDate)
                {
                    Label = lbl,
                    ToolTip = new TextToolTip("Enter the" + survey + "date.")
                };

                return md;
            }
        }

        /// <summary>
        /// Not built from ClassMetadata and given no Name, so only the tag identifies it.
        /// </summary>
        public ControlMetadata ToggleStatus
        {
            get
            {
                // Has an empty label. The tag is the only identifier.
                var md = new ControlMetadata()
                {
                    Label = string.Empty,
                    Tag = "ToggleStatus"
                };

                return md;
            }
        }

        /// <summary>
        /// Shared by the four crew responsibility controls. Example: "tree" gives "Select the crew
        /// responsible for tree data."
        /// </summary>
        private string CrewMemberResponsibilityToolTipMessage(string responsibility)
        {
            return string.Format("Select the crew responsible for {0} data.", responsibility);
        }
    }
}
