/*
 * Picks and caches an in/out strategy for the current site visit and uses it to answer whether a
 * tree lies outside its plot. The constructor subscribes to site-visit changes, and each change
 * rebuilds the strategy. A tree from a plot other than the last one applied also triggers a
 * rebuild for that tree's plot. A rebuild first chooses a strategy by site purpose, then finds a
 * plot cluster. UpdatePlotParameters may then swap the strategy by plot type and pass it the
 * plot's dimensions. _ipcPlotGuid and _calculator carry this state between calls.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Tool;
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Tool;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    public class InOutCalculator : IInOutCalculator, IInOutCalculatorPlotParameters
    {
        private readonly IGlobal _global;
        private readonly IDataGlobal _dataGlobal;

        /// <summary>
        /// Id of the plot cluster whose parameters were last applied. It is reset on each rebuild
        /// and set again only when a cluster is found.
        /// </summary>
        private Guid? _ipcPlotGuid;
        private InOutCalculatorImpl _calculator;
        
        public InOutCalculator(ISiteVisitChanged svc, IGlobal global, IDataGlobal dataGlobal)
        {
            _global = global;
            _dataGlobal = dataGlobal;
            svc.Subscribe(OnSiteVisitChanged);
        }

        public bool? CalculateIsOut(TreeDetailVm tvm)
        {
            // With no plot parameters applied yet, or those of another plot, the strategy is
            // rebuilt here from the tree's own plot before the tree is judged.
            if (_ipcPlotGuid != tvm.PlotMeasurementId)
            {
                OnSiteVisitChanged(_global.SiteVisitId, tvm.PlotMeasurementId);
            }
            return _calculator.IsOut(tvm);
        }

        private void OnSiteVisitChanged(Guid? id)
        {
            // The event gives no plot, so the rebuild falls back to the first plot cluster.
            OnSiteVisitChanged(id, default);
        }

        private void OnSiteVisitChanged(Guid? id, Guid? plotMeasurementId)
        {
            // The strategy is chosen from _dataGlobal's visit and purpose. With no visit open,
            // NullInOutCalculator returns each tree's own recorded flag.
            if (_dataGlobal.SiteVisitId == null)
            {
                _calculator = new NullInOutCalculator();
                return;
            }

            // The PSP check comes first, so a purpose matching it never reaches the later
            // branches.
            if (EnumExtension.IsPsp(_dataGlobal.SitePurpose))
            {
                _calculator = Injector.Resolve<PspInOutCalculator>();
            }
            else if (_dataGlobal.SitePurpose == SitePurpose.F)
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

            _ipcPlotGuid = default;

            // IPC clusters win whenever present. GC clusters are used only for ground-call
            // purposes.
            var plots = _global.IpcPlotClusters
                        ?? (_dataGlobal.SitePurpose.IsGroundCall() ? _global.GcPlotClusters : default);

            if (plots != null)
            {
                // A requested plot id that matches no cluster falls back to the first cluster. For
                // example, an unknown id in a list of three uses cluster one.
                var pvm = (plotMeasurementId.HasValue ? plots.FirstOrDefault(p => p.Id == plotMeasurementId) : null) ??
                          plots.FirstOrDefault();

                if (pvm != null)
                    UpdatePlotParameters(pvm);
            }
        }

        /// <summary>
        /// A variable-radius plot forces the variable strategy whatever the purpose. Otherwise VRI
        /// and ground-call purposes get their fixed-plot strategies, and any other purpose keeps
        /// the strategy chosen by the rebuild. Dimensions are pushed only for tracked plots, but
        /// the plot id is recorded either way.
        /// </summary>
        public void UpdatePlotParameters(PlotClusterVm pvm)
        {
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

            if (pvm.Tracked && _calculator != null)
            {
                _calculator.SetPlotDimensions(pvm);
            }

            _ipcPlotGuid = pvm.Id;
        }
    }
}
