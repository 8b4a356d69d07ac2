/*
 * Derives ground-call summary figures from the tree details held in _Global. Per-hectare basal
 * area and density are split into live trees and dead leaders, which are the layer "D" trees.
 * Per-layer totals come from a sample tree calculator's leading-species results. The file also
 * builds sorted ocular layer view models for a calibration call and resets its tracking.
 * Calibration calls and plot measurements come from _Global when it holds them and from the active
 * repository otherwise. Validation results whose id maps to no class are removed, and the
 * collection is then saved.
 */
namespace SYDAFEN.Common.Processor.Core
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using SYDAFEN.Common.Data.Repository;
	using Data.TreeListPager;
	using Utility.DependencyInjection;
	using Domain;
	using Domain.Data;
	using Domain.Enum;
	using Domain.ViewModel;
	using Domain.ViewModel.CalculatedLayer;
	using Domain.ViewModel.RandomTree;
	using Domain.ViewModel.TreeDetail;
	using Domain.ViewModel.ValidationResult;
	using Processor.Validation.Metadata.Core;
	using Tool.SampleTreeCalculator;
	using Tool.TreeDamageCalculator;
	using ViewModel.Model.GroundCall;
	using Utility.Extensions;
	using Utility.Tracking;
	using ViewModel.Model.Site;
	using Utility.Numerics;
	using Utility.Strings;
	using Validation.Metadata.Common;
	using Validation.Processor;

	public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor, ITreeListJumpProcessor
    {
		#region Live Measurements

		public IdSelfTrackingCollection<TotalsVm> GroundCallSummaryTotals
		{
			get
			{
                // Only tree details with a non-blank layer count, and when there are none an empty
                // totals collection is returned.
                IEnumerable<TreeDetailVm> tds = _Global.TreeDetails.Where(td => !td.Layer.IsNullOrWhiteSpace());
				IdSelfTrackingCollection<TotalsVm> totals = new IdSelfTrackingCollection<TotalsVm>();
				if(tds.Any())
				{
					// In-plot trees in layer "D" are the dead leaders, and every other in-plot
					// tree feeds the live figures.
					var deadLeaders = tds.Where(td => td.Layer == "D" && td.IsInPlot);
					var dgFactors = tds.Except(deadLeaders).Where(td => td.IsInPlot).Select(td => td.Diameter);
					var dgLeaders = deadLeaders.Select(td => td.Diameter);
					// Plot settings come from the first cluster of the first entry, and the
					// plot-centre count is that entry's cluster count; at least one of each is
					// required, since First throws on an empty sequence.
					var plotClusters = _Global.GetTreePlotClusters().First().Value;
					var plotCluster = plotClusters.First();
					// Despite its name, this variable holds the circle area derived from the
					// cluster's radius.
					float? plotRadius = plotCluster.PlotRadius.CircleAreaFromRadius();
					int plotCenterCount = plotClusters.Count;
					var liveBasalArea = Calculations.BasalAreaPerHa(plotCluster.IsVariableRadius, plotCluster.BasalAreaFactor, plotRadius, dgFactors, plotCenterCount);
					var deadBasalArea = Calculations.BasalAreaPerHa(plotCluster.IsVariableRadius, plotCluster.BasalAreaFactor, plotRadius, dgLeaders, plotCenterCount);
					var liveDensity = Calculations.TreesPerHa(plotCluster.IsVariableRadius, plotCluster.BasalAreaFactor, plotRadius, dgFactors, plotCenterCount);
					var deadDensity = Calculations.TreesPerHa(plotCluster.IsVariableRadius, plotCluster.BasalAreaFactor, plotRadius, dgLeaders, plotCenterCount);

					totals = new IdSelfTrackingCollection<TotalsVm>{
					new TotalsVm{
							// A null result stays null, while other values are converted with
							// Convert.ToInt32, which rounds rather than truncates.
							LiveBasalArea = liveBasalArea == null ? (int?) null : Convert.ToInt32(liveBasalArea),
							DeadBasalArea = deadBasalArea == null ? (int?) null : Convert.ToInt32(deadBasalArea),
							LiveDensity = liveDensity == null ? (int?) null : Convert.ToInt32(liveDensity),
							DeadDensity = deadDensity == null ? (int?) null : Convert.ToInt32(deadDensity)
						}
					};
				}
				return totals;
			}
		}

		public IdSelfTrackingCollection<CalculatedLayerVm> CalculatedLayerVms
		{
			get
			{		
				/* Calculate off of sample tree leading species */
				SampleTreeCalculator calculator = null;
				// Ground-call sites use the ground-call calculator and all other purposes use the
				// VRI one, both resolved through the injector.
				if(_DataGlobal.SitePurpose.IsGroundCall())
					calculator = Injector.Resolve<GroundCallSampleTreeCalculator>();
				else
					calculator = Injector.Resolve<VriSampleTreeCalculator>();

				var leadingSpeciesVmsDict = new Dictionary<string, IdSelfTrackingCollection<LeadingSpeciesVm>>();
                // Each distinct non-blank layer code gets one dictionary entry, calculated for the
                // second site visit.
                var layerCodes = _Global.TreeDetails.Select(td => td.Layer).Distinct().Where(layer => !layer.IsNullOrWhiteSpace()).ToList();
				var layerVms = new List<CalculatedLayerVm>();
				if(layerCodes.Any())
				{
					layerCodes.ForEach(code => leadingSpeciesVmsDict.Add(code, calculator.Calculate(SiteVisitSequence.Second, code)));

					// A layer's density and basal area are the sums over its leading species, and
					// each species also becomes a tree species row.
					layerVms = leadingSpeciesVmsDict.Select(kvp => {
						var layerVm = new CalculatedLayerVm
						{
							Code = kvp.Key,
							Density = Convert.ToInt32(kvp.Value.Sum(ls => ls.Density)),
							BasalArea = Convert.ToInt32(kvp.Value.Sum(ls => ls.BasalArea)),
							TreeSpecies = new IdSelfTrackingCollection<CalculatedLayerTreeSpecies>()
						};
						leadingSpeciesVmsDict[kvp.Key].ForEach(ls => layerVm.TreeSpecies.Add(new CalculatedLayerTreeSpecies
						{
							Species = ls.Species,
							AverageHeight = ls.Height,
							AverageTotalAge = Convert.ToInt32(ls.Age)
						}));
						
						// Height and age 1 come from the first species in the calculator's order,
						// and height and age 2 come from the second species when there is one.
						var layerSpecies = kvp.Value.Take(2).ToList();
						if(layerSpecies.Any())
						{
							var first = layerSpecies.First();
							layerVm.AverageHeight1 = first.Height;
							layerVm.AverageTotalAge1 = first.Age == null ? (int?) null : Convert.ToInt32(first.Age);
							if(layerSpecies.Count() > 1)
							{
								var last = layerSpecies.Last();
								layerVm.AverageHeight2 = last.Height;
								layerVm.AverageTotalAge2 = last.Age == null ? (int?) null : Convert.ToInt32(last.Age);
							}

							string speciesComp = string.Empty;
							// The composition lists up to the first six species with a positive
							// basal-area percent; for example, species A at 60.4 and B at 39.6
							// give "A 60 B 40".
							kvp.Value.Take(6).Where(ts => ts.BasalAreaPercent > 0).ForEach(ts => speciesComp += string.Format("{0} {1} ", ts.Species, Convert.ToInt32(ts.BasalAreaPercent)));
							layerVm.SpeciesComposition = speciesComp.Trim();
						}

						return layerVm;
					}).ToList();

					// The loop runs over a copy, because adding to layerVms while enumerating it
					// would throw. Each layer is renamed with a "c" suffix and paired with an
					// empty layer with an "o" suffix, so layer "1" yields "1c" and "1o", which the
					// comparer then orders.
					layerVms.Select(lvm => lvm).ToList().ForEach(lo => {
						layerVms.Add(new CalculatedLayerVm {
							Code = lo.Code + "o"
						});
						lo.Code = lo.Code + "c";
					});

					layerVms.Sort(new CalculatedLayerVmComparer());
				}				

				return layerVms.ToIdSelfTrackingCollection(true);
			}
		}

		#endregion

		#region Ocular Measurements

		/// <summary>
		/// Each ocular layer is wrapped with its own id, sorted, and collected, and the
		/// collection's tracking is reset. The call's tracking is then reset in the way that
		/// matches whether it is new.
		/// </summary>
		public OcularLayerVmCollection OcularLayerVms(CalibrationCall calibrationCall)
		{
			var ocularLayerVms = new List<OcularLayerVm>();

			calibrationCall.OcularLayers.ForEach(layer => ocularLayerVms.Add(new OcularLayerVm
				{
					OcularLayer = layer,
					Id = layer.Id
				}));

			ocularLayerVms.Sort(new OcularLayerVmComparer());

            var ocularLayerVmCollection = new OcularLayerVmCollection(calibrationCall, ocularLayerVms);
            ocularLayerVmCollection.ResetTracking();
			
            if(calibrationCall.IsNew)
				calibrationCall.ResetTrackingForNew();
			else
				calibrationCall.ResetTrackingForMe();

			return ocularLayerVmCollection;
		}

		#endregion

		public IEnumerable<int> PlotNumbers(PlotCategory plotCategory)
		{
			return _ActiveRepository.PlotNumbers(plotCategory);
		}

		public CalibrationCall CalibrationCall(Guid calibrationCallId)
		{
			// The in-memory call is returned when the id matches, and otherwise the call is loaded
			// from the repository.
			if(_Global.CalibrationCall.Id == calibrationCallId)
				return _Global.CalibrationCall;
			return _ActiveRepository.CalibrationCall(calibrationCallId);
		}

        public PlotMeasurement PlotMeasurement(PlotMeasurementType plotMeasurementType, Guid plotMeasurementId, int? plotNumber)
        {
			// When _Global holds this type, the second-visit measurement for the plot number is
			// returned and plotMeasurementId is ignored.
			if (_Global.HasPlotMeasurementType(plotMeasurementType))
				return _Global.PlotMeasurement(plotMeasurementType, SiteVisitSequence.Second, plotNumber);
			return _ActiveRepository.PlotMeasurement(plotMeasurementId);
        }

        public IIdSelfTrackingCollection<ValidationResult> ValidationResults
        {
            get
            {
                // With no active repository an empty collection is returned; otherwise SiteVisitId
                // must have a value.
                var validationResults = _ActiveRepository != null ? _ActiveRepository.ValidationResults(_Global.SiteVisitId.Value).ToIdSelfTrackingCollection(false) : new IdSelfTrackingCollection<ValidationResult>();
                // Instance types are filled in with tracking off, and tracking is switched on
                // before the unresolvable results are removed and saved.
                validationResults.TrackingOff();
                validationResults.ForEach(vr => vr.InstanceType = ValidationClassProvider.Get(vr.ValidationId));
                var invalidItems = validationResults.Where(vr => vr.InstanceType == null);
                if (invalidItems.Any())
                {
                    validationResults.TrackingOn();
                    // The lazy query is copied with ToList first, because removing items while
                    // enumerating a query over the same collection would fail.
                    invalidItems.ToList().ForEach(nvi => validationResults.Remove(nvi));
                    _ActiveRepository.Save(validationResults);
                }
                validationResults.TrackingOn();
                return validationResults;
            }
        }
    }
}
