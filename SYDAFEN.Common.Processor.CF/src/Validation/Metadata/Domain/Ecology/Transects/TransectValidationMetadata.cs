/*
 * Registers the validation rules for a Transect when the metadata object is constructed. The base
 * receives the Transect type, the code BR3163 and the NfiIncludeQa filter. The constructor then
 * adds six correctable Caution rules. Each rule targets a property descriptor taken from a
 * CoarseWoodyDebrisViewMetadata instance. Each rule object is resolved through Injector, with its
 * constructor arguments given as named parameters.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
	public class TransectValidationMetadata : CommentedValidationMetadata
	{
		public TransectValidationMetadata() : base(typeof (Transect), "BR3163", SiteVisitFilter.NfiIncludeQa)
		{
			// These descriptors pick the property each rule attaches to. Through Name, they also
			// supply the "name" parameter passed to the range rules.
			var cwdMeta = new CoarseWoodyDebrisViewMetadata();			

			Add(PropertyValidation.Correctable("BR3162", ErrorType.Caution, cwdMeta.Azimuth, SiteVisitFilter.CmiNfiVriNotYsm, 
				"Coarse Woody Debris", Injector.Resolve<AzimuthRange>(Injector.IsParameter(cwdMeta.Azimuth.Name, "name"))));

			// The three length checks share the same 0.1 to 99.9 bounds. Only the target property
			// and the name passed to FloatRange differ between them.
			Add(PropertyValidation.Correctable("BR3165", ErrorType.Caution, cwdMeta.Length, SiteVisitFilter.CmiNfiVriNotYsm, "Coarse Woody Debris",
				Injector.Resolve<FloatRange>(Injector.IsParameter(0.1f, "min"), Injector.IsParameter(99.9f, "max"), Injector.IsParameter(cwdMeta.Length.Name, "name"))));

			Add(PropertyValidation.Correctable("BR291", ErrorType.Caution, cwdMeta.CwdObservedLength, SiteVisitFilter.CmiNfiVriNotYsm, "Coarse Woody Debris",
				Injector.Resolve<FloatRange>(Injector.IsParameter(0.1f, "min"), Injector.IsParameter(99.9f, "max"), Injector.IsParameter(cwdMeta.CwdObservedLength.Name, "name"))));

			Add(PropertyValidation.Correctable("BR291.1", ErrorType.Caution, cwdMeta.SwdObservedLength, SiteVisitFilter.CmiNfiVriNotYsm, "Coarse Woody Debris",
				Injector.Resolve<FloatRange>(Injector.IsParameter(0.1f, "min"), Injector.IsParameter(99.9f, "max"), Injector.IsParameter(cwdMeta.SwdObservedLength.Name, "name"))));

			// Each of these two instance rules compares an observed length with the total Length
			// and lists both properties. BR293 covers the CWD observed length and BR293.1 covers
			// the SWD one.
			Add(InstanceValidation.Correctable("BR293", ErrorType.Caution, new[] { cwdMeta.CwdObservedLength, cwdMeta.Length }, SiteVisitFilter.CmiNfiVriNotYsm, 
				"Coarse Woody Debris", Injector.Resolve<CwdTransectObservedVsTotalLength>()));
			
			Add(InstanceValidation.Correctable("BR293.1", ErrorType.Caution, new[] { cwdMeta.SwdObservedLength, cwdMeta.Length }, SiteVisitFilter.CmiNfiVriNotYsm,
				"Coarse Woody Debris", Injector.Resolve<SwdTransectObservedVsTotalLength>()));
		}
	}
}
