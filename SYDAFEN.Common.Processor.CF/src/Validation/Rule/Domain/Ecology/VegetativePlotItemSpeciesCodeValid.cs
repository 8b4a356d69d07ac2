/*
 * Validates a vegetative plot item's species code against a lookup chosen on each call. The item's
 * plot measurement is fetched through the domain processor. Vegetative measurements use the herb
 * and moss species list, and all others use the tree and shrub list. The base code check then
 * runs.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class VegetativePlotItemSpeciesCodeValid : CodeValid
    {
        private readonly IDomainProcessor _domainProcessor;

        public VegetativePlotItemSpeciesCodeValid(IDomainProcessor domainProcessor)
        {
            _domainProcessor = domainProcessor;
        }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            VegetativePlotItem vegPlotItem = (VegetativePlotItem)instance;
            PlotMeasurement pm = _domainProcessor.PlotMeasurement(vegPlotItem.PlotMeasurementId);
            // LookupSource is instance state, so it is set again on every call before the call
            // goes to base.Validate.
            LookupSource = (pm.MeasurementType == PlotMeasurementType.Vegetative) ? "HerbAndMossSpecies" : "TreeAndShrubSpecies";
            return base.Validate(data, instance, property);
        }
    }
}
