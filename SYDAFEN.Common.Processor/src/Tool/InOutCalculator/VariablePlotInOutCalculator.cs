/*
 * Decides whether a tree falls outside a variable-radius plot, comparing its distance with a limit
 * that grows with its diameter. SetPlotDimensions must run first: it reads the site purpose,
 * stores the basal area factor and picks the ground-call or standard factor lookup. Until then the
 * factor is null and every tree counts as in.
 */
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
        private IBasalAreaFactorValueLookup _lookup;
        private bool _isGroundCall;

        private IDataGlobal DataGlobal => _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>());

        public override bool? IsOut(TreeDetailVm tree)
        {
            var result = false;

            // On ground-call sites, trees numbered 80 through 99 are out before any distance test.
            if (_isGroundCall)
            {
                if (tree.Number != null)
                {
                    if (tree.Number >= 80 && tree.Number <= 99)
                    {
                        return true;
                    }
                }
            }

            if (_baf != null)
            {
                if (tree.Diameter != null)
                {
                    if (tree.Distance != null && !tree.DistanceTarget.IsNullOrWhiteSpace())
                    {
                        // The lookup's factor string, for face when DistanceTarget is "F" and for
                        // centre otherwise, is parsed and multiplied by the diameter. A factor of
                        // 0.5 and a diameter of 20 give a limit of 10, so a distance of 10.5 is
                        // out and 10 is in.
                        var limit = float.Parse(tree.DistanceTarget == "F"
                            ? _lookup.PlotRadiusFactorToFace((float)_baf).TrimStart()
                            : _lookup.PlotRadiusFactorToCenter((float)_baf).TrimStart()) * (float)tree.Diameter;

                        result = tree.Distance > limit;
                    }
                }
            }

            return result;
        }

        public override void SetPlotDimensions(PlotClusterVm pm)
        {
            _isGroundCall = DataGlobal.SitePurpose.IsGroundCall();

            _baf = pm.BasalAreaFactor;
            _lookup = _isGroundCall
                ? (IBasalAreaFactorValueLookup)Injector.Resolve<BasalAreaFactorValueGroundCallLookup>()
                : Injector.Resolve<BasalAreaFactorValueLookup>();
        }
    }
}
