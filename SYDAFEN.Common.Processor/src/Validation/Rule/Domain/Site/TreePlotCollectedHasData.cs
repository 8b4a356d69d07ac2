/*
 * Runs the collected-has-data check for a plot cluster whose measurement type matches this rule's
 * type and whose status is COL. The current visit's tree detail rows go into Collection. They come
 * from the global's plot measurements when present, otherwise from the domain processor. The base
 * then reports the cluster when every row is a placeholder or when there are no rows.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class TreePlotCollectedHasData : CollectedHasData
    {
        private readonly IDomainProcessor _domainProcessor;
        private readonly PlotMeasurementType _plotMeasurementType;
        private readonly IDataGlobal _dataGlobal;

        public TreePlotCollectedHasData(IGlobal global, IDataGlobal dataGlobal, IDomainProcessor domainProcessor, PlotMeasurementType plotMeasurementType)
            : base(global)
        {
            _domainProcessor = domainProcessor;
            _plotMeasurementType = plotMeasurementType;
            _dataGlobal = dataGlobal;
        }

        public override Core.RuleResult Validate(ValidationData data, object instance, object value)
        {
            var result = new Core.RuleResult();

            var clusterVm = (PlotClusterVm)instance;
            // TM clusters are skipped entirely, returning null, when the site purpose has no
            // center tree plot.
            if (_plotMeasurementType == PlotMeasurementType.TM && !_dataGlobal.SitePurpose.HasCenterTreePlot())
            {
                return null;
            }

            if (clusterVm.MeasurementType == _plotMeasurementType && clusterVm.MeasurementStatus == "COL")
            {
                if (Global.PlotMeasurements != null && Global.PlotMeasurements.ContainsKey(clusterVm.MeasurementType) && Global.PlotMeasurements[clusterVm.MeasurementType].ContainsKey(SiteVisitSequence.Current))
                {
                    // For ground-call site purposes the cluster's Number selects the plot;
                    // otherwise a null plot number is passed. The fallback path below uses
                    // PlotNumber instead.
                    var plotMeasurement = Global.PlotMeasurement(clusterVm.MeasurementType, SiteVisitSequence.Current, _dataGlobal.SitePurpose.IsGroundCall() ? clusterVm.Number : (int?)null);
                    // Only tree details whose SiteVisitId matches the plot measurement's are kept.
                    this.Collection = plotMeasurement.TreeDetailVms.Where(td => td.SiteVisitId == plotMeasurement.SiteVisitId).ToList();
                }
                else
                {
                    var plotMeasurement = _domainProcessor.PlotMeasurement(_plotMeasurementType, SiteVisitSequence.Current, clusterVm.PlotNumber, false);
                    // A missing plot measurement gives an empty list, which the base reports as
                    // collected with no data, because All is true on an empty list.
                    this.Collection = plotMeasurement != null ? plotMeasurement.TreeDetailVms.Where(td => td.SiteVisitId == plotMeasurement.SiteVisitId).ToList() : new List<TreeDetailVm>();
                }

                result = base.Validate(data, instance, value);
            }

            return result;
        }
    }
}
