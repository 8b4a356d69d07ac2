using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.ViewModel.Mappings.TreeDetail
{
    /// <summary>
    /// Copies a tree measurement record to and from the shared tree detail screen model;
    /// TreeMapping fills the tree fields of the same model.
    /// </summary>
    public class TreeMeasurementMapping
                            : ObjectMapping
    {
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof (Domain.Data.TreeMeasurement),
                                   typeof (Domain.ViewModel.TreeDetail.TreeDetailVm)),
                        DomainToViewModel
                    },
                    {
                        new MapKey(typeof (Domain.ViewModel.TreeDetail.TreeDetailVm),
                                   typeof (Domain.Data.TreeMeasurement)),
                        ViewModelToDomain
                    }
                };
            }
        }

        /// <summary>
        /// Id is copied only in this direction; ViewModelToDomain never writes d.Id, so the
        /// record's key cannot be changed from the screen.
        /// </summary>
        public void DomainToViewModel(object domain, object viewModel)
        {
            var d = (Domain.Data.TreeMeasurement)domain;
            var vm = (Domain.ViewModel.TreeDetail.TreeDetailVm)viewModel;

            vm.Id = d.Id;
            vm.BarkRetention = d.BarkRetention;
            vm.CrownClass = d.CrownClass;
            vm.CrownCondition = d.CrownCondition;
            vm.Diameter = d.Diameter;
            vm.DiameterSource = d.DiameterSource;
            vm.HeightSource = d.HeightSource;
            vm.HeightToLiveCrown = d.HeightToLiveCrown;
            vm.IsBrokenTop = d.IsBrokenTop;
            vm.IsOutOfPlot = d.IsOutOfPlot;
            vm.IsResidual = d.IsResidual;
            vm.TotalHeight = d.TotalHeight;
            vm.RemainingBarkPercent = d.RemainingBarkPercent;
            vm.TreeExtant = d.TreeExtant;
            vm.TreeStance = d.TreeStance;
            vm.Comments = d.Comments;
            vm.SiteSectorNumber = d.SiteSectorNumber;
            vm.TaggingSectorNumber = d.TaggingSectorNumber;
            vm.SiteVisitId = d.SiteVisitId;
            vm.Comments = d.Comments;
            vm.Azimuth = d.Azimuth;
            vm.Distance = d.Distance;
            // Log assessments are wrapped directly in a tracking collection, while damages and
            // loss indicators go through Mapper.
            vm.LogAssessments = d.LogAssessments.ToIdSelfTrackingCollection();
            vm.TreeDamages = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.TreeDamage>>(d.TreeDamages);
            vm.TreeLossIndicators = Mapper.Map<IIdSelfTrackingCollection<Domain.ViewModel.TreeDetail.TreeLossIndicatorVm>>(d.TreeLossIndicators);
            vm.VriTreeMeasurementId = d.VriTreeMeasurementId;
            vm.TreeMeasurementId = d.TreeMeasurementId;
            vm.PlotMeasurementId = d.PlotMeasurementId;
            vm.Layer = d.Layer;
            vm.WasAged = d.WasAged;
            vm.WoodCondition = d.WoodCondition;
        }

        /// <summary>
        /// Comments is assigned twice, here and below; the second write stores the same value.
        /// </summary>
        public void ViewModelToDomain(object viewModel, object domain)
        {
            var vm = (Domain.ViewModel.TreeDetail.TreeDetailVm)viewModel;
            var d = (Domain.Data.TreeMeasurement)domain;

            d.BarkRetention = vm.BarkRetention;
            d.CrownClass = vm.CrownClass;
            d.CrownCondition = vm.CrownCondition;
            d.Diameter = vm.Diameter;
            d.DiameterSource = vm.DiameterSource;
            d.HeightSource = vm.HeightSource;
            d.HeightToLiveCrown = vm.HeightToLiveCrown;
            d.IsBrokenTop = vm.IsBrokenTop;
            d.IsOutOfPlot = vm.IsOutOfPlot;
            d.IsResidual = vm.IsResidual;
            d.TotalHeight = vm.TotalHeight;
            d.RemainingBarkPercent = vm.RemainingBarkPercent;
            d.TreeExtant = vm.TreeExtant;
            d.TreeStance = vm.TreeStance;
            d.Comments = vm.Comments;
            d.SiteSectorNumber = vm.SiteSectorNumber;
            d.TaggingSectorNumber = vm.TaggingSectorNumber;
            d.SiteVisitId = vm.SiteVisitId;
            d.Comments = vm.Comments;
            d.Azimuth = vm.Azimuth;
            d.Distance = vm.Distance;

            d.LogAssessments = vm.LogAssessments;
            // The explicit cast to IEnumerable picks the ToIdSelfTrackingCollection extension for
            // TreeDamage.
            d.TreeDamages =
                ((System.Collections.Generic.IEnumerable<Domain.Data.TreeDamage>)vm.TreeDamages).ToIdSelfTrackingCollection<Domain.Data.TreeDamage>();
            // Each loss indicator in the screen list is cast to the data type, so an item of any
            // other type throws InvalidCastException.
            d.TreeLossIndicators =
                System.Linq.Enumerable.Cast<Domain.Data.TreeLossIndicator>
                    ((System.Collections.IEnumerable)(vm.TreeLossIndicators))
                    .ToIdSelfTrackingCollection();
            d.VriTreeMeasurementId = vm.VriTreeMeasurementId;
            d.TreeMeasurementId = vm.TreeMeasurementId;
            d.PlotMeasurementId = vm.PlotMeasurementId;
            d.Layer = vm.Layer;
            d.WasAged = vm.WasAged;
            d.WoodCondition = vm.WoodCondition;
        }
    }
}
