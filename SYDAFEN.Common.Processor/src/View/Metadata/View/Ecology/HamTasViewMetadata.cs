/*
 * Supplies the screen layout metadata for a vegetative layer summary together with two per-species
 * entry grids: one whose species column looks up "HerbAndMossSpecies" and one whose species column
 * looks up "TreeAndShrubSpecies". The layer summary controls and their messages come from the
 * inherited VegetativeLayerSummaryVmViewMetadata. Both grid getters start from the column
 * descriptions of one shared VegetativePlotItemVmViewMetadata, then set width, header text,
 * alignment, freezing and column order for their own grid. The remaining getters return headings
 * and captions. Some of these reuse the two fonts built in the constructor, and others build their
 * own font. Every getter builds new metadata objects each time it is read, so only the fonts and
 * the plot item metadata are kept between reads.
 */
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    /// <summary>
    /// Extends the layer summary metadata with grid and heading descriptions, and overrides none of
    /// the inherited members. Callers therefore get the base class's Estimated/Measured controls
    /// unchanged alongside the members added here.
    /// </summary>
    public class HamTasViewMetadata : VegetativeLayerSummaryVmViewMetadata
    {
        
        /// <summary>
        /// The base class's fonts are private, so this class keeps its own copies. They use the
        /// same face, sizes and styles: 14.75pt bold underlined here, and 9.75pt regular for the
        /// medium font.
        /// </summary>
        private readonly Font _bigFont;
        private readonly Font _mediumFont;
        /// <summary>
        /// Source of the column descriptions for both grids. It is created once, but each of its
        /// properties builds a fresh ControlMetadata on every read, so each grid read also gets
        /// fresh columns.
        /// </summary>
        private readonly VegetativePlotItemVmViewMetadata _vegetativePlotItemViewMetadata;

        /// <summary>
        /// The three strings go to the base constructor, which sets Label, Tag, ToolTip, SaveMsg
        /// and ErrorMsg. The body then only has to build the members this class adds.
        /// </summary>
        public HamTasViewMetadata(string label, string saveMsg, string errorMsg) : base(label, saveMsg, errorMsg)
        {

            // This must be assigned before either grid getter is read, because both dereference it
            // for every column.
            _vegetativePlotItemViewMetadata = new VegetativePlotItemVmViewMetadata();
            _mediumFont = new Font("Segoe UI Semibold", 9.75F, FontStyle.Regular);
            _bigFont = new Font("Segoe UI Semibold", 14.75F, FontStyle.Bold | FontStyle.Underline);

        }

        /// <summary>
        /// Six-column grid for herb-style rows: sequence number, species, then herbs, soil, wood
        /// and rock percentages. All six columns are frozen with fixed widths, and the species
        /// column is 70 wide while the rest are 90.
        /// </summary>
        public GridMetadata HamGridMetadata
        {
            get
            {
                // The running counter gives each column its position. The post-increments yield
                // indices 0 to 5 in the order the entries are listed. Moving an entry in the
                // initializer therefore renumbers the columns with no other edit.
                var colIndex = 0;
                var gridMetadata = new GridMetadata()
                {
                    Name = "Vegetative Plot Item Vm",
                    Columns =
                   {
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.SequenceNumber)
                        {
                            // AutoSize.NotSet is set on every column in this grid, which lets the
                            // explicit Width values stand.
                            AutoSize = AutoSize.NotSet,
                            Label = "#",
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = colIndex++,
                            Width = 90
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.Species)
                        {
                            AutoSize = AutoSize.NotSet,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = colIndex++,
                            LookupSource = "HerbAndMossSpecies",
                            Width = 70,
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.HerbsPercentage)
                        {
                            Alignment = HorizontalAlignment.Right,
                            AutoSize = AutoSize.NotSet,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = colIndex++,
                            Label = "Herbs\r\n%",
                            Width = 90
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.SoilPercentage)
                        {
                            Alignment = HorizontalAlignment.Right,
                            AutoSize = AutoSize.NotSet,
                            Label = "Soil\r\n%",
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = colIndex++,
                            Width = 90
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.WoodPercentage)
                        {
                            Alignment = HorizontalAlignment.Right,
                            AutoSize = AutoSize.NotSet,
                            Label = "Wood\r\n%",
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = colIndex++,
                            Width = 90
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.RockPercentage)
                        {
                            Alignment = HorizontalAlignment.Right,
                            AutoSize = AutoSize.NotSet,
                            Label = "Rock\r\n%",
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = colIndex,
                            Width = 90
                        }
                   }
                };
                // Each read returns a new GridMetadata. Changes a caller makes to it do not carry
                // over to the next read.
                return gridMetadata;
            }
        }
        /// <summary>
        /// This heading and several others below construct a new 15pt bold underlined Font on each
        /// read. LblC and LblC_2 instead reuse the fonts held in fields.
        /// </summary>
        public virtual ControlMetadata Lbl2to10m
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "2-10m",
                    Font = new Font("Segoe UI Semibold", 15F, FontStyle.Bold | FontStyle.Underline)
                };
                return lblMetaData;
            }
        }

        /// <summary>
        /// LblA and LblA_2 share the text "A". The first has no font set, and the "_2" variant uses
        /// the large underlined heading font. B1 and B2 below follow the same pairing.
        /// </summary>
        public virtual ControlMetadata LblA
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "A"
                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblA_2
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "A",
                    Font = new Font("Segoe UI Semibold", 15F, FontStyle.Bold | FontStyle.Underline)
                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblB1
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "B1"
                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblB1_2
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "B1",
                    Font = new Font("Segoe UI Semibold", 15F, FontStyle.Bold | FontStyle.Underline)
                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblB2
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "B2"
                };
                return lblMetaData;
            }
        }
        public virtual ControlMetadata LblB2_2
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "B2",
                    Font = new Font("Segoe UI Semibold", 15F, FontStyle.Bold | FontStyle.Underline)
                };
                return lblMetaData;
            }
        }

        /// <summary>
        /// Uses the 9.75pt regular field font, the same size the base class uses for its Dh, Dr and
        /// Dw layer captions.
        /// </summary>
        public virtual ControlMetadata LblC
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "C layer",
                    Font = _mediumFont,
                };
                return lblMetaData;
            }
        }

        /// <summary>
        /// The "_2" captions give the heading word for a layer. Here "Herb" is shown in the 14.75pt
        /// underlined font, as the base class does for Soil, Wood and Rock.
        /// </summary>
        public virtual ControlMetadata LblC_2
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "Herb",
                    Font = _bigFont
                };
                return lblMetaData;
            }
        }

        /// <summary>
        /// The wide gaps in the text spread the three codes across the space above their columns,
        /// so the spacing is part of the layout.
        /// </summary>
        public virtual ControlMetadata LblDhDwDr
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "Dh     Dw     Dr",
                    Font = new Font("Segoe UI Semibold", 15F, FontStyle.Bold | FontStyle.Underline)
                };
                return lblMetaData;
            }
        }

        /// <summary>
        /// Heading for the row of estimated percentage inputs that the base class supplies.
        /// </summary>
        public virtual ControlMetadata LblEstimatedTotalPercent
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "Layer Estimated %:"
                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblF5HerbAndMoss
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "F5 - Herb and Moss"
                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblGreater10m
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "> 10m",
                    Font = new Font("Segoe UI Semibold", 15F, FontStyle.Bold | FontStyle.Underline)

                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblLess2m
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "< 2m",
                    Font = new Font("Segoe UI Semibold", 15F, FontStyle.Bold | FontStyle.Underline)
                };
                return lblMetaData;
            }
        }

        /// <summary>
        /// Captioned "Calculated" rather than "Measured". This matches the base class, where every
        /// Measured percentage control is read-only.
        /// </summary>
        public virtual ControlMetadata LblMeasuredTotalPercent
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "Layer Calculated %:"
                };
                return lblMetaData;
            }
        }

        public virtual ControlMetadata LblOverallCoverLayer
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "Overall Cover Lyr:"
                };
                return lblMetaData;
            }
        }

        /// <summary>
        /// The "\r\n" splits the caption over two lines, putting "Seedlings &lt; 2 Yr" above "old
        /// (5.64m plot)".
        /// </summary>
        public virtual ControlMetadata LblSeedlings
        {
            get
            {
                var lblMetaData = new ControlMetadata()
                {
                    Label = "Seedlings < 2 Yr\r\nold (5.64m plot)",
                    Font = new Font("Segoe UI Semibold", 15F, FontStyle.Bold | FontStyle.Underline)
                };
                return lblMetaData;
            }
        }

        /// <summary>
        /// Ten-column grid for tree and shrub rows: sequence number, species, tree %, tall shrub %
        /// and height, low shrub % and height, then soil, wood and rock %. Most columns are 50 wide
        /// and the species column is 92.
        /// </summary>
        public GridMetadata TasGridMetadata
        {
            get
            {
                // Same counter scheme as the other grid. The post-increments produce indices 0 to
                // 9, and the last column reads the counter without incrementing because nothing
                // follows it.
                var colIndex = 0;
                var gridMetadata = new GridMetadata()
                {
                    Name = "Vegetative Plot Item Vm",
                    Columns =
                   {
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.SequenceNumber)
                        {
                            // Header texts such as "Tall\r\nSh. %" wrap onto two lines, which
                            // keeps the header readable at the 50-pixel width.
                            Label = "#",
                            ColumnVisibility = ColumnVisibility.Frozen,
                            AutoSize = AutoSize.NotSet,
                            Index = colIndex++,
                            Width = 50,
                            ReadOnly = true
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.Species)
                        {
                            ColumnVisibility = ColumnVisibility.Frozen,
                            AutoSize = AutoSize.NotSet,
                            Index = colIndex++,
                            LookupSource = "TreeAndShrubSpecies",
                            Width = 92,

                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.TreePercentage)
                        {
                            Alignment = HorizontalAlignment.Right,
                            AutoSize = AutoSize.NotSet,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = colIndex++,
                            Label = "Tree\r\n%",
                            Width = 50
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.TallShrubsPercentage)
                        {
                            Alignment = HorizontalAlignment.Right,
                            Label = "Tall\r\nSh. %",
                            ColumnVisibility = ColumnVisibility.Frozen,
                            AutoSize = AutoSize.NotSet,
                            Index = colIndex++,
                            Width = 50
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.TallShrubsHeight)
                        {
                            Alignment = HorizontalAlignment.Right,
                            AutoSize = AutoSize.NotSet,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = colIndex++,
                            Label = "Tall\r\nSh. Ht",
                            Width = 50
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.LowShrubsPercentage)
                        {
                            Alignment = HorizontalAlignment.Right,
                            Label = "Low\r\nSh. %",
                            ColumnVisibility = ColumnVisibility.Frozen,
                            AutoSize = AutoSize.NotSet,
                            Index = colIndex++,
                            Width = 50
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.LowShrubsHeight)
                        {
                            Alignment = HorizontalAlignment.Right,
                            AutoSize = AutoSize.NotSet,
                            Label = "Low\r\nSh. Ht",
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = colIndex++,
                            Width = 50
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.SoilPercentage)
                        {
                            Alignment = HorizontalAlignment.Right,
                            AutoSize = AutoSize.NotSet,
                            Label = "Soil\r\n%",
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = colIndex++,
                            Width = 50
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.WoodPercentage)
                        {
                            Alignment = HorizontalAlignment.Right,
                            Label = "Wood\r\n%",
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = colIndex++,
                            Width = 50
                        },
                       new ColumnMetadata(_vegetativePlotItemViewMetadata.RockPercentage)
                        {
                            Alignment = HorizontalAlignment.Right,
                            AutoSize = AutoSize.NotSet,
                            Label = "Rock\r\n%",
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = colIndex,
                            Width = 50
                        }
                   }
                };
                // Like HamGridMetadata, this returns a new grid on each read, under the same Name
                // string.
                return gridMetadata;
            }
        }
    }
}
