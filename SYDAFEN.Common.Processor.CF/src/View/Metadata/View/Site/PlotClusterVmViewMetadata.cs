/*
 * Describes the plot cluster screen as metadata objects: labels, tooltips, number formats, section
 * numbers, visibility flags and the column definitions of two grids. Most control properties start
 * from a member of ClassMetadata and then override a few settings in an object initializer, which
 * runs after the constructor, so the values written here always win. Pure labels use the
 * parameterless constructor and carry only text. Some properties read _DataGlobal.SitePurpose on
 * every access, so their IsVisible or ReadOnly value follows the current site purpose rather than
 * the one at construction. MapTypeToLabel and the public constants at the end turn a plot category
 * into its display text.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    /// <summary>
    /// View metadata for the plot cluster screen. Every property builds a new metadata object on
    /// each read, except MeasurementStatus, which hands back a shared instance.
    /// </summary>
    public class PlotClusterVmViewMetadata : ClassViewMetadata<PlotClusterVmMetadata>
    {
        #region Constructors

        /// <summary>
        /// Sets the texts that name this screen and creates the one measurement view metadata that
        /// MeasurementStatus reads from for the rest of this object's life.
        /// </summary>
        public PlotClusterVmViewMetadata()
        {
            // Both messages and the label name the screen as "Plot".
            ErrorMsg = "Unable to save the Plot data.";
            // Label must be assigned before the next lines, because Tag and the tooltip are copied
            // from it; moving this assignment below them would give them the earlier value
            // instead.
            Label = "Plot";
            // Tag copies Label at construction time, so a later change to Label does not carry
            // into Tag.
            Tag = Label;
            // TextToolTip receives the string "Plot" as it is now; a later assignment to Label
            // does not change this tooltip's text.
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Plot ...";
            // This is created once per view, so MeasurementStatus returns the same object on every
            // read.
            _plotMeasurementMetadata = new PlotMeasurementViewMetadata();
        }
        #endregion

        #region Controls
        /// <summary>
        /// Each read creates a new ButtonMetadata, so a caller that changes Label or IsVisible on
        /// the result changes only its own copy, and the next read again returns the values below.
        /// </summary>
        public ButtonMetadata BtnE
        {
            get
            {
                // Section numbers set the layout order of the direction buttons: IPC 30, N 40, E
                // 50, S 60, W 70.
                ButtonMetadata controlMetadata = new ButtonMetadata
                                                     {
                                                         Label = "E Plot",
                                                         ToolTip = new TextToolTip("Select E Plot"),
                                                         Section = 50,
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// No Section is set, unlike the direction buttons, so this button keeps whatever section
        /// ButtonMetadata starts with. The F5 in the label is display text only; this metadata
        /// binds no key.
        /// </summary>
        public ButtonMetadata BtnGps
        {
            get
            {
                ButtonMetadata controlMetadata = new ButtonMetadata
                                                     {
                                                         Label = "Set Plot GPS (F5)",
                                                         ToolTip = new TextToolTip(
                                                             "Click to set GPS coordinates for the selected plot."),
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// This is the only direction button with a visibility rule; with SitePurpose CmiIpc911
        /// IsVisible is false, and with any other purpose, CmiIpc included, it is true.
        /// </summary>
        public ButtonMetadata BtnIpc
        {
            get
            {
                ButtonMetadata controlMetadata = new ButtonMetadata
                                                     {
                                                         Label = "IPC Plot",
                                                         ToolTip = new TextToolTip("Select IPC Plot"),
                                                        
                                                     };
                // The IPC button is hidden only for the CmiIpc911 site purpose. Visibility is read
                // from _DataGlobal on every access, so it follows the current site purpose.
                controlMetadata.IsVisible = _DataGlobal.SitePurpose != SitePurpose.CmiIpc911;
                // Section is set after construction here, but it has the same effect as setting it
                // in the initializer the other buttons use.
                controlMetadata.Section = 30;
                return controlMetadata;
            }
        }

        /// <summary>
        /// No IsVisible is set here, so N, E, S and W keep the ButtonMetadata default visibility
        /// whatever the site purpose.
        /// </summary>
        public ButtonMetadata BtnN
        {
            get
            {
                ButtonMetadata controlMetadata = new ButtonMetadata
                                                     {
                                                         Label = "N Plot",
                                                         ToolTip = new TextToolTip("Select N Plot"),
                                                          Section = 40,
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// This is the only button here built from a ClassMetadata member, so it starts from that
        /// member's settings and only the tooltip is replaced. If the member's Name were "Plot
        /// Type", the tooltip would read "Select Plot Type".
        /// </summary>
        public ButtonMetadata BtnPlotType
        {
            get
            {
                // The tooltip text is built from the bound member's Name, so renaming that member
                // also changes what the user sees.
                ButtonMetadata controlMetadata = new ButtonMetadata(ClassMetadata.BtnPlotType)
                                                     {
                                                         ToolTip =
                                                             new TextToolTip("Select " + ClassMetadata.BtnPlotType.Name)
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// S follows the same pattern as the other direction buttons, differing only in its label,
        /// its tooltip and its section value of 60.
        /// </summary>
        public ButtonMetadata BtnS
        {
            get
            {
                ButtonMetadata controlMetadata = new ButtonMetadata
                                                     {
                                                         Label = "S Plot",
                                                         ToolTip = new TextToolTip("Select S Plot"),
                                                           Section = 60,
                                                     };
                return controlMetadata;
            }
        }

        
        public ButtonMetadata BtnW
        {
            get
            {
                ButtonMetadata controlMetadata = new ButtonMetadata
                                                     {
                                                         Label = "W Plot",
                                                         ToolTip = new TextToolTip("Select W Plot"),
                                                         Section = 70,
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// The tooltip joins "Select " with the member's Name; a null Name would still give "Select
        /// ", since C# string concatenation treats null as empty.
        /// </summary>
        public ControlMetadata CbBand
        {
            get
            {
                // "F1" shows the band with one decimal place, for example 2.5.
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.Band)
                                                     {
                                                         ToolTip = new TextToolTip("Select " + ClassMetadata.Band.Name),
                                                         Format = "F1",
                                                     };
                // No Section is set, so the band control keeps the section its member metadata
                // gives it.
                return controlMetadata;
            }
        }

        /// <summary>
        /// Among the Cb controls, only this one sets a Section; the others keep the section their
        /// members give them.
        /// </summary>
        public ControlMetadata CbBasalAreaFactor
        {
            get
            {
                // "F2" shows the basal area factor with two decimal places, for example 10.00.
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.BasalAreaFactor)
                                                     {
                                                         ToolTip =new TextToolTip("Select " + ClassMetadata.BasalAreaFactor.Name),
                                                         Format = "F2",
                                                         Section=20
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// Only the tooltip is overridden; label, format and read-only state stay as the
        /// ControlMetadata constructor sets them from PartialPlotReason.
        /// </summary>
        public ControlMetadata CbPartialPlotReason
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.PartialPlotReason)
                                                     {
                                                         ToolTip =new TextToolTip("Select " + ClassMetadata.PartialPlotReason.Name),
                                                        
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// Same pattern as the partial plot reason control, with the tooltip built from
        /// PlotSegment's Name.
        /// </summary>
        public ControlMetadata CbPlotSegment
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.PlotSegment)
                                                     {
                                                         ToolTip =
                                                             new TextToolTip("Select " + ClassMetadata.PlotSegment.Name)
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// ReadOnly is set to false explicitly, so the shape stays editable even if the member's
        /// own metadata marks it read-only, because the initializer runs after the constructor.
        /// </summary>
        public ControlMetadata CbPlotShape
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.PlotShape)
                                                     {
                                                         ToolTip =
                                                             new TextToolTip("Select " + ClassMetadata.PlotShape.Name),
                                                         ReadOnly = false,

                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// Here SmallTreeSubplotRadius is offered as an editable combo box; TbSubPlotRadius shows
        /// the same member disabled, so which of the two a screen uses decides whether the radius
        /// can be changed there.
        /// </summary>
        public ControlMetadata CbSubPlotRadius
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.SmallTreeSubplotRadius)
                                                     {
                                                         ToolTip =
                                                             new TextToolTip("Select " +
                                                                             ClassMetadata.SmallTreeSubplotRadius.Name),
                                                         ReadOnly = false,

                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// Section 5 is the same number the plot cluster grid uses. The tooltip joins "Check to "
        /// with the member's Name.
        /// </summary>
        public ControlMetadata ChkDeadFallenAuxPlot
        {
            get
            {
                // This checkbox is read-only, so it displays the stored flag but cannot be changed
                // from this screen.
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.CanUseAuxiliaryPlotDeadOrFallen)
                                                     {
                                                         ReadOnly = true,
                                                         Section=5,
                                                                 ToolTip =new TextToolTip("Check to " + ClassMetadata.CanUseAuxiliaryPlotDeadOrFallen.Name)
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// For example, with SitePurpose CmiIpc911 this checkbox stays visible while BtnIpc is
        /// hidden, and with CmiIpc the reverse holds: the checkbox is hidden and BtnIpc shows.
        /// </summary>
        public ControlMetadata ChkWalk
        {
            get
            {
                // CmiIpcWalkthrough is bound to the checkbox.
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.IsCmiIpcWalkthrough)
                                                     {
                                                         ToolTip = new TextToolTip("Check if Walkthrough plot.")
                                                     };
                // The walkthrough checkbox is hidden only for the CmiIpc site purpose. This is a
                // different purpose from the CmiIpc911 one that hides the IPC button.
                controlMetadata.IsVisible = _DataGlobal.SitePurpose != SitePurpose.CmiIpc;
                return controlMetadata;
            }
        }

        /// <summary>
        /// Builds a nine-column grid with indexes 0 to 8 in the order the columns are added. The
        /// explicit widths add up to 50 + 55 + 40 + 50 + 100 + 100 + 75 + 75 + 55 = 600.
        /// </summary>
        public GridMetadata GcPlotClusterGrid
        {
            get
            {
                // Each column takes its position from index, and index++ moves the counter on only
                // where it is used.
                int index = 0;
                // No MaxRows is set, unlike PlotCornersGrid, so the row limit here is the
                // GridMetadata default.
                GridMetadata gridMetadata = new GridMetadata
                {
                    Name = "Ground Call Plot Clusters",
                    Section = 5,
                };

                // Every column in this grid is Frozen, and ColumnMetadata.IsScrolling is true only
                // for Normal columns, so none of the nine columns scrolls. Each Width written here
                // replaces the width the ColumnMetadata constructor set.
                gridMetadata.Columns.Add(
                    new ColumnMetadata(ClassMetadata.PlotNumber)
                    {
                        Label = "Plot",
                        Index = index++,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        ToolTip =
                            new TextToolTip("Enter the plot number.")
                        ,
                        Width = 50,
                    });

                // The status column can be left null with no default, and its code button toggles
                // through values. It shows the raw code rather than the code description.
                gridMetadata.Columns.Add(
                    new ColumnMetadata(ClassMetadata.MeasurementStatus)
                    {
                        Alignment = HorizontalAlignment.Center,
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        DefaultValue = null,
                        Index = index++,
                        IsNullable = true,
                        IsToggle = true,
                        Label = "Status",
                        ToolTip =
                            new TextToolTip("Select the status.")
                        ,
                        
                        UseCodeDescriptionForDisplay = false,
                        Width = 55,
                    });
                // Unlike status, M/C cannot be null, so the toggle always lands on a code.
                gridMetadata.Columns.Add(
                    new ColumnMetadata(ClassMetadata.GroundCallMeasure)
                    {
                        Alignment = HorizontalAlignment.Center,
                        ColumnType = ColumnType.CodeButton,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = index++,
                        Label = "M/C",
                        IsNullable = false,
                        IsToggle = true,
                        ToolTip =
                             new TextToolTip("Select the source.")

                        ,
                        Width = 40,
                    });
                // The tooltip limits UTM zones to 7 through 12; this metadata only states the
                // range and does not enforce it.
                gridMetadata.Columns.Add(
                    new ColumnMetadata(ClassMetadata.UtmZone)
                    {
                        Index = index++,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        ToolTip =
                            new TextToolTip("UTM 7 to 12.")
                        ,
                        Width = 50,
                    });

                // Easting and northing are the widest columns, 100 each, so together they take a
                // third of the 600 total.
                gridMetadata.Columns.Add(
                    new ColumnMetadata(ClassMetadata.UtmEasting)
                    {
                        Index = index++,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        ToolTip =
                            new TextToolTip("Enter the easting.")
                        ,
                        Width = 100,
                    });

                // Like easting, northing sets no Format, so it keeps whatever format the column
                // starts with from its member; only the tie line distance below sets one.
                gridMetadata.Columns.Add(
                    new ColumnMetadata(ClassMetadata.UtmNorthing)
                    {
                        Index = index++,
                        ColumnVisibility = ColumnVisibility.Frozen,
                        ToolTip =
                            new TextToolTip("Enter the northing.")
                        ,
                        Width = 100,
                    });

                // The label uses "\n\r" to split the header over two lines.
                gridMetadata.Columns.Add(
                    new ColumnMetadata(ClassMetadata.TieLineBearing)
                    {
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Index = index++,
                        Label = "Azim.\n\rto next",
                        ToolTip =
                            new TextToolTip("Enter the tie line bearing to the next plot.")
                        ,
                        Width = 75,
                    });

                // "F2" shows the distance with two decimals, for example 12.5 as 12.50. The
                // bearing column above sets no Format.
                gridMetadata.Columns.Add(
                    new ColumnMetadata(ClassMetadata.TieLineDistance)
                    {
                        ColumnVisibility = ColumnVisibility.Frozen,
                        Format = "F2",
                        Index = index++,
                        Label = "Dist.\n\rto next",
                        ToolTip =
                            new TextToolTip("Enter the tie line distance to the next plot.")
                        ,
                        Width = 75,
                    });
                // Elevation gets index 8, the last of the nine columns; a column added after it
                // would continue the sequence with 9.
                gridMetadata.Columns.Add(
                    new ColumnMetadata(ClassMetadata.Elevation)
                    {
                        Index = index++,
                        Label = "Elev.",
                        ColumnVisibility = ColumnVisibility.Frozen,
                        ToolTip =
                            new TextToolTip("Enter the elevation.")
                        ,
                        Width = 55,
                    }
                    );

                return gridMetadata;
            }
        }

        /// <summary>
        /// Unlike every other Lbl property in this view, this label also carries a tooltip.
        /// </summary>
        public ControlMetadata LblAux
        {
            get
            {
                // This label is not bound to a member. AppendColon adds the trailing colon to the
                // text.
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "Aux Plot Spacing".AppendColon(),
                                                         ToolTip = new TextToolTip("Enter Aux Plot Spacing")
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// "Azim." is also the Label of TbPinAzim, so this label and that text box show the same
        /// word.
        /// </summary>
        public ControlMetadata LblAzim
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "Azim.",
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// The labels from here on use the parameterless ControlMetadata constructor, so no
        /// ClassMetadata member is attached and only their fixed text, and in a few cases a format
        /// or visibility flag, is set.
        /// </summary>
        public ControlMetadata LblBaf
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "BAF",
                                                     };
                return controlMetadata;
            }
        }

        public ControlMetadata LblBands
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "Band",
                                                     };
                return controlMetadata;
            }
        }

        public ControlMetadata LblBdrSplitAzim
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "Bdr/Split Azimuth",
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// "Dist." is also the Label of TbPinDist.
        /// </summary>
        public ControlMetadata LblDist
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "Dist.",
                                                     };
                return controlMetadata;
            }
        }

        public ControlMetadata LblGrid
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "Grid",
                                                     };
                return controlMetadata;
            }
        }

        public ControlMetadata LblOffsetPin
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "Pin Offset"
                                                     };
                return controlMetadata;
            }
        }

        public ControlMetadata LblPlotType
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "Plot Type",
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// "N4" gives four decimals with group separators, for example 1234.5 as 1,234.5000 under
        /// an English culture.
        /// </summary>
        public ControlMetadata LblPrfc
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "PRFc",
                                                         Format = "N4",

                                                     };
                return controlMetadata;
            }
        }

        public ControlMetadata LblPrfc2
        {
            get
            {
                // This has the same label as LblPrfc but no format.
                ControlMetadata controlMetadata = new ControlMetadata
                {
                    Label = "PRFc",
                };
                return controlMetadata;
            }
        }
        /// <summary>
        /// Same "N4" pattern as LblPrfc, so 0.25 would show as 0.2500.
        /// </summary>
        public ControlMetadata LblPrff
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "PRFf",
                                                         Format = "N4",

                                                     };
                return controlMetadata;
            }
        }

        public ControlMetadata LblPrff2
        {
            get
            {
                // This has the same label as LblPrff but no format.
                ControlMetadata controlMetadata = new ControlMetadata
                {
                    Label = "PRFf",
                };
                return controlMetadata;
            }
        }
        public ControlMetadata LblSize
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "Plot Size"
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// This is the only Lbl property that sets IsVisible, and true keeps it shown whatever the
        /// ControlMetadata default is. The F10 is display text only; no key is bound here.
        /// </summary>
        public ControlMetadata LblToggleStatus
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "F10 - Toggle Status",
                                                         IsVisible = true,
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// The text shown is "Plot Reason", not the property's name.
        /// </summary>
        public ControlMetadata LblType
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata
                                                     {
                                                         Label = "Plot Reason"
                                                     };
                return controlMetadata;
            }
        }

        public ControlMetadata MeasurementStatus
        {
            get
            {
                // This returns the shared instance from _plotMeasurementMetadata and overwrites
                // its Label in place. Every holder of that object therefore sees "Status".
                ControlMetadata controlMetadata = _plotMeasurementMetadata.MeasurementStatus;
                // Because the label is written on every read, a different Label set elsewhere on
                // this shared object is replaced by "Status" the next time this property is read.
                controlMetadata.Label = "Status";
                return controlMetadata;
            }
        }

        /// <summary>
        /// Label and tooltip here are fixed strings, not built from the member's Name as most Tb
        /// and Cb controls do.
        /// </summary>
        public ControlMetadata PlotAspect
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.PlotAspect)
                                                     {
                                                         Label = "Aspect",
                                                         ToolTip = new TextToolTip("Enter Aspect")
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// Three columns with indexes 0, 1 and 2 and widths 50 + 75 + 100 = 225. Section 100 is far
        /// above the plot cluster grid's section 5.
        /// </summary>
        public GridMetadata PlotCornersGrid
        {
            get
            {
                int index = 0;
                // MaxRows 4 limits the corner grid to four rows.
                GridMetadata gridMetadata = new GridMetadata
                                                {
                                                    Name = "Plot Corners",
                                                    Section = 100,
                                                    MaxRows=4,
                                                };
                // The columns start from a new PlotCornerMetadata rather than from ClassMetadata,
                // so their base settings come from that object's Number, Azimuth and Distance
                // members.
                var metadata = new PlotCornerMetadata();
                // The # column is read-only, so corner numbers are shown but cannot be typed. Each
                // column here uses section 5.
                gridMetadata.Columns.Add(
                    new ColumnMetadata(metadata.Number)
                        {
                            Index = index++,
                            Section = 5,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Width = 50,
                            Label = "#",
                            ReadOnly = true,
                        });

                gridMetadata.Columns.Add(
                    new ColumnMetadata(metadata.Azimuth)
                        {
                            Index = index++,
                            Section = 5,
                            ColumnVisibility = ColumnVisibility.Frozen,
                            Width = 75,
                        });

                // This column takes index without ++, so it gets 2 and the counter stays 2; a
                // column added after it needs index++ on this line, or both would share index 2.
                gridMetadata.Columns.Add(
                    new ColumnMetadata(metadata.Distance)
                        {
                            Index = index,
                            Section = 5,
                            ColumnVisibility = ColumnVisibility.Frozen,
                           Width = 100, Format = "F2"
                        });

                return gridMetadata;
            }
        }

        /// <summary>
        /// Like PlotAspect, label and tooltip are fixed strings rather than built from the member's
        /// Name.
        /// </summary>
        public ControlMetadata PlotSlope
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.PlotSlope)
                                                     {
                                                         Label = "Slope %",
                                                         ToolTip = new TextToolTip("Enter Slope %")
                                                     };
                return controlMetadata;
            }
        }

        public ControlMetadata TbAuxPlotSpacing
        {
            get
            {
                // "D" is an integer format, so the spacing is shown with no decimal places.
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.AuxPlotSpacing)
                                                     {
                                                         ToolTip = new TextToolTip("Enter spacing between plots"),
                                                         Format = "D"
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// "D" shows the azimuth as a whole number with no decimal point, for example 45.
        /// </summary>
        public ControlMetadata TbBdrSplitAzim
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.AzimuthBoundarySplit)
                                                     {
                                                         ToolTip = new TextToolTip("Enter Boundary/Split Azimuth"),
                                                         Format = "D"
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// This is the only single control in the view with HasTool set to true. It is bound to the
        /// Number member.
        /// </summary>
        public ControlMetadata TbGrid
        {
            get
            {
                // The tooltip describes Grid 0 as the default and allows 1 to 20. This metadata
                // does not enforce that range.
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.Number)
                                                     {
                                                         ToolTip =
                                                             new TextToolTip("Enter Grid# (0=Default, 1-20)"),
                                                         Format = "D",
                                                         HasTool = true
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// The tooltip joins "Enter " with the member's Name, and "D" shows the value as a whole
        /// number.
        /// </summary>
        public ControlMetadata TbPinAzim
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.StemMapBearingToPlotCenter)
                                                     {
                                                         Label = "Azim.",
                                                         ToolTip =
                                                             new TextToolTip("Enter " + ClassMetadata.StemMapBearingToPlotCenter.Name),
                                                         Format = "D"
                                                     };
                return controlMetadata;
            }
        }

        public ControlMetadata TbPinDist
        {
            get
            {
                // The tooltip text comes from the view's own Name, not from the bound member's
                // Name.
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.StemMapOffsetDistance)
                                                     {
                                                         Label = "Dist.",
                                                         ToolTip = new TextToolTip("Enter " + Name),
                                                         Format = "F2",
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// "F4" shows four decimals, for example 0.04 as 0.0400. ReadOnly is true exactly when
        /// SitePurpose.IsPsp() returns true, checked again on every read.
        /// </summary>
        public ControlMetadata TbPlotArea
        {
            get
            {
                // The same text serves as both the label and the tooltip.
                const string title = "Plot Area";
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.PlotArea)
                                                     {
                                                         Label = title,
                                                         ToolTip = new TextToolTip(title),
                                                         Format = "F4",
                                                         ReadOnly = _DataGlobal.SitePurpose.IsPsp()
                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// ReadOnly is forced to false, so length stays editable for every site purpose, unlike
        /// plot area.
        /// </summary>
        public ControlMetadata TbPlotLength
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.PlotLength)
                {
                    ToolTip = new TextToolTip("Enter " + ClassMetadata.PlotLength.Name),
                   ReadOnly=false

                };
                return controlMetadata;
            }
        }
        /// <summary>
        /// Same as plot length: width is editable for every site purpose because ReadOnly is forced
        /// to false.
        /// </summary>
        public ControlMetadata TbPlotWidth
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.PlotWidth)
                                                     {
                                                         ToolTip = new TextToolTip("Enter " + ClassMetadata.PlotWidth.Name),
                                                         ReadOnly = false

                                                     };
                return controlMetadata;
            }
        }

        /// <summary>
        /// The label is the fixed text "Plot Radius" while the tooltip follows the member's Name.
        /// </summary>
        public ControlMetadata TbRadius
        {
            get
            {
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.PlotRadius)
                                                     {
                                                         Label = "Plot Radius",
                                                         ToolTip =new TextToolTip("Enter " + ClassMetadata.PlotRadius.Name)
                                                     };
                return controlMetadata;
            }
        }

        public ControlMetadata TbSubPlotArea
        {
            get
            {
                // The field is disabled whatever the site purpose. ReadOnly still follows IsPsp,
                // as it does for plot area.
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.SubPlotArea)
                                                     {
                                                         Enabled = false,
                                                         Format = "F4",
                                                         ToolTip = new TextToolTip("Enter " + ClassMetadata.SubPlotArea.Name),
                                                         ReadOnly = _DataGlobal.SitePurpose.IsPsp()
                                                     };
                return controlMetadata;
            }
        }

        public ControlMetadata TbSubPlotRadius
        {
            get
            {
                // This is bound to the same member as CbSubPlotRadius but shown as a disabled text
                // box with two decimal places.
                ControlMetadata controlMetadata = new ControlMetadata(ClassMetadata.SmallTreeSubplotRadius)
                                                     {
                                                         Enabled = false,
                                                         Format = "F2",
                                                         ToolTip =
                                                             new TextToolTip("Enter " + ClassMetadata.SmallTreeSubplotRadius.Name),
                                                             ReadOnly=false
                                                     };
                return controlMetadata;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This maps a plot category to its display label. Any category without a case, including
        /// future enum values, returns an empty string.
        /// </summary>
        public static string MapTypeToLabel(PlotCategory plotCategory)
        {
            // For example PlotCategory.West returns "West"; a value with no case leaves the switch
            // and reaches the empty-string return below, so the result is never null.
            switch (plotCategory)
            {
                case PlotCategory.North:
                    return PLOT_LABEL_NORTH;
                case PlotCategory.East:
                    return PLOT_LABEL_EAST;
                case PlotCategory.South:
                    return PLOT_LABEL_SOUTH;
                case PlotCategory.West:
                    return PLOT_LABEL_WEST;
                case PlotCategory.Ipc:
                    return PLOT_LABEL_IPC;
            }
            return string.Empty;
        }

        #endregion

        #region Static Fields

        /// <summary>
        /// These five labels are the only values MapTypeToLabel returns besides the empty string,
        /// so changing one changes that method's result for its category.
        /// </summary>
        public const string PLOT_LABEL_EAST = "East";
        public const string PLOT_LABEL_IPC = "IPC";
        public const string PLOT_LABEL_NORTH = "North";
        public const string PLOT_LABEL_SOUTH = "South";
        public const string PLOT_LABEL_WEST = "West";
        /// <summary>
        /// Public text constants for the two plot types, readable as
        /// PlotClusterVmViewMetadata.PLOT_TYPE_FIXED_RADIUS and PLOT_TYPE_VARIABLE_RADIUS.
        /// </summary>
        public const string PLOT_TYPE_FIXED_RADIUS = "Fixed Radius";
        public const string PLOT_TYPE_VARIABLE_RADIUS = "Variable Radius";
        /// <summary>
        /// Assigned once in the constructor and readonly afterwards, so MeasurementStatus always
        /// reads from the same PlotMeasurementViewMetadata for the life of this view.
        /// </summary>
        private readonly PlotMeasurementViewMetadata _plotMeasurementMetadata;

        #endregion
    }
}
