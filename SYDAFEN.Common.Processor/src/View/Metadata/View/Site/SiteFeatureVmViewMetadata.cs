/*
 * Describes the Site Features Assessment form: the constructor sets the form's title and its save
 * and error messages, and each property getter builds a new control or button description each
 * time it is read. Bound entries take a member of the inherited PlotMeasurementMetadata
 * (ClassMetadata) and add a colon-suffixed label and a tooltip, while heading entries carry only
 * text and sometimes a font. The two between-plots toggles read the cached NotNfi flag, which is
 * derived once from the site purpose in _DataGlobal, to decide whether they are visible.
 */
using System.Drawing;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site {
    /// <summary>
    /// The type argument fixes which metadata object ClassMetadata returns, so every bound getter
    /// below draws its fields from the plot measurement metadata.
    /// </summary>
    public class SiteFeatureVmViewMetadata : ClassViewMetadata<PlotMeasurementMetadata> {
        #region Constructors

        public SiteFeatureVmViewMetadata() {
            // These messages belong to the whole form, not to one field; the save path shows
            // SaveMsg while it runs and ErrorMsg if the save fails.
            this.ErrorMsg = "Unable to save the Site Feature data.";
            this.Label = "Site Features Assessment";
            // Tag reuses the label text, so both hold "Site Features Assessment".
            this.Tag = this.Label;
            this.ToolTip = new TextToolTip(this.Label);
            this.SaveMsg = "Saving Site Features Assessment...";
        }

        #endregion

        #region

        // Column A

        public ControlMetadata TbSlopePercent {
            get {
                // The getter runs on every read, so callers get a fresh instance and any change
                // they make to it is not kept on this object.
                return new ControlMetadata(this.ClassMetadata.SlopePercent) {
                    Label = "Slope %".AppendColon(),
                    ToolTip = new TextToolTip("Enter Slope %")
                };
            }
        }

        public ControlMetadata TbAspectBearing {
            get {
                return new ControlMetadata(this.ClassMetadata.AspectBearing) {
                    Label = "Aspect".AppendColon(),
                    ToolTip = new TextToolTip("Enter Aspect")
                };
            }
        }

        public ControlMetadata TbElevation {
            get {
                return new ControlMetadata(this.ClassMetadata.Elevation) {
                    Label = "Elevation (m)".AppendColon(),
                    ToolTip = new TextToolTip("Enter Elevation (m)")
                };
            }
        }

        public ControlMetadata CbSurfaceShape {
            get {
                return new ControlMetadata(this.ClassMetadata.SurfaceShape) {
                    Label = "Surface Shape".AppendColon(),
                    ToolTip = new TextToolTip("Select Surface Shape")
                };
            }
        }

        public ButtonMetadata BtnHasGulliesOnIntegratedPlot {
            get {
                // IsToggle makes this a two-state button bound to the boolean-style
                // HasGulliesOnIntegratedPlot field rather than a one-shot action.
                return new ButtonMetadata(this.ClassMetadata.HasGulliesOnIntegratedPlot) {
                    Label = "Within Main Plot".AppendColon(),
                    ToolTip = new TextToolTip("Select Within Main Plot"),
                    IsToggle = true
                };
            }
        }

        public ControlMetadata LblGullies {
            // Section heading with no bound field, hence no tooltip; each read also builds a new
            // Font object.
            get { return new ControlMetadata {Label = "Gullies", Font = new Font("Segoe UI Semibold", 9.75f, FontStyle.Bold | FontStyle.Underline)}; }
        }

        public ButtonMetadata BtnHasBetweenPlotGullies {
            get {
                // Same toggle shape as the within-plot button, but its visibility comes from
                // NotNfi, so it is hidden whenever NotNfi is false.
                return new ButtonMetadata(this.ClassMetadata.HasBetweenPlotGullies) {
                    Label = "Between Plots".AppendColon(),
                    ToolTip = new TextToolTip("Select Between Plots"),
                    IsToggle = true,
                    IsVisible = this.NotNfi
                }; // for NFI do not show this field
            }
        }

        public ControlMetadata LblSlopeFailure {
            get { return new ControlMetadata {Label = "Slope Failure", Font = new Font("Segoe UI Semibold", 9.75f, FontStyle.Bold | FontStyle.Underline)}; }
        }

        public ButtonMetadata BtnHasSlopeFailureOnIntegratedPlot {
            get {
                // This label says "Integrated Plot" while the gullies counterpart says "Main
                // Plot", even though both are bound to within-plot fields.
                return new ButtonMetadata(this.ClassMetadata.HasSlopeFailureOnIntegratedPlot) {
                    Label = "Within Integrated Plot".AppendColon(),
                    ToolTip = new TextToolTip("Click to select slope is within Integrated Plot"),
                    IsToggle = true
                };
            }
        }

        public ButtonMetadata BtnHasSlopeFailureBetweenPlots {
            get {
                // Mirrors the gullies between-plots toggle, so both between-plots buttons show or
                // hide together on the same cached flag.
                return new ButtonMetadata(this.ClassMetadata.HasSlopeFailureBetweenPlots) {
                    Label = "Between Plots".AppendColon(),
                    ToolTip = new TextToolTip("Select Between Plots"),
                    IsToggle = true,
                    IsVisible = this.NotNfi
                }; // for NFI do not show this field
            }
        }

        public ControlMetadata LblPinLocation {
            // Uses a larger 15pt font than the other headings, and no underline.
            get { return new ControlMetadata {Label = "Pin Location", Font = new Font("Segoe UI Semibold", 15f, FontStyle.Bold)}; }
        }

        public ControlMetadata MeasurementLocation {
            get {
                // Unlike its neighbours, this property name has no Tb or Cb prefix.
                return new ControlMetadata(this.ClassMetadata.MeasurementLocation) {
                    Label = "Measurement Location".AppendColon(),
                    ToolTip = new TextToolTip("Enter the measurement location.")
                };
            }
        }

        public ControlMetadata TbBedrockSubstratePercent {
            get {
                // The visible label omits "%" here, and the LblPercentCover heading supplies the
                // unit for the rock substrate fields.
                return new ControlMetadata(this.ClassMetadata.BedrockSubstratePercent) {
                    Label = "Bedrock".AppendColon(),
                    ToolTip = new TextToolTip("Enter Bedrock")
                };
            }
        }

        public ControlMetadata TbRockFragmentSubstratePercent {
            get {
                return new ControlMetadata(this.ClassMetadata.RockFragmentSubstratePercent) {
                    Label = "Cobbles/Stones".AppendColon(),
                    ToolTip = new TextToolTip("Enter Cobbles/Stones")
                };
            }
        }

        public ControlMetadata TbFlowingWaterPercent {
            get {
                // Bedrock, Cobbles/Stones, Flowing and Standing are all bound to fields whose
                // names end in Percent, so they share the percent-cover meaning.
                return new ControlMetadata(this.ClassMetadata.FlowingWaterPercent) {
                    Label = "Flowing".AppendColon(),
                    ToolTip = new TextToolTip("Enter Flowing Water Percent")
                };
            }
        }

        public ControlMetadata TbStandingWaterPercent {
            get {
                return new ControlMetadata(this.ClassMetadata.StandingWaterPercent) {
                    Label = "Standing".AppendColon(),
                    ToolTip = new TextToolTip("Enter Standing Water Percent")
                };
            }
        }

        public ControlMetadata TbComments {
            get {
                // Multiline lets the comments box hold several lines of text, which no other field
                // here enables.
                return new ControlMetadata(this.ClassMetadata.Comments) {
                    Label = "Comments".AppendColon(),
                    ToolTip = new TextToolTip("Enter Comments"),
                    Multiline = true
                };
            }
        }

        // Column B

        public ControlMetadata CbFloodHazard {
            get {
                // The "Select" wording and the Cb prefix mark this as a chooser rather than free
                // text, the same as SurfaceShape.
                return new ControlMetadata(this.ClassMetadata.FloodHazard) {
                    Label = "Flood Hazard".AppendColon(),
                    ToolTip = new TextToolTip("Select Flood Hazard")
                };
            }
        }

        public ControlMetadata CbMicrotopography {
            get {
                return new ControlMetadata(this.ClassMetadata.Microtopography) {
                    Label = "Microtopography".AppendColon(),
                    ToolTip = new TextToolTip("Select Microtopography")
                };
            }
        }

        public ControlMetadata CbSitePositionMeso {
            get {
                return new ControlMetadata(this.ClassMetadata.SitePositionMeso) {
                    Label = "Meso Slope".AppendColon(),
                    ToolTip = new TextToolTip("Select Meso Slope")
                };
            }
        }

        /// <summary>
        /// A null value means the flag has not been worked out yet, and after the first read of
        /// NotNfi it is never null again.
        /// </summary>
        private bool? _notNfi; // for NFI do not show certain fields

        private bool? NotNfi {
            // The flag is computed on the first read and then reused. For example, if IsNfi()
            // returns true for the site purpose, the cached value is false and both between-plots
            // toggles are hidden. If _DataGlobal is null at the first read, false is cached, and
            // these toggles stay hidden for this instance even if _DataGlobal is set later.
            get { return this._notNfi ?? (this._notNfi = _DataGlobal != null && !_DataGlobal.SitePurpose.IsNfi()); }
        }

        public ControlMetadata LblRockSubstrates {
            get { return new ControlMetadata {Label = "Rock Substrates"}; }
        }

        /// <summary>
        /// A unit caption with no binding, shown alongside the rock substrate inputs.
        /// </summary>
        public ControlMetadata LblPercentCover {
            get { return new ControlMetadata {Label = "(% Cover)"}; }
        }

        public ControlMetadata LblOpenWater {
            get { return new ControlMetadata {Label = "Open Water", Font = new Font("Segoe UI Semibold", 9.75f, FontStyle.Bold | FontStyle.Underline)}; }
        }

        #endregion

        // F6 Dominant Stratum Field Forms

        #region F6 strata status Toggle Button

        public ControlMetadata LblF6Toggle {
            // A heading for the F6 dominant-stratum toggle with no bound field, and its text
            // differs from the F5 heading only in the form code.
            get { return new ControlMetadata {Label = "F6 - Dominant Stratum"}; }
        }

        #endregion

        // Toggle Dominant Stratum Field Forms

        #region Forest Strata Status Toggle Button

        public ControlMetadata LblToggleStatus {
            // The F5 counterpart of the F6 heading above, also text only.
            get { return new ControlMetadata {Label = "F5 - Dominant Stratum"}; }
        }

        #endregion
    }
}
