/*
 * Defines metadata for the tree tools panel, a set of calculator and table buttons that each carry
 * a shortcut digit in the caption. Several captions and enabled states are worked out when a
 * property is read: from the global site purpose, and for the net factor button also from the
 * global tree detail and site visit. Because each property builds a new button every time, reading
 * it again after those globals change gives updated values.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    /// <summary>
    /// Summary description for ToolView.
    /// </summary>
    public class ToolViewMetadata : ViewMetadata
    {
        #region Constructors (1) 

        /// <summary>
        /// Protected. Label comes first because Tag and the tooltip copy it.
        /// </summary>
        protected ToolViewMetadata()
        {
            Label = "Tree Tools";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        #endregion Constructors 

        #region Properties (7) 

        /// <summary>
        /// Built disabled. The concatenation binds tighter than the conditional, so a ground call
        /// purpose gets just "2" and any other purpose gets "Auto generate\r\nAzimuth\r\n2", three
        /// lines of text.
        /// </summary>
        public ButtonMetadata AutoGenerateAzimuthCalculator
        {
            get
            {
                return new ButtonMetadata
                       {
                         CanUndo = false,
                         Multiline = true,
                         Label = _DataGlobal.SitePurpose.IsGroundCall() ? "2" : "Auto generate\r\nAzimuth\r\n" + "2",
                         Name = "AutoGenerateAzimuthCalculator",
                         Enabled = false,
                         ToolTip = new TextToolTip("Click to automatically generate an azimuth."),
                       };
            }
        }

        /// <summary>
        /// Enabled only when IsVri and IsGroundCall are both false for the site purpose value. With
        /// a ground call purpose the caption shrinks to "8".
        /// </summary>
        public ButtonMetadata ButtRotGuideTable
        {
            get
            {
                return new ButtonMetadata
                               {
                                 CanUndo = false,
                                 Multiline = true,
                                 Label =
                                   _DataGlobal.SitePurpose.IsGroundCall()
                                     ? "8"
                                     : "Butt Rot\r\nGuide Table\r\n" + "8",
                                 Name = "ButtRotGuideTable",
                                 Enabled = (!_DataGlobal.SitePurpose.Value.IsVri()) && (!_DataGlobal.SitePurpose.Value.IsGroundCall()) ,
                                 ToolTip = new TextToolTip("Click to show the butt rott guide table."),
                               };
            }
        }

        /// <summary>
        /// Built disabled with the fixed caption "(5)", whatever the site purpose.
        /// </summary>
        public ButtonMetadata LeadingSpeciesCalculator
        {
            get
            {
                return new ButtonMetadata
                       {
                         CanUndo = false,
                         Multiline = true,
                         Enabled = false,
                         Label = "(5)",
                         Name = "LeadingSpeciesCalculator",
                         ToolTip = new TextToolTip("Click to calculate the leading species."),
                       };
            }
        }

        /// <summary>
        /// Built disabled, with only the caption "(-)" and the multiline flag set.
        /// </summary>
        public ButtonMetadata LiveOldTreePercentCalculator
        {
            get
            {
                return new ButtonMetadata
                       {
                         CanUndo = false,
                         Enabled = false,
                         Multiline = true,
                         Label = "(-)",
                       };
            }
        }

        /// <summary>
        /// Enabled requires a tree detail in _Global, plus either HasTreeDetailGrades on the site
        /// purpose or CallGradesAreRequired on the site visit. Because &amp;&amp; short-circuits, a
        /// null TreeDetail gives false and SiteVisit is never read; with a tree detail and grades
        /// on the purpose, SiteVisit is not read either.
        /// </summary>
        public ButtonMetadata NetFactorCalculator
        {
            get
            {
                return new ButtonMetadata
                       {
                         CanUndo = false,
                         Multiline = true,
                         Label = _DataGlobal.SitePurpose.IsGroundCall() ? "4" : "Net Factor\r\nCalculator\r\n" + "4",
                         Name = "NetFactorCalculator",
                         Enabled =
                           _Global.TreeDetail != null &&
                           (_DataGlobal.SitePurpose.HasTreeDetailGrades() ||
                            _Global.SiteVisit.CallGradesAreRequired),
                         ToolTip = new TextToolTip("Click to calculate the net factor."),
                       };
            }
        }

        /// <summary>
        /// Uses the same enabling rule as the butt rot button, but reads it through the site
        /// purpose itself rather than its Value. With a ground call purpose the caption is just
        /// "9".
        /// </summary>
        public ButtonMetadata RandomNumberCalculator
        {
            get
            {
                return new ButtonMetadata
                       {
                         CanUndo = false,
                         Multiline = true,
                         Label = _DataGlobal.SitePurpose.IsGroundCall() ? "9" : "Random Numbers\r\n" + "9",
                         Name = "RandomNumberCalculator",
                         Enabled = (!_DataGlobal.SitePurpose.IsVri()) && (!_DataGlobal.SitePurpose.IsGroundCall()),
                         ToolTip = new TextToolTip("Click to calculate random numbers."),
                       };
            }
        }

        /// <summary>
        /// The only tool whose caption does not depend on the site purpose; Enabled is left unset
        /// here.
        /// </summary>
        public ButtonMetadata SlopeCalculator
        {
            get
            {
                return new ButtonMetadata
                       {
                         CanUndo = false,
                         Multiline = true,
                         Label = "Slope Calculator\r\n" + "7",
                         Name = "SlopeCalculator",
                         ToolTip = new TextToolTip("Click to calculate the slope."),
                       };
            }
        }

        #endregion Properties 
    }
}
