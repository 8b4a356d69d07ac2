/*
 * Sets up two-way copying between the TreeMeasurement domain entity and the TreeDetailVm view
 * model for the object mapper. The Mappings property returns a table that pairs each (source type,
 * target type) key with one of the two copy methods. Each method casts its untyped arguments and
 * writes fields onto a target that already exists, rather than creating a new one. Scalar fields
 * copy straight across. The damage, loss-indicator and log-assessment collections are converted
 * between domain and view-model collection types on the way.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.ViewModel;

namespace SYDAFEN.Common.ViewModel.Mappings.TreeDetail
{
    public class TreeMeasurementMapping : ObjectMapping
    {
        /// <summary>
        /// A new dictionary is built on every read, so each caller gets its own table.
        /// MapKeyComparer is passed to the dictionary, so it decides whether two MapKey entries
        /// count as the same key.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var converters = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(SYDAFEN.Common.Domain.Data.TreeMeasurement), typeof(SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeDetailVm)), DomainToViewModel },
                    { new MapKey(typeof(SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeDetailVm), typeof(SYDAFEN.Common.Domain.Data.TreeMeasurement)), ViewModelToDomain }
                };
                return converters;
            }
        }

        /// <summary>
        /// Copies a TreeMeasurement into an existing TreeDetailVm. Both arguments are cast
        /// directly, so any other argument types throw InvalidCastException, and a null domain
        /// object fails at the first field read. Fields not assigned here keep whatever value the
        /// view model already held.
        /// </summary>
        public void DomainToViewModel(object domain, object viewModel)
        {
            var from = (SYDAFEN.Common.Domain.Data.TreeMeasurement)domain;
            var to = (SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeDetailVm)viewModel;

            

            to.Id = from.Id;

            to.BarkRetention = from.BarkRetention;
            to.CrownClass = from.CrownClass;
            to.CrownCondition = from.CrownCondition;

            to.Diameter = from.Diameter;
            to.DiameterSource = from.DiameterSource;
            to.HeightSource = from.HeightSource;
            to.HeightToLiveCrown = from.HeightToLiveCrown;
            to.IsBrokenTop = from.IsBrokenTop;
            to.IsOutOfPlot = from.IsOutOfPlot;
            to.IsResidual = from.IsResidual;
            to.TotalHeight = from.TotalHeight;
            to.RemainingBarkPercent = from.RemainingBarkPercent;
            to.TreeExtant = from.TreeExtant;
            to.TreeStance = from.TreeStance;
            to.Comments = from.Comments;
            to.SiteSectorNumber = from.SiteSectorNumber;
            to.TaggingSectorNumber = from.TaggingSectorNumber;
            to.SiteVisitId = from.SiteVisitId;

            to.Comments = from.Comments;


            to.Azimuth = from.Azimuth;
            to.Distance = from.Distance;

            // Log assessments are rewrapped as an id self-tracking collection with the flag true.
            // The damages and loss indicators below go through Mapper.Map instead, so how their
            // elements convert depends on the mappings registered for those collection types.
            to.LogAssessments = from.LogAssessments.ToIdSelfTrackingCollection(true);

            to.TreeDamages = Mapper.Map<IIdSelfTrackingCollection<TreeDamage>>(from.TreeDamages);
            to.TreeLossIndicators = Mapper.Map<IIdSelfTrackingCollection<TreeLossIndicatorVm>>(from.TreeLossIndicators);
            to.VriTreeMeasurementId = from.VriTreeMeasurementId;
            to.TreeMeasurementId = from.TreeMeasurementId;
            to.PlotMeasurementId = from.PlotMeasurementId;
            to.Layer = from.Layer;
            to.WasAged = from.WasAged;
            to.WoodCondition = from.WoodCondition;
        }

        /// <summary>
        /// Copies back onto an existing TreeMeasurement. Id is not assigned here, so the domain
        /// object keeps its own Id while the other listed fields are overwritten from the view
        /// model.
        /// </summary>
        public void ViewModelToDomain(object viewModel, object domain)
        {
            var from = (SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeDetailVm)viewModel;
            var to = (SYDAFEN.Common.Domain.Data.TreeMeasurement)domain;

            to.BarkRetention = from.BarkRetention;
            to.CrownClass = from.CrownClass;
            to.CrownCondition = from.CrownCondition;

            to.Diameter = from.Diameter;
            to.DiameterSource = from.DiameterSource;
            to.HeightSource = from.HeightSource;

            to.HeightToLiveCrown = from.HeightToLiveCrown;
            to.IsBrokenTop = from.IsBrokenTop;
            to.IsOutOfPlot = from.IsOutOfPlot;
            to.IsResidual = from.IsResidual;
            to.TotalHeight = from.TotalHeight;
            to.RemainingBarkPercent = from.RemainingBarkPercent;
            to.TreeExtant = from.TreeExtant;
            to.TreeStance = from.TreeStance;
            to.Comments = from.Comments;
            to.SiteSectorNumber = from.SiteSectorNumber;
            to.TaggingSectorNumber = from.TaggingSectorNumber;
            to.SiteVisitId = from.SiteVisitId;
            to.Comments = from.Comments;

            to.Azimuth = from.Azimuth;
            to.Distance = from.Distance;

            // Log assessments are assigned as they are, with no conversion, unlike the two
            // collections that follow.
            to.LogAssessments = from.LogAssessments;

            to.TreeDamages = from.TreeDamages.ToIdSelfTrackingCollection(true);
            // Cast needs every loss indicator in the view model to be a TreeLossIndicator at
            // runtime, otherwise enumerating it throws InvalidCastException. A null collection
            // makes Cast throw ArgumentNullException.
            to.TreeLossIndicators = from.TreeLossIndicators.Cast<TreeLossIndicator>().ToIdSelfTrackingCollection(true);

            to.VriTreeMeasurementId = from.VriTreeMeasurementId;
            to.TreeMeasurementId = from.TreeMeasurementId;
            to.PlotMeasurementId = from.PlotMeasurementId;

            to.Layer = from.Layer;
            to.WasAged = from.WasAged;
            to.WoodCondition = from.WoodCondition;
        }
    }
}
