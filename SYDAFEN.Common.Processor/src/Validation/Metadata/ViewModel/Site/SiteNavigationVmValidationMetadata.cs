/*
 * Registers the validation rules for the site-navigation view model, all inside the constructor.
 * One view-metadata instance supplies the property metadata and on-screen controls each rule
 * targets. Each rule pairs a rule code and severity with a site-visit filter, a view name and a
 * rule object resolved from the injector, with its parameters bound by name. The rules cover three
 * location groups (access point, tie point, integrated plot center), tie-point and reference-point
 * measurements, and GPS offsets. Rules built with Correctable2 pick their view name per instance
 * through GetViewName, so one rule can report under either the ground-call view or the normal
 * navigation view.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Maximum;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    /// <summary>
    /// Every rule is handed to the base class through Add, and the base constructor argument ties
    /// the whole set to SiteNavigationVm.
    /// </summary>
    public class SiteNavigationVmValidationMetadata : ValidationMetadata
    {
		/// <summary>
		/// Each construction builds a new view-metadata object and resolves every rule object from
		/// the injector again.
		/// </summary>
		public SiteNavigationVmValidationMetadata()
			: base(typeof(SiteNavigationVm))
		{
			// Rules point either at VL.ClassMetadata entries (model properties) or at VL controls
			// such as text boxes and buttons. Several rules take their visibility filter straight
			// from a control, so they run under the same filter that control exposes.
			var VL = new SiteNavigationVmViewMetadata();

			// Rule parameters are supplied by name through Injector.IsParameter as "min", "max"
			// and "name". Here the access-point UTM zone must fall between 7 and 12 under every
			// site-visit type.
			Add(PropertyValidation.Correctable(
				"BR3122",
				ErrorType.Error,
				VL.ClassMetadata.SiteNavigationLocationUtmZone,
				SiteVisitFilter.All,
				"Site Navigation",
				VL.BtnAccessPointGps.Name,
				Injector.Resolve<NullableIntRange>(
					Injector.IsParameter(7, "min"),
					Injector.IsParameter(12, "max"),
					Injector.IsParameter(VL.ClassMetadata.SiteNavigationLocationUtmZone.Name, "name"))));

			// The four Critical rules from here through BR3123 all attach to the access-point GPS
			// button under the same filter. They use InstanceValidation, which takes a control
			// rather than a single property metadata entry.
			Add(InstanceValidation.Correctable(
				"BR145",
				ErrorType.Critical,
				VL.BtnAccessPointGps,
				SiteVisitFilter.CmiNfiVriYsmIncludeQa,
				"Site Navigation",
				Injector.Resolve<AccessPointGpsRequired>()));

			Add(InstanceValidation.Correctable(
				"BR128.2",
				ErrorType.Critical,
				VL.BtnAccessPointGps,
				SiteVisitFilter.CmiNfiVriYsmIncludeQa,
				"Site Navigation",
				Injector.Resolve<NavigationActualVsIntendedEasting>()));

			Add(InstanceValidation.Correctable(
				"BR129.2",
				ErrorType.Critical,
				VL.BtnAccessPointGps,
				SiteVisitFilter.CmiNfiVriYsmIncludeQa,
				"Site Navigation",
				Injector.Resolve<NavigationActualVsIntendedNorthing>()));

			Add(InstanceValidation.Correctable(
				"BR3123",
				ErrorType.Critical,
				VL.BtnAccessPointGps,
				SiteVisitFilter.CmiNfiVriYsmIncludeQa,
				"Site Navigation",
				Injector.Resolve<NavigationActualVsIntendedUtmZone>()));

			// Elevation gets only an upper bound of 3500 through NullableIntMaximum; no lower
			// limit is registered.
			Add(PropertyValidation.Correctable(
				"BR144",
				ErrorType.Error,
				VL.ClassMetadata.SiteNavigationLocationElevation,
				SiteVisitFilter.CmiNfiVriYsmIncludeQa,
				"Site Navigation",
				VL.BtnAccessPointGps.Name,
				Injector.Resolve<NullableIntMaximum>(
					Injector.IsParameter(3500, "max"))));

			// The northing bounds 5338549 to 6655205 and the easting bounds 280586 to 719413 recur
			// as separate float literals in all three location groups. Changing a limit means
			// editing each copy.
			Add(PropertyValidation.Correctable(
				"BR129.4",
				ErrorType.Error,
				VL.ClassMetadata.SiteNavigationLocationUtmNorthing,
				SiteVisitFilter.CmiNfiVriYsmIncludeQa,
				"Site Navigation",
				VL.BtnAccessPointGps.Name,
				Injector.Resolve<NullableFloatRange>(
					Injector.IsParameter(5338549f, "min"),
					Injector.IsParameter(6655205f, "max"),
					Injector.IsParameter(VL.ClassMetadata.SiteNavigationLocationUtmNorthing.Name, "name"))));

			// The northing rule above is limited to CmiNfiVriYsmIncludeQa, but this easting check
			// runs under SiteVisitFilter.All.
			Add(PropertyValidation.Correctable(
				"BR128.4",
				ErrorType.Error,
				VL.ClassMetadata.SiteNavigationLocationUtmEasting,
				SiteVisitFilter.All,
				"Site Navigation",
				VL.BtnAccessPointGps.Name,
				Injector.Resolve<NullableFloatRange>(
					Injector.IsParameter(280586f, "min"),
					Injector.IsParameter(719413f, "max"),
					Injector.IsParameter(VL.ClassMetadata.SiteNavigationLocationUtmEasting.Name, "name"))));


			Add(InstanceValidation.Correctable(
				"BR633.1",
				ErrorType.Warning,
				new[] { VL.TbTiePointReferenceFeatureTreeSpecies },
				VL.TbTiePointReferenceFeatureTreeSpecies.VisibilityFilter,
				"Site Navigation",
				Injector.Resolve<NavigationTiePointSpeciesCodeValid>()));

			// Both the diameter and species controls are listed for the maximum-diameter rule. Its
			// filter follows the diameter control's visibility.
			Add(InstanceValidation.Correctable(
				"BR145.5",
				ErrorType.Critical,
				new[] { VL.TbTiePointReferenceTreeDiameter, VL.TbTiePointReferenceFeatureTreeSpecies },
				VL.TbTiePointReferenceTreeDiameter.VisibilityFilter,
				"Site Navigation",
				Injector.Resolve<TiePointTreeMaxDiameter>()));

			Add(PropertyValidation.Correctable(
				"BR145.1",
				ErrorType.Error,
				VL.TbTiePointFeatureToTiePointAzimuth,
				VL.TbTiePointFeatureToTiePointAzimuth.VisibilityFilter,
				"Site Navigation",
				Injector.Resolve<AzimuthRange>(
					Injector.IsParameter(VL.TbTiePointFeatureToTiePointAzimuth.Name, "name"))));

			// Distance uses the non-nullable FloatRange from 0.01 to 9999.9, so a distance of zero
			// falls outside the range. The filter comes from the distance text box, while the
			// checked value is the class metadata property.
			Add(PropertyValidation.Correctable(
				"BR145.7",
				ErrorType.Error,
				VL.ClassMetadata.TiePointFeatureToTiePointDistance,
				VL.TbTiePointFeatureToTiePointDistance.VisibilityFilter,
				"Site Navigation",
				Injector.Resolve<FloatRange>(
					Injector.IsParameter(0.01f, "min"),
					Injector.IsParameter(9999.9f, "max"),
					Injector.IsParameter(VL.ClassMetadata.TiePointFeatureToTiePointDistance.Name, "name"))));

			// From here the tie-point location rules use Correctable2 with GetViewName, so the
			// reported view depends on the instance's IsGroundCall flag. They share the tie-point
			// GPS button's visibility filter.
			Add(PropertyValidation.Correctable2(
				"BR3121",
				ErrorType.Error,
				VL.ClassMetadata.TiePointLocationUtmZone,
				VL.BtnTpGps.VisibilityFilter,
				GetViewName,
				VL.BtnTpGps.Name,
				Injector.Resolve<NullableIntRange>(
					Injector.IsParameter(7, "min"),
					Injector.IsParameter(12, "max"),
					Injector.IsParameter(VL.ClassMetadata.TiePointLocationUtmZone.Name, "name"))));

			Add(PropertyValidation.Correctable2(
				"BR144.3",
				ErrorType.Error,
				VL.ClassMetadata.TiePointLocationElevation,
				VL.BtnTpGps.VisibilityFilter,
				GetViewName,
				VL.BtnTpGps.Name,
				Injector.Resolve<NullableIntMaximum>(
					Injector.IsParameter(3500, "max"))));

			Add(PropertyValidation.Correctable2(
				"BR129.3",
				ErrorType.Error,
				VL.ClassMetadata.TiePointLocationUtmNorthing,
				VL.BtnTpGps.VisibilityFilter,
				GetViewName,
				VL.BtnTpGps.Name,
				Injector.Resolve<NullableFloatRange>(
					Injector.IsParameter(5338549f, "min"),
					Injector.IsParameter(6655205f, "max"),
					Injector.IsParameter(VL.ClassMetadata.TiePointLocationUtmNorthing.Name, "name"))));

			Add(PropertyValidation.Correctable2(
				"BR128.3",
				ErrorType.Error,
				VL.ClassMetadata.TiePointLocationUtmEasting,
				VL.BtnTpGps.VisibilityFilter,
				GetViewName,
				VL.BtnTpGps.Name,
				Injector.Resolve<NullableFloatRange>(
					Injector.IsParameter(280586f, "min"),
					Injector.IsParameter(719413f, "max"),
					Injector.IsParameter(VL.ClassMetadata.TiePointLocationUtmEasting.Name, "name"))));

			// Completeness of all three tie-point coordinates is a ground-call-only Warning with
			// the fixed view name "Gc Header Nav". This is the same name GetViewName returns for
			// ground-call instances.
			Add(InstanceValidation.Correctable(
				"BR1018",
				ErrorType.Warning,
				new PropertyMetadata[]
				{
					VL.ClassMetadata.TiePointLocationUtmEasting,
					VL.ClassMetadata.TiePointLocationUtmNorthing,
					VL.ClassMetadata.TiePointLocationUtmZone
				},
				SiteVisitFilter.GroundCall,
				"Gc Header Nav",
				Injector.Resolve<GroundCallCompleteTiePointGps>()));

			// Reference-point species is checked by the generic CodeValid rule against the lookup
			// source "TreeSpecies". Tie-point species uses a dedicated navigation rule instead.
			Add(PropertyValidation.Correctable(
				"BR633.2",
				ErrorType.Warning,
				VL.TbReferencePointFeatureTreeSpecies,
				VL.TbReferencePointFeatureTreeSpecies.VisibilityFilter,
				"Site Navigation",
				Injector.Resolve<CodeValid>(
					Injector.IsParameter("TreeSpecies", "lookupSource"))));

			Add(InstanceValidation.Correctable(
				"BR145.6",
				ErrorType.Critical,
				new[] { VL.TbReferencePointReferenceTreeDiameter, VL.TbReferencePointFeatureTreeSpecies },
				VL.TbReferencePointReferenceTreeDiameter.VisibilityFilter,
				"Site Navigation",
				Injector.Resolve<ReferencePointTreeMaxDiameter>()));

			Add(PropertyValidation.Correctable(
				"BR635",
				ErrorType.Error,
				VL.TbReferencePointFeatureToReferencePinAzimuth,
				VL.TbReferencePointFeatureToReferencePinAzimuth.VisibilityFilter,
				"Site Navigation",
				Injector.Resolve<AzimuthRange>(
					Injector.IsParameter(VL.TbReferencePointFeatureToReferencePinAzimuth.Name, "name"))));

			// BR634 and BR632 form a pair: the azimuth-offset control is checked against distance,
			// and the distance-offset control against azimuth. Each runs under its own control's
			// visibility filter.
			Add(InstanceValidation.Correctable(
				"BR634",
				ErrorType.Error,
				VL.TbTiePointGpsAzimuthOffset,
				VL.TbTiePointGpsAzimuthOffset.VisibilityFilter,
				"Site Navigation",
				Injector.Resolve<NavigationRefPinOffsetAzimuthVsDistance>()));

			Add(PropertyValidation.Correctable(
				"BR145.8",
				ErrorType.Error,
				VL.ClassMetadata.ReferencePointFeatureToReferencePinDistance,
				VL.TbReferencePointFeatureToReferencePinDistance.VisibilityFilter,
				"Site Navigation",
				VL.TbReferencePointFeatureToReferencePinDistance.Name,
				Injector.Resolve<FloatRange>(
					Injector.IsParameter(0.01f, "min"),
					Injector.IsParameter(9999.9f, "max"),
					Injector.IsParameter(VL.ClassMetadata.ReferencePointFeatureToReferencePinDistance.Name, "name"))));

			// The azimuth-offset control also gets a plain nullable azimuth range check, separate
			// from the cross-field BR634 rule on the same control.
			Add(PropertyValidation.Correctable(
				"BR145.2",
				ErrorType.Error,
				VL.TbTiePointGpsAzimuthOffset,
				VL.TbTiePointGpsAzimuthOffset.VisibilityFilter,
				"Site Navigation",
				Injector.Resolve<NullableAzimuthRange>(
					Injector.IsParameter(VL.TbTiePointGpsAzimuthOffset.Name, "name"))));

			Add(InstanceValidation.Correctable(
				"BR632",
				ErrorType.Error,
				VL.TbTiePointGpsDistanceOffset,
				VL.TbTiePointGpsDistanceOffset.VisibilityFilter,
				"Site Navigation",
				Injector.Resolve<NavigationRefPinOffsetDistanceVsAzimuth>()));

			// This is the only reference-point rule here built with Correctable2. Its view name
			// therefore follows IsGroundCall, while its neighbours always report "Site
			// Navigation".
			Add(PropertyValidation.Correctable2(
				"BR145.3",
				ErrorType.Error,
				VL.ClassMetadata.ReferencePointToIpcAzimuth,
				VL.TbReferencePointToIpcAzimuth.VisibilityFilter,
				GetViewName,
				VL.TbReferencePointToIpcAzimuth.Name,
				Injector.Resolve<AzimuthRange>(
					Injector.IsParameter(VL.TbReferencePointToIpcAzimuth.Name, "name"))));

			Add(PropertyValidation.Correctable(
				"BR634.1",
				ErrorType.Error,
				VL.ClassMetadata.ReferencePointToIpcDistance,
				VL.TbReferencePointToIpcDistance.VisibilityFilter,
				"Site Navigation",
				VL.TbReferencePointToIpcDistance.Name,
				Injector.Resolve<NotNullNotDefault>()));

			// Magnetic declination is limited to 0 to 45 and applies only under
			// NfiVriNvafMyPspIncludeQa, a filter no other rule in this constructor uses.
			Add(PropertyValidation.Correctable(
				"BR145.4",
				ErrorType.Error,
				VL.ClassMetadata.IntegratedPlotCenterLocationMagneticDeclination,
				SiteVisitFilter.NfiVriNvafMyPspIncludeQa,
				"Site Navigation",
				VL.IpcMagneticDeclination.Name,
				Injector.Resolve<FloatRange>(
					Injector.IsParameter(0f, "min"),
					Injector.IsParameter(45f, "max"),
					Injector.IsParameter(VL.ClassMetadata.IntegratedPlotCenterLocationMagneticDeclination.Name, "name"))));

			// This azimuth-offset range check passes null where the other Correctable2 calls pass
			// a control name. It runs under SiteVisitFilter.All.
			Add(PropertyValidation.Correctable2(
				"BR123.2",
				ErrorType.Error,
				VL.IpcGpsAzimuthOffset,
				SiteVisitFilter.All,
				GetViewName,
				null,
				Injector.Resolve<NullableAzimuthRange>(
					Injector.IsParameter(VL.IpcGpsAzimuthOffset.Name, "name"))));

			// BR122.1 and BR125.1 mirror the tie-point offset pair (azimuth against distance, then
			// distance against azimuth), both under CmiNfiVriPspIncludeQa.
			Add(InstanceValidation.Correctable(
				"BR122.1",
				ErrorType.Error,
				new[] { VL.IpcGpsAzimuthOffset, VL.IpcGpsDistanceOffset },
				SiteVisitFilter.CmiNfiVriPspIncludeQa,
				"Site Navigation",
				Injector.Resolve<NavigationOffsetGpsAzimuthVsDistance>()));

			Add(InstanceValidation.Correctable(
				"BR125.1",
				ErrorType.Error,
				VL.IpcGpsDistanceOffset,
				SiteVisitFilter.CmiNfiVriPspIncludeQa,
				"Site Navigation",
				Injector.Resolve<NavigationOffsetGpsDistanceVsAzimuth>()));

			// The GPS distance offset is also bounded from 0 to 25 by a separate nullable range
			// check, alongside the cross-field rule above.
			Add(PropertyValidation.Correctable(
				"BR126.1",
				ErrorType.Error,
				VL.IpcGpsDistanceOffset,
				SiteVisitFilter.CmiNfiVriPspIncludeQa,
				"Site Navigation",
				Injector.Resolve<NullableFloatRange>(
					Injector.IsParameter(0f, "min"),
					Injector.IsParameter(25f, "max"),
					Injector.IsParameter(VL.IpcGpsDistanceOffset.Name, "name"))));

			Add(PropertyValidation.Correctable(
				"BR3140",
				ErrorType.Error,
				VL.CbIpcGpsType,
				SiteVisitFilter.CmiNfiVriPspIncludeQa,
				"Site Navigation",
				Injector.Resolve<StringNotEmpty>()));

			// The maximum length comes from the property metadata's MaxLen, so the limit follows
			// the model definition rather than a literal here.
			Add(PropertyValidation.Correctable(
				"BR145.9",
				ErrorType.Error,
				VL.ClassMetadata.IntegratedPlotCenterGpsProcessedFileName,
				SiteVisitFilter.CmiNfiVriPspIncludeQa,
				"Site Navigation",
				VL.IpcGpsProcessedFileName.Name,
				Injector.Resolve<StringLength>(
					Injector.IsParameter(VL.ClassMetadata.IntegratedPlotCenterGpsProcessedFileName.MaxLen, "max"))));

			// The last four rules cover the integrated plot center location with the same zone,
			// elevation, northing and easting limits as the other two groups, routed through
			// GetViewName. Elevation alone uses AllIncludeQa; the other three use
			// SiteVisitFilter.All.
			Add(PropertyValidation.Correctable2(
				"BR3120",
				ErrorType.Error,
				VL.ClassMetadata.IntegratedPlotCenterLocationUtmZone,
				SiteVisitFilter.All,
				GetViewName,
				VL.BtnIpcPostGps.Name,
				Injector.Resolve<NullableIntRange>(
					Injector.IsParameter(7, "min"),
					Injector.IsParameter(12, "max"),
					Injector.IsParameter(VL.ClassMetadata.IntegratedPlotCenterLocationUtmZone.Name, "name"))));

			Add(PropertyValidation.Correctable2(
				"BR144.1",
				ErrorType.Error,
				VL.ClassMetadata.IntegratedPlotCenterLocationElevation,
				SiteVisitFilter.AllIncludeQa,
				GetViewName,
				VL.BtnIpcPostGps.Name,
				Injector.Resolve<NullableIntMaximum>(
					Injector.IsParameter(3500, "max"),
					Injector.IsParameter(VL.ClassMetadata.IntegratedPlotCenterLocationElevation.Name, "name"))));

			Add(PropertyValidation.Correctable2(
				"BR129.1",
				ErrorType.Error,
				VL.ClassMetadata.IntegratedPlotCenterLocationUtmNorthing,
				SiteVisitFilter.All,
				GetViewName,
				VL.BtnIpcPostGps.Name,
				Injector.Resolve<NullableFloatRange>(
					Injector.IsParameter(5338549f, "min"),
					Injector.IsParameter(6655205f, "max"),
					Injector.IsParameter(VL.ClassMetadata.IntegratedPlotCenterLocationUtmNorthing.Name, "name"))));

			Add(PropertyValidation.Correctable2(
				"BR128.1",
				ErrorType.Error,
				VL.ClassMetadata.IntegratedPlotCenterLocationUtmEasting,
				SiteVisitFilter.All,
				GetViewName,
				VL.BtnIpcPostGps.Name,
				Injector.Resolve<NullableFloatRange>(
					Injector.IsParameter(280586f, "min"),
					Injector.IsParameter(719413f, "max"),
					Injector.IsParameter(VL.ClassMetadata.IntegratedPlotCenterLocationUtmEasting.Name, "name"))));
		}
		/// <summary>
		/// Passed as a delegate to every Correctable2 call. It receives the object under validation
		/// and chooses the view name from that object's IsGroundCall flag.
		/// </summary>
		private static string GetViewName(object instance)
		{
			// The argument must be a SiteNavigationVm: any other type makes the cast throw
			// InvalidCastException, and null fails on the property access. A true flag gives "Gc
			// Header Nav"; false gives "Site Navigation".
			return ((SiteNavigationVm)instance).IsGroundCall ? "Gc Header Nav" : "Site Navigation";
		}
	}
}
