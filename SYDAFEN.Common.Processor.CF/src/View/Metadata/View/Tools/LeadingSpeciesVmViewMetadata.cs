/*
 * Describes the Leading Species Calculator view as metadata: labels, formats, tooltips and
 * visibility for its quadrant buttons, notes and a species grid. Each getter builds a new object
 * on every read and checks the site purpose at that moment, so which controls and columns appear
 * depends on whether the site is VRI when the view asks. Non-VRI sites get quadrant buttons and
 * per-tree columns, while VRI sites get a note about adjusted tallies and per-species basal area
 * and stem count columns. The button and label visibility checks and the DBH header read
 * ControlMetadata._Global.SiteVisit.SitePurpose, while the escape text and the grid's column set
 * read ControlMetadata._DataGlobal.SitePurpose.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Metadata.Tool;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
    public class LeadingSpeciesVmViewMetadata : ClassViewMetadata<LeadingSpeciesVmMetadata>
    {
        /// <summary>
        /// Protected, so only a derived type can create this metadata. Tag and the tooltip are
        /// built from Label, while SaveMsg and ErrorMsg are set to empty strings rather than
        /// derived from it.
        /// </summary>
        protected LeadingSpeciesVmViewMetadata()
        {
            Label = "Leading Species Calculator";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = string.Empty;
            ErrorMsg = string.Empty;                  
        }

        #region Fields

        /// <summary>
        /// Four decimals (F4); the BA/Ha grid column built from this control also assigns F4.
        /// </summary>
        public ControlMetadata BasalArea
        {
            get
            {
                var readonlyfield = new ControlMetadata(
                    ClassMetadata.BasalArea) {Label = "Basal Area", NumericType = Numeric.Real, Format = "F4", ToolTip = new TextToolTip("Basal Area")};

                return readonlyfield;
            }
        }

        /// <summary>
        /// Its label "BasalAreaPercent" and format F1 are set here, but the grid column built from
        /// it assigns its own label "Spp\r\n%" and format F0 after construction.
        /// </summary>
        public ControlMetadata BasalAreaPercent
        {
            get
            {
                var readonlyfield = new ControlMetadata(
                    ClassMetadata.BasalAreaPercent) {Label = "BasalAreaPercent", Format="F1", ToolTip = new TextToolTip("Basal Area Percent")};

                return readonlyfield;
            }
        }

        /// <summary>
        /// Visible only when the site purpose is not VRI, checked on each read. The same rule
        /// applies to every quadrant button and to LblDisplayedQuadrant, so they appear and hide
        /// together.
        /// </summary>
        public ButtonMetadata BtnF2All
        {
            get
            {
                
                var molabel = new ButtonMetadata {Label = "All  F2", ToolTip = new TextToolTip("Display All Quadrants"), Multiline=true, IsVisible = !ControlMetadata._Global.SiteVisit.SitePurpose.IsVri()};
                
                return molabel;
            }
        }

        /// <summary>
        /// Label and tooltip share direction, giving "N/E F3" and "Display N/E"; the F4 to F6
        /// buttons below follow the same pattern for S/E, S/W and N/W.
        /// </summary>
        public ButtonMetadata BtnF3NE
        {
            get
            {
                var direction = "N/E";
                var molabel = new ButtonMetadata { Label = direction + " F3", ToolTip = new TextToolTip("Display " + direction), Multiline = true, IsVisible = !ControlMetadata._Global.SiteVisit.SitePurpose.IsVri() };

                return molabel;
            }
        }

        public ButtonMetadata BtnF4SE
        {
            get
            {
                var direction = "S/E";
                var molabel = new ButtonMetadata { Label = direction + " F4", ToolTip = new TextToolTip("Display " + direction), Multiline = true, IsVisible = !ControlMetadata._Global.SiteVisit.SitePurpose.IsVri() };

                return molabel;
            }
        }

        public ButtonMetadata BtnF5SW
        {
            get
            {
                var direction = "S/W";
                var molabel = new ButtonMetadata { Label = direction + " F5", ToolTip = new TextToolTip("Display " + direction), Multiline = true, IsVisible = !ControlMetadata._Global.SiteVisit.SitePurpose.IsVri() };

                return molabel;
            }
        }

        public ButtonMetadata BtnF6NW
        {
            get
            {
                var direction = "N/W";
                var molabel = new ButtonMetadata { Label = direction + " F6", ToolTip = new TextToolTip("Display " + direction), Multiline = true, IsVisible = !ControlMetadata._Global.SiteVisit.SitePurpose.IsVri() };

                return molabel;
            }
        }

        /// <summary>
        /// The grid reuses this control for its CC column, which exists only for non-VRI sites.
        /// </summary>
        public ControlMetadata CrownClass
        {
            get
            {
                var crownClass = new ControlMetadata(
                    ClassMetadata.CrownClass) { Label = "Crown Class", ToolTip = new TextToolTip("Crown Class") };
                return crownClass;
            }
        }

        /// <summary>
        /// One decimal (F1). The grid column built from it switches its header between "Avg DBH"
        /// and "DBH" by site purpose.
        /// </summary>
        public ControlMetadata Diameter
        {
            get
            {
                var readonlyfield = new ControlMetadata(
                    ClassMetadata.Diameter)
                                    {
                                        Label = "Diameter",
                                        Format = "F1",
                                        ToolTip = new TextToolTip("Diameter At Breast Height")
                                    };

                return readonlyfield;
            }
        }

        
        
        /// <summary>
        /// Whole-number stem count (F0). The grid's E column is built straight from
        /// ClassMetadata.EastStemCount rather than from this property, so changes here do not reach
        /// that column.
        /// </summary>
        public ControlMetadata EastStemCount
        {
            get
            {
                var molabel = new ControlMetadata(ClassMetadata.EastStemCount) {Label = "East Stem Count", Format="F0", ToolTip = new TextToolTip("East Stem Count") };

                return molabel;
            }
        }
       
        public ControlMetadata IpcStemCount
        {
            get
            {
                var molabel = new ControlMetadata(ClassMetadata.IpcStemCount) {Label = "IPC Stem Count",Format="F0",  ToolTip = new TextToolTip("IPC Stem Count") };

                return molabel;
            }
        }

        /// <summary>
        /// Caption for the quadrant buttons, sharing their not-VRI visibility rule.
        /// </summary>
        public ControlMetadata LblDisplayedQuadrant
        {
            get
            {
                var molabel = new ControlMetadata { Label = "Displayed Quadrant:", IsVisible = !ControlMetadata._Global.SiteVisit.SitePurpose.IsVri() };
                    
                return molabel;
            }
        }

        /// <summary>
        /// Uses the opposite rule to the quadrant controls: shown only for VRI. Because both read
        /// the same purpose, at any one moment either this note or the quadrant caption and buttons
        /// are visible, never both.
        /// </summary>
        public ControlMetadata LblPlotSegmentText
        {
            get
            {
                var molabel = new ControlMetadata { Label = "Note: tree tallies above may have been adjusted for half or quarter plots.", IsVisible = ControlMetadata._Global.SiteVisit.SitePurpose.IsVri() };

                return molabel;
            }
        }

        /// <summary>
        /// VRI sites see only the ESC hint; other sites also see the Ctrl-F5 sample tree hint. This
        /// check reads _DataGlobal, not the _Global.SiteVisit value used by the visibility rules.
        /// </summary>
        public ControlMetadata LblEscape
        {
            get
            {
                var molabel = new ControlMetadata { Label = ControlMetadata._DataGlobal.SitePurpose.IsVri()?  "Press ESC to exit.":"Press ESC to exit.  Ctrl-F5 => Sample Tree" };

                return molabel;
            }
        }

        /// <summary>
        /// Shown in the grid under the shorter header "Type", non-VRI only.
        /// </summary>
        public ControlMetadata LeadingCode
        {
            get
            {
                var molabel = new ControlMetadata(
                    ClassMetadata.LeadingCode) {Label = "Leading Code", ToolTip = new TextToolTip("Leading Code")};

                return molabel;
            }
        }

        /// <summary>
        /// Builds a grid whose columns depend on site purpose and that allows no new or deleted
        /// rows. For a non-VRI site: Quadrant 0, Type 1, Sector 2, Tree# 3, Species 4, DBH 5 and CC
        /// 6. For a VRI site: Species 0, Avg DBH 1, Spp% 2, BA/Ha 3, then stem counts I, N, E, S
        /// and W at 4 through 8.
        /// </summary>
        public GridMetadata LeadingSpeciesDetailsGrid
        {
            get
            {
                

                var index = 0;
                var speciesgrid = new GridMetadata
                                  {
                                      Name = "Leading Species", AllowDeleteRows = false, AllowNewRows = false
                                  };

               // Read once so every branch below sees the same answer. The CC branch and the VRI
               // branch test it in opposite senses, so exactly one of them adds columns.
               var isvri = ControlMetadata._DataGlobal.SitePurpose.IsVri();
                
                // Per-tree identification columns, added only for non-VRI sites, taking indexes 0
                // through 3.
                if (!isvri)
                {
                    speciesgrid.Columns.Add(new ColumnMetadata(QuadrantLabel)
                                            {
                                                Label = "Quadrant",
                                                ColumnVisibility = ColumnVisibility.Frozen,
                                                ColumnType = ColumnType.Text,
                                                Index = index++,
                                                Width = 70
                                            });
                    speciesgrid.Columns.Add(new ColumnMetadata(LeadingCode)
                                            {
                                                Label = "Type",
                                                ColumnVisibility = ColumnVisibility.Frozen,
                                                ColumnType = ColumnType.Text,
                                                Index = index++,
                                                Width = 70
                                            });
                    speciesgrid.Columns.Add(new ColumnMetadata(Sector)
                                            {
                                                Label = "Sector",
                                                ColumnVisibility = ColumnVisibility.Frozen,
                                                ColumnType = ColumnType.Text,
                                                Index = index++,
                                                Width = 70
                                            });
                    speciesgrid.Columns.Add(new ColumnMetadata(TreeNumber)
                                            {
                                                Label = "Tree#",
                                                ColumnVisibility = ColumnVisibility.Frozen,
                                                ColumnType = ColumnType.Text,
                                                Index = index++,
                                                Width = 70,
                                                NumericType = Numeric.Integer,
                                                Format = "F0"
                                            });
                }
                

                // Species and diameter are added for every site purpose. They sit at indexes 4 and
                // 5 after the non-VRI columns, or at 0 and 1 for VRI.
                speciesgrid.Columns.Add(new ColumnMetadata(Species)
                                        {
                                            Label = "Species",
                                            ColumnVisibility = ColumnVisibility.Frozen,
                                            ColumnType = ColumnType.Text,
                                            Index = index++,
                                            Width = 70
                                        });
                speciesgrid.Columns.Add(new ColumnMetadata(Diameter)
                                        {
                                            Label = ControlMetadata._Global.SiteVisit.SitePurpose.IsVri()?"Avg DBH":"DBH",
                                            ColumnVisibility = ColumnVisibility.Frozen,
                                            ColumnType = ColumnType.Text,
                                            Index = index++,
                                            Width = 70,
                                            NumericType = Numeric.Real,
                                            Format = "F1"
                                        });


                if (!isvri)
                {
                    // CC takes index without incrementing, so it lands at 6 as the final non-VRI
                    // column; it is the one column here with no width set.
                    speciesgrid.Columns.Add(new ColumnMetadata(CrownClass)
                                            {
                                                Label = "CC",
                                                ColumnVisibility = ColumnVisibility.Frozen,
                                                ColumnType = ColumnType.Text,
                                                Index = index
                                            });
                }

                if (isvri)
                {
                    // VRI-only per-species columns start at index 2, right after Species and
                    // diameter. The column's Format F0 is assigned after construction, replacing
                    // the F1 seen on the BasalAreaPercent control.
                    speciesgrid.Columns.Add(new ColumnMetadata(BasalAreaPercent)
                    {
                        Label = "Spp\r\n%",
                        ColumnVisibility = ColumnVisibility.Frozen,
                        ColumnType = ColumnType.Text,
                        Index = index++,
                        Width = 100,
                        NumericType = Numeric.Real,
                        Format = "F0"
                    });
                    speciesgrid.Columns.Add(new ColumnMetadata(BasalArea)
                                            {
                                                Label = "BA/\r\nHa",
                                                ColumnVisibility = ColumnVisibility.Frozen,
                                                ColumnType = ColumnType.Text,
                                                Index = index++,
                                                Width = 100,
                                                NumericType = Numeric.Real,
                                                Format = "F4"
                                            });
                    // The stem count columns bind ClassMetadata members directly and set Name to a
                    // single letter, which is how they are told apart. All are width-50 integers
                    // shown with F0, occupying indexes 4 through 8.
                    speciesgrid.Columns.Add(new ColumnMetadata(ClassMetadata.IpcStemCount)
                                            {
                                                Label = "I",
                                                Name="I",
                                                ColumnVisibility = ColumnVisibility.Frozen,
                                                ColumnType = ColumnType.Text,
                                                Index = index++,
                                                Width = 50,
                                                NumericType = Numeric.Integer,
                                                Format = "F0"
                                            });
                    speciesgrid.Columns.Add(new ColumnMetadata(ClassMetadata.NorthStemCount)
                                            {
                                                Label = "N",
                                                Name="N",
                                                ColumnVisibility = ColumnVisibility.Frozen,
                                                ColumnType = ColumnType.Text,
                                                Index = index++,
                                                Width = 50,
                                                NumericType = Numeric.Integer,
                                                Format = "F0"
                                            });
                    speciesgrid.Columns.Add(new ColumnMetadata(ClassMetadata.EastStemCount)
                                            {
                                                Label = "E",
                                                Name="E",
                                                ColumnVisibility = ColumnVisibility.Frozen,
                                                ColumnType = ColumnType.Text,
                                                Index = index++,
                                                Width = 50,
                                                NumericType = Numeric.Integer,
                                                Format = "F0"
                                            });
                    speciesgrid.Columns.Add(new ColumnMetadata(ClassMetadata.SouthStemCount)
                                            {
                                                Label = "S",
                                                Name="S",
                                                ColumnVisibility = ColumnVisibility.Frozen,
                                                ColumnType = ColumnType.Text,
                                                Index = index++,
                                                Width = 50,
                                                NumericType = Numeric.Integer,
                                                Format = "F0"
                                            });
                    speciesgrid.Columns.Add(new ColumnMetadata(ClassMetadata.WestStemCount)
                                            {
                                                Label = "W",
                                                Name="W",
                                                ColumnVisibility = ColumnVisibility.Frozen,
                                                ColumnType = ColumnType.Text,
                                                Index = index++,
                                                Width = 50,
                                                NumericType = Numeric.Integer,
                                                Format = "F0"
                                            });
                }

                return speciesgrid;
            }
        }

        /// <summary>
        /// Control labels "QuadrantLabel" and "TreeNumber" are generic; the grid gives these
        /// columns the headers "Quadrant" and "Tree#".
        /// </summary>
        public ControlMetadata QuadrantLabel
        {
            get
            {
                var sector = new ControlMetadata(
                    ClassMetadata.QuadrantLabel) { Label = "QuadrantLabel", ToolTip = new TextToolTip("QuadrantLabel") };
                return sector;
            }
        } 

        /// <summary>
        /// The Sector column in the grid uses this same "Sector" label and is added only for
        /// non-VRI sites.
        /// </summary>
        public ControlMetadata Sector
        {
            get
            {
                var sector = new ControlMetadata(
                    ClassMetadata.Sector) {Label = "Sector", ToolTip = new TextToolTip("Sector")};
                return sector;
            }
        }

        public ControlMetadata Species
        {
            get
            {
                var species = new ControlMetadata(
                    ClassMetadata.Species) {Label = "Species", ToolTip = new TextToolTip("Tree Species")};
                return species;
            }
        }

        /// <summary>
        /// Formatted as a whole number (F0); the grid column built from it also marks it Integer.
        /// </summary>
        public ControlMetadata TreeNumber
        {
            get
            {
                var sector = new ControlMetadata(
                    ClassMetadata.TreeNumber) { Label = "TreeNumber",Format="F0",ToolTip = new TextToolTip("TreeNumber") };
                return sector;
            }
        } 

        #endregion
    }
}
