/*
 * Registers warning-level checks for a Transect, all under CmiNfiVriNotYsm and labelled Coarse
 * Woody Debris. Azimuth goes through AzimuthRange, while Length, CwdObservedLength and
 * SwdObservedLength are each bounded by FloatRange from 0.1 to 99.9. Two instance rules then
 * compare each observed length with the total Length. The base receives BR3163 with the
 * NfiIncludeQa filter.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    /// <summary>
    /// Validation metadata for the <see cref="Transect"/> class.
    /// </summary>
    public class TransectValidationMetadata
        : Core.CommentedValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TransectValidationMetadata()
            : base(typeof(Transect), "BR3163", SiteVisitFilter.NfiIncludeQa)
        {
            // The property descriptors come from CoarseWoodyDebrisViewMetadata in the view
            // metadata namespace, not from a domain metadata class as in the neighbouring files.
            var _viewMetadata = new CoarseWoodyDebrisViewMetadata();

            // AzimuthRange is given only the property name; no min or max is passed here, unlike
            // the FloatRange checks below.
            Add(
                PropertyValidation.Correctable(
                    "BR3162",
                    ErrorType.Warning,
                    _viewMetadata.Azimuth,
                    SiteVisitFilter.CmiNfiVriNotYsm,
                    "Coarse Woody Debris",
                    Injector.Resolve<AzimuthRange>(
                        Injector.IsParameter(_viewMetadata.Azimuth.Name, "name"))));

            // Length must lie within 0.1 and 99.9, so a length of 0 or 120 falls outside and
            // raises a warning.
            Add(
                PropertyValidation.Correctable(
                    "BR3165",
                    ErrorType.Warning,
                    _viewMetadata.Length,
                    SiteVisitFilter.CmiNfiVriNotYsm,
                    "Coarse Woody Debris",
                    Injector.Resolve<FloatRange>(
                        Injector.IsParameter(0.1f, "min"),
                        Injector.IsParameter(99.9f, "max"),
                        Injector.IsParameter(_viewMetadata.Length.Name, "name"))));

            // BR291 applies the same 0.1 to 99.9 bounds to CwdObservedLength on its own,
            // independent of the comparison in BR293.
            Add(
                PropertyValidation.Correctable(
                    "BR291",
                    ErrorType.Warning,
                    _viewMetadata.CwdObservedLength,
                    SiteVisitFilter.CmiNfiVriNotYsm,
                    "Coarse Woody Debris",
                    Injector.Resolve<FloatRange>(
                        Injector.IsParameter(0.1f, "min"),
                        Injector.IsParameter(99.9f, "max"),
                        Injector.IsParameter(_viewMetadata.CwdObservedLength.Name, "name"))));

            // BR291.1 mirrors BR291 for SwdObservedLength, with the same bounds.
            Add(
                PropertyValidation.Correctable(
                    "BR291.1",
                    ErrorType.Warning,
                    _viewMetadata.SwdObservedLength,
                    SiteVisitFilter.CmiNfiVriNotYsm,
                    "Coarse Woody Debris",
                    Injector.Resolve<FloatRange>(
                        Injector.IsParameter(0.1f, "min"),
                        Injector.IsParameter(99.9f, "max"),
                        Injector.IsParameter(_viewMetadata.SwdObservedLength.Name, "name"))));

            // BR293 is an instance rule because it needs two values at once, CwdObservedLength and
            // Length; the range checks above only cover each value separately.
            Add(
                InstanceValidation.Correctable(
                    "BR293",
                    ErrorType.Warning,
                    new[]
                    {
                        _viewMetadata.CwdObservedLength,
                        _viewMetadata.Length
                    },
                    SiteVisitFilter.CmiNfiVriNotYsm,
                    "Coarse Woody Debris",
                    Injector.Resolve<CwdTransectObservedVsTotalLength>()));

            // BR293.1 is the counterpart of BR293, pairing SwdObservedLength with the same total
            // Length.
            Add(
                InstanceValidation.Correctable(
                    "BR293.1",
                    ErrorType.Warning,
                    new[]
                    {
                        _viewMetadata.SwdObservedLength,
                        _viewMetadata.Length
                    },
                    SiteVisitFilter.CmiNfiVriNotYsm,
                    "Coarse Woody Debris",
                    Injector.Resolve<SwdTransectObservedVsTotalLength>()));
        }
    }
}
