/*
 * Builds the display metadata for a site navigation screen: captions, tool tips, number formats,
 * layout sections and visibility rules for each button, label and input control. Every public
 * property is expression-bodied, so each read creates a new ButtonMetadata or ControlMetadata, and
 * changes made to a returned object do not carry over to the next read. Controls built with a
 * ClassMetadata member are bound to that field of SiteNavigationVmMetadata. Parameterless ones are
 * caption-only labels. Visibility comes either from a SiteVisitFilter value or from IsVisible
 * bound to the cached NotPsp flag. A few captions also change with the site purpose held in the
 * shared static ControlMetadata._DataGlobal, which must be set before NotPsp is first read.
 */
using System;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Metadata.Site;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site;

/// <summary>
/// The generic argument ties every ClassMetadata member used below to SiteNavigationVmMetadata.
/// </summary>
public class SiteNavigationVmViewMetadata : ClassViewMetadata<SiteNavigationVmMetadata>
{ 
    /// <summary>
    /// Cache behind NotPsp: null means not yet computed. Once set, it is never cleared, so the
    /// first result holds for the life of this instance.
    /// </summary>
    private bool? _notPsp;

    /// <summary>
    /// Tag and the tool tip copy Label, so Label must be assigned before them. ErrorMsg and SaveMsg
    /// are fixed text.
    /// </summary>
    public SiteNavigationVmViewMetadata()
    {
        ErrorMsg = "Unable to save the Site Navigation data.";
        Label = "Site Navigation";
        Tag = Label;
        ToolTip = new TextToolTip(Label);
        SaveMsg = "Saving Site Navigation ...";
    }

    /// <summary>
    /// Shown only when NotPsp is true. Section 10 is the lowest of the section numbers used in this
    /// class, which run from 10 to 60.
    /// </summary>
    public ButtonMetadata BtnAccessPointGps => new(ClassMetadata.SiteNavigationLocationGps)
    {
        Label = "N:Northing E:Easting z:Elevation u:Utm",
        ToolTip = new TextToolTip("Enter N:Northing E:Easting z:Elevation u:Utm"),
        Section = 10,
        IsVisible = NotPsp
    };

    /// <summary>
    /// Has no IsVisible or filter of its own, so it keeps whatever default ButtonMetadata gives. It
    /// sits in section 60.
    /// </summary>
    public ButtonMetadata BtnIpcPostGps => new(ClassMetadata.IntegratedPlotCenterLocationGps)
    {
        Label = "N:Northing E:Easting z:Elevation u:Utm",
        ToolTip = new TextToolTip("Enter N:Northing E:Easting z:Elevation u:Utm"),
        Section = 60
    };

    /// <summary>
    /// Shares caption and tool tip with BtnIpcPostGps, but sets no Section and is hidden for PSP
    /// sites through NotPsp.
    /// </summary>
    public ButtonMetadata BtnIpcPreviousGps => new(ClassMetadata.IntegratedPlotCenterLocationPreviousGps)
    {
        Label = "N:Northing E:Easting z:Elevation u:Utm",
        ToolTip = new TextToolTip("Enter N:Northing E:Easting z:Elevation u:Utm"),
        IsVisible = NotPsp
    };

    /// <summary>
    /// Uses the broadest tie point filter here; its name is the only one that ends in
    /// PspGcIncludeQa.
    /// </summary>
    public ButtonMetadata BtnTpGps => new(ClassMetadata.TiePointLocationGps)
    {
        Label = "N:Northing E:Easting z:Elevation u:Utm",
        ToolTip = new TextToolTip("Enter N:Northing E:Easting z:Elevation u:Utm"),
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspGcIncludeQa
    };

    /// <summary>
    /// Selector bound to the IPC coordinate source field; it sets no format or visibility of its
    /// own.
    /// </summary>
    public ControlMetadata CbIpcGpsType => new(ClassMetadata.IntegratedPlotCenterLocationCoordinateSource)
    {
        Label = "IPC GPS Coordinate Source".AppendColon(),
        ToolTip = new TextToolTip("Enter IPC GPS Coordinate Source")
    };

    public ControlMetadata CbTiePointGpsType => new(ClassMetadata.TiePointLocationCoordinateSource)
    {
        Label = "Tie Point GPS Coordinate Source".AppendColon(),
        ToolTip = new TextToolTip("Enter Tie Point GPS Coordinate Source")
    };

    /// <summary>
    /// "F1" shows one decimal place, so 15.27 is displayed as "15.3".
    /// </summary>
    public ControlMetadata IpcCalculatedMagneticDeclination => new(
        ClassMetadata.IntegratedPlotCenterLocationCalculatedMagneticDeclination)
    {
        Label = "Calculated Magnetic Declination".AppendColon(),
        ToolTip = new TextToolTip("Enter Calculated Magnetic Declination"),
        Format = "F1"
    };

    /// <summary>
    /// "D" is the integer format, so 245 is displayed as "245"; it applies only to integral values.
    /// Section 50 falls between the reference point section (40) and BtnIpcPostGps (60).
    /// </summary>
    public ControlMetadata IpcGpsAzimuthOffset => new(ClassMetadata.IntegratedPlotCenterGpsAzimuthOffset)
    {
        Label = "Azim.",
        ToolTip = new TextToolTip("Enter IPC Gps Azimuth Offset"),
        Format = "D",
        Section = 50
    };

    /// <summary>
    /// "F2" pads or rounds to two decimals, so 3 is displayed as "3.00".
    /// </summary>
    public ControlMetadata IpcGpsDistanceOffset => new(ClassMetadata.IntegratedPlotCenterGpsDistanceOffset)
    {
        Label = "Dist.",
        ToolTip = new TextToolTip("Enter IPC Offset GPS Location Distance"),
        Format = "F2"
    };

    public ControlMetadata IpcGpsProcessedFileName => new(ClassMetadata.IntegratedPlotCenterGpsProcessedFileName)
    {
        Label = "GPS File Name",
        ToolTip = new TextToolTip("Enter IPC GPS File Name")
    };

    public ControlMetadata IpcMagneticDeclination => new(ClassMetadata.IntegratedPlotCenterLocationMagneticDeclination)
    {
        Label = "IPC Magnetic Declination".AppendColon(),
        ToolTip = new TextToolTip("Enter IPC Magnetic Declination"),
        Format = "F1"
    };

    /// <summary>
    /// Caption-only label hidden for PSP sites, matching BtnAccessPointGps.
    /// </summary>
    public ControlMetadata LblAccessPoint => new()
    {
        Label = "Access Point".AppendColon(),
        ToolTip = new TextToolTip("Enter Access Point"),
        IsVisible = NotPsp
    };

    public ControlMetadata LblActualIpcGpsCoord => new()
    {
        Label = "Visit IPC GPS Coordinates".AppendColon()
    };

    /// <summary>
    /// Azim1 and Dist1 carry the same filter, while Azim2 and Dist2 have none and follow the
    /// default visibility.
    /// </summary>
    public ControlMetadata LblAzim1 => new()
    {
        Label = "Azim",
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
    };

    public ControlMetadata LblAzim2 => new()
    {
        Label = "Azim"
    };

    /// <summary>
    /// Reads SitePurpose on every access rather than through the cached flag, so the caption
    /// follows the purpose set at the time of the read.
    /// </summary>
    public ControlMetadata LblBearingDistToFirstPoint => new()
    {
        Label = ControlMetadata._DataGlobal.SitePurpose.IsGroundCall()
            ? "Azim && Dist to First Point".AppendColon()
            : "Bearing, Dist to First Point".AppendColon()
    };

    /// <summary>
    /// For PSP sites the caption reads "TP -&gt; IPC" instead of "AP -&gt; IPC". Its filter matches
    /// TbAccessPointToIpcDistance and TbAccessPointToIpcAzimuth, so the caption and its two values
    /// show and hide together.
    /// </summary>
    public ControlMetadata LblAccessPointToIpc => new()
    {
        Label = ControlMetadata._DataGlobal.SitePurpose.IsPsp()
            ? "TP -> IPC".AppendColon()
            : "AP -> IPC".AppendColon(),
        VisibilityFilter = SiteVisitFilter.NfiVriNvafCmiPspGcIncludeQa
    };

    /// <summary>
    /// Sets no caption, only the filter, so it appears just for sites matching PspIncludeQa.
    /// </summary>
    public ControlMetadata LblPspRpToIpcBar => new()
    {
        VisibilityFilter = SiteVisitFilter.PspIncludeQa
    };

    /// <summary>
    /// Shares its filter with TbReferencePointToIpcAzimuth and TbReferencePointToIpcDistance.
    /// </summary>
    public ControlMetadata LblReferencePointToIpc => new()
    {
        Label = "Ref. Pt -> IPC".AppendColon(),
        VisibilityFilter = SiteVisitFilter.MyEarlyNfiNvafVriNoBIncludeQa
    };

    public ControlMetadata LblCalcDate => new()
    {
        Label = "Calc. Date"
    };

    public ControlMetadata LblCalcDeclin => new()
    {
        Label = "Calc. Declin"
    };

    public ControlMetadata LblDeclin => new()
    {
        Label = "Declin Used"
    };

    public ControlMetadata LblDiam1 => new()
    {
        Label = "Diam",
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspIncludeQa
    };

    public ControlMetadata LblDist1 => new()
    {
        Label = "Dist.",
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
    };

    public ControlMetadata LblDist2 => new()
    {
        Label = "Dist."
    };

    public ControlMetadata LblGpsType => new()
    {
        Label = "GPS Type".AppendColon()
    };

    /// <summary>
    /// Visibility is tied to NotPsp like the other access point controls.
    /// </summary>
    public ControlMetadata LblIntendedIpcGpsCoord => new()
    {
        Label = "Intended IPC GPS Coordinates".AppendColon(),
        IsVisible = NotPsp
    };

    public ControlMetadata LblIpc => new()
    {
        Label = "IPC"
    };

    /// <summary>
    /// Disabled, so the date is shown but cannot be edited.
    /// </summary>
    public ControlMetadata LblIpcCalculatedMagneticDeclinationDate => new()
    {
        Label = "Calc. Date",
        Enabled = false
    };

    public ControlMetadata LblOffsetGpsLocation => new()
    {
        Label = "Offset GPS Location".AppendColon()
    };

    public ControlMetadata LblOffsetReferencePin => new()
    {
        Label = "Offset Reference Pin".AppendColon(),
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
    };

    public ControlMetadata LblRefPt => new()
    {
        Label = "Ref. Pt.",
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
    };

    public ControlMetadata LblSpp => new()
    {
        Label = "SPP".AppendColon(),
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspIncludeQa
    };

    /// <summary>
    /// The parentheses make AppendColon apply to whichever caption the purpose check picks.
    /// </summary>
    public ControlMetadata LblTiePointGps => new()
    {
        Label = (ControlMetadata._DataGlobal.SitePurpose.IsGroundCall() ? "Tie Point Coordinates" : "Tie Point GPS")
            .AppendColon(),
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspGcIncludeQa
    };

    public ControlMetadata LblTiePt => new()
    {
        Label = "Tie Pt. Point".AppendColon(),
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspIncludeQa
    };

    public ControlMetadata LblToggleStatus => new()
    {
        Label = "F10 - Toggle Status"
    };

    public ControlMetadata LblTreeToPin => new()
    {
        Label = "Tree to Pin",
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
    };

    /// <summary>
    /// Evaluated once, then cached in _notPsp. If _DataGlobal is null on the first read, the result
    /// is false, so every NotPsp-bound control stays hidden for this instance even if the global is
    /// set later. Otherwise the result is true unless the site purpose is PSP.
    /// </summary>
    private bool? NotPsp => _notPsp ??=
        ControlMetadata._DataGlobal != null && !ControlMetadata._DataGlobal.SitePurpose.IsPsp();
    
    /// <summary>
    /// The azimuth and distance from the reference point feature to the pin share one filter so the
    /// pair appears together.
    /// </summary>
    public ControlMetadata TbReferencePointFeatureToReferencePinAzimuth =>
        new(ClassMetadata.ReferencePointFeatureToReferencePinAzimuth)
        {
            Label = "Azim",
            ToolTip = new TextToolTip("Enter Feature To Reference Pin Azimuth"),
            Format = "D",
            VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
        };
    
    public ControlMetadata TbReferencePointFeatureToReferencePinDistance =>
        new(ClassMetadata.ReferencePointFeatureToReferencePinDistance)
        {
            Label = "Dist",
            ToolTip = new TextToolTip("Enter Feature To Reference Pin Distance"),
            Format = "F2",
            VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
        };
    
    /// <summary>
    /// Section 30 places the reference point group after the tie point species (20) and before the
    /// reference point to IPC azimuth (40).
    /// </summary>
    public ControlMetadata TbReferencePointFeatureTreeSpecies => new(
        ClassMetadata.ReferencePointReferenceFeatureTreeSpecies)
        {
            Label = "SPP",
            ToolTip = new TextToolTip("Enter Reference Point Tree Species"),
            Section = 30,
            VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
    };

    public ControlMetadata TbReferencePointReferenceTreeDiameter => new(
        ClassMetadata.ReferencePointReferenceFeatureReferenceTreeDiameter)
        {
            Label = "Diam",
            ToolTip = new TextToolTip("Enter Reference Tree Diameter"),
            Format = "F1",
            VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
        };

    /// <summary>
    /// Section 40 starts the reference point to IPC pair; its distance partner below has an empty
    /// caption and shares this filter.
    /// </summary>
    public ControlMetadata TbReferencePointToIpcAzimuth => new(ClassMetadata.ReferencePointToIpcAzimuth)
    {
        Label = "Azim".AppendColon(),
        ToolTip = new TextToolTip("Enter Bearing to IPC Azimuth"),
        Format = "D",
        Section = 40,
        VisibilityFilter = SiteVisitFilter.MyEarlyNfiNvafVriNoBIncludeQa
    };

    /// <summary>
    /// Read-only with an empty caption. The visible wording comes from LblAccessPointToIpc, and
    /// both use the same "D" integer format as the azimuth below.
    /// </summary>
    public ControlMetadata TbAccessPointToIpcDistance => new(ClassMetadata.AccessPointToIpcDistance)
    {
        Format = "D",
        Label = string.Empty,
        ReadOnly = true,
        ToolTip = new TextToolTip("The Access Point to IPC Distance"),
        VisibilityFilter = SiteVisitFilter.NfiVriNvafCmiPspGcIncludeQa
    };

    public ControlMetadata TbAccessPointToIpcAzimuth => new(ClassMetadata.AccessPointToIpcAzimuth)
    {
        Format = "D",
        Label = string.Empty,
        ReadOnly = true,
        ToolTip = new TextToolTip("The Access Point to IPC Azimuth"),
        VisibilityFilter = SiteVisitFilter.NfiVriNvafCmiPspGcIncludeQa
    };

    public ControlMetadata TbReferencePointToIpcDistance => new(ClassMetadata.ReferencePointToIpcDistance)
    {
        Label = string.Empty,
        ToolTip = new TextToolTip("Enter Bearing to IPC Distance"),
        Format = "D",
        VisibilityFilter = SiteVisitFilter.MyEarlyNfiNvafVriNoBIncludeQa
    };

    public ControlMetadata TbTiePointFeatureToTiePointAzimuth => new(ClassMetadata.TiePointFeatureToTiePointAzimuth)
        {
            Label = "Azim",
            ToolTip = new TextToolTip("Enter Feature To Tie Point Azimuth"),
            Format = "D",
            VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
        };

    public ControlMetadata TbTiePointFeatureToTiePointDistance =>
        new(ClassMetadata.TiePointFeatureToTiePointDistance)
        {
            Label = "Dist",
            ToolTip = new TextToolTip("Enter Feature To Tie Point Distance"),
            Format = "F2",
            VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
        };

    /// <summary>
    /// Carries the "Offset GPS Location" caption for the pair; TbTiePointGpsDistanceOffset below
    /// sets no Label and relies on this one.
    /// </summary>
    public ControlMetadata TbTiePointGpsAzimuthOffset => new(ClassMetadata.TiePointGpsAzimuthOffset)
    {
        Label = "Offset GPS Location".AppendColon(),
        ToolTip = new TextToolTip("Enter Offset Reference Pin Azimuth"),
        Format = "D",
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
    };

    public ControlMetadata TbTiePointGpsDistanceOffset => new(ClassMetadata.TiePointGpsDistanceOffset)
    {
        ToolTip = new TextToolTip("Enter Offset Reference Pin Distance"),
        Format = "F2",
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyIncludeQa
    };

    /// <summary>
    /// Section 20 opens the tie point feature group. Unlike the tie point azimuth and distance,
    /// species and diameter also include PSP in their filter.
    /// </summary>
    public ControlMetadata TbTiePointReferenceFeatureTreeSpecies =>
        new(ClassMetadata.TiePointReferenceFeatureTreeSpecies)
        {
            Label = "SPP",
            ToolTip = new TextToolTip("Enter Tie Point Tree Species"),
            Section = 20,
            VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspIncludeQa
        };

    public ControlMetadata TbTiePointReferenceTreeDiameter =>
        new(ClassMetadata.TiePointReferenceFeatureReferenceTreeDiameter)
        {
            Label = "Diam",
            ToolTip = new TextToolTip("Enter Reference Tree Diameter"),
            Format = "F1",
            VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyEarlyPspIncludeQa
        };

    /// <summary>
    /// Its filter differs from the other tie point controls; the name adds Gc and drops Early, so
    /// this azimuth and the distance below follow their own visibility rule.
    /// </summary>
    public ControlMetadata TbTiePointToIpcAzimuth => new(ClassMetadata.TiePointToIpcAzimuth)
    {
        Label = "Azim",
        ToolTip = new TextToolTip("Enter Tie Point to IPC Azimuth"),
        Format = "D",
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyGcIncludeQa
    };

    public ControlMetadata TbTiePointToIpcDistance => new(ClassMetadata.TiePointToIpcDistance)
    {
        Label = "Dist",
        ToolTip = new TextToolTip("Enter Tie Point to IPC Distance"),
        Format = "F2",
        VisibilityFilter = SiteVisitFilter.NfiVriNoBNvafMyGcIncludeQa
    };
}
