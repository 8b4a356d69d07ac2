/*
 * Answers whether a tree is out of its plot by delegating to an InOutCalculatorImpl chosen for the
 * current site. The calculator is rebuilt whenever a site visit change is published, and again on
 * demand when a tree belongs to a plot measurement other than the one last applied, which
 * _ipcPlotGuid records. Rebuilding first selects an implementation by site purpose, then
 * UpdatePlotParameters may replace it based on the plot cluster and hand it the plot dimensions.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.Tool;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Tool;

namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    public class InOutCalculator : IInOutCalculator, IInOutCalculatorPlotParameters
    {
        private readonly IGlobal _global;
        private readonly IDataGlobal _dataGlobal;
        /// <summary>
        /// Id of the plot cluster whose parameters were last applied; null until one is found.
        /// </summary>
        private Guid? _ipcPlotGuid;
        private InOutCalculatorImpl _calculator;

        public InOutCalculator(ISiteVisitChanged svc, IGlobal global,
            IDataGlobal dataGlobal)
        {
            _global = global;
            _dataGlobal = dataGlobal;
            svc.Subscribe(OnSiteVisitChanged);
        }

        public bool? CalculateIsOut(TreeDetailVm tvm)
        {
            // No plot parameters applied yet, or those of another plot; rebuild now using this
            // tree's plot measurement before asking for a result.
            if (_ipcPlotGuid != tvm.PlotMeasurementId)
            {
                OnSiteVisitChanged(_global.SiteVisitId, tvm.PlotMeasurementId);
            }

            return _calculator.IsOut(tvm);
        }

        private void OnSiteVisitChanged(Guid? id)
        {
            OnSiteVisitChanged(id, null);
        }

        private void OnSiteVisitChanged(Guid? id, Guid? plotMeasurementId)
        {
            // Reads the site visit from _dataGlobal, not from the id argument; with none, IsOut
            // calls go to a NullInOutCalculator.
            if (!_dataGlobal.SiteVisitId.HasValue)
            {
                _calculator = new NullInOutCalculator();
                return;
            }

            if (_dataGlobal.SitePurpose.IsPsp())
            {
                _calculator = Injector.Resolve<PspInOutCalculator>();
            }
            else if (_dataGlobal.SitePurpose == SitePurpose.Revisit_VRI)
            {
                _calculator = Injector.Resolve<VriFixedPlotInOutCalculator>();
            }
            else if (_dataGlobal.SitePurpose.IsCmi() || _dataGlobal.SitePurpose.IsNfi() || _dataGlobal.SitePurpose.IsYsm())
            {
                _calculator = Injector.Resolve<CmiNfiYsmInOutCalculator>();
            }
            else
            {
                _calculator = Injector.Resolve<NullInOutCalculator>();
            }

            // Cleared before the search so that, if no cluster is found, the next CalculateIsOut
            // with a plot id rebuilds again.
            _ipcPlotGuid = null;
            var pvms = _global.IpcPlotClusters ??
                       (_dataGlobal.SitePurpose.IsGroundCall() ? _global.GcPlotClusters : null);
            if (pvms != null)
            {
                // An unknown or absent plot id falls back to the first cluster; that cluster's Id
                // then differs from the tree's, so the next call rebuilds once more.
                var pvm = (plotMeasurementId.HasValue ? pvms.FirstOrDefault(p => p.Id == plotMeasurementId) : null) ??
                          pvms.FirstOrDefault();
                if (pvm != null)
                {
                    UpdatePlotParameters(pvm);
                }
            }
        }

        public void UpdatePlotParameters(PlotClusterVm pvm)
        {
            // Overrides the purpose-based choice; when none of these branches match, the
            // calculator picked earlier stays.
            if (pvm.IsVariableRadius)
            {
                _calculator = Injector.Resolve<VariablePlotInOutCalculator>();
            }
            else if (_dataGlobal.SitePurpose.IsVri())
            {
                _calculator = Injector.Resolve<VriFixedPlotInOutCalculator>();
            }
            else if (_dataGlobal.SitePurpose.IsGroundCall())
            {
                _calculator = Injector.Resolve<GcFixedPlotInOutCalculator>();
            }

            // Dimensions are applied only for tracked clusters, yet _ipcPlotGuid is updated either
            // way.
            if (pvm.Tracked && _calculator != null)
            {
                _calculator.SetPlotDimensions(pvm);
            }

            _ipcPlotGuid = pvm.Id;
        }
    }
}
