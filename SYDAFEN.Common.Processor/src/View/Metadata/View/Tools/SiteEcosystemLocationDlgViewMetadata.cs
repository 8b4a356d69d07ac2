/*
 * Defines metadata for the ecosystem location dialog: nine stand-alone controls for the five land
 * levels L1 to L5, the plot centre, the site series percentage, and the moisture and nutrient
 * regimes. None is tied to a class field, so each is identified by its Name and Tag, and its
 * tooltip carries the full meaning behind a short caption. Every control is marked visible and is
 * rebuilt on each read.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    /// <summary>
    /// Summary description for Dlg.
    /// </summary>
    public class SiteEcosystemLocationDlgViewMetadata : ViewMetadata
    {
        #region Constructors (1)

        /// <summary>
        /// Public constructor. Label is set before Tag and the tooltip, which copy it.
        /// </summary>
        public SiteEcosystemLocationDlgViewMetadata()
        {
            Label = "Ecosystem Location";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        #endregion Constructors

        #region Properties (9)

        /// <summary>
        /// The five level controls follow one pattern: caption, Name and Tag all equal the level
        /// code, and the tooltip gives the level's meaning, here land base type.
        /// </summary>
        public ControlMetadata L1
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "L1",
                    Name = "L1",
                    ToolTip = new TextToolTip("Land Base Type"),
                    Tag = "L1",
                    IsVisible = true,
                };
            }
        }

        public ControlMetadata L2
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "L2",
                    Name = "L2",
                    ToolTip = new TextToolTip("Land Cover Type"),
                    Tag = "L2",
                    IsVisible = true,
                };
            }
        }

        public ControlMetadata L3
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "L3",
                    Name = "L3",
                    ToolTip = new TextToolTip("Landacape Position"),
                    Tag = "L3",
                    IsVisible = true,
                };
            }
        }

        public ControlMetadata L4
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "L4",
                    Name = "L4",
                    ToolTip = new TextToolTip("Land Cover Component"),
                    Tag = "L4",
                    IsVisible = true,
                };
            }
        }

        public ControlMetadata L5
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "L5",
                    Name = "L5",
                    ToolTip = new TextToolTip("Veg Non Veg"),
                    Tag = "L5",
                    IsVisible = true,
                };
            }
        }

        /// <summary>
        /// Unlike the other controls, its Tag "PlotCentre" differs from its Name "Location", so
        /// anything that matches on Tag must use "PlotCentre".
        /// </summary>
        public ControlMetadata Location
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "Plot Centre",
                    Name = "Location",
                    ToolTip = new TextToolTip("Plot Centre"),
                    Tag = "PlotCentre",
                    IsVisible = true,
                };
            }
        }

        /// <summary>
        /// The only control with input limits: integral values and MaxLen 3, so a value such as 100
        /// fits in three characters while 1000 would not.
        /// </summary>
        public ControlMetadata SiteSeriesPercentage
        {
            get
            {
                return new ControlMetadata
                {
                    NumericType = Numeric.Integral,
                    MaxLen = 3,
                    Label = "%",
                    Name = "SiteSeriesPercentage",
                    ToolTip = new TextToolTip("Site Series Percentage"),
                    Tag = "SiteSeriesPercentage",
                    IsVisible = true,
                };
            }
        }

        /// <summary>
        /// SMR and SNR repeat the pattern, with the abbreviation as caption, Name and Tag and the
        /// full term in the tooltip.
        /// </summary>
        public ControlMetadata SMR
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "SMR",
                    Name = "SMR",
                    ToolTip = new TextToolTip("Site Moisture Regime"),
                    Tag = "SMR",
                    IsVisible = true,
                };
            }
        }

        public ControlMetadata SNR
        {
            get
            {
                return new ControlMetadata
                {
                    Label = "SNR",
                    Name = "SNR",
                    ToolTip = new TextToolTip("Site Nutrient Regime"),
                    Tag = "SNR",
                    IsVisible = true,
                };
            }
        }

        #endregion Properties
    }
}
