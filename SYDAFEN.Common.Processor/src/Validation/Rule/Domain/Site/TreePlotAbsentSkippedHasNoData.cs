/*
 * Runs the AbsentSkippedHasNoData base check for a plot cluster whose measurement type matches
 * this rule's type and whose status is NOC or NIL. It gathers the tree detail rows of the current
 * site visit for the cluster's plot. It uses the plot measurements already held by the global when
 * it can and otherwise asks the domain processor. The rows go into Collection before the base
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class TreePlotAbsentSkippedHasNoData : AbsentSkippedHasNoData
    {
        private readonly IDomainProcessor _domainProcessor;
        /// <summary>
        /// Fixes which measurement type this rule instance checks, so one class can serve several
        /// plot types.
        /// </summary>
        private readonly PlotMeasurementType _plotMeasurementType;

        public TreePlotAbsentSkippedHasNoData(IGlobal global, IDomainProcessor domainProcessor, ILookupCache lookupCache, PlotMeasurementType plotMeasurementType)
            : base(global, lookupCache)
        {
            _domainProcessor = domainProcessor;
            _plotMeasurementType = plotMeasurementType;
        }

        public override Core.RuleResult Validate(ValidationData data, object instance, object value)
        {
            var result = new Core.RuleResult();

            var clusterVm = (PlotClusterVm)instance;
            if (clusterVm.MeasurementType == _plotMeasurementType && (clusterVm.MeasurementStatus == "NOC" || clusterVm.MeasurementStatus == "NIL"))
            {
                // Each key is checked in turn, so the global is read only when it holds this type
                // with an entry for the current visit.
                if (this.Global.PlotMeasurements != null && this.Global.PlotMeasurements.ContainsKey(clusterVm.MeasurementType) && this.Global.PlotMeasurements[clusterVm.MeasurementType].ContainsKey(SiteVisitSequence.Current))
                {
                    var plotMeasurement = this.Global.PlotMeasurement(clusterVm.MeasurementType, SiteVisitSequence.Current, clusterVm.PlotNumber);
                    // Only tree details whose SiteVisitId matches the plot measurement's are kept,
                    // which leaves out rows from other visits.
                    this.Collection = plotMeasurement.TreeDetailVms.Where(td => td.SiteVisitId == plotMeasurement.SiteVisitId).ToList();
                }
                else
                {
                    var plotMeasurement = _domainProcessor.PlotMeasurement(_plotMeasurementType, SiteVisitSequence.Current, clusterVm.PlotNumber, false);
                    // When the processor finds no plot measurement, an empty list is passed to the
                    // base.
                    this.Collection = plotMeasurement != null ? plotMeasurement.TreeDetailVms.Where(td => td.SiteVisitId == plotMeasurement.SiteVisitId).ToList() : new List<TreeDetailVm>();
                }

                result = base.Validate(data, instance, value);
            }

            return result;
        }
    }
}
