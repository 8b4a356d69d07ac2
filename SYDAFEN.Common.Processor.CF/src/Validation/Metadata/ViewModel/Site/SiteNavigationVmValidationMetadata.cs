/*
 * Builds the validation rule set for the site navigation view model, declaring each rule once in
 * the constructor rather than checking any values here. Every rule is created through
 * Injector.Resolve with named "min", "max", "name" or "lookupSource" parameters and passed to Add,
 * together with an error code, a severity, the property or control it targets, a site visit filter
 * and the view to report against. Rules cover four location groups: access point, tie point,
 * reference point and integrated plot centre. Rules built with Correctable2 receive the static
 * GetViewName delegate, which picks the view from the instance being validated instead of a fixed
 * view.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Maximum;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
  /// <summary>
  /// Validation metadata bound to SiteNavigationVm through the base constructor, so these rules
  /// only make sense for instances of that type.
  /// </summary>
  public class SiteNavigationVmValidationMetadata : ValidationMetadata
  {
    /// <summary>
    /// All rules are registered here in a fixed order, so every new instance carries the full rule
    /// list. Adding a rule means adding another Add call here.
    /// </summary>
    public SiteNavigationVmValidationMetadata()
        : base(typeof(SiteNavigationVm))
    {
      // Every property and control reference below comes from this one view metadata instance.
      // Property metadata is reached through ClassMetadata, while control metadata such as buttons
      // and text boxes sits directly on the instance.
      SiteNavigationVmViewMetadata viewMetadata = new SiteNavigationVmViewMetadata();

      // The access point UTM zone is range-checked with 7 as min and 12 as max under
      // SiteVisitFilter.All. The rule targets the property, and the access point GPS button name
      // is passed alongside it. The same 7 to 12 bounds repeat for the tie point and plot centre
      // zones, so a change here should be mirrored there.
      Add(PropertyValidation.Correctable(ErrorCode.BR3122, ErrorType.Correctable, viewMetadata.ClassMetadata.SiteNavigationLocationUtmZone, SiteVisitFilter.All, ViewDescription.SITE_NAVIGATION, viewMetadata.BtnAccessPointGps.Name,
                                            Injector.Resolve<NullableIntRange>(Injector.IsParameter(7, "min"),
                                                                               Injector.IsParameter(12, "max"),
                                                                               Injector.IsParameter(viewMetadata.ClassMetadata.SiteNavigationLocationUtmZone.Name, "name"))));

      // Four warning rules are attached to the access point GPS button and share the
      // CmiNfiVriYsmIncludeQa filter: a required check, then easting, northing and UTM zone
      // comparisons between actual and intended positions. Being instance rules, they receive the
      // whole view model and not a single property value.
      Add(InstanceValidation.Correctable(ErrorCode.BR145, ErrorType.Warning, viewMetadata.BtnAccessPointGps, SiteVisitFilter.CmiNfiVriYsmIncludeQa, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<AccessPointGpsRequired>()));
      Add(InstanceValidation.Correctable(ErrorCode.BR128__2, ErrorType.Warning, viewMetadata.BtnAccessPointGps, SiteVisitFilter.CmiNfiVriYsmIncludeQa, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<NavigationActualVsIntendedEasting>()));
      Add(InstanceValidation.Correctable(ErrorCode.BR129__2, ErrorType.Warning, viewMetadata.BtnAccessPointGps, SiteVisitFilter.CmiNfiVriYsmIncludeQa, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<NavigationActualVsIntendedNorthing>()));
      Add(InstanceValidation.Correctable(ErrorCode.BR3123, ErrorType.Warning, viewMetadata.BtnAccessPointGps, SiteVisitFilter.CmiNfiVriYsmIncludeQa, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<NavigationActualVsIntendedUtmZone>()));

      // The elevation cap is 3500 with no minimum and no "name" parameter, unlike the plot centre
      // elevation rule further down, which does pass one.
      Add(PropertyValidation.Correctable(ErrorCode.BR144, ErrorType.Correctable, viewMetadata.ClassMetadata.SiteNavigationLocationElevation, SiteVisitFilter.CmiNfiVriYsmIncludeQa, ViewDescription.SITE_NAVIGATION,
                                            viewMetadata.BtnAccessPointGps.Name,
                                            Injector.Resolve<NullableIntMaximum>(Injector.IsParameter(3500, "max"))));

      // The northing bounds, 5.338549e+06 to 6.655205e+06, are whole numbers below 2^24, so a
      // float holds them exactly. The same pair is repeated for the tie point and plot centre
      // northings.
      Add(PropertyValidation.Correctable(ErrorCode.BR129__4, ErrorType.Correctable, viewMetadata.ClassMetadata.SiteNavigationLocationUtmNorthing, SiteVisitFilter.CmiNfiVriYsmIncludeQa, ViewDescription.SITE_NAVIGATION,
                                            viewMetadata.BtnAccessPointGps.Name,
                                            Injector.Resolve<NullableFloatRange>(Injector.IsParameter(5.338549e+06f, "min"),
                                                                                 Injector.IsParameter(6.655205e+06f, "max"),
                                                                                 Injector.IsParameter(viewMetadata.ClassMetadata.SiteNavigationLocationUtmNorthing.Name, "name"))));
      // The easting bounds are 280586 and 719413. This rule uses SiteVisitFilter.All, while the
      // northing rule above uses CmiNfiVriYsmIncludeQa, so the two coordinates of one point apply
      // to different site visit types.
      Add(PropertyValidation.Correctable(ErrorCode.BR128__4, ErrorType.Correctable, viewMetadata.ClassMetadata.SiteNavigationLocationUtmEasting, SiteVisitFilter.All, ViewDescription.SITE_NAVIGATION,
                                            viewMetadata.BtnAccessPointGps.Name,
                                            Injector.Resolve<NullableFloatRange>(Injector.IsParameter(280586f, "min"),
                                                                                 Injector.IsParameter(719413f, "max"),
                                                                                 Injector.IsParameter(viewMetadata.ClassMetadata.SiteNavigationLocationUtmEasting.Name, "name"))));
      // Tie point species validity uses a dedicated instance rule and the NavWarning severity. It
      // is filtered by the species text box's own VisibilityFilter, so the rule follows the
      // control's visibility.
      Add(InstanceValidation.Correctable(ErrorCode.BR633__1, ErrorType.NavWarning, new ControlMetadata[] { viewMetadata.TbTiePointReferenceFeatureTreeSpecies }, viewMetadata.TbTiePointReferenceFeatureTreeSpecies.VisibilityFilter, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<NavigationTiePointSpeciesCodeValid>()));
      // The diameter rule receives both the diameter and species controls, and its filter comes
      // from the diameter control.
      Add(InstanceValidation.Correctable(ErrorCode.BR145__5, ErrorType.Warning, new ControlMetadata[] { viewMetadata.TbTiePointReferenceTreeDiameter, viewMetadata.TbTiePointReferenceFeatureTreeSpecies }, viewMetadata.TbTiePointReferenceTreeDiameter.VisibilityFilter, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<TiePointTreeMaxDiameter>()));
      // Azimuth checks take only a "name" parameter, so the accepted range is set inside
      // AzimuthRange itself.
      Add(PropertyValidation.Correctable(ErrorCode.BR145__1, ErrorType.Correctable, viewMetadata.TbTiePointFeatureToTiePointAzimuth, viewMetadata.TbTiePointFeatureToTiePointAzimuth.VisibilityFilter, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<AzimuthRange>(Injector.IsParameter(viewMetadata.TbTiePointFeatureToTiePointAzimuth.Name, "name"))));
      // The distance must lie between 0.01 and 9999.9, so zero fails the minimum. The same bounds
      // are used for the reference point distance.
      Add(PropertyValidation.Correctable(ErrorCode.BR145__7, ErrorType.Correctable, viewMetadata.ClassMetadata.TiePointFeatureToTiePointDistance, viewMetadata.TbTiePointFeatureToTiePointDistance.VisibilityFilter, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<FloatRange>(Injector.IsParameter((float)0.01, "min"), Injector.IsParameter(9999.9f, "max"), Injector.IsParameter(viewMetadata.ClassMetadata.TiePointFeatureToTiePointDistance.Name, "name"))));
      // From here, tie point GPS values use Correctable2 with GetViewName, so their errors are
      // reported under the ground call header view or the site navigation view depending on the
      // instance. They are also gated by the tie point GPS button's visibility filter.
      Add(PropertyValidation.Correctable2(ErrorCode.BR3121, ErrorType.Correctable, viewMetadata.ClassMetadata.TiePointLocationUtmZone, viewMetadata.BtnTpGps.VisibilityFilter, GetViewName, viewMetadata.BtnTpGps.Name,
                                         Injector.Resolve<NullableIntRange>(Injector.IsParameter(7, "min"),
                                                                            Injector.IsParameter(12, "max"),
                                                                            Injector.IsParameter(viewMetadata.ClassMetadata.TiePointLocationUtmZone.Name, "name"))));
      Add(PropertyValidation.Correctable2(ErrorCode.BR144__3, ErrorType.Correctable, viewMetadata.ClassMetadata.TiePointLocationElevation, viewMetadata.BtnTpGps.VisibilityFilter, GetViewName, viewMetadata.BtnTpGps.Name,
                                            Injector.Resolve<NullableIntMaximum>(Injector.IsParameter(3500, "max"))));
      Add(PropertyValidation.Correctable2(ErrorCode.BR129__3, ErrorType.Correctable, viewMetadata.ClassMetadata.TiePointLocationUtmNorthing, viewMetadata.BtnTpGps.VisibilityFilter, GetViewName, viewMetadata.BtnTpGps.Name,
                                            Injector.Resolve<NullableFloatRange>(Injector.IsParameter(5.338549e+06f, "min"),
                                                                                 Injector.IsParameter(6.655205e+06f, "max"),
                                                                                 Injector.IsParameter(viewMetadata.ClassMetadata.TiePointLocationUtmNorthing.Name, "name"))));
      Add(PropertyValidation.Correctable2(ErrorCode.BR128__3, ErrorType.Correctable, viewMetadata.ClassMetadata.TiePointLocationUtmEasting, viewMetadata.BtnTpGps.VisibilityFilter, GetViewName, viewMetadata.BtnTpGps.Name,
                                            Injector.Resolve<NullableFloatRange>(Injector.IsParameter(280586f, "min"),
                                                                                 Injector.IsParameter(719413f, "max"),
                                                                                  Injector.IsParameter(viewMetadata.ClassMetadata.TiePointLocationUtmEasting.Name, "name"))));

      // Applies only to ground call visits and is always reported under GC_HEADER_NAV. It covers
      // easting, northing and zone together as one NavWarning through a single instance rule.
      Add(InstanceValidation.Correctable(ErrorCode.BR1018, ErrorType.NavWarning, new PropertyMetadata[] { viewMetadata.ClassMetadata.TiePointLocationUtmEasting, viewMetadata.ClassMetadata.TiePointLocationUtmNorthing, viewMetadata.ClassMetadata.TiePointLocationUtmZone }, SiteVisitFilter.GroundCall, ViewDescription.GC_HEADER_NAV,
                                            Injector.Resolve<GroundCallCompleteTiePointGps>()));

      // Reference point species uses the generic CodeValid rule with the "TreeSpecies" lookup
      // source, whereas the tie point species above uses its own rule type.
      Add(PropertyValidation.Correctable(ErrorCode.BR633__2, ErrorType.NavWarning, viewMetadata.TbReferencePointFeatureTreeSpecies, viewMetadata.TbReferencePointFeatureTreeSpecies.VisibilityFilter, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<CodeValid>(Injector.IsParameter("TreeSpecies", "lookupSource"))));
      // Mirrors the tie point diameter rule: the diameter and species controls are both passed,
      // and the filter comes from the diameter control.
      Add(InstanceValidation.Correctable(ErrorCode.BR145__6, ErrorType.Warning, new ControlMetadata[] { viewMetadata.TbReferencePointReferenceTreeDiameter, viewMetadata.TbReferencePointFeatureTreeSpecies }, viewMetadata.TbReferencePointReferenceTreeDiameter.VisibilityFilter, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<ReferencePointTreeMaxDiameter>()));
      Add(PropertyValidation.Correctable(ErrorCode.BR635, ErrorType.Correctable, viewMetadata.TbReferencePointFeatureToReferencePinAzimuth, viewMetadata.TbReferencePointFeatureToReferencePinAzimuth.VisibilityFilter, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<AzimuthRange>(Injector.IsParameter(viewMetadata.TbReferencePointFeatureToReferencePinAzimuth.Name, "name"))));
      // Paired with the distance cross-check registered below on TbTiePointGpsDistanceOffset: this
      // one is attached to the azimuth offset control, that one to the distance offset control.
      // That way a failure in either direction can be shown on the matching field.
      Add(InstanceValidation.Correctable(ErrorCode.BR634, ErrorType.Correctable, viewMetadata.TbTiePointGpsAzimuthOffset, viewMetadata.TbTiePointGpsAzimuthOffset.VisibilityFilter, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<NavigationRefPinOffsetAzimuthVsDistance>()));
      // Reference point distance gets the same 0.01 to 9999.9 bounds as the tie point distance.
      // This call also passes the text box name, which the tie point version does not.
      Add(PropertyValidation.Correctable(ErrorCode.BR145__8, ErrorType.Correctable, viewMetadata.ClassMetadata.ReferencePointFeatureToReferencePinDistance,
                                            viewMetadata.TbReferencePointFeatureToReferencePinDistance.VisibilityFilter, ViewDescription.SITE_NAVIGATION, viewMetadata.TbReferencePointFeatureToReferencePinDistance.Name,
                                            Injector.Resolve<FloatRange>(Injector.IsParameter((float)0.01, "min"), Injector.IsParameter(9999.9f, "max"), Injector.IsParameter(viewMetadata.ClassMetadata.ReferencePointFeatureToReferencePinDistance.Name, "name"))));
      // Uses the nullable azimuth range, so an empty offset is handled by NullableAzimuthRange
      // rather than by the AzimuthRange used for the required azimuths above.
      Add(PropertyValidation.Correctable(ErrorCode.BR145__2, ErrorType.Correctable, viewMetadata.TbTiePointGpsAzimuthOffset, viewMetadata.TbTiePointGpsAzimuthOffset.VisibilityFilter, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<NullableAzimuthRange>(Injector.IsParameter(viewMetadata.TbTiePointGpsAzimuthOffset.Name, "name"))));
      Add(InstanceValidation.Correctable(ErrorCode.BR632, ErrorType.Correctable, viewMetadata.TbTiePointGpsDistanceOffset, viewMetadata.TbTiePointGpsDistanceOffset.VisibilityFilter, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<NavigationRefPinOffsetDistanceVsAzimuth>()));
      // Uses Correctable2, so the reference point to plot centre azimuth is reported under the
      // view chosen by GetViewName, while the matching distance rule below is fixed to
      // SITE_NAVIGATION.
      Add(PropertyValidation.Correctable2(ErrorCode.BR145__3, ErrorType.Correctable, viewMetadata.ClassMetadata.ReferencePointToIpcAzimuth, viewMetadata.TbReferencePointToIpcAzimuth.VisibilityFilter, GetViewName, viewMetadata.TbReferencePointToIpcAzimuth.Name,
                                            Injector.Resolve<AzimuthRange>(Injector.IsParameter(viewMetadata.TbReferencePointToIpcAzimuth.Name, "name"))));
      // The distance has no range here, only a check that it is neither null nor its default
      // value.
      Add(PropertyValidation.Correctable(ErrorCode.BR634__1, ErrorType.Correctable, viewMetadata.ClassMetadata.ReferencePointToIpcDistance, viewMetadata.TbReferencePointToIpcDistance.VisibilityFilter, ViewDescription.SITE_NAVIGATION, viewMetadata.TbReferencePointToIpcDistance.Name,
                                            Injector.Resolve<NotNullNotDefault>()));
      // Magnetic declination is limited to 0 to 45. This is the only rule in the list that uses
      // the NfiVriNvafMyPspIncludeQa filter.
      Add(PropertyValidation.Correctable(ErrorCode.BR145__4, ErrorType.Correctable, viewMetadata.ClassMetadata.IntegratedPlotCenterLocationMagneticDeclination, SiteVisitFilter.NfiVriNvafMyPspIncludeQa, ViewDescription.SITE_NAVIGATION, viewMetadata.IpcMagneticDeclination.Name,
                                            Injector.Resolve<FloatRange>(Injector.IsParameter(0f, "min"), Injector.IsParameter(45f, "max"), Injector.IsParameter(viewMetadata.ClassMetadata.IntegratedPlotCenterLocationMagneticDeclination.Name, "name"))));
      // Passes null for the control name argument. The filter is All, while the other plot centre
      // GPS offset rules use CmiNfiVriPspIncludeQa.
      Add(PropertyValidation.Correctable2(ErrorCode.BR123__2, ErrorType.Correctable, viewMetadata.IpcGpsAzimuthOffset, SiteVisitFilter.All, GetViewName, null,
                                            Injector.Resolve<NullableAzimuthRange>(Injector.IsParameter(viewMetadata.IpcGpsAzimuthOffset.Name, "name"))));
      // The plot centre GPS azimuth and distance offsets are cross-checked as a pair, and both
      // controls are passed. The reverse check follows on the distance control alone.
      Add(InstanceValidation.Correctable(ErrorCode.BR122__1, ErrorType.Correctable, new ControlMetadata[] { viewMetadata.IpcGpsAzimuthOffset, viewMetadata.IpcGpsDistanceOffset }, SiteVisitFilter.CmiNfiVriPspIncludeQa, ViewDescription.SITE_NAVIGATION,
        Injector.Resolve<NavigationOffsetGpsAzimuthVsDistance>()));
      Add(InstanceValidation.Correctable(ErrorCode.BR125__1, ErrorType.Correctable, viewMetadata.IpcGpsDistanceOffset, SiteVisitFilter.CmiNfiVriPspIncludeQa, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<NavigationOffsetGpsDistanceVsAzimuth>()));
      // The plot centre GPS distance offset must fall between 0.0 and 25 when present.
      Add(PropertyValidation.Correctable(ErrorCode.BR126__1, ErrorType.Correctable, viewMetadata.IpcGpsDistanceOffset, SiteVisitFilter.CmiNfiVriPspIncludeQa, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<NullableFloatRange>(Injector.IsParameter((float)0.0, "min"), Injector.IsParameter(25f, "max"), Injector.IsParameter(viewMetadata.IpcGpsDistanceOffset.Name, "name"))));
      // The GPS type combo box must hold a non-empty string.
      Add(PropertyValidation.Correctable(ErrorCode.BR3140, ErrorType.Correctable, viewMetadata.CbIpcGpsType, SiteVisitFilter.CmiNfiVriPspIncludeQa, ViewDescription.SITE_NAVIGATION,
                                            Injector.Resolve<StringNotEmpty>()));
      // The length limit is read from the property metadata's MaxLen, so changing that metadata
      // changes this rule without editing it here.
      Add(PropertyValidation.Correctable(ErrorCode.BR145__9, ErrorType.Correctable, viewMetadata.ClassMetadata.IntegratedPlotCenterGpsProcessedFileName, SiteVisitFilter.CmiNfiVriPspIncludeQa, ViewDescription.SITE_NAVIGATION, viewMetadata.IpcGpsProcessedFileName.Name,
                                            Injector.Resolve<StringLength>(Injector.IsParameter(viewMetadata.ClassMetadata.IntegratedPlotCenterGpsProcessedFileName.MaxLen, "max"))));
      // The last four rules validate the plot centre position captured through the post GPS
      // button. The zone uses the same 7 to 12 bounds, and the elevation rule uses AllIncludeQa,
      // while the zone, northing and easting rules use SiteVisitFilter.All.
      Add(PropertyValidation.Correctable2(ErrorCode.BR3120, ErrorType.Correctable, viewMetadata.ClassMetadata.IntegratedPlotCenterLocationUtmZone, SiteVisitFilter.All, GetViewName, viewMetadata.BtnIpcPostGps.Name,
                                            Injector.Resolve<NullableIntRange>(Injector.IsParameter(7, "min"),
                                                                               Injector.IsParameter(12, "max"),
                                            Injector.IsParameter(viewMetadata.ClassMetadata.IntegratedPlotCenterLocationUtmZone.Name, "name"))));
      Add(PropertyValidation.Correctable2(ErrorCode.BR144__1, ErrorType.Correctable, viewMetadata.ClassMetadata.IntegratedPlotCenterLocationElevation, SiteVisitFilter.AllIncludeQa, GetViewName, viewMetadata.BtnIpcPostGps.Name,
                                            Injector.Resolve<NullableIntMaximum>(Injector.IsParameter(3500, "max"), Injector.IsParameter(viewMetadata.ClassMetadata.IntegratedPlotCenterLocationElevation.Name, "name"))));
      Add(PropertyValidation.Correctable2(ErrorCode.BR129__1, ErrorType.Correctable, viewMetadata.ClassMetadata.IntegratedPlotCenterLocationUtmNorthing, SiteVisitFilter.All, GetViewName, viewMetadata.BtnIpcPostGps.Name,
                                            Injector.Resolve<NullableFloatRange>(Injector.IsParameter(5.338549e+06f, "min"),
                                                                                 Injector.IsParameter(6.655205e+06f, "max"),
                                                                                 Injector.IsParameter(viewMetadata.ClassMetadata.IntegratedPlotCenterLocationUtmNorthing.Name, "name"))));
      Add(PropertyValidation.Correctable2(ErrorCode.BR128__1, ErrorType.Correctable, viewMetadata.ClassMetadata.IntegratedPlotCenterLocationUtmEasting, SiteVisitFilter.All, GetViewName, viewMetadata.BtnIpcPostGps.Name,
                                            Injector.Resolve<NullableFloatRange>(Injector.IsParameter(280586f, "min"),
                                                                                 Injector.IsParameter(719413f, "max"),
                                            Injector.IsParameter(viewMetadata.ClassMetadata.IntegratedPlotCenterLocationUtmEasting.Name, "name"))));
    }

    /// <summary>
    /// Picks the view used to report Correctable2 errors. An instance with IsGroundCall true maps
    /// to GC_HEADER_NAV, and any other instance maps to SITE_NAVIGATION. The cast requires a
    /// SiteNavigationVm, so an instance of another type throws an InvalidCastException. The method
    /// is static so it can be handed to the rules inside the constructor.
    /// </summary>
    private static string GetViewName(object instance)
      {
      var siteNavigationVm = (SiteNavigationVm)instance;
      var viewName = siteNavigationVm.IsGroundCall ? ViewDescription.GC_HEADER_NAV : ViewDescription.SITE_NAVIGATION;
      return viewName;
    }
  }
}
