/*
 * Checks a vegetative plot item's species code against a lookup list chosen from its plot
 * measurement's type. The measurement is fetched through the domain processor, and HAM
 * measurements select herb and moss species while any other type selects tree and shrub species.
 * The inherited code check then runs.
 */
using SYDAFEN.Common.Domain.Data;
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

        #region IRule

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            // A cast, so any other instance type throws InvalidCastException.
            var vegetativePlotItem = (VegetativePlotItem) instance;

            // One lookup per validated item.
            var plotMeasurement = _domainProcessor.PlotMeasurement(vegetativePlotItem.PlotMeasurementId);

            // The lookup source is reset on every call because the same rule object validates
            // items from different plot measurements.
            LookupSource = plotMeasurement.MeasurementType == Common.Domain.Enum.PlotMeasurementType.HAM
                ? "HerbAndMossSpecies"
                : "TreeAndShrubSpecies";

            return base.Validate(data, instance, property);
        }

        #endregion
    }
}
