/*
 * Builds the metadata for the site navigation view: buttons that open GPS coordinate entry, bound
 * inputs for azimuths, distances, declinations and tree data, and plain labels. Each public
 * property creates a fresh ButtonMetadata or ControlMetadata on every read, so the only state kept
 * between reads is the cached NotPsp flag. Bound entries pass a member of ClassMetadata for the
 * SiteNavigationVmMetadata type, and label-only entries use the parameterless constructor.
 * Visibility comes either from IsVisible, fed by NotPsp, or from a SiteVisitFilter value. A few
 * labels choose their text by reading _DataGlobal.SitePurpose at the moment the property is read.
 */
using System;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    /// <summary>
    /// The generic argument fixes which metadata type the inherited ClassMetadata refers to, so
    /// every ClassMetadata member passed to a constructor below belongs to
    /// SiteNavigationVmMetadata.
    /// </summary>
    public class SiteNavigationVmViewMetadata : ClassViewMetadata<ViewModel.Metadata.Site.SiteNavigationVmMetadata>
    {
        #region Constructors
        public SiteNavigationVmViewMetadata()
        {
            ErrorMsg = "Unable to save the Site Navigation data.";
            Label = "Site Navigation";
            // Label must be assigned before this line and the next, because Tag and the tooltip
            // copy its current value; moving them above the Label assignment would give them
            // whatever Label held before.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
            SaveMsg = "Saving Site Navigation ...";
        }
        #endregion

        #region View Controls
        public ButtonMetadata BtnAccessPointGps
        {
            get
            {
                // A new ButtonMetadata is built on every read, so changes a caller makes to the
                // returned object are not seen by later reads; the same holds for every property
                // in this class.
                var result = new ButtonMetadata(ClassMetadata.SiteNavigationLocationGps)
                {
                    Label = "N:Northing E:Easting z:Elevation u:Utm",
                    ToolTip = new TextToolTip("Enter N:Northing E:Easting z:Elevation u:Utm"),
                    Section = 10,
                    IsVisible = NotPsp
                };
                return result;
            }
        }

        /// <summary>
        ///     The button to open window for entering the IPC Post GPS coordinates.
        /// </summary>
        public ButtonMetadata BtnIpcPostGps
        {
            get
            {
                // No IsVisible or VisibilityFilter is set, so this button keeps the
                // ControlMetadata default visibility, and Section 60 is the largest Section value
                // used in this class.
                var result = new ButtonMetadata(ClassMetadata.IntegratedPlotCenterLocationGps)
                {
                    Label = "N:Northing E:Easting z:Elevation u:Utm",
                    ToolTip = new TextToolTip("Enter N:Northing E:Easting z:Elevation u:Utm"),
                    Section = 60,
                };
                return result;
            }
        }

        public ButtonMetadata BtnIpcPreviousGps
        {
            get
            {
                // Hidden through NotPsp like the access point button, but this button sets no
                // Section.
                var result = new ButtonMetadata(ClassMetadata.IntegratedPlotCenterLocationPreviousGps)
                {
                    Label = "N:Northing E:Easting z:Elevation u:Utm",
                    ToolTip = new TextToolTip("Enter N:Northing E:Easting z:Elevation u:Utm"),
                    IsVisible = NotPsp,
                };
                return result;
            }
        }

        public ButtonMetadata BtnTpGps
        {
            get
            {
                // Uses the same SiteVisitFilter value as LblTiePointGps, so the tie point GPS
                // button and its label are shown and hidden together.
                var result = new ButtonMetadata(ClassMetadata.TiePointLocationGps)
                {
                    Label = "N:Northing E:Easting z:Elevation u:Utm",
                    ToolTip = new TextToolTip("Enter N:Northing E:Easting z:Elevation u:Utm"),
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspGcIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata CbIpcGpsType
        {
            get
            {
                // Sets neither a Section nor any visibility, so the control keeps whatever
                // ControlMetadata defaults to for both.
                var result = new ControlMetadata(ClassMetadata.IntegratedPlotCenterLocationCoordinateSource)
                {
                    Label = "IPC GPS Coordinate Source".AppendColon(),
                    ToolTip = new TextToolTip("Enter IPC GPS Coordinate Source")

                };
                return result;
            }
        }
        public ControlMetadata CbTiePointGpsType
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.TiePointLocationCoordinateSource)
                {
                    Label = "Tie Point GPS Coordinate Source".AppendColon(),
                    ToolTip = new TextToolTip("Enter Tie Point GPS Coordinate Source")
                };
                return result;
            }
        }

        /// <summary>
        ///     The IPC Calculate Magnetic Declination
        /// </summary>
        public ControlMetadata IpcCalculatedMagneticDeclination
        {
            get
            {
                // F1 is the standard .NET one-decimal numeric format, so 15.27 displays as 15.3;
                // IpcMagneticDeclination uses the same format, so the calculated and the used
                // declination show at equal precision.
                var result = new ControlMetadata(ClassMetadata.IntegratedPlotCenterLocationCalculatedMagneticDeclination)
                {
                    Label = "Calculated Magnetic Declination".AppendColon(),
                    ToolTip = new TextToolTip("Enter Calculated Magnetic Declination"),
                    Format= "F1"
                };
                return result;
            }
        }

        /// <summary>
        ///     The IPC Gps Azimuth Offset.
        /// </summary>
        public ControlMetadata IpcGpsAzimuthOffset
        {
            get
            {
                // The standard .NET D format is for integer values, so an azimuth of 45 shows as
                // 45; the label is written without AppendColon, and Section is 50.
                var result = new ControlMetadata(ClassMetadata.IntegratedPlotCenterGpsAzimuthOffset)
                {
                    Label = "Azim.",
                    ToolTip = new TextToolTip("Enter IPC Gps Azimuth Offset"),
                    Format= "D",
                    Section = 50
                };
                return result;
            }
        }

        /// <summary>
        ///     The IPC Gps Distance Offset.
        /// </summary>
        public ControlMetadata IpcGpsDistanceOffset
        {
            get
            {
                // F2 shows two decimals, so a distance of 12.3 displays as 12.30.
                var result = new ControlMetadata(ClassMetadata.IntegratedPlotCenterGpsDistanceOffset)
                {
                    Label = "Dist.",
                    ToolTip = new TextToolTip("Enter IPC Offset GPS Location Distance"),
                    Format= "F2"
                };
                return result;
            }
        }

        /// <summary>
        ///     The IPC GPS processed file name.
        /// </summary>
        public ControlMetadata IpcGpsProcessedFileName
        {
            get
            {
                // No Format is set because the value is a file name shown as text.
                var result = new ControlMetadata(ClassMetadata.IntegratedPlotCenterGpsProcessedFileName)
                {
                    Label = "GPS File Name",
                    ToolTip = new TextToolTip("Enter IPC GPS File Name")
                };
                return result;
            }
        }

        /// <summary>
        ///     The IPC Magnetic Declination
        /// </summary>
        public ControlMetadata IpcMagneticDeclination
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.IntegratedPlotCenterLocationMagneticDeclination)
                {
                    Label = "IPC Magnetic Declination".AppendColon(),
                    ToolTip = new TextToolTip("Enter IPC Magnetic Declination"),
                    Format= "F1"
                };
                return result;
            }
        }

        public ControlMetadata LblAccessPoint
        {
            get
            {
                // Has no ClassMetadata member and so binds no value, yet it still carries a
                // tooltip; like BtnAccessPointGps it is hidden through NotPsp.
                var result = new ControlMetadata()
                {
                    Label = "Access Point".AppendColon(),
                    ToolTip = new TextToolTip("Enter Access Point"),
                    IsVisible = NotPsp
                };
                return result;
            }
        }

        /// <summary>
        ///     The actual IPC coordinates of where the visit should be.
        /// </summary>
        public ControlMetadata LblActualIpcGpsCoord
        {
            get
            {
                // Unlike LblIntendedIpcGpsCoord, which is hidden through NotPsp, this label sets
                // no visibility and keeps the default.
                var result = new ControlMetadata()
                {
                    Label = "Visit IPC GPS Coordinates".AppendColon(),
                };
                return result;
            }
        }

        public ControlMetadata LblAzim1
        {
            get
            {
                // Only LblAzim1 carries a VisibilityFilter; LblAzim2 below has the same text and
                // no filter, so the two cannot be swapped without changing when they are hidden.
                var result = new ControlMetadata()
                {
                    Label = "Azim",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata LblAzim2
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "Azim",
                };
                return result;
            }
        }

        /// <summary>
        ///     Azimuth and distance to the first point label.
        /// </summary>
        public ControlMetadata LblBearingDistToFirstPoint
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = _DataGlobal.SitePurpose.IsGroundCall() ? "Azim && Dist to First Point".AppendColon() : "Bearing, Dist to First Point".AppendColon(),
                };
                return result;
            }
        }

        public ControlMetadata LblAccessPointToIpc
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = _DataGlobal.SitePurpose.IsPsp() ? "TP -> IPC".AppendColon() : "AP -> IPC".AppendColon(),
                    VisibilityFilter = SiteVisitFilter.NfiVriNvafCmiPspGcIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata LblPspRpToIpcBar
        {
            get
            {
                // Only a VisibilityFilter is set; no label text or tooltip is given.
                var result = new ControlMetadata()
                {
                    VisibilityFilter = SiteVisitFilter.PspIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata LblReferencePointToIpc
        {
            get
            {
                // Shares its SiteVisitFilter with TbReferencePointToIpcAzimuth and
                // TbReferencePointToIpcDistance, so this caption is shown and hidden with those
                // two boxes.
                var result = new ControlMetadata()
                {
                    Label = "Ref. Pt -> IPC".AppendColon(),
                    VisibilityFilter = SiteVisitFilter.MyEarlyNfiNvafVriNoBIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata LblCalcDate
        {
            get
            {
                // Same text as LblIpcCalculatedMagneticDeclinationDate, but that label is the one
                // created with Enabled set to false.
                var result = new ControlMetadata()
                {
                    Label = "Calc. Date",
                };
                return result;
            }
        }

        public ControlMetadata LblCalcDeclin
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "Calc. Declin",
                };
                return result;
            }
        }

        public ControlMetadata LblDeclin
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "Declin Used",
                };
                return result;
            }
        }

        public ControlMetadata LblDiam1
        {
            get
            {
                // This filter value is shared with LblSpp, LblTiePt and the tie point tree species
                // and diameter boxes, while the reference point tree controls use a filter without
                // Psp in its name.
                var result = new ControlMetadata()
                {
                    Label = "Diam",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata LblDist1
        {
            get
            {
                // As with the azimuth labels, only LblDist1 is filtered; LblDist2 has the same
                // text and no filter.
                var result = new ControlMetadata()
                {
                    Label = "Dist.",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata LblDist2
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "Dist.",
                };
                return result;
            }
        }

        /// <summary>
        ///     The GPS Type label.
        /// </summary>
        public ControlMetadata LblGpsType
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "GPS Type".AppendColon()
                };
                return result;
            }
        }

        /// <summary>
        ///     The set point for the IPC coordinates.
        /// </summary>
        public ControlMetadata LblIntendedIpcGpsCoord
        {
            get
            {
                // Hidden through NotPsp, while the visit coordinates label LblActualIpcGpsCoord
                // has no visibility setting.
                var result = new ControlMetadata()
                {
                    Label = "Intended IPC GPS Coordinates".AppendColon(),
                    IsVisible = NotPsp
                };
                return result;
            }
        }

        public ControlMetadata LblIpc
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "IPC",
                };
                return result;
            }
        }

        /// <summary>
        ///     The IPC Calculated Magnetic Declination date label.
        /// </summary>
        public ControlMetadata LblIpcCalculatedMagneticDeclinationDate
        {
            get
            {
                // The only control in this class created with Enabled set to false.
                var result = new ControlMetadata()
                {
                    Label = "Calc. Date",
                    Enabled = false,
                };
                return result;
            }
        }

        public ControlMetadata LblOffsetGpsLocation
        {
            get
            {
                // The same text is used as the Label of TbTiePointGpsAzimuthOffset.
                var result = new ControlMetadata()
                {
                    Label = "Offset GPS Location".AppendColon(),
                };
                return result;
            }
        }

        /// <summary>
        ///     The Offset Reference Pin label.
        /// </summary>
        public ControlMetadata LblOffsetReferencePin
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "Offset Reference Pin".AppendColon(),
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata LblRefPt
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "Ref. Pt.",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata LblSpp
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "SPP".AppendColon(),
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspIncludeQa
                };
                return result;
            }
        }
        public ControlMetadata LblTiePointGps
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = (_DataGlobal.SitePurpose.IsGroundCall() ? "Tie Point Coordinates" : "Tie Point GPS").AppendColon(),
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspGcIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata LblTiePt
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "Tie Pt. Point".AppendColon(),
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata LblToggleStatus
        {
            get
            {
                var result = new ControlMetadata
                {
                    Label = "F10 - Toggle Status",
                };
                return result;
            }
        }

        public ControlMetadata LblTreeToPin
        {
            get
            {
                var result = new ControlMetadata()
                {
                    Label = "Tree to Pin",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }

        /// <summary>
        /// Computed on the first read and stored in _notPsp by the assignment inside the ??
        /// expression; because the stored bool? is never null after that, later changes to
        /// _DataGlobal or its SitePurpose are not reflected. For example, if _DataGlobal is null on
        /// the first read, false is cached and every control using NotPsp stays not visible for
        /// this instance.
        /// </summary>
        private bool? NotPsp => _notPsp ?? (_notPsp = _DataGlobal != null && !_DataGlobal.SitePurpose.IsPsp());
        /// <summary>
        /// Cache behind NotPsp; null means it has not been computed yet.
        /// </summary>
        private bool? _notPsp;

        public ControlMetadata TbReferencePointFeatureToReferencePinAzimuth
        {
            get
            {
                // Azimuths in this class use D, so the value is shown as a whole number, while the
                // matching distance box uses F2.
                var result = new ControlMetadata(ClassMetadata.ReferencePointFeatureToReferencePinAzimuth)
                {
                    Label = "Azim",
                    ToolTip = new TextToolTip("Enter Feature To Reference Pin Azimuth"),
                    Format= "D",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata TbReferencePointFeatureToReferencePinDistance
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.ReferencePointFeatureToReferencePinDistance)
                {
                    Label = "Dist",
                    ToolTip = new TextToolTip("Enter Feature To Reference Pin Distance"),
                    Format= "F2",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata TbReferencePointFeatureTreeSpecies
        {
            get
            {
                // Section 30 is set on this reference point species box and Section 20 on the tie
                // point species box.
                var result = new ControlMetadata(ClassMetadata.ReferencePointReferenceFeatureTreeSpecies)
                {
                    Label = "SPP",
                    ToolTip = new TextToolTip("Enter Reference Point Tree Species"),
                    Section = 30,
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }
        public ControlMetadata TbReferencePointReferenceTreeDiameter
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.ReferencePointReferenceFeatureReferenceTreeDiameter)
                {
                    Label = "Diam",
                    ToolTip = new TextToolTip("Enter Reference Tree Diameter"),
                    Format= "F1",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }

        /// <summary>
        ///     The Reference Point to IPC Azimuth box.
        /// </summary>
        public ControlMetadata TbReferencePointToIpcAzimuth
        {
            get
            {
                // The only Azim label passed through AppendColon; Section is 40, and the filter
                // matches LblReferencePointToIpc.
                var result = new ControlMetadata(ClassMetadata.ReferencePointToIpcAzimuth)
                {
                    Label = "Azim".AppendColon(),
                    ToolTip = new TextToolTip("Enter Bearing to IPC Azimuth"),
                    Format= "D",
                    Section = 40,
                    VisibilityFilter = SiteVisitFilter.MyEarlyNfiNvafVriNoBIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata TbAccessPointToIpcDistance
        {
            get
            {
                // ReadOnly with an empty label: the caption comes from LblAccessPointToIpc, which
                // uses the same SiteVisitFilter value, and the azimuth box below is set up the
                // same way.
                var result = new ControlMetadata(ClassMetadata.AccessPointToIpcDistance)
                {
                    Format = "D",
                    Label = string.Empty,
                    ReadOnly = true,
                    ToolTip = new TextToolTip("The Access Point to IPC Distance"),
                    VisibilityFilter = SiteVisitFilter.NfiVriNvafCmiPspGcIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata TbAccessPointToIpcAzimuth
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.AccessPointToIpcAzimuth)
                {
                    Format = "D",
                    Label = string.Empty,
                    ReadOnly = true,
                    ToolTip = new TextToolTip("The Access Point to IPC Azimuth"),
                    VisibilityFilter = SiteVisitFilter.NfiVriNvafCmiPspGcIncludeQa
                };
                return result;
            }
        }

        /// <summary>
        ///     The Reference Point to IPC Distance.
        /// </summary>
        public ControlMetadata TbReferencePointToIpcDistance
        {
            get
            {
                // The label is empty because LblReferencePointToIpc supplies the caption; the D
                // format shows this distance as a whole number, whereas the tie point to IPC
                // distance uses F2, so 12.3 displays as 12.30 there.
                var result = new ControlMetadata(ClassMetadata.ReferencePointToIpcDistance)
                {
                    Label = string.Empty,
                    ToolTip = new TextToolTip("Enter Bearing to IPC Distance"),
                    Format= "D",
                    VisibilityFilter = SiteVisitFilter.MyEarlyNfiNvafVriNoBIncludeQa
                };
                return result;
            }
        }


        public ControlMetadata TbTiePointFeatureToTiePointAzimuth
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.TiePointFeatureToTiePointAzimuth)
                {
                    Label = "Azim",
                    ToolTip = new TextToolTip("Enter Feature To Tie Point Azimuth"),
                    Format= "D",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata TbTiePointFeatureToTiePointDistance
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.TiePointFeatureToTiePointDistance)
                {
                    Label = "Dist",
                    ToolTip = new TextToolTip("Enter Feature To Tie Point Distance"),
                    Format= "F2",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }

        public ControlMetadata TbTiePointGpsAzimuthOffset
        {
            get
            {
                // Its label repeats the LblOffsetGpsLocation text; the distance offset box below
                // sets no Label at all.
                var result = new ControlMetadata(ClassMetadata.TiePointGpsAzimuthOffset)
                {
                    Label = "Offset GPS Location".AppendColon(),
                    ToolTip = new TextToolTip("Enter Offset Reference Pin Azimuth"),
                    Format= "D",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }
        public ControlMetadata TbTiePointGpsDistanceOffset
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.TiePointGpsDistanceOffset)
                {
                    ToolTip = new TextToolTip("Enter Offset Reference Pin Distance"),
                    Format= "F2",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
                };
                return result;
            }
        }
        public ControlMetadata TbTiePointReferenceFeatureTreeSpecies
        {
            get
            {
                // Section 20; this box and the tie point diameter box share their filter with
                // LblSpp and LblDiam1.
                var result = new ControlMetadata(ClassMetadata.TiePointReferenceFeatureTreeSpecies)
                {
                    Label = "SPP",
                    ToolTip = new TextToolTip("Enter Tie Point Tree Species"),
                    Section = 20,
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspIncludeQa
                };
                return result;
            }
        }
        public ControlMetadata TbTiePointReferenceTreeDiameter
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.TiePointReferenceFeatureReferenceTreeDiameter)
                {
                    Label = "Diam",
                    ToolTip = new TextToolTip("Enter Reference Tree Diameter"),
                    Format= "F1",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspIncludeQa
                };
                return result;
            }
        }

        /// <summary>
        ///     The Tie Point to IPC Azimuth box.
        /// </summary>
        public ControlMetadata TbTiePointToIpcAzimuth
        {
            get
            {
                // This filter is shared only with TbTiePointToIpcDistance, so the tie point to IPC
                // azimuth and distance are shown and hidden as a pair.
                var result = new ControlMetadata(ClassMetadata.TiePointToIpcAzimuth)
                {
                    Label = "Azim",
                    ToolTip = new TextToolTip("Enter Tie Point to IPC Azimuth"),
                    Format= "D",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyGcIncludeQa
                };
                return result;
            }
        }

        /// <summary>
        ///     The Tie Point to IPC Distance.
        /// </summary>
        public ControlMetadata TbTiePointToIpcDistance
        {
            get
            {
                var result = new ControlMetadata(ClassMetadata.TiePointToIpcDistance)
                {
                    Label = "Dist",
                    ToolTip = new TextToolTip("Enter Tie Point to IPC Distance"),
                    Format= "F2",
                    VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyGcIncludeQa
                };
                return result;
            }
        }
        #endregion

    }
}
