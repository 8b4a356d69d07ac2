/*
 * Registers one correctable, low-severity rule, BR3200, on the VegetativePlotItem Species property
 * under the CmiNfiVriNotYsm filter. The check is a VegetativePlotItemSpeciesCodeValid rule
 * resolved from the injector. Its view name is computed per instance by GetViewName rather than
 * fixed.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class VegetativePlotItemValidationMetadata : Core.ValidationMetadata
    {
        public VegetativePlotItemValidationMetadata() : base(typeof(VegetativePlotItem))
        {
            var metadata = new VegetativePlotItemMetadata();

            Add(
                PropertyValidation.Correctable(
                    "BR3200", 
                    DataExtensions.IdName, 
                    ErrorType.Low, 
                    metadata.Species.Property, 
                     SiteVisitFilter.CmiNfiVriNotYsm, 
                    GetViewName, 
                    "Vegetative Plot Item Vm", 
                    Injector.Resolve<VegetativePlotItemSpeciesCodeValid>()));
        }

        /// <summary>
        /// Fetches the plot measurement for the item's PlotMeasurementId through the domain
        /// processor; a Veg measurement maps to "Herb And Moss" and any other type to "Tree And
        /// Shrub". A non-VegetativePlotItem instance makes the cast throw InvalidCastException.
        /// </summary>
        private static string GetViewName(object instance)
        {
            var domainProcessor = Injector.Resolve<IDomainProcessor>();
            var plotMeasurement = domainProcessor.PlotMeasurement(((VegetativePlotItem)instance).PlotMeasurementId);
            return plotMeasurement.MeasurementType != PlotMeasurementType.Veg ? "Tree And Shrub" : "Herb And Moss";
        }
    }
}
