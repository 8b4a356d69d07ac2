/*
 * Applies the CodeValid check to the plot segment, labelled "Plot Size", only when the site
 * purpose has no transects. Sites with transects always pass.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class TransectPlotSegmentRequired : CodeValid
    {
        /// <summary>
        /// Supplies the site purpose that decides whether the check runs at all.
        /// </summary>
        private readonly IDataGlobal _dataGlobal;

        public TransectPlotSegmentRequired(IDataGlobal dataGlobal)
            : base(nameof(PlotMeasurement.PlotSegment), "Plot Size")
        {
            _dataGlobal = dataGlobal;
        }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            return _dataGlobal.SitePurpose.HasTransects() ? null : base.Validate(data, instance, property);
        }
    }
}
