/*
 * Registers two converters for Mapper, one per direction between TreeMeasurement and TreeDetailVm,
 * keyed by the (source, target) type pair through MapKeyComparer. Each converter casts its two
 * arguments to the registered types and copies the measurement fields across, so the pair order in
 * the key must match the argument order of the converter it selects. Child collections are rebuilt
 * as id self-tracking collections: damages and loss indicators pass through Mapper when going to
 * the screen, and are converted back by casting when saving.
 */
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
        /// <summary>
        /// A new dictionary is built on every read, so callers that look up a converter repeatedly
        /// get a fresh instance each time rather than a cached one.
        /// </summary>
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
        /// Id is copied only in this direction; ViewModelToDomain never writes treeMeasurement.Id, so the
        /// record's key cannot be changed from the screen.
        /// </summary>
        public void DomainToViewModel(object domain, object viewModel)
        {
            // The casts throw InvalidCastException when the objects are not the registered types;
            // a null domain casts to null and then fails with NullReferenceException on the first
            // field read.
            var treeMeasurement = (Domain.Data.TreeMeasurement)domain;
            var vm = (Domain.ViewModel.TreeDetail.TreeDetailVm)viewModel;

            // The measurement's key goes to vm.Id, while TreeMapping writes the tree's key to
            // vm.TreeId, so both mappings can fill the same view model without overwriting each
            // other's key.
            vm.Id = treeMeasurement.Id;
            vm.BarkRetention = treeMeasurement.BarkRetention;
            vm.CrownClass = treeMeasurement.CrownClass;
            vm.CrownCondition = treeMeasurement.CrownCondition;
            vm.Diameter = treeMeasurement.Diameter;
            vm.DiameterSource = treeMeasurement.DiameterSource;
            vm.HeightSource = treeMeasurement.HeightSource;
            vm.HeightToLiveCrown = treeMeasurement.HeightToLiveCrown;
            vm.IsBrokenTop = treeMeasurement.IsBrokenTop;
            vm.IsOutOfPlot = treeMeasurement.IsOutOfPlot;
            vm.IsResidual = treeMeasurement.IsResidual;
            vm.TotalHeight = treeMeasurement.TotalHeight;
            vm.RemainingBarkPercent = treeMeasurement.RemainingBarkPercent;
            vm.TreeExtant = treeMeasurement.TreeExtant;
            vm.TreeStance = treeMeasurement.TreeStance;
            vm.Comments = treeMeasurement.Comments;
            vm.SiteSectorNumber = treeMeasurement.SiteSectorNumber;
            vm.TaggingSectorNumber = treeMeasurement.TaggingSectorNumber;
            vm.SiteVisitId = treeMeasurement.SiteVisitId;
            vm.Comments = treeMeasurement.Comments;
            vm.Azimuth = treeMeasurement.Azimuth;
            vm.Distance = treeMeasurement.Distance;
            // Log assessments are wrapped directly in a tracking collection, while damages and
            // loss indicators go through Mapper.
            vm.LogAssessments = treeMeasurement.LogAssessments.ToIdSelfTrackingCollection();
            // Damages and loss indicators are converted by Mapper, so the loss indicators on the
            // screen are TreeLossIndicatorVm items rather than data records.
            vm.TreeDamages = Mapper.Map<IIdSelfTrackingCollection<Domain.Data.TreeDamage>>(treeMeasurement.TreeDamages);
            vm.TreeLossIndicators = Mapper.Map<IIdSelfTrackingCollection<Domain.ViewModel.TreeDetail.TreeLossIndicatorVm>>(treeMeasurement.TreeLossIndicators);
            vm.VriTreeMeasurementId = treeMeasurement.VriTreeMeasurementId;
            vm.TreeMeasurementId = treeMeasurement.TreeMeasurementId;
            vm.PlotMeasurementId = treeMeasurement.PlotMeasurementId;
            vm.Layer = treeMeasurement.Layer;
            // TreeMapping also writes vm.WasAged from the tree, so whichever of the two mappings
            // runs last decides the value shown on the screen.
            vm.WasAged = treeMeasurement.WasAged;
            vm.WoodCondition = treeMeasurement.WoodCondition;
        }

        /// <summary>
        /// Comments is assigned twice, here and below; the second write stores the same value.
        /// </summary>
        public void ViewModelToDomain(object viewModel, object domain)
        {
            var vm = (Domain.ViewModel.TreeDetail.TreeDetailVm)viewModel;
            var treeMeasurement = (Domain.Data.TreeMeasurement)domain;

            treeMeasurement.BarkRetention = vm.BarkRetention;
            treeMeasurement.CrownClass = vm.CrownClass;
            treeMeasurement.CrownCondition = vm.CrownCondition;
            treeMeasurement.Diameter = vm.Diameter;
            treeMeasurement.DiameterSource = vm.DiameterSource;
            treeMeasurement.HeightSource = vm.HeightSource;
            treeMeasurement.HeightToLiveCrown = vm.HeightToLiveCrown;
            treeMeasurement.IsBrokenTop = vm.IsBrokenTop;
            treeMeasurement.IsOutOfPlot = vm.IsOutOfPlot;
            treeMeasurement.IsResidual = vm.IsResidual;
            treeMeasurement.TotalHeight = vm.TotalHeight;
            treeMeasurement.RemainingBarkPercent = vm.RemainingBarkPercent;
            treeMeasurement.TreeExtant = vm.TreeExtant;
            treeMeasurement.TreeStance = vm.TreeStance;
            treeMeasurement.Comments = vm.Comments;
            treeMeasurement.SiteSectorNumber = vm.SiteSectorNumber;
            treeMeasurement.TaggingSectorNumber = vm.TaggingSectorNumber;
            treeMeasurement.SiteVisitId = vm.SiteVisitId;
            treeMeasurement.Comments = vm.Comments;
            treeMeasurement.Azimuth = vm.Azimuth;
            treeMeasurement.Distance = vm.Distance;

            // The screen's collection object itself is assigned, so later edits to
            // vm.LogAssessments also reach the measurement, unlike damages and loss indicators,
            // which get new collections.
            treeMeasurement.LogAssessments = vm.LogAssessments;
            // The explicit cast to IEnumerable picks the ToIdSelfTrackingCollection extension for
            // TreeDamage.
            treeMeasurement.TreeDamages =
                ((System.Collections.Generic.IEnumerable<Domain.Data.TreeDamage>)vm.TreeDamages).ToIdSelfTrackingCollection<Domain.Data.TreeDamage>();
            // Each loss indicator in the screen list is cast to the data type, so an item of any
            // other type throws InvalidCastException.
            treeMeasurement.TreeLossIndicators =
                System.Linq.Enumerable.Cast<Domain.Data.TreeLossIndicator>
                    ((System.Collections.IEnumerable)(vm.TreeLossIndicators))
                    .ToIdSelfTrackingCollection();
            treeMeasurement.VriTreeMeasurementId = vm.VriTreeMeasurementId;
            // The secondary ids are copied back from the screen, but Id is not, so the record
            // keeps its own key.
            treeMeasurement.TreeMeasurementId = vm.TreeMeasurementId;
            treeMeasurement.PlotMeasurementId = vm.PlotMeasurementId;
            treeMeasurement.Layer = vm.Layer;
            // Unlike TreeMapping, which only lets WasAged move toward the screen value and ignores
            // null, this copies the screen value as is, so a null screen value clears the
            // measurement's WasAged.
            treeMeasurement.WasAged = vm.WasAged;
            treeMeasurement.WoodCondition = vm.WoodCondition;
        }
    }
}
