/*
 * Describes how the site features assessment screen presents each field of a plot measurement.
 * Every public property builds a fresh ButtonMetadata or ControlMetadata on each read: data
 * controls are bound to a property descriptor from ClassMetadata, and plain labels get no binding.
 * The gully and slope failure toggles come in pairs, one for between plots and one for the main or
 * integrated plot, and only the between-plots pair takes its visibility from NotNfi. NotNfi reads
 * the site purpose from _DataGlobal once and caches the answer in _notNfi. The constructor sets
 * the screen-level title, tag, tooltip and save and error messages.
 */
using System.Drawing;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    /// <summary>
    /// The generic argument PlotMeasurementMetadata is the type of ClassMetadata, whose members
    /// supply the bound property for each data control below.
    /// </summary>
    public class SiteFeatureVmViewMetadata : ClassViewMetadata<PlotMeasurementMetadata>
    {
        #region Fields

        /// <summary>
        /// Cache behind NotNfi, where null means not yet computed; once it holds true or false it
        /// is never recomputed for the life of this object.
        /// </summary>
        private bool? _notNfi;

        #endregion

        #region Properties

        public ButtonMetadata BtnHasBetweenPlotGullies
        {
            get
            {
                // IsVisible comes from NotNfi, so this button is hidden for an NFI site purpose.
                // It is also hidden whenever _DataGlobal was null at the first NotNfi read.
                var btn = new ButtonMetadata(ClassMetadata.HasBetweenPlotGullies)
                {
                    Label = "Between Plots".AppendColon(),
                    ToolTip = new TextToolTip(@"Select Between Plots"),
                    IsToggle = true,
                    IsVisible = NotNfi
                };

                return btn;
            }
        }

        public ButtonMetadata BtnHasGulliesOnIntegratedPlot
        {
            get
            {
                // This is the within-plot counterpart of BtnHasBetweenPlotGullies; it sets no
                // IsVisible, so it keeps whatever ButtonMetadata uses by default, whatever the
                // site purpose.
                var btn = new ButtonMetadata(ClassMetadata.HasGulliesOnIntegratedPlot)
                {
                    Label = "Within Main Plot".AppendColon(),
                    ToolTip = new TextToolTip(@"Select Within Main Plot"),
                    IsToggle = true
                };

                return btn;
            }
        }

        public ButtonMetadata BtnHasSlopeFailureBetweenPlots
        {
            get
            {
                // Follows the same visibility rule as BtnHasBetweenPlotGullies and is shown only
                // when NotNfi is true.
                var btn = new ButtonMetadata(ClassMetadata.HasSlopeFailureBetweenPlots)
                {
                    Label = "Between Plots".AppendColon(),
                    ToolTip = new TextToolTip(@"Select Between Plots"),
                    IsToggle = true,
                    IsVisible = NotNfi
                };

                return btn;
            }
        }

        public ButtonMetadata BtnHasSlopeFailureOnIntegratedPlot
        {
            get
            {
                // Unlike its gullies counterpart, this one is labelled for the integrated plot
                // rather than the main plot; like it, no visibility rule is applied.
                var btn = new ButtonMetadata(ClassMetadata.HasSlopeFailureOnIntegratedPlot)
                {
                    Label = "Within Integrated Plot".AppendColon(),
                    ToolTip = new TextToolTip(@"Click to select slope is within Integrated Plot"),
                    IsToggle = true
                };

                return btn;
            }
        }

        public ControlMetadata CbFloodHazard
        {
            get
            {
                // The four Cb properties are built the same way and differ only in the bound
                // property, label and tooltip.
                var cb = new ControlMetadata(ClassMetadata.FloodHazard)
                {
                    Label = "Flood Hazard".AppendColon(),
                    ToolTip = new TextToolTip(@"Select Flood Hazard")
                };

                return cb;
            }
        }

        public ControlMetadata CbMicrotopography
        {
            get
            {
                var cb = new ControlMetadata(ClassMetadata.Microtopography)
                {
                    Label = "Microtopography".AppendColon(),
                    ToolTip = new TextToolTip(@"Select Microtopography")
                };

                return cb;
            }
        }

        public ControlMetadata CbSitePositionMeso
        {
            get
            {
                var cb = new ControlMetadata(ClassMetadata.SitePositionMeso)
                {
                    Label = "Meso Slope".AppendColon(),
                    ToolTip = new TextToolTip(@"Select Meso Slope")
                };

                return cb;
            }
        }

        public ControlMetadata CbSurfaceShape
        {
            get
            {
                var cb = new ControlMetadata(ClassMetadata.SurfaceShape)
                {
                    Label = "Surface Shape".AppendColon(),
                    ToolTip = new TextToolTip(@"Select Surface Shape")
                };

                return cb;
            }
        }

        public ControlMetadata LblF6Toggle
        {
            get
            {
                // Built with the parameterless ControlMetadata, so this and the other Lbl
                // properties carry display text only and are bound to no measurement property.
                var lbl = new ControlMetadata
                {
                    Label = "F6 - Dominant Stratum"
                };

                return lbl;
            }
        }

        public ControlMetadata LblGullies
        {
            get
            {
                // A new Font object is created each time the property is read; Gullies and Slope
                // Failure share the 7 point underlined style, and Open Water adds bold to it.
                var lbl = new ControlMetadata
                {
                    Label = "Gullies",
                    Font = new Font("Tahoma", 7, FontStyle.Underline)
                };


                return lbl;
            }
        }

        public ControlMetadata LblOpenWater
        {
            get
            {
                var lbl = new ControlMetadata
                {
                    Label = "Open Water",
                    Font = new Font("Tahoma", 7, FontStyle.Bold | FontStyle.Underline)
                };

                return lbl;
            }
        }

        public ControlMetadata LblPercentCover
        {
            get
            {
                var lbl = new ControlMetadata
                {
                    Label = "(% Cover)"
                };

                return lbl;
            }
        }

        public ControlMetadata LblPinLocation
        {
            get
            {
                var lbl = new ControlMetadata
                {
                    Label = "Pin Location",
                    Font = new Font("Tahoma", 13, FontStyle.Bold)
                };

                return lbl;
            }
        }

        public ControlMetadata LblRockSubstrates
        {
            get
            {
                var lbl = new ControlMetadata
                {
                    Label = "Rock Substrates"
                };

                return lbl;
            }
        }

        public ControlMetadata LblSlopeFailure
        {
            get
            {
                var lbl = new ControlMetadata
                {
                    Label = "Slope Failure",
                    Font = new Font("Tahoma", 7, FontStyle.Underline)
                };

                return lbl;
            }
        }

        public ControlMetadata LblToggleStatus
        {
            get
            {
                // Its text differs from LblF6Toggle only in the function key named.
                var lbl = new ControlMetadata
                {
                    Label = "F5 - Dominant Stratum"
                };

                return lbl;
            }
        }

        public ControlMetadata MeasurementLocation
        {
            get
            {
                // The only bound control here without a Tb or Cb prefix; otherwise it is built
                // like the text boxes below.
                var tbMeasurementLocation = new ControlMetadata(ClassMetadata.MeasurementLocation)
                {
                    Label = "Measurement Location".AppendColon(),
                    ToolTip = new TextToolTip(@"Enter the measurement location.")
                };

                return tbMeasurementLocation;
            }
        }

        private bool? NotNfi
        {
            // The null-coalescing assignment runs the check only while _notNfi is null. If
            // _DataGlobal is null at that moment, false is cached, and the between-plots buttons
            // stay hidden even after _DataGlobal is assigned. Otherwise the value is true unless
            // SitePurpose.IsNfi() reports an NFI purpose.
            get { return _notNfi ?? (_notNfi = (_DataGlobal != null) && !_DataGlobal.SitePurpose.IsNfi()); }
        }

        public ControlMetadata TbAspectBearing
        {
            get
            {
                var tbAspectBearing = new ControlMetadata(ClassMetadata.AspectBearing)
                {
                    Label = "Aspect".AppendColon(),
                    ToolTip = new TextToolTip(@"Enter Aspect")
                };

                return tbAspectBearing;
            }
        }

        public ControlMetadata TbBedrockSubstratePercent
        {
            get
            {
                var tbBedrockSubstratePercent = new ControlMetadata(ClassMetadata.BedrockSubstratePercent)
                {
                    Label = "Bedrock".AppendColon(),
                    ToolTip = new TextToolTip(@"Enter Bedrock")
                };

                return tbBedrockSubstratePercent;
            }
        }

        public ControlMetadata TbComments
        {
            get
            {
                // Multiline is set only on this control, making Comments the one field in this
                // metadata declared multi-line.
                var tbComments = new ControlMetadata(ClassMetadata.Comments)
                {
                    Label = "Comments".AppendColon(),
                    ToolTip = new TextToolTip(@"Enter Comments"),
                    Multiline = true
                };

                return tbComments;
            }
        }

        public ControlMetadata TbElevation
        {
            get
            {
                // The unit appears in the label and tooltip only; nothing here constrains the
                // value.
                var tbElevation = new ControlMetadata(ClassMetadata.Elevation)
                {
                    Label = "Elevation (m)".AppendColon(),
                    ToolTip = new TextToolTip(@"Enter Elevation (m)")
                };

                return tbElevation;
            }
        }

        public ControlMetadata TbFlowingWaterPercent
        {
            get
            {
                // The label is the short word Flowing, while the tooltip spells out Flowing Water
                // Percent; the standing water field below follows the same pattern.
                var tbFlowingWaterPercent = new ControlMetadata(ClassMetadata.FlowingWaterPercent)
                {
                    Label = "Flowing".AppendColon(),
                    ToolTip = new TextToolTip(@"Enter Flowing Water Percent")
                };

                return tbFlowingWaterPercent;
            }
        }

        public ControlMetadata TbRockFragmentSubstratePercent
        {
            get
            {
                // The label reads Cobbles/Stones even though the bound property is
                // RockFragmentSubstratePercent.
                var tbRockFragmentSubstratePercent = new ControlMetadata(ClassMetadata.RockFragmentSubstratePercent)
                {
                    Label = "Cobbles/Stones".AppendColon(),
                    ToolTip = new TextToolTip(@"Enter Cobbles/Stones")
                };

                return tbRockFragmentSubstratePercent;
            }
        }

        public ControlMetadata TbSlopePercent
        {
            get
            {
                var tbSlopePercent = new ControlMetadata(ClassMetadata.SlopePercent)
                {
                    Label = "Slope %".AppendColon(),
                    ToolTip = new TextToolTip(@"Enter Slope %")
                };

                return tbSlopePercent;
            }
        }

        public ControlMetadata TbStandingWaterPercent
        {
            get
            {
                var tbStandingWaterPercent = new ControlMetadata(ClassMetadata.StandingWaterPercent)
                {
                    Label = "Standing".AppendColon(),
                    ToolTip = new TextToolTip(@"Enter Standing Water Percent")
                };

                return tbStandingWaterPercent;
            }
        }
        #endregion Properties

        #region Constructors

        public SiteFeatureVmViewMetadata()
        {
            // Label must be assigned before Tag and ToolTip, which copy its current value; moving
            // those two lines above it would copy whatever Label held before.
            ErrorMsg = "Unable to save the Site Feature data.";
            Label = "Site Features Assessment";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Site Features Assessment...";
        }

        #endregion Constructors
    }
}
