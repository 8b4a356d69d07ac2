/*
 * Supplies the display metadata for a plot-cluster view: labels, tooltips, number formats,
 * visibility, read-only flags and section values for its buttons, label and input controls, and
 * two grids. Most members are built on the field descriptions exposed as ClassMetadata. Each
 * expression-bodied member and each grid getter builds a fresh object on every read, so a caller
 * can change what it gets without affecting later reads. Conditions on _DataGlobal.SitePurpose are
 * also evaluated at the moment of each read. The constructor sets the view-wide texts and creates
 * the nested plot measurement metadata that MeasurementStatus draws from, and a static helper
 * turns a plot category into one of the label constants.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using System.Drawing;
    using ToolTip;
    using ViewModel.Metadata.Site;
    using Utility.Strings;

    /// <summary>
    /// Most members pass one PlotClusterVmMetadata field description to a ControlMetadata or
    /// ButtonMetadata constructor and then set only a tooltip, label, format, section or flag
    /// through the object initializer.
    /// </summary>
    public class PlotClusterVmViewMetadata : ClassViewMetadata<PlotClusterVmMetadata>
    {
        /// <summary>
        /// Display names returned by MapTypeToLabel for the four auxiliary directions and the TD
        /// category, so changing a value here changes what that method returns.
        /// </summary>
        public const string PLOT_LABEL_EAST = "East";
        public const string PLOT_LABEL_IPC = "IPC";
        public const string PLOT_LABEL_NORTH = "North";
        public const string PLOT_LABEL_SOUTH = "South";
        public const string PLOT_LABEL_WEST = "West";
        /// <summary>
        /// Display names for the two plot types. Because they are const, their values are compiled
        /// into any code that references them, so changing one means rebuilding those callers.
        /// </summary>
        public const string PLOT_TYPE_FIXED_RADIUS = "Fixed Radius";
        public const string PLOT_TYPE_VARIABLE_RADIUS = "Variable Radius";

        /// <summary>
        /// Created once in the constructor and readonly, so every read of MeasurementStatus goes
        /// through this same nested metadata instance.
        /// </summary>
        private readonly PlotMeasurementViewMetadata _plotMeasurementMetadata;

        public PlotClusterVmViewMetadata()
        {
            // Label must be set before Tag and ToolTip, because both are built from it. Moving
            // these lines above it would copy whatever Label held before.
            ErrorMsg = "Unable to save the Plot data.";
            Label = "Plot";
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Plot ...";

            // Built here so that MeasurementStatus can reuse the status field description held by
            // the plot measurement metadata.
            _plotMeasurementMetadata = new PlotMeasurementViewMetadata();
        }
        /// <summary>
        /// The five plot-selector buttons carry Section values that step by ten in the order IPC
        /// 30, N 40, E 50, S 60, W 70.
        /// </summary>
        public ButtonMetadata BtnE => 
            new ButtonMetadata
            {
                Label = "E Plot",
                ToolTip = new TextToolTip("Select E Plot"),
                Section = 50,
            };
        
        /// <summary>
        /// Sets no Section, unlike the direction buttons, so it keeps whatever default
        /// ButtonMetadata gives.
        /// </summary>
        public ButtonMetadata BtnGps => 
            new ButtonMetadata
            {
                Label = @"Set Plot GPS (F5)",
                ToolTip = new TextToolTip("Click to set GPS coordinates for the selected plot."),
            };
        
        /// <summary>
        /// Hidden when the site purpose is I. The test runs on every read, so a purpose change
        /// shows on the next access.
        /// </summary>
        public ButtonMetadata BtnIpc => 
            new ButtonMetadata
            {
                Label = "IPC Plot",
                ToolTip = new TextToolTip("Select IPC Plot"),
                Section = 30,
                IsVisible = _DataGlobal.SitePurpose != SitePurpose.I,
            };

        public ButtonMetadata BtnN => 
            new ButtonMetadata
            {
                Label = "N Plot",
                ToolTip = new TextToolTip("Select N Plot"),
                Section = 40
            };
        
        /// <summary>
        /// Seeded from the BtnPlotType field description; only the tooltip is set here, built from
        /// that description's Name.
        /// </summary>
        public ButtonMetadata BtnPlotType => 
            new ButtonMetadata(ClassMetadata.BtnPlotType)
            {
                ToolTip = new TextToolTip($"Select {ClassMetadata.BtnPlotType.Name}")
            };
        
        public ButtonMetadata BtnS => 
            new ButtonMetadata
            {
                Label = "S Plot",
                ToolTip = new TextToolTip("Select S Plot"),
                Section = 60,
            };
        
        public ButtonMetadata BtnW => 
            new ButtonMetadata
            {
                Label = "W Plot",
                ToolTip = new TextToolTip("Select W Plot"),
                Section = 70,
            };
        
        /// <summary>
        /// F1 shows one decimal place; for example, 2.46 is shown as 2.5 and 3 as 3.0.
        /// </summary>
        public ControlMetadata CbBand => 
            new ControlMetadata(ClassMetadata.Band)
            {
                Format = "F1",
                ToolTip = new TextToolTip($"Select {ClassMetadata.Band.Name}"),
            };

        /// <summary>
        /// F2 shows two decimals, so a factor of 4 is displayed as 4.00.
        /// </summary>
        public ControlMetadata CbBasalAreaFactor => 
            new ControlMetadata(ClassMetadata.BasalAreaFactor)
            {
                Format = "F2",
                ToolTip = new TextToolTip($"Select {ClassMetadata.BasalAreaFactor.Name}"),
                Section = 20,
            };

        public ControlMetadata CbPartialPlotReason => 
            new ControlMetadata(ClassMetadata.PartialPlotReason)
            {
                ToolTip = new TextToolTip($"Select {ClassMetadata.PartialPlotReason.Name}"),
            };
        
        public ControlMetadata CbPlotSegment =>
            new ControlMetadata(ClassMetadata.PlotSegment)
            {
                ToolTip = new TextToolTip($"Select {ClassMetadata.PlotSegment.Name}"),
            };

        /// <summary>
        /// Object initializers run after the constructor, so ReadOnly = false overrides whatever
        /// the copied description set and keeps the field editable.
        /// </summary>
        public ControlMetadata CbPlotShape =>
            new ControlMetadata(ClassMetadata.PlotShape)
            {
                ToolTip = new TextToolTip($"Select {ClassMetadata.PlotShape.Name}"),
                ReadOnly = false,
            };
        
        /// <summary>
        /// Bound to the same SmallTreeSubplotRadius field as TbSubPlotRadius, which adds F2
        /// formatting and is disabled, whereas this one stays editable.
        /// </summary>
        public ControlMetadata CbSubPlotRadius => 
            new ControlMetadata(ClassMetadata.SmallTreeSubplotRadius)
            {
                ToolTip = new TextToolTip($"Select {ClassMetadata.SmallTreeSubplotRadius.Name}"),
                ReadOnly = false,
            };
                
        /// <summary>
        /// Forced read-only regardless of the copied description. The tooltip places the field's
        /// Name after the words Check to.
        /// </summary>
        public ControlMetadata ChkDeadFallenAuxPlot => 
            new ControlMetadata(ClassMetadata.CanUseAuxiliaryPlotDeadOrFallen)
            {
                ReadOnly = true,
                Section = 5,
                ToolTip = new TextToolTip($"Check to {ClassMetadata.CanUseAuxiliaryPlotDeadOrFallen.Name}")
            };

        /// <summary>
        /// Hidden for site purpose C, which is the mirror of BtnIpc, hidden for purpose I.
        /// </summary>
        public ControlMetadata ChkWalk => 
            new ControlMetadata(ClassMetadata.IsCmiIpcWalkthrough)
            {
                IsVisible = _DataGlobal.SitePurpose != SitePurpose.C,
                ToolTip = new TextToolTip("Check if Walkthrough plot."),
            };
        
        /// <summary>
        /// Builds a new grid on each read, with nine columns, all Frozen, in the order the
        /// initializer lists them.
        /// </summary>
        public GridMetadata GcPlotClusterGrid
        {
            get
            {
                // idx rises once per column, giving Plot 0, Status 1, M/C 2, UTM zone 3, easting
                // 4, northing 5, bearing 6, distance 7 and elevation 8. Inserting a column in the
                // middle shifts every later index by one with no other edits.
                var idx = 0;
                // Status and M/C are toggling code-button columns; Status defaults to null, while
                // M/C is marked not nullable. Both tie-line headers embed a \n\r sequence in their
                // label to split the text over two lines.
                return new GridMetadata
                {
                    Name = "Ground Call Plot Clusters",
                    Section = 5,
                    Columns =
                    {
                        new ColumnMetadata(ClassMetadata.PlotNumber)
                        {
                            Label = "Plot",
                            Index = idx++,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            ToolTip = new TextToolTip($"Enter the plot number."),
                            Width = 50,
                        },
                        new ColumnMetadata(ClassMetadata.MeasurementStatus)
                        {
                            Alignment = System.Windows.Forms.HorizontalAlignment.Center,
                            ColumnType = ColumnType.CodeButton,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            DefaultValue = null,
                            Index = idx++,
                            IsToggle = true,
                            Label = "Status",
                            ToolTip = new TextToolTip($"Select the status."),
                            UseCodeDescriptionForDisplay = false,
                            Width = 55,
                        },
                        new ColumnMetadata(ClassMetadata.GroundCallMeasure)
                        {
                            Alignment = System.Windows.Forms.HorizontalAlignment.Center,
                            ColumnType = ColumnType.CodeButton,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = idx++,
                            Label = "M/C",
                            IsNullable = false,
                            IsToggle = true,
                            ToolTip = new TextToolTip($"Select the source."),
                            Width = 40,
                        },
                        new ColumnMetadata(ClassMetadata.UtmZone)
                        {
                            Index = idx++,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            ToolTip = new TextToolTip("UTM 7 to 12."),
                            Width = 50,
                        },
                        new ColumnMetadata(ClassMetadata.UtmEasting)
                        {
                            Index = idx++,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            ToolTip = new TextToolTip("Enter the easting."),
                            Width = 100,
                        },
                        new ColumnMetadata(ClassMetadata.UtmNorthing)
                        {
                            Index = idx++,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            ToolTip = new TextToolTip("Enter the northing."),
                            Width = 100,
                        },
                        new ColumnMetadata(ClassMetadata.TieLineBearing)
                        {
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Index = idx++,
                            Label = $"Azim.\n\rto next",
                            ToolTip = new TextToolTip("Enter the tie line bearing to the next plot."),
                            Width = 75,
                        },
                        new ColumnMetadata(ClassMetadata.TieLineDistance)
                        {
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Format = "F2",
                            Index = idx++,
                            Label = $"Dist.\n\rto next",
                            ToolTip = new TextToolTip("Enter the tie line distance to the next plot."),
                            Width = 75,
                        },
                        new ColumnMetadata(ClassMetadata.Elevation)
                        {
                            Index = idx++,
                            Label = @"Elev.",
                            ColumnVisibility = ColumnVisibility.Frozen,
                            ToolTip = new TextToolTip("Enter the elevation."),
                            Width = 55,
                        },
                    }
                };
            }
        }

        /// <summary>
        /// The text passes through AppendColon before use, and this is the only Lbl member that
        /// also carries a tooltip.
        /// </summary>
        public ControlMetadata LblAux => 
            new ControlMetadata
            {
                Label = "Aux Plot Spacing".AppendColon(),
                ToolTip = new TextToolTip("Enter Aux Plot Spacing")
            };

        public ControlMetadata LblAzim => 
            new ControlMetadata
            {
                Label = @"Azim.",
            };

        public ControlMetadata LblBaf => 
            new ControlMetadata
            {
                Label = "BAF",
            };
        
        public ControlMetadata LblBands => 
            new ControlMetadata{Label = @"Band"};
        
        public ControlMetadata LblBdrSplitAzim => 
            new ControlMetadata
            {
                Label = "Bdr/Split Azimuth",
            };
        
        public ControlMetadata LblDist => 
            new ControlMetadata{Label = @"Dist."};

        public ControlMetadata LblGrid => 
            new ControlMetadata{Label = @"Grid"};
        
        /// <summary>
        /// A new Font and FontFamily are made on each read: Segoe UI Semibold, bold, at 9.75, where
        /// GraphicsUnit.Point makes that a point size rather than pixels.
        /// </summary>
        public ControlMetadata LblOffsetPin => 
            new ControlMetadata
            {
                Label = "Pin Offset",
                Font = new Font(new FontFamily("Segoe UI Semibold"), 9.75f, FontStyle.Bold, GraphicsUnit.Point),
            };
                
        public ControlMetadata LblPlotType => 
            new ControlMetadata
            {
                Label = "Plot Type",
            };

        /// <summary>
        /// N4 gives four decimals with group separators; for example, 1234.5 shows as 1,234.5000
        /// under an English culture. LblPrfc2 and LblPrff2 carry the same text with no format.
        /// </summary>
        public ControlMetadata LblPrfc => 
            new ControlMetadata{Label = "PRFc", Format = "N4"};
        
        public ControlMetadata LblPrfc2 => 
            new ControlMetadata{Label = "PRFc"};

        public ControlMetadata LblPrff => 
            new ControlMetadata{Label = "PRFf", Format = "N4"};
        
        public ControlMetadata LblPrff2 => 
            new ControlMetadata{Label = "PRFf"};

        public ControlMetadata LblSize => 
            new ControlMetadata
            {
                Label = @"Plot Size"
            };

        /// <summary>
        /// IsVisible is set true explicitly rather than left to the ControlMetadata default.
        /// </summary>
        public ControlMetadata LblToggleStatus => 
            new ControlMetadata
            {
                Label = "F10 - Toggle Status",
                IsVisible = true,
            };

        public ControlMetadata LblType =>
            new ControlMetadata
            {
                Label = "Plot Reason",
            };

        /// <summary>
        /// Takes the MeasurementStatus description from the nested plot measurement metadata and
        /// writes Status into its Label on every read, so callers see Status whatever label the
        /// nested metadata used.
        /// </summary>
        public ControlMetadata MeasurementStatus
        {
            get
            {
                var measurementStatus = _plotMeasurementMetadata.MeasurementStatus;
                measurementStatus.Label = "Status";
                return measurementStatus;
            }
        }

        /// <summary>
        /// Label and tooltip override those of the copied PlotAspect description.
        /// </summary>
        public ControlMetadata PlotAspect => 
            new ControlMetadata(ClassMetadata.PlotAspect)
            {
                Label = "Aspect",
                ToolTip = new TextToolTip("Enter Aspect"),
            };
        
        /// <summary>
        /// Builds a fresh three-column grid of plot corners on each read.
        /// </summary>
        public GridMetadata PlotCornersGrid
        {
            get
            {
                // idx gives 0 to #, 1 to Azimuth and 2 to Distance. The Distance column uses idx
                // without incrementing because no column follows it, so a column added after it
                // needs idx++ there.
                var idx = 0;
                // Column descriptions come from a new domain PlotCornerMetadata rather than from
                // ClassMetadata.
                var plotCornerMetadata = new SYDAFEN.Common.Domain.Metadata.Site.PlotCornerMetadata();
                // MaxRows caps the grid at four rows. Section 100 is higher than any other Section
                // value in this class.
                var gridMetadata = new GridMetadata
                {
                    Name = "Plot Corners",
                    Section = 100,
                    MaxRows = 4,
                };
                
                // The number column is read-only and headed #.
                gridMetadata.Columns.Add(new ColumnMetadata(plotCornerMetadata.Number)
                {
                    Index = idx++,
                    Section = 5,
                    ColumnVisibility = ColumnVisibility.Frozen,
                    Width = 50,
                    Label = @"#",
                    ReadOnly = true,
                });
                
                gridMetadata.Columns.Add(new ColumnMetadata(plotCornerMetadata.Azimuth)
                {
                    Index = idx++,
                    Section = 5,
                    ColumnVisibility =  ColumnVisibility.Frozen,
                    Width = 75,
                });
                
                // F2 shows two decimals; for example, 12.5 is shown as 12.50.
                gridMetadata.Columns.Add(new ColumnMetadata(plotCornerMetadata.Distance)
                {
                    Index = idx,
                    Section = 5,
                    ColumnVisibility =  ColumnVisibility.Frozen,
                    Width = 100,
                    Format = "F2",
                });

                return gridMetadata;
            }
        }

        public ControlMetadata PlotSlope => 
            new ControlMetadata(ClassMetadata.PlotSlope)
            {
                Label = "Slope %",
                ToolTip = new TextToolTip("Enter Slope %"),
            };

        /// <summary>
        /// D is the integer format specifier, so 15 shows as 15; in .NET it applies only to
        /// integral values.
        /// </summary>
        public ControlMetadata TbAuxPlotSpacing => 
            new ControlMetadata(ClassMetadata.AuxPlotSpacing)
            {
                Format = "D",
                ToolTip = new TextToolTip($"Enter spacing between plots"),
            };

        /// <summary>
        /// Paired with LblBdrSplitAzim and shown as a whole number through D.
        /// </summary>
        public ControlMetadata TbBdrSplitAzim => 
            new ControlMetadata(ClassMetadata.AzimuthBoundarySplit)
            {
                ToolTip = new TextToolTip("Enter Boundary/Split Azimuth"),
                Format = "D",
            };
        
        /// <summary>
        /// Bound to ClassMetadata.Number. The range 0 for default or 1 to 20 is stated only in the
        /// tooltip text. HasTool is switched on.
        /// </summary>
        public ControlMetadata TbGrid => 
            new ControlMetadata(ClassMetadata.Number)
            {
                ToolTip = new TextToolTip("Enter Grid# (0=Default, 1-20)"),
                Format = "D",
                HasTool = true,
            };

        /// <summary>
        /// The pin offset is entered as this whole-number bearing plus TbPinDist below, both
        /// labelled to match LblAzim and LblDist.
        /// </summary>
        public ControlMetadata TbPinAzim => 
            new ControlMetadata(ClassMetadata.StemMapBearingToPlotCenter)
            {
                Label = @"Azim.",
                ToolTip = new TextToolTip($"Enter {ClassMetadata.StemMapBearingToPlotCenter.Name}"),
                Format = "D",
            };

        /// <summary>
        /// F2 shows the offset distance with two decimals; for example, 3 is shown as 3.00.
        /// </summary>
        public ControlMetadata TbPinDist =>
            new ControlMetadata(ClassMetadata.StemMapOffsetDistance)
            {
                Label = @"Dist.",
                ToolTip = new TextToolTip($"Enter {ClassMetadata.StemMapOffsetDistance.Name}"),
                Format = "F2",
            };
        
        /// <summary>
        /// Read-only whenever SitePurpose.IsPsp() returns true at the time of the read. F4 shows
        /// four decimals; for example, 0.04 is shown as 0.0400.
        /// </summary>
        public ControlMetadata TbPlotArea => 
            new ControlMetadata(ClassMetadata.PlotArea)
            {
                Label = "Plot Area",
                ToolTip = new TextToolTip("Plot Area"),
                Format = "F4",
                ReadOnly = _DataGlobal.SitePurpose.IsPsp(),
            };
        
        /// <summary>
        /// ReadOnly = false overrides the copied description, so the length stays editable;
        /// TbPlotWidth below does the same for width.
        /// </summary>
        public ControlMetadata TbPlotLength =>
            new ControlMetadata(ClassMetadata.PlotLength)
            {
                ToolTip = new TextToolTip($"Enter {ClassMetadata.PlotLength.Name}"),
                ReadOnly = false,
            };

        public ControlMetadata TbPlotWidth =>
            new ControlMetadata(ClassMetadata.PlotWidth)
            {
                ToolTip = new TextToolTip($"Enter {ClassMetadata.PlotWidth.Name}"),
                ReadOnly = false,
            };
        
        /// <summary>
        /// Label and tooltip replace those of the PlotRadius description; no format is set here, so
        /// any format comes from the copied description.
        /// </summary>
        public ControlMetadata TbRadius =>
            new ControlMetadata(ClassMetadata.PlotRadius)
            {
                Label = "Plot Radius",
                ToolTip = new TextToolTip($"Enter {ClassMetadata.PlotRadius.Name}"),
            };

        /// <summary>
        /// Disabled outright, and also read-only for PSP purposes. It uses the same F4 format as
        /// TbPlotArea.
        /// </summary>
        public ControlMetadata TbSubPlotArea => 
            new ControlMetadata(ClassMetadata.SubPlotArea)
            {
                Enabled = false,
                Format = "F4",
                ToolTip = new TextToolTip($"Enter {ClassMetadata.SubPlotArea.Name}"),
                ReadOnly = _DataGlobal.SitePurpose.IsPsp(),
            };

        /// <summary>
        /// Disabled but explicitly not read-only. F2 shows 4 as 4.00.
        /// </summary>
        public ControlMetadata TbSubPlotRadius => 
            new ControlMetadata(ClassMetadata.SmallTreeSubplotRadius)
            {
                Enabled = false,
                Format = "F2",
                ToolTip = new TextToolTip($"Enter {ClassMetadata.SmallTreeSubplotRadius.Name}"),
                ReadOnly = false,                
            };

        /// <summary>
        /// Maps AuxN, AuxE, AuxS and AuxW to North, East, South and West, and TD to IPC; for
        /// example, AuxS returns South.
        /// </summary>
        public static string MapTypeToLabel(PlotCategory plotCategory)
        {
            switch (plotCategory)
            {
                case PlotCategory.AuxN:
                    return PLOT_LABEL_NORTH;
                case PlotCategory.AuxE:
                    return PLOT_LABEL_EAST;
                case PlotCategory.AuxS:
                    return PLOT_LABEL_SOUTH;
                case PlotCategory.AuxW:
                    return PLOT_LABEL_WEST;
                case PlotCategory.TD:
                    return PLOT_LABEL_IPC;
            }
            // Any other category falls through to an empty string instead of throwing, so callers
            // must treat an empty result as no label.
            return string.Empty;
        }
        
    }
}
