/*
 * Describes the height calculator view: its title, three buttons for calculating, closing without
 * copying and copying to the tree, and numeric entry controls for distance, slope and top percent,
 * height correction, crown values and total height. Each getter returns a new metadata object on
 * every read, and none of the controls is bound to a class metadata entry, so they carry only
 * label, format, length and numeric-type settings.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;
namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    public class HeightCalcViewMetadata : ViewMetadata
    {
        public HeightCalcViewMetadata()
        {
            Label = "Height Calculator";
            // Tag and tooltip reuse Label.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        /// <summary>
        /// The key named in each button label, F4 here and F2 and F6 below, is part of the
        /// displayed text only; nothing in this class binds a key.
        /// </summary>
        public ButtonMetadata BtnCalculate
        {
            get
            {
                var md = new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = "Calculate F4",
                    ToolTip = new TextToolTip("Click to calculate tree height information.")
                };

                return md;
            }
        }

        public ButtonMetadata BtnClose
        {
            get
            {
                var md = new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = "Close, no Copy F2",
                    ToolTip = new TextToolTip("Click to close the calculator and NOT save the data.")
                };

                return md;
            }
        }

        /// <summary>
        /// Its tooltip states that this button, unlike Close, saves the height calculations to the
        /// tree.
        /// </summary>
        public ButtonMetadata BtnCopyToTree
        {
            get
            {
                var md = new ButtonMetadata
                {
                    CanUndo = false,
                    Multiline = true,
                    Label = "Copy to Tree F6",
                    ToolTip = new TextToolTip("Click to close the calculator and SAVE the height calculations.")
                };

                return md;
            }
        }

        /// <summary>
        /// MaxLen 4 with F1 fits values up to 99.9, four characters including the decimal point.
        /// </summary>
        public ControlMetadata CrownLength
        {
            get
            {
                var md = new ControlMetadata
                {
                    Label = "Crown Length:",
                    Format = "F1",
                    MaxLen = 4,
                    NumericType = Numeric.Positive
                };

                return md;
            }
        }

        /// <summary>
        /// CrownPercent and CrownRatio differ only in label and NumericType: NonNegative here,
        /// Percent on the ratio.
        /// </summary>
        public ControlMetadata CrownPercent
        {
            get
            {
                var md = new ControlMetadata
                {
                    Label = "Crown %",
                    MaxLen = 3,
                    NumericType = Numeric.NonNegative
                };

                return md;
            }
        }

        public ControlMetadata CrownRatio
        {
            get
            {
                var md = new ControlMetadata
                {
                    Label = "Crown Ratio:",
                    MaxLen = 3,
                    NumericType = Numeric.Percent
                };

                return md;
            }
        }

        /// <summary>
        /// Format F2 within MaxLen 5 fits a two-digit whole part, as in 12.34.
        /// </summary>
        public ControlMetadata Distance
        {
            get
            {
                var md = new ControlMetadata
                {
                    Format = "F2",
                    Label = "Dist.",
                    MaxLen = 5,
                    NumericType = Numeric.Positive,
                    ToolTip = new TextToolTip("Enter the distance to the tree.")
                };

                return md;
            }
        }

        /// <summary>
        /// Uses the Percent numeric type with Format F1 and MaxLen 3, so one-decimal values such as
        /// 1.5 fit.
        /// </summary>
        public ControlMetadata HeightCorrection
        {
            get
            {
                var md = new ControlMetadata
                {
                    Format = "F1",
                    Label = "Correction",
                    MaxLen = 3,
                    NumericType = Numeric.Percent,
                    ToolTip = new TextToolTip("Enter the height at which slope percent was taken.")
                };

                return md;
            }
        }

        /// <summary>
        /// Slope and top percent are NonNegative where Distance and TotalHeight use Positive, and
        /// they set no Format, so no fixed decimal count is applied.
        /// </summary>
        public ControlMetadata SlopePercent
        {
            get
            {
                var md = new ControlMetadata
                {
                    Label = "Slope %",
                    MaxLen = 3,
                    NumericType = Numeric.NonNegative,
                    ToolTip = new TextToolTip("Enter the slope percent to the height used on the base of tree.")
                };

                return md;
            }
        }

        public ControlMetadata TopPercent
        {
            get
            {
                var md = new ControlMetadata
                {
                    Label = "Top %",
                    MaxLen = 3,
                    NumericType = Numeric.NonNegative,
                    ToolTip = new TextToolTip("Enter the tree top slope percent.")
                };

                return md;
            }
        }

        /// <summary>
        /// Format F1 within MaxLen 5 fits heights up to 999.9, written as five characters.
        /// </summary>
        public ControlMetadata TotalHeight
        {
            get
            {
                var md = new ControlMetadata
                {
                    Label = "Total Ht.:",
                    Format = "F1",
                    MaxLen = 5,
                    NumericType = Numeric.Positive
                };

                return md;
            }
        }
    }
}
