/*
 * Builds the rule set for a CalibrationCall. The constructor first creates three metadata objects
 * that supply property descriptors and lookup sources. It then registers each rule with a code, a
 * severity, the properties involved and the GroundCall filter, plus a section label for
 * correctable rules. Rule objects come from Injector, with bounds, lookup sources and flags passed
 * as named parameters. Most rules target the call's own fields, but BR018 and BR077 attach to plot
 * cluster and ocular layer descriptors. Total density and shrub height are each checked twice at
 * different severities.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Processor.Validation.Rule.Maximum;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Metadata.GroundCall;
using SYDAFEN.Common.ViewModel.Metadata.Site;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
	public class CalibrationCallValidationMetadata : SYDAFEN.Common.Processor.Validation.Metadata.Core.ValidationMetadata
	{
		public CalibrationCallValidationMetadata() : base(typeof (SYDAFEN.Common.Domain.Data.CalibrationCall))
		{
			var ccMetadata = new CalibrationCallMetadata();
			var plotNumberMetadata = new PlotClusterVmMetadata();
			var ocuLayerMetadata = new OcularLayerVmMetadata();

			// For each of the three cover percentages, only a min of 0 is passed to
			// NullablePercentRange; no max is supplied here.
			Add(PropertyValidation.Correctable("BR008", ErrorType.Warning, ccMetadata.BryoidCoverPercent, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullablePercentRange>(Injector.IsParameter((int)0, "min"), Injector.IsParameter(ccMetadata.BryoidCoverPercent.Name, "name"))));  
			Add(PropertyValidation.Correctable("BR015", ErrorType.Warning, ccMetadata.HerbCoverPercent, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullablePercentRange>(Injector.IsParameter((int)0, "min"), Injector.IsParameter(ccMetadata.HerbCoverPercent.Name, "name"))));  
			Add(PropertyValidation.Correctable("BR024", ErrorType.Warning, ccMetadata.ShrubCrownClosurePercent, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullablePercentRange>(Injector.IsParameter((int)0, "min"), Injector.IsParameter(ccMetadata.ShrubCrownClosurePercent.Name, "name"))));  

			// This rule is registered as an Error with ShrubCrownClosurePercent listed first.
			// BR024.2 below lists the same two fields in reverse order.
			Add(InstanceValidation.Correctable("BR024.1", ErrorType.Error, new PropertyMetadata[]{
				ccMetadata.ShrubCrownClosurePercent, ccMetadata.ShrubHeight },
			SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<CalibrationCallShrubCoverNeedsHeight>()));  
  
			// CalibrationCallShrubHeightNeedsCover fails when ShrubHeight has a value and
			// ShrubCrownClosurePercent does not.
			Add(InstanceValidation.Correctable("BR024.2", ErrorType.Error, new PropertyMetadata[]{
				 ccMetadata.ShrubHeight, ccMetadata.ShrubCrownClosurePercent},
			SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<CalibrationCallShrubHeightNeedsCover>()));  

			// This is a Warning range of 0 to 15 for shrub height. BR025 further down adds an
			// Error maximum of 10, so a height of 12.0 lies inside this range but above that
			// maximum.
			Add(PropertyValidation.Correctable("BR3021", ErrorType.Warning, ccMetadata.ShrubHeight, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullableFloatRange>(Injector.IsParameter((float)00.0, "min"), Injector.IsParameter((float)15.0, "max"), Injector.IsParameter(ccMetadata.ShrubHeight.Name, "name")))); 

			// Herb cover type and soil moisture regime use NullableCodeValid, while site position
			// and nutrient regime use CodeValid. Each one takes the lookup source carried by its
			// own descriptor.
			Add(PropertyValidation.Correctable("BR3016", ErrorType.Warning, ccMetadata.HerbCoverType, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullableCodeValid>(Injector.IsParameter(ccMetadata.HerbCoverType.LookupSource, "lookupSource"))));  
			Add(PropertyValidation.Correctable("BR1011", ErrorType.Warning, ccMetadata.SitePositionMeso, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<CodeValid>(Injector.IsParameter(ccMetadata.SitePositionMeso.LookupSource, "lookupSource"))));  
			Add(PropertyValidation.Correctable("BR175", ErrorType.Warning, ccMetadata.SoilMoistureRegime, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullableCodeValid>(Injector.IsParameter(ccMetadata.SoilMoistureRegime.LookupSource, "lookupSource"))));  
			Add(PropertyValidation.Correctable("BR1013", ErrorType.Warning, ccMetadata.SoilNutrientRegime, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<CodeValid>(Injector.IsParameter(ccMetadata.SoilNutrientRegime.LookupSource, "lookupSource"))));  
			// BR1014  
			Add(InstanceValidation.Correctable("BR1014", ErrorType.Error, new PropertyMetadata[]{
				ccMetadata.ShrubCrownClosurePercent, ccMetadata.HerbCoverPercent, ccMetadata.BryoidCoverPercent},
			SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<CalibrationCallSumOfCoverPercentsValid>()));
			

			// BR115 and BR116 resolve the same CalibrationCallAvgDbh rule over basal area and
			// density. They differ only in the isVariableRadius flag, which is true for BR115 and
			// false for BR116.
			Add(InstanceValidation.Correctable("BR115", ErrorType.Error, new PropertyMetadata[]{
				ccMetadata.TotalBasalArea, ccMetadata.TotalDensity},
			SiteVisitFilter.GroundCall, "Ground Call Summary", Injector.Resolve<CalibrationCallAvgDbh>(Injector.IsParameter(true, "isVariableRadius")))); 
			Add(InstanceValidation.Correctable("BR116", ErrorType.Error, new PropertyMetadata[]{
				ccMetadata.TotalBasalArea, ccMetadata.TotalDensity},
			SiteVisitFilter.GroundCall, "Ground Call Summary", Injector.Resolve<CalibrationCallAvgDbh>(Injector.IsParameter(false, "isVariableRadius")))); 
			// This overload takes a single descriptor, DeadStemsPerHectare, instead of an array.
			Add(InstanceValidation.Correctable("BR012", ErrorType.Error, ccMetadata.DeadStemsPerHectare, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<IfHasSnagsShouldHaveADeadLayer>()));
			// Total density gets a Warning maximum of 50000 here and an Error maximum of 10000 in
			// BR013. A density of 20000 passes this limit but exceeds BR013's.
			Add(PropertyValidation.Correctable("BR014", ErrorType.Warning, ccMetadata.TotalDensity, SiteVisitFilter.GroundCall, "Ground Call Summary", Injector.Resolve<NullableIntMaximum>(Injector.IsParameter(50000, "max"))));
			// BR013 passes the code BR014 as a trailing argument, just as BR025 passes BR3021.
			Add(PropertyValidation.Correctable("BR013", ErrorType.Error, ccMetadata.TotalDensity, SiteVisitFilter.GroundCall, "Ground Call Summary", Injector.Resolve<NullableIntMaximum>(Injector.IsParameter(10000, "max")), "BR014"));
			Add(PropertyValidation.Correctable("BR025", ErrorType.Error, ccMetadata.ShrubHeight, SiteVisitFilter.GroundCall, "Ground Call Ecology", Injector.Resolve<NullableFloatMaximum>(Injector.IsParameter(10.0f, "max")), "BR3021"));

			// BR018 is attached to the plot number descriptor from PlotClusterVmMetadata rather
			// than to a calibration call field.
			Add(InstanceValidation.Correctable("BR018",  ErrorType.Warning, plotNumberMetadata.PlotNumber, SiteVisitFilter.GroundCall, "Plot Cluster Ground Call", Injector.Resolve<CalibrationCallMustHaveATreePlot>()));  
			// This registration passes two section labels, Ground Call Summary and Ground Call
			// Ocular Layers. It targets the first species percent of an ocular layer.
			Add(InstanceValidation.Correctable("BR077",  ErrorType.Warning, ocuLayerMetadata.SpeciesPercent1, SiteVisitFilter.GroundCall, "Ground Call Summary", "Ground Call Ocular Layers", Injector.Resolve<LayerOcularTreeSpeciesPercentIncreasing>()));  

			// This is the only Uncorrectable rule here, and it takes no section label.
			// RequiredString is told not to allow empty strings, so an empty call identifier does
			// not satisfy it.
			Add(PropertyValidation.Uncorrectable("BR009", ErrorType.Warning, ccMetadata.CallIdentifier, SiteVisitFilter.GroundCall, Injector.Resolve<RequiredString>(Injector.IsParameter(false, "allowEmptyStrings"))));  
		}
	}
}
