/*
 * Describes the ecosystem location dialog as view metadata. The constructor sets the dialog's
 * label, tag and tooltip, and each property getter builds a new ControlMetadata on every read. The
 * five L-level controls and the SMR and SNR controls use one string for Label, Name and Tag. The
 * Location control uses three different strings. Only the site series percentage control restricts
 * input, to an integer of at most three characters.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    /// <summary>
    /// Every control here is built with the parameterless ControlMetadata constructor and plain
    /// property settings; none is created from a class metadata member the way the grid columns
    /// elsewhere are.
    /// </summary>
    public class SiteEcosystemLocationDlgViewMetadata : ViewMetadata
    {
        public SiteEcosystemLocationDlgViewMetadata()
        {
            // Label is set first because Tag and the tooltip copy it on the next two lines.
            Label = "Ecosystem Location";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        /// <summary>
        /// Each read returns a new object, so a caller that changes Label, Enabled or visibility on
        /// it leaves later reads untouched.
        /// </summary>
        public ControlMetadata L1
        {
            get
            {
                // Label, Name and Tag all hold the same text, so renaming one without the others
                // makes them disagree for any code that matches on a specific one of them.
                ControlMetadata lookUpMetadata = new ControlMetadata
                                                     {
                                                         Label = "L1",
                                                         Name = "L1",
                                                         ToolTip = new TextToolTip("Land Base Type"),
                                                         Tag = "L1",
                                                         IsVisible = true,
                                                     };
                return lookUpMetadata;
            }
        }

        /// <summary>
        /// Same shape as L1; only the three matching strings and the tooltip text change.
        /// </summary>
        public ControlMetadata L2
        {
            get
            {
                ControlMetadata lookUpMetadata = new ControlMetadata
                                                     {
                                                         Label = "L2",
                                                         Name = "L2",
                                                         ToolTip = new TextToolTip("Land Cover Type"),
                                                         Tag = "L2",
                                                         IsVisible = true,
                                                     };
                return lookUpMetadata;
            }
        }

        public ControlMetadata L3
        {
            get
            {
                // Built like the other L-level controls, with the same string for caption, name
                // and tag.
                ControlMetadata lookUpMetadata = new ControlMetadata
                                                     {
                                                         Label = "L3",
                                                         Name = "L3",
                                                         ToolTip = new TextToolTip("Landacape Position"),
                                                         Tag = "L3",
                                                         IsVisible = true,
                                                     };
                return lookUpMetadata;
            }
        }

        /// <summary>
        /// Each L-level control sets IsVisible to true explicitly rather than relying on whatever
        /// the default is.
        /// </summary>
        public ControlMetadata L4
        {
            get
            {
                ControlMetadata lookUpMetadata = new ControlMetadata
                                                     {
                                                         Label = "L4",
                                                         Name = "L4",
                                                         ToolTip = new TextToolTip("Land Cover Component"),
                                                         Tag = "L4",
                                                         IsVisible = true,
                                                     };
                return lookUpMetadata;
            }
        }

        /// <summary>
        /// The last of the five L-level controls, built the same way as the first four.
        /// </summary>
        public ControlMetadata L5
        {
            get
            {
                ControlMetadata lookUpMetadata = new ControlMetadata
                                                     {
                                                         Label = "L5",
                                                         Name = "L5",
                                                         ToolTip = new TextToolTip("Veg Non Veg"),
                                                         Tag = "L5",
                                                         IsVisible = true,
                                                     };
                return lookUpMetadata;
            }
        }

        /// <summary>
        /// Unlike the L-level controls, this control's three identifiers all differ: the caption is
        /// "Plot Centre", Name is "Location" and Tag is "PlotCentre". Code that matches by Name or
        /// by Tag must use the matching string.
        /// </summary>
        public ControlMetadata Location
        {
            get
            {
                ControlMetadata lookUpMetadata = new ControlMetadata
                                                     {
                                                         Label = "Plot Centre",
                                                         Name = "Location",
                                                         ToolTip = new TextToolTip("Plot Centre"),
                                                         Tag = "PlotCentre",
                                                         IsVisible = true,
                                                     };
                return lookUpMetadata;
            }
        }

        public ControlMetadata SiteSeriesPercentage
        {
            get
            {
                // This is the only numeric control in the dialog. It is typed as Numeric.Integer
                // with MaxLen 3, so an entry such as 100 fits, but 1000 exceeds the
                // three-character limit.
                ControlMetadata lookUpMetadata = new ControlMetadata
                                                     {
                                                         NumericType = Numeric.Integer,
                                                         MaxLen = 3,
                                                         Label = "%",
                                                         Name = "SiteSeriesPercentage",
                                                         ToolTip = new TextToolTip("Site Series Percentage"),
                                                         Tag = "SiteSeriesPercentage",
                                                         IsVisible = true,
                                                     };
                return lookUpMetadata;
            }
        }

        /// <summary>
        /// SMR and SNR follow the L-level pattern and use their own abbreviation as Label, Name and
        /// Tag.
        /// </summary>
        public ControlMetadata SMR
        {
            get
            {
                ControlMetadata lookUpMetadata = new ControlMetadata
                                                     {
                                                         Label = "SMR",
                                                         Name = "SMR",
                                                         ToolTip = new TextToolTip("Site Moisture Regime"),
                                                         Tag = "SMR",
                                                         IsVisible = true,
                                                     };
                return lookUpMetadata;
            }
        }

        /// <summary>
        /// Identical in shape to SMR; only the strings and tooltip differ.
        /// </summary>
        public ControlMetadata SNR
        {
            get
            {
                ControlMetadata lookUpMetadata = new ControlMetadata
                                                     {
                                                         Label = "SNR",
                                                         Name = "SNR",
                                                         ToolTip = new TextToolTip("Site Nutrient Regime"),
                                                         Tag = "SNR",
                                                         IsVisible = true,
                                                     };
                return lookUpMetadata;
            }
        }
    }
}
