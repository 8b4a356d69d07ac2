/*
 * Flags an invalid species on a VegetativePlotItem as a Critical error through
 * VegetativePlotItemSpeciesCodeValid, under CmiNfiVriNotYsm. The label is decided per item by
 * GetViewName, which reads the type of the item's plot measurement through the domain processor.
 */
using System;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    /// <summary>
    /// Validation metadata for the VegetativePlotItem class.
    /// </summary>
    public class VegetativePlotItemValidationMetadata
        : Core.ValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public VegetativePlotItemValidationMetadata()
            : base(typeof(VegetativePlotItem))
        {
            var _viewMetadata = new VegetativePlotItemMetadata();

            // The delegate is built once per metadata instance and handed to the registration
            // below.
            var getViewName = new System.Func<object, string>(GetViewName);

            // BR3200
            Add(
                PropertyValidation.Correctable(
                    "BR3200",
                    DataExtensions.IdName,
                    ErrorType.Critical,
                    _viewMetadata.Species.Property,
                    SiteVisitFilter.CmiNfiVriNotYsm,
                    getViewName,
                    "Vegetative Plot Item Vm",
                    Injector.Resolve<VegetativePlotItemSpeciesCodeValid>()));
        }

        /// <summary>
        /// Reads PlotMeasurementId straight from the instance; a null instance makes the member
        /// access throw NullReferenceException, and an instance of another type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        private static string GetViewName(
            object instance)
        {
            var processor = Injector.Resolve<IDomainProcessor>();

            var measurementId = ((VegetativePlotItem)instance).PlotMeasurementId;

            // Only a measurement of type HAM yields Herb And Moss; every other type yields Tree
            // And Shrub.
            if (processor.PlotMeasurement(measurementId).MeasurementType != PlotMeasurementType.HAM)
            {
                return "Tree And Shrub";
            }

            return "Herb And Moss";
        }
    }
}
