/*
 * Decides whether a tree falls outside a variable-radius plot. SetPlotDimensions must run first.
 * It stores the ground-call flag, the plot's basal area factor and the matching factor lookup, and
 * IsOut reads all three.
 */
using System;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    public class VariablePlotInOutCalculator : InOutCalculatorImpl
    {
        private float? _baf;
        private IDataGlobal _dataGlobal;
        private IDataGlobal DataGlobal
        {
            get { return _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>()); }
        }
        private IBasalAreaFactorValueLookup _lookup;
        private bool _isGroundCall;

        public override bool? IsOut(TreeDetailVm tree)
        {
            bool fisout = false;
            // On ground-call sites, trees numbered 80 to 99 are out before any distance is
            // considered.
            if (_isGroundCall && (tree.Number >= 80 && tree.Number <= 99))
            {
                fisout = true;
            }
            else if (_baf != null && tree.Diameter != null && tree.Distance != null && !tree.DistanceTarget.IsNullOrWhiteSpace())
            {
                // Target "F" selects the to-face factor, and any other non-blank target selects
                // the to-center factor. TrimStart with an empty array strips leading white space.
                string measurementFactor = tree.DistanceTarget == "F" ? _lookup.PlotRadiusFactorToFace(_baf.Value).TrimStart(new char []{}) : _lookup.PlotRadiusFactorToCenter(_baf.Value).TrimStart(new char[] { });
                // float.Parse throws if the lookup text is not numeric.
                float factor = float.Parse(measurementFactor);
                float boundaryValue = factor * tree.Diameter.Value;
                // For example, a factor of 2.5 and a diameter of 20 give a boundary of 50, so a
                // distance of 50.1 is out and a distance of 50 is in.
                fisout = tree.Distance.Value > boundaryValue;
            }
            // Never null: missing data leaves the tree counted as in.
            return fisout;
        }

        public override void SetPlotDimensions(PlotClusterVm pm)
        {
            _isGroundCall = DataGlobal.SitePurpose.IsGroundCall();
            _baf = pm.BasalAreaFactor;
            _lookup = _isGroundCall
                          ? Injector.Resolve<BasalAreaFactorValueGroundCallLookup>()
                          : (IBasalAreaFactorValueLookup)Injector.Resolve<BasalAreaFactorValueLookup>();
        }
    }
}
