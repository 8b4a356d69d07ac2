/*
 * Describes the inputs for a vegetative layer summary. For each of seven cover types (herbs, low
 * shrubs, rock, soil, tall shrubs, tree and wood) it pairs an editable estimated percentage with a
 * read-only measured one, and it adds captions for the Dh, Dr and Dw layers. The constructor takes
 * the caption and the save and error messages, and builds three fonts that the getters share.
 * Every getter is virtual and returns a new ControlMetadata on each read, built from the matching
 * member of the inherited ClassMetadata.
 */
using System.Drawing;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.Ecology;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class VegetativeLayerSummaryVmViewMetadata : ClassViewMetadata<VegetativeLayerSummaryVmMetadata>
    {
        /// <summary>
        /// 14.75pt bold underlined, used for the "_2" layer heading words (Soil, Rock, Wood).
        /// </summary>
        private readonly Font _bigFont;
        /// <summary>
        /// 9.75pt regular, used for the "Dh/Dr/Dw layer" captions.
        /// </summary>
        private readonly Font _mediumFont;
        /// <summary>
        /// 9pt regular, applied to all fourteen percentage inputs, so they render slightly smaller
        /// than the captions.
        /// </summary>
        private readonly Font _textFont;
        /// <summary>
        /// The label is stored first and then copied into Tag and the tooltip, so those two always
        /// start out equal to the caption passed in. HamTasViewMetadata reaches this constructor
        /// through its base call.
        /// </summary>
        public VegetativeLayerSummaryVmViewMetadata(string label, string saveMsg, string errorMsg)
        {
            Label = label;
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = saveMsg;
            ErrorMsg = errorMsg;
            // The fonts are created once per instance and handed out by reference from every
            // getter that uses them. Replacing one here changes all controls that use it.
            _mediumFont = new Font("Segoe UI Semibold", 9.75F, FontStyle.Regular);
            _bigFont = new Font("Segoe UI Semibold", 14.75F, FontStyle.Bold | FontStyle.Underline);
            _textFont = new Font("Segoe UI Semibold", 9.00F, FontStyle.Regular);
        }
        /// <summary>
        /// The user types into this estimated value. Its paired HerbsMeasuredPercentage is
        /// read-only and is shown next to it.
        /// </summary>
        public virtual ControlMetadata HerbsEstimatedPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.HerbsEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the herbs estimated percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        /// <summary>
        /// ReadOnly keeps the user from editing this value, so it is shown for comparison with the
        /// estimate rather than entered.
        /// </summary>
        public virtual ControlMetadata HerbsMeasuredPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.HerbsMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the herbs estimated percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        /// <summary>
        /// The Dh, Dr and Dw captions come in pairs. The plain one names the layer in the medium
        /// font, and the "_2" one gives the heading word in the big font, for example Dh with Soil
        /// and Dr with Rock.
        /// </summary>
        public virtual ControlMetadata LblDh
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "Dh layer",
                    Font = _mediumFont,
                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblDh_2
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "Soil",
                    Font = _bigFont
                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblDr
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "Dr layer",
                    Font = _mediumFont,
                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblDr_2
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "Rock",
                    Font = _bigFont
                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblDw
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "Dw layer",
                    Font = _mediumFont,
                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblDw_2
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "Wood",
                    Font = _bigFont
                };
                return lblMetaData;
            }
        }

        /// <summary>
        /// Editable estimate for low shrubs. The Measured counterpart below differs only by
        /// ReadOnly and its bound member.
        /// </summary>
        public virtual ControlMetadata LowShrubsEstimatedPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.LowShrubsEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the low shrubs estimated percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        public virtual ControlMetadata LowShrubsMeasuredPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.LowShrubsMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the low shrubs estimated percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        /// <summary>
        /// Same estimated/measured pattern as herbs. Only the estimate accepts input.
        /// </summary>
        public virtual ControlMetadata RockEstimatedPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.RockEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the rock estimated percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        public virtual ControlMetadata RockMeasuredPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.RockMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the rock estimated percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        /// <summary>
        /// Editable soil estimate, paired with the read-only SoilMeasuredPercentage that follows.
        /// </summary>
        public virtual ControlMetadata SoilEstimatedPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.SoilEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the soil estimated percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        public virtual ControlMetadata SoilMeasuredPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.SoilMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the soil estimated percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        /// <summary>
        /// Editable tall shrubs estimate, paired with the read-only TallShrubsMeasuredPercentage
        /// that follows.
        /// </summary>
        public virtual ControlMetadata TallShrubsEstimatedPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.TallShrubsEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the tall shrubs estimated percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        public virtual ControlMetadata TallShrubsMeasuredPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.TallShrubsMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the tall shrubs estimated percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        /// <summary>
        /// Editable tree estimate, paired with the read-only TreeMeasuredPercentage that follows.
        /// </summary>
        public virtual ControlMetadata TreeEstimatedPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.TreeEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the estimated tree percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        public virtual ControlMetadata TreeMeasuredPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.TreeMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the estimated tree percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        /// <summary>
        /// Editable wood estimate. Its measured partner below is the last of the fourteen
        /// percentage controls.
        /// </summary>
        public virtual ControlMetadata WoodEstimatedPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.WoodEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the wood estimated percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
        public virtual ControlMetadata WoodMeasuredPercentage
        {
            get
            {
                var txtMetadata = new ControlMetadata(ClassMetadata.WoodMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the wood estimated percentage."),
                    Font = _textFont
                };
                return txtMetadata;
            }
        }
    }
}
