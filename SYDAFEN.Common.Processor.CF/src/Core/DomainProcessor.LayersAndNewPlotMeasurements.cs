 /*
  * Builds layer and plot-measurement data for the current site visit and syncs stored domain
  * metadata with the database files on disk. Per-layer summaries are built from sample-tree
  * calculator results. Plot measurements and calibration calls are read from the in-memory
  * `_Global` state when it holds them, otherwise from `_ActiveRepository`. New plot measurements
  * are given defaults from the site purpose and the previous visit, then appended to the last
  * visit. Validation results are loaded, matched to validation classes, and unmatched rows are
  * removed and saved.
  */
 using SYDAFEN.Mobile.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Core
{
	public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor, ITreeListJumpProcessor, ITreeListPagerProcessor
	{
		#region Properties

		#region Transient

		/// <summary>
		/// Recomputed on every get, so the calculator runs again each time. The result holds two
		/// entries per non-blank layer code: the calculated one, renamed with a "c" suffix, and an
		/// empty one with an "o" suffix.
		/// </summary>
		public IdSelfTrackingCollection<CalculatedLayerVm> CalculatedLayerVms
		{
			get
			{		
				/* Calculate off of sample tree leading species */
				SampleTreeCalculator calculator = null;
				// Ground-call purposes use the ground-call calculator; all other purposes use the
				// VRI calculator.
				if(_DataGlobal.SitePurpose.IsGroundCall())
					calculator = Injector.Resolve<GroundCallSampleTreeCalculator>();
				else
					calculator = Injector.Resolve<VriSampleTreeCalculator>();

				var leadingSpeciesVmsDict = new Dictionary<string, IdSelfTrackingCollection<LeadingSpeciesVm>>();
                // Distinct keeps the dictionary Add below from throwing on a repeated layer code.
                // Blank codes are dropped, so tree details without a layer add no rows.
                var layerCodes = _Global.TreeDetails.Select(td => td.Layer).Distinct().Where(layer => !layer.IsNullOrWhiteSpace()).ToList();
				var layerVms = new List<CalculatedLayerVm>();
				if(layerCodes.Any())
				{
					layerCodes.ForEach(code => leadingSpeciesVmsDict.Add(code, calculator.Calculate(SiteVisitSequence.Current, code)));

					// Density and BasalArea are sums over the layer's species, rounded to int by
					// Convert.ToInt32. For example, 12.4 + 30.3 = 42.7 becomes 43.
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
						
						// The first two entries, in the calculator's order, fill slots 1 and 2.
						// With a single entry, the slot-2 fields stay unset.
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
							// Only the first six entries with a positive basal-area percent are
							// used. For species X at 60.4% and Y at 39.6%, the text is "X 60 Y 40"
							// once the trailing space is trimmed.
							kvp.Value.Take(6).Where(ts => ts.BasalAreaPercent > 0).ForEach(ts => speciesComp += string.Format("{0} {1} ", ts.Species, Convert.ToInt32(ts.BasalAreaPercent)));
							layerVm.SpeciesComposition = speciesComp.Trim();
						}

						return layerVm;
					}).ToList();

					// Iterates a copied list because it adds to layerVms inside the loop, and
					// adding to the list being enumerated would throw. For layer "1", the entry
					// becomes "1c" and an empty "1o" is appended.
					layerVms.Select(lvm => lvm).ToList().ForEach(lo => {
						layerVms.Add(new CalculatedLayerVm {
							Code = lo.Code + "o"
						});
						lo.Code = lo.Code + "c";
					});

					// Sorting brings each "o" entry back next to the others, since they were all
					// appended at the end.
					layerVms.Sort(new CalculatedLayerVmComparer());
				}				

				return layerVms.ToIdSelfTrackingCollection(true);
			}
		}

		/// <summary>
		/// Wraps each ocular layer of the call in a view model with the same Id and sorts them.
		/// Tracking is then reset on both the collection and the call so that the new wrappers
		/// count as unchanged. New calls use the reset for new objects.
		/// </summary>
		public OcularLayerVmCollection OcularLayerVms(CalibrationCall calibrationCall)
		{
			var ocularLayerVms = new List<OcularLayerVm>();
			calibrationCall.OcularLayers.ForEach(layer => ocularLayerVms.Add(new OcularLayerVm{OcularLayer=layer,Id=layer.Id}));
			ocularLayerVms.Sort(new OcularLayerVmComparer());
			var result = new OcularLayerVmCollection(calibrationCall,ocularLayerVms);
			result.ResetTracking();
			if (calibrationCall.IsNew)
				calibrationCall.ResetTrackingForNew();
			else
				calibrationCall.ResetTrackingForMe();
			return result;
		}

		#endregion Transient

		#endregion Properties

		#region Constructors
		#endregion Constructors

		#region Methods

		public IEnumerable<int> PlotNumbers(PlotCategory plotCategory)
		{
			return _ActiveRepository.PlotNumbers(plotCategory);
		}

		public CalibrationCall CalibrationCall(Guid calibrationCallId)
		{
			// Returns the in-memory call when its Id matches, so unsaved edits are kept; otherwise
			// the call is loaded from the repository.
			return _Global.CalibrationCall.Id == calibrationCallId ? _Global.CalibrationCall : _ActiveRepository.CalibrationCall(calibrationCallId);
		}

		public PlotMeasurement PlotMeasurement(PlotMeasurementType plotMeasurementType, Guid plotMeasurementId, int? plotNumber)
		{
			// When `_Global` holds this measurement type, the current-sequence measurement is
			// returned and plotMeasurementId is ignored. Otherwise the measurement is loaded by
			// that Id.
			var plotMeasurement = _Global.HasPlotMeasurementType(plotMeasurementType)
				? _Global.PlotMeasurement(plotMeasurementType, SiteVisitSequence.Current, plotNumber)
				: _ActiveRepository.PlotMeasurement(plotMeasurementId);
			return plotMeasurement;
		}


		#region Validation

		public IIdSelfTrackingCollection<ValidationResult> ValidationResults
		{
			get
			{
				// With no active repository the collection is empty, so the removal-and-save
				// branch below is never reached.
				var validationResults = _ActiveRepository != null
				   ? _ActiveRepository.ValidationResults(_Global.SiteVisitId.Value).ToIdSelfTrackingCollection(false)
				   : new IdSelfTrackingCollection<ValidationResult>();

				// Tracking stays off while InstanceType is filled in, and is turned on before rows
				// are removed. Only the removals are then tracked for the Save call.
				validationResults.TrackingOff();
				validationResults.ForEach(vr =>
				{
					vr.InstanceType = ValidationClassProvider.Get(vr.ValidationId);
				});
				var notInstanceTypes = validationResults.Where(vr => vr.InstanceType == null);
				if (notInstanceTypes.Any())
				{
					validationResults.TrackingOn();
					// ToList materializes the lazy query first, because removing items while
					// enumerating validationResults would throw.
					notInstanceTypes.ToList().ForEach(nvi => validationResults.Remove(nvi));
					_ActiveRepository.Save(validationResults);
				}
				validationResults.TrackingOn();
				return validationResults;
			}
		}

		#endregion

		#region Utility Methods

		/// <summary>
		/// Replaces vms through ref only when a repository is active. Each tree detail gets the
		/// logs, damages and losses whose TreeMeasurementId equals its Id, or an empty collection
		/// when none match.
		/// </summary>
		private void AddTreeDetailDependents(ref IdSelfTrackingCollection<TreeDetailVm> vms)
		{
			var logVms = TreeListPager.LogsForPage();
			var damageVms = TreeListPager.DamagesForPage();
			if (_ActiveRepository != null)
			{
				var lossVms = TreeListPager.LossForPage();
				vms = vms.GroupJoin(logVms, td => td.Id, la => la.TreeMeasurementId, (td, la) =>
				{
					td.LogAssessments = la.ToIdSelfTrackingCollection(false);
					return td;
				}).GroupJoin(damageVms, td => td.Id, la => la.TreeMeasurementId, (td, la) =>
				{
					td.TreeDamages = la.ToIdSelfTrackingCollection(false);
					return td;
				}).GroupJoin(lossVms, td => td.Id, la => la.TreeMeasurementId, (td, la) =>
				{
					td.TreeLossIndicators = la.ToIdSelfTrackingCollection(false);
					return td;
				}).ToIdSelfTrackingCollection(true);
			}
		}

		/// <summary>
		/// Removes metadata entries whose paths no longer exist as files, then adds entries for new
		/// files. For each new file, the database is opened to read the status of its last visit.
		/// If any file fails, the path is logged and the exception rethrown, so Save is not
		/// reached.
		/// </summary>
		private void AlignDbMetadata()
		{
			var existingMetadataList = _DirectoryWatcher.CurrentFiles.ToList();
			var removeMetadataPaths = _DomainMetadataRepository.Paths.ToList();
			removeMetadataPaths.Except(existingMetadataList).ForEach(m => _DomainMetadataRepository.Remove(m));
			existingMetadataList.Except(removeMetadataPaths).ForEach(path =>
			{
				try
				{
					RepositoryIdentifier identifier = GetIdentifier(path);
					DomainMetadata domainMetadata = _Mapper.Map<DomainMetadata>(identifier);
					using (IDomainRepository repository = CreateRepository<IDomainRepository>(path))
					{
						domainMetadata.SiteVisitStatus = repository.SiteVisits.LastVisit().Status;
					}
					GC.Collect();
					_DomainMetadataRepository.Add(domainMetadata);
				}
				catch
				{
					Log.Debug("DomainProcessor.AlignDbMetadata failed for " + path);
					throw;
				}
			});
			_DomainMetadataRepository.Save();
		}

		/// <summary>
		/// Adds plot measurement to latest site visit plot measurements
		/// </summary>
		public PlotMeasurement AddNewPlotMeasurement(Site site, PlotMeasurementType plotMeasurementType, Plot plot)
		{
			// The walkthrough and out-of-polygon flags, segment and shape carry over from the
			// previous visit's measurement of the same type, when there is one.
			SiteVisit thisSiteVisit = site.SiteVisits.LastVisit();
			Guid siteVisitId = thisSiteVisit.Id;
			SiteVisit previousSiteVisit = site.SiteVisits.PreviousVisit();
			PlotMeasurement previousVisitPlotMeasurement = previousSiteVisit != null
				? previousSiteVisit.PlotMeasurements.FirstOrDefault(pm => pm.MeasurementType == plotMeasurementType)
				: null;
			bool isCmiIpcWalkthrough = previousVisitPlotMeasurement != null && previousVisitPlotMeasurement.IsCmiIpcWalkthrough;
			bool isOutOfPolygon = previousVisitPlotMeasurement != null && previousVisitPlotMeasurement.IsOutOfPolygon;

			var id = Guid.NewGuid();
			var plotMeasurement = new PlotMeasurement
			{
				Id = id,
				IsVariableRadius = thisSiteVisit.SitePurpose.IsVri() && plotMeasurementType == PlotMeasurementType.TM,
				Category = plotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose),
				MeasurementStatus = null,
				MeasurementType = plotMeasurementType,
				PlotDetailId = Guid.NewGuid(),
				PlotMeasurementId = id,
				SiteId = thisSiteVisit.SiteId,
				SiteVisitId = thisSiteVisit.Id,
				VriPlotMeasurementId = (plotMeasurementType == PlotMeasurementType.TM)
				|| (plotMeasurementType == PlotMeasurementType.SLTT) ? (Guid?)null : Guid.NewGuid(),
				PlotRadius = thisSiteVisit.SitePurpose.IsCmi() && plotMeasurementType == PlotMeasurementType.TM ? (float?)11.28
						   : plotMeasurementType == PlotMeasurementType.SLTT ? 2.52f
						   : (float?)null,
				PlotSegment = _DataGlobal.SitePurpose.HasTransects() ? null : previousVisitPlotMeasurement != null ? previousVisitPlotMeasurement.PlotSegment : "FULL",
				PlotShape = _DataGlobal.SitePurpose.HasTransects() ? null : previousVisitPlotMeasurement != null ? previousVisitPlotMeasurement.PlotShape : (thisSiteVisit.SitePurpose.IsCmi() || thisSiteVisit.SitePurpose.IsVri()) ? "CI" : "RE",
				IsCmiIpcWalkthrough = isCmiIpcWalkthrough,
				IsOutOfPolygon = isOutOfPolygon,
			};
			if (thisSiteVisit.SitePurpose == SitePurpose.I && plotMeasurementType == PlotMeasurementType.TM)
			{
				plotMeasurement.MeasurementStatus = "NOC";
			}
			// Plot identity comes from the previous visit's measurement, else from the given plot.
			// When neither exists, a new plot Id and the next number for the category are used.
			if (previousVisitPlotMeasurement != null)
			{
				CopyPreviousVisitPlotMeasurement(plotMeasurement, previousVisitPlotMeasurement, (thisSiteVisit.SitePurpose));
			}
			else if (plot != null)
			{
				plotMeasurement.PlotId = plot.Id;
				plotMeasurement.PlotNumber = plot.Number;
			}
			else
			{
				plotMeasurement.PlotId = Guid.NewGuid();
				plotMeasurement.PlotNumber = GetNextPlotNumber(plotMeasurement.Category);
			}
			// Outside ground call, a TD plot numbered above 1 throws. A null number passes,
			// because `is > 1` is false for null. The message names the project and site when
			// `_Global` can supply them.
			if (plotMeasurement.Category == PlotCategory.TD && !_DataGlobal.SitePurpose.IsGroundCall())
			{
				if (plotMeasurement.PlotNumber is > 1)
				{
					if (_Global != null && _Global.SiteVisit != null && _Global.SiteVisit.Site != null)
						throw new Exception($"Invalid TD Plot Number Sample {_Global.SiteVisit.Site.ProjectName}-{_Global.SiteVisit.Site.SiteIdentifier} {_DataGlobal.SitePurpose} {_DataGlobal.SiteVisitPurpose} next TD plot number ={plotMeasurement.PlotNumber}");
					else
						throw new Exception($"Invalid TD next plot number ={plotMeasurement.PlotNumber}");
				}
			}
			thisSiteVisit.PlotMeasurements.Add(plotMeasurement);
			return plotMeasurement;
		}

		/// <summary>
		/// Uses the last visit's measurements to pick the plot, and marks the result as a
		/// placeholder.
		/// </summary>
		private PlotMeasurement CreatePlotMeasurement(PlotMeasurementType plotMeasurementType, int? plotNumber)
		{
			var site = SiteWithSiteVisitsAndPlotMeasurements;
			var plot = GetPlot(plotMeasurementType, site.SiteVisits.LastVisit().PlotMeasurements, plotNumber);
			var plotMeasurement = AddNewPlotMeasurement(site, plotMeasurementType, plot);
			plotMeasurement.IsPlaceHolder = true;
			return plotMeasurement;
		}

		/// <summary>
		/// copyPurpose, when set, takes precedence over the global site purpose.
		/// </summary>
		private SitePurpose? CurrentPurpose => copyPurpose ?? _DataGlobal.SitePurpose;

		#endregion Utility Methods

		#endregion Methods
	}
}
