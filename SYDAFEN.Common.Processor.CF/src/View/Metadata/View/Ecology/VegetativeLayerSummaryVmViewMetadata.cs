/*
 * Describes how the vegetative layer summary screen shows its fields. For each cover type (trees,
 * tall shrubs, low shrubs, herbs, soil, rock, wood) there is an editable estimated percentage and
 * a read-only measured percentage, plus caption labels for the Dh, Dr and Dw layers. The
 * constructor takes the screen's label and its save and error messages from the caller. It also
 * creates three Tahoma fonts once per instance. Every getter is virtual and builds a new
 * ControlMetadata on each read, but all of them hand out references to those same three Font
 * objects rather than new fonts.
 */
using System.Drawing;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.Ecology;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    /// <summary>
    /// The generic argument fixes the type of the inherited ClassMetadata. Each percentage getter
    /// passes its matching property from it to ControlMetadata, so that property's metadata is
    /// taken over before the display options here are applied.
    /// </summary>
    public class VegetativeLayerSummaryVmViewMetadata : ClassViewMetadata<VegetativeLayerSummaryVmMetadata>
    {
        /// <summary>
        /// Bold and underlined, 9 points. The heading-style labels LblDh_2, LblDr_2 and LblDw_2 use
        /// it.
        /// </summary>
        private readonly Font _bigFont;
        /// <summary>
        /// Regular, 6 points, the smallest of the three. The layer caption labels LblDh, LblDr and
        /// LblDw use it.
        /// </summary>
        private readonly Font _mediumFont;
        /// <summary>
        /// Regular, 7 points. Every percentage entry control, estimated or measured, uses it.
        /// </summary>
        private readonly Font _textFont;

        /// <summary>
        /// Unlike SiteClassificationViewMetadata, this constructor is public and takes its texts as
        /// arguments, so one class can serve screens that differ only in their labels and messages.
        /// </summary>
        public VegetativeLayerSummaryVmViewMetadata(string label, string saveMsg, string errorMsg)
        {
            Label = label;
            // Tag and tooltip repeat the label passed in, so all three show the same text.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = saveMsg;
            ErrorMsg = errorMsg;

            // The fonts are created here rather than in the getters, so each read of a property
            // reuses the same Font instance instead of creating a new one. The sizes are in
            // points, the default unit for this Font constructor.
            _mediumFont = new Font("Tahoma", 6, FontStyle.Regular);
            _bigFont = new Font("Tahoma", 9, FontStyle.Bold | FontStyle.Underline);
            _textFont = new Font("Tahoma", 7, FontStyle.Regular);
        }

        /// <summary>
        /// This is the editable estimated value for herbs. It has no ReadOnly setting, so the class
        /// metadata or the ControlMetadata default decides whether it can be edited.
        /// </summary>
        public virtual ControlMetadata HerbsEstimatedPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.HerbsEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the herbs estimated percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// This measured value is always marked ReadOnly here, so the user cannot type into it. It
        /// uses the same font as the estimated field, so the two line up visually.
        /// </summary>
        public virtual ControlMetadata HerbsMeasuredPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.HerbsMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the herbs estimated percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// Each layer has two labels: a small caption such as "Dh layer" and a larger underlined
        /// heading (the _2 getter). The pairs are Dh with "Soil", Dr with "Rock" and Dw with
        /// "Wood".
        /// </summary>
        public virtual ControlMetadata LblDh
        {
            get
            {
                var controlMetadata = new ControlMetadata
                {
                    Label = "Dh layer",
                    Font = _mediumFont
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// Despite its name, this getter gives the big-font heading "Soil", not a second layer
        /// caption.
        /// </summary>
        public virtual ControlMetadata LblDh_2
        {
            get
            {
                var controlMetadata = new ControlMetadata
                {
                    Label = "Soil",
                    Font = _bigFont
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata LblDr
        {
            get
            {
                var controlMetadata = new ControlMetadata
                {
                    Label = "Dr layer",
                    Font = _mediumFont
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// This is the big-font heading "Rock", paired with the small "Dr layer" caption above.
        /// </summary>
        public virtual ControlMetadata LblDr_2
        {
            get
            {
                var controlMetadata = new ControlMetadata
                {
                    Label = "Rock",
                    Font = _bigFont
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata LblDw
        {
            get
            {
                var controlMetadata = new ControlMetadata
                {
                    Label = "Dw layer",
                    Font = _mediumFont
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// This is the big-font heading "Wood", paired with the small "Dw layer" caption.
        /// </summary>
        public virtual ControlMetadata LblDw_2
        {
            get
            {
                var controlMetadata = new ControlMetadata
                {
                    Label = "Wood",
                    Font = _bigFont
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// This follows the same estimated/measured pattern as herbs: an editable entry in the text
        /// font.
        /// </summary>
        public virtual ControlMetadata LowShrubsEstimatedPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.LowShrubsEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the low shrubs estimated percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata LowShrubsMeasuredPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.LowShrubsMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the low shrubs estimated percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// Rock, soil and wood each have estimated and measured getters, matching the three
        /// headings above.
        /// </summary>
        public virtual ControlMetadata RockEstimatedPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.RockEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the rock estimated percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// This is marked ReadOnly like the other measured getters, so only the estimated rock
        /// value can be entered on this screen.
        /// </summary>
        public virtual ControlMetadata RockMeasuredPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.RockMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the rock estimated percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata SoilEstimatedPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.SoilEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the soil estimated percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata SoilMeasuredPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.SoilMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the soil estimated percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// This is the tall shrub estimate. As with every estimated getter, only the tooltip and
        /// font are set over the class metadata.
        /// </summary>
        public virtual ControlMetadata TallShrubsEstimatedPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.TallShrubsEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the tall shrubs estimated percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata TallShrubsMeasuredPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.TallShrubsMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the tall shrubs estimated percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// This is the tree estimate, the only cover type whose tooltip puts "estimated" before the
        /// noun.
        /// </summary>
        public virtual ControlMetadata TreeEstimatedPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.TreeEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the estimated tree percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata TreeMeasuredPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.TreeMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the estimated tree percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        public virtual ControlMetadata WoodEstimatedPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.WoodEstimatedPercentage)
                {
                    ToolTip = new TextToolTip("Enter the wood estimated percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }

        /// <summary>
        /// This is the last measured getter. Because the getters are virtual, a derived screen can
        /// override any of them, for example to make a measured value editable, without changing
        /// this class.
        /// </summary>
        public virtual ControlMetadata WoodMeasuredPercentage
        {
            get
            {
                var controlMetadata = new ControlMetadata(ClassMetadata.WoodMeasuredPercentage)
                {
                    ReadOnly = true,
                    ToolTip = new TextToolTip("Enter the wood estimated percentage."),
                    Font = _textFont
                };
                return controlMetadata;
            }
        }
    }
}
