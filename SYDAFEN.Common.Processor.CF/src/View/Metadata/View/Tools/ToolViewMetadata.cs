/*
 * Describes the buttons on the tree tools panel, each built afresh on every property read with
 * undo turned off and multi-line labels. Labels and enabled states depend on the site purpose and
 * tree detail held in _DataGlobal and _Global at the moment a property is read. Reading a property
 * again after that state changes can therefore give a different result. For a ground call site
 * purpose, the affected labels shrink to just the key digit.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    /// <summary>
    /// Represents the tools associated with a tree view.
    /// </summary>
    public class ToolViewMetadata : ViewMetadata
    {
        /// <summary>
        /// Initializes an instance of <see cref="ToolViewMetadata" />.
        /// </summary>
        protected ToolViewMetadata()
        {
            // The constructor is protected, so only derived classes create this metadata; Label is
            // set before Tag and ToolTip, which copy it.
            Label = "Tree Tools";
            Tag = Label;

            ToolTip = new TextToolTip(Label);
        }

        #region Controls (p.71)

        /// <summary>
        /// Returns the auto generate azimuth calculator.
        /// </summary>
        public ButtonMetadata AutoGenerateAzimuthCalculator
        {
            // Always disabled; the label is "2" for a ground call and otherwise a three-line
            // caption split by \r\n.
            get
            {
                // Q or 2 at 35, C130(A)
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = _DataGlobal.SitePurpose.IsGroundCall() ? "2" : "Auto generate\r\nAzimuth\r\n2",
                    Name = "AutoGenerateAzimuthCalculator",
                    Enabled = false,
                    ToolTip = new TextToolTip("Click to automatically generate an azimuth.")
                };
            }
        }

        /// <summary>
        /// Returns the butt rot guide table.
        /// </summary>
        public ButtonMetadata ButtRotGuideTable
        {
            // Enabled only when the site purpose is neither VRI nor a ground call, so for a ground
            // call the button is both disabled and labelled "8".
            get
            {
                // 8 at 35, C130(A)
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = _DataGlobal.SitePurpose.IsGroundCall() ? "8" : "Butt Rot\r\nGuide Table\r\n8",
                    Name = "ButtRotGuideTable",
                    Enabled = !_DataGlobal.SitePurpose.Value.IsVri() && !_DataGlobal.SitePurpose.Value.IsGroundCall(),
                    ToolTip = new TextToolTip("Click to show the butt rott guide table.")
                };
            }
        }

        /// <summary>
        /// Returns the leading species calculator.
        /// </summary>
        public ButtonMetadata LeadingSpeciesCalculator
        {
            // Always disabled, with a fixed label that does not depend on site purpose.
            get
            {
                // None
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Enabled = false,
                    Label = "(5)",
                    Name = "LeadingSpeciesCalculator",
                    ToolTip = new TextToolTip("Click to calculate the leading species.")
                };
            }
        }

        /// <summary>
        /// Returns a calculator for the live old tree percent calculator. 
        /// </summary>
        public ButtonMetadata LiveOldTreePercentCalculator
        {
            // Not implemented
            get { return new ButtonMetadata { CanUndo = false, Enabled = false, Multiline = true, Label = "(-)" }; }
        }

        /// <summary>
        /// Returns the net factor calculator.
        /// </summary>
        public ButtonMetadata NetFactorCalculator
        {
            // The && stops at a null _Global.TreeDetail, so the grade checks run only when tree
            // detail exists. When it does, either the site purpose having tree detail grades or
            // the site visit requiring call grades enables the button.
            get
            {
                // 4 at 35, A130 C130
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = _DataGlobal.SitePurpose.IsGroundCall() ? "4" : "Net Factor\r\nCalculator\r\n4",
                    Name = "NetFactorCalculator",
                    Enabled = _Global.TreeDetail != null && (_DataGlobal.SitePurpose.HasTreeDetailGrades() || _Global.SiteVisit.CallGradesAreRequired),
                    ToolTip = new TextToolTip("Click to calculate the net factor.")
                };
            }
        }

        /// <summary>
        /// Returns the random number calculator.
        /// </summary>
        public ButtonMetadata RandomNumberCalculator
        {
            // Same enabling rule as the butt rot table: disabled for VRI and for a ground call.
            get
            {
                // F9 or 9 in 35, V130(A)
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = _DataGlobal.SitePurpose.IsGroundCall() ? "9" : "Random Numbers\r\n9",
                    Name = "RandomNumberCalculator",
                    Enabled = !_DataGlobal.SitePurpose.IsVri() && !_DataGlobal.SitePurpose.IsGroundCall(),
                    ToolTip = new TextToolTip("Click to calculate random numbers.")
                };
            }
        }

        /// <summary>
        /// Returns the slope calculator.
        /// </summary>
        public ButtonMetadata SlopeCalculator
        {
            // Enabled is not set here, so the button keeps ButtonMetadata's default, and its label
            // does not change for a ground call.
            get
            {
                // S or 7 at 35, C130(A)
                return new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = "Slope Calculator\r\n7",
                    Name = "SlopeCalculator",
                    ToolTip = new TextToolTip("Click to calculate the slope.")
                };
            }
        }

        #endregion
    }
}
