/*
 * Supplies display metadata for a Succession screen bound to PlotMeasurementMetadata. The
 * constructor sets screen-wide text. Each property getter then builds one ButtonMetadata or
 * ControlMetadata describing a control. Bound controls receive a field from the inherited
 * ClassMetadata, while plain labels are built with no field. Every getter constructs a new object
 * on each read, so changing a returned object does not affect the next read, and two reads never
 * share an instance.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class SuccessionVmViewMetadata:ClassViewMetadata<PlotMeasurementMetadata>
    {
        /// <summary>
        /// Label is assigned first because Tag and the tooltip both reuse it; moving those lines
        /// above it would make them read Label before this constructor sets it.
        /// </summary>
        public SuccessionVmViewMetadata()
        {
            ErrorMsg = "Unable to save the Succession data.";
            Label = "Succession";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Succession ...";
        }
            
        /// <summary>
        /// Each Btn property pairs a ClassMetadata field with a colon-suffixed label and a tooltip
        /// of "Select " plus the same text. Editing one text without the other makes them disagree.
        /// </summary>
        public ButtonMetadata BtnCanopyGaps
        {
            get
            {
                return new ButtonMetadata((ClassMetadata.CanopyGaps))
                {
                    Label = "Canopy gap due to tree mortality".AppendColon(),
                    ToolTip = new TextToolTip("Select Canopy gap due to tree mortality")
                };
            }
        }
        /// <summary>
        /// Same pattern, bound to OldGrowthForest.
        /// </summary>
        public ButtonMetadata BtnOldGrowthForest
        {
            get
            {
                return new ButtonMetadata((ClassMetadata.OldGrowthForest))
                {
                    Label = "Old Growth Forest".AppendColon(),
                    ToolTip = new TextToolTip("Select Old Growth Forest")
                };
            }
        }
        /// <summary>
        /// The DBH size in the label is display text only; this metadata applies no size filter.
        /// </summary>
        public ButtonMetadata BtnSnags
        {
            get
            {
                return new ButtonMetadata((ClassMetadata.Snags))
                {
                    Label = "Snags (> 25cm DBH)".AppendColon(),
                    ToolTip = new TextToolTip("Select Snags (> 25cm DBH)")
                };
            }
        }
        /// <summary>
        /// Bound to SnagsCoarseWoodyDebrisRating; the label and tooltip strings are duplicated, so
        /// both must change together.
        /// </summary>
        public ButtonMetadata BtnSnagsCoarseWoodyDebrisRating
        {
            get
            {
                return new ButtonMetadata((ClassMetadata.SnagsCoarseWoodyDebrisRating))
                {
                    Label = "Snags/CWD - all stanges/sizes".AppendColon(),
                    ToolTip = new TextToolTip("Select Snags/CWD - all stanges/sizes")
                };
            }
        }
        /// <summary>
        /// Same button pattern, bound to SuccessionalStability.
        /// </summary>
        public ButtonMetadata BtnSuccessionalStability
        {
            get
            {
                return new ButtonMetadata((ClassMetadata.SuccessionalStability))
                {
                    Label = "Successional Stability".AppendColon(),
                    ToolTip = new TextToolTip("Select Successional Stability")
                };
            }
        }
        /// <summary>
        /// Same button pattern, bound to TreeAge.
        /// </summary>
        public ButtonMetadata BtnTreeAge
        {
            get
            {
                return new ButtonMetadata((ClassMetadata.TreeAge))
                {
                    Label = "Tree age for species, site series".AppendColon(),
                    ToolTip = new TextToolTip("Select Tree age for species, site series")
                };
            }
        }
        /// <summary>
        /// Same button pattern, bound to TreeHarvesting.
        /// </summary>
        public ButtonMetadata BtnTreeHarvesting
        {
            get
            {
                return new ButtonMetadata((ClassMetadata.TreeHarvesting))
                {
                    Label = "Tree Harvesting".AppendColon(),
                    ToolTip = new TextToolTip("Select Tree Harvesting")
                };
            }
        }
        /// <summary>
        /// Same button pattern, bound to TreeSize.
        /// </summary>
        public ButtonMetadata BtnTreeSize
        {
            get
            {
                return new ButtonMetadata((ClassMetadata.TreeSize))
                {
                    Label = "Tree size for species, site series".AppendColon(),
                    ToolTip = new TextToolTip("Select Tree size for species, site series")
                };
            }
        }
        /// <summary>
        /// Same button pattern, bound to VerticalStructure.
        /// </summary>
        public ButtonMetadata BtnVerticalStructure
        {
            get
            {
                return new ButtonMetadata((ClassMetadata.VerticalStructure))
                {
                    Label = "Vertical Structure".AppendColon(),
                    ToolTip = new TextToolTip("Select Vertical Structure")
                };
            }
        }
        /// <summary>
        /// The four CbFactors properties bind SuccessionInterpretationDisturbance1 to 4 in order.
        /// They get short labels and set neither a tooltip nor a colon.
        /// </summary>
        public ControlMetadata CbFactors1
        {
            get
            {
                return new ControlMetadata(ClassMetadata.SuccessionInterpretationDisturbance1)
                {
                    Label = "FI 1",
                };
            }
        }
        /// <summary>
        /// Second disturbance slot; the label number must track the field number.
        /// </summary>
        public ControlMetadata CbFactors2
        {
            get
            {
                return new ControlMetadata(ClassMetadata.SuccessionInterpretationDisturbance2)
                {
                    Label = "FI 2",
                };
            }
        }
        /// <summary>
        /// Third disturbance slot, following the same numbering.
        /// </summary>
        public ControlMetadata CbFactors3
        {
            get
            {
                return new ControlMetadata(ClassMetadata.SuccessionInterpretationDisturbance3)
                {
                    Label = "FI 3",
                };
            }
        }
        /// <summary>
        /// Fourth and last disturbance slot.
        /// </summary>
        public ControlMetadata CbFactors4
        {
            get
            {
                return new ControlMetadata(ClassMetadata.SuccessionInterpretationDisturbance4)
                {
                    Label = "FI 4",
                };
            }
        }
        /// <summary>
        /// Unlike the CbFactors controls, structural stages gets both a colon label and a tooltip.
        /// </summary>
        public ControlMetadata CbStructuralStages
        {
            get
            {
                return new ControlMetadata(ClassMetadata.StructuralStages)
                {
                    Label = "Structural Stages".AppendColon(),
                    ToolTip = new TextToolTip("Select Structural Stages")
                };
            }
        }
        /// <summary>
        /// The Lbl properties use the parameterless ControlMetadata constructor, so no
        /// ClassMetadata field is passed and they carry caption text only.
        /// </summary>
        public ControlMetadata LblCurrent
        {
            get
            {
                return new ControlMetadata()
                {
                    Label = "Current",
                };
            }
        }
        /// <summary>
        /// Caption for the disturbance-factor group.
        /// </summary>
        public ControlMetadata LblFactorsInfluencing
        {
            get
            {
                return new ControlMetadata()
                {
                    Label = "Factors Influencing Vegetation Establishment",
                };
            }
        }
        /// <summary>
        /// The only property that sets an explicit font: 7-point Tahoma, underlined. The other
        /// controls keep whatever ControlMetadata provides.
        /// </summary>
        public ControlMetadata LblOldTreeCounts
        {
            get
            {
                return new ControlMetadata()
                {
                    Label = "Old Tree Counts",
                    Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Underline)
                };
            }
        }
        /// <summary>
        /// Caption pairing with LblCurrent.
        /// </summary>
        public ControlMetadata LblPrevious
        {
            get
            {
                return new ControlMetadata()
                {
                    Label = "Previous",
                };
            }
        }
        /// <summary>
        /// The F10 wording is only a caption; this class defines no key handling.
        /// </summary>
        public ControlMetadata LblToggleStatus
        {
            get
            {
                return new ControlMetadata()
                {
                    Label = "F10 - Toggle Label",
                };
            }
        }
        /// <summary>
        /// Caption for the species succession fields.
        /// </summary>
        public ControlMetadata LblTreeSppSuccession
        {
            get
            {
                return new ControlMetadata()
                {
                    Label = "Tree SPP Succession",
                };
            }
        }
        /// <summary>
        /// ClassMetadata is typed as PlotMeasurementMetadata, so reaching Comments needs this cast
        /// to CommentedClassMetadata&lt;PlotMeasurement&gt;. If the runtime object is not that
        /// type, the getter throws InvalidCastException.
        /// </summary>
        public ControlMetadata TbComments
        {
            get
            {
                return new ControlMetadata(((CommentedClassMetadata<PlotMeasurement>)ClassMetadata).Comments)
                {
                    // Multiline is set only on this control, for free-form comment text.
                    Label = "Comments".AppendColon(),
                    ToolTip = new TextToolTip("Enter Comments"),
                    Multiline = true

                };
            }
        }
        /// <summary>
        /// Species boxes set HasTool and the TreeSpecies lookup source; the Current and Previous
        /// Spp 1 and 2 properties share this setup.
        /// </summary>
        public ControlMetadata TbCurrentSpp1
        {
            get
            {
                return new ControlMetadata(ClassMetadata.CurrentSpp1)
                {
                    Label = "Spp 1",
                    ToolTip = new TextToolTip("Enter Current Spp 1"),
                    HasTool = true,
                    LookupSource = @"TreeSpecies"
                };
            }
        }
        /// <summary>
        /// Same species setup, bound to CurrentSpp2.
        /// </summary>
        public ControlMetadata TbCurrentSpp2
        {
            get
            {
                return new ControlMetadata(ClassMetadata.CurrentSpp2)
                {
                    Label = "Spp 2",
                    ToolTip = new TextToolTip("Enter Current Spp 2"),
                    HasTool = true,
                    LookupSource = @"TreeSpecies"
                };
            }
        }
        /// <summary>
        /// Old-tree count boxes use Format "D", .NET's standard whole-number specifier.
        /// </summary>
        public ControlMetadata TbOldTreeDead
        {
            get
            {
                return new ControlMetadata(ClassMetadata.OldTreeDead)
                {
                    Label = "Dead",
                    ToolTip = new TextToolTip("Enter Old Trees Dead Count"),
                    Format = "D"
                };
            }
        }
        /// <summary>
        /// Same count setup, bound to OldTreeFallen.
        /// </summary>
        public ControlMetadata TbOldTreeFallen
        {
            get
            {
                return new ControlMetadata(ClassMetadata.OldTreeFallen)
                {
                    Label = "Fallen",
                    ToolTip = new TextToolTip("Enter Old Trees Fallen Count"),
                    Format = "D"
                };
            }
        }
        /// <summary>
        /// Same count setup, bound to OldTreeLive.
        /// </summary>
        public ControlMetadata TbOldTreeLive
        {
            get
            {
                return new ControlMetadata(ClassMetadata.OldTreeLive)
                {
                    Label = "Live",
                    ToolTip = new TextToolTip("Enter Old Trees Live Count"),
                    Format = "D"
                };
            }
        }
        /// <summary>
        /// Same count setup, bound to OldTreeStumps.
        /// </summary>
        public ControlMetadata TbOldTreeStumps
        {
            get
            {
                return new ControlMetadata(ClassMetadata.OldTreeStumps)
                {
                    Label = "Stumps",
                    ToolTip = new TextToolTip("Enter Old Trees Stumps"),
                    Format = "D"
                };
            }
        }
        /// <summary>
        /// The percentage also uses "D", like the counts, but carries a colon label.
        /// </summary>
        public ControlMetadata TbPercentLivingOldTrees
        {
            get
            {
                return new ControlMetadata(ClassMetadata.PercentLivingOldTrees)
                {
                    Label = "% Old Live Trees".AppendColon(),
                    ToolTip = new TextToolTip("Enter % Old Live Trees"),
                    Format = "D"
                };
            }
        }
        /// <summary>
        /// Same species setup, bound to PreviousSpp1.
        /// </summary>
        public ControlMetadata TbPreviousSpp1
        {
            get
            {
                return new ControlMetadata(ClassMetadata.PreviousSpp1)
                {
                    Label = "Spp 1",
                    ToolTip = new TextToolTip("Enter Previous Spp 1"),
                    HasTool = true,
                    LookupSource = @"TreeSpecies"
                };
            }
        }
        /// <summary>
        /// Same species setup, bound to PreviousSpp2.
        /// </summary>
        public ControlMetadata TbPreviousSpp2
        {
            get
            {
                return new ControlMetadata(ClassMetadata.PreviousSpp2)
                {
                    Label = "Spp 2",
                    ToolTip = new TextToolTip("Enter Previous Spp 2"),
                    HasTool = true,
                    LookupSource = @"TreeSpecies"
                };
            }
        }
    }
}
