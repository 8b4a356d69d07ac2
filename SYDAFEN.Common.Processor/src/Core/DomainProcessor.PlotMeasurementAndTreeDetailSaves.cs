using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.Validation;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using System;
using System.Linq;
using System.Text;
using DomainViewModels = SYDAFEN.Common.Domain.ViewModel;
using SiteViewModels = SYDAFEN.Common.Domain.ViewModel.Site;
using TreeDetailViewModels = SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Core {
	/// <summary>Processing of properties and methods needed by the user interface</summary>
	public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor, ITreeListJumpProcessor {

		#region SaveMethods

		/// <summary>Saves the stump tally view models</summary>
		/// <param name="plotMeasurement">Containing the site visit identifier to save</param>
		/// <returns>True, if the save is successful, False, if not.</returns>
		private bool SaveStumpTallyVms(PlotMeasurement plotMeasurement) {
			var saved = true;
			var stumpTallyVms = plotMeasurement.StumpTallyVms;
			// A null or empty list counts as saved. New rows get the parent Id before saving so
			// they link to this measurement.
			if (stumpTallyVms != null && stumpTallyVms.Any()) {
				// Set the PlotMeasurementId on all new StumpTallyVms
				if (stumpTallyVms.Any(st => st.IsNew)) {
					stumpTallyVms.Where(st => st.IsNew).ForEach(vm => vm.PlotMeasurementId = plotMeasurement.Id);
				}
				saved = Save(stumpTallyVms);
			}
			return saved;
		}

		/// <summary>Saves the plot measurement</summary>
		/// <param name="plotMeasurement">The plot measurement</param>
		/// <returns>True, if the save is successful, False, if not.</returns>
		public bool SavePlotMeasurement(PlotMeasurement plotMeasurement) {
			// A null or unchanged measurement counts as saved, but the type-specific child saves
			// below still run for an unchanged one, since child collections can change without the
			// parent needing a save.
			var saved = plotMeasurement == null || !plotMeasurement.MustSave;
			if (!saved) {
				if (plotMeasurement.MeasurementDate == DateTime.MinValue) {
					// New PlotMeasurement requires a MeasurementDate
					plotMeasurement.MeasurementDate = DateTime.Now;
				}
				// SaveNoReset is used so tracking stays intact until every part has saved;
				// ResetTracking below runs only on full success.
				saved = SaveNoReset(plotMeasurement)
							&& SaveNoReset(plotMeasurement.PlotCorners);
			}
			// Measurement types not listed here save only the measurement and its plot corners.
			if (saved && plotMeasurement != null) {
				switch (plotMeasurement.MeasurementType) {
				case PlotMeasurementType.SuccessionInterpretation:
					saved = SaveSuccessionInterpretationPlotMeasurement(plotMeasurement);
					break;
				case PlotMeasurementType.EcologyBody:
					saved = SaveEcoPlotMeasurement(plotMeasurement);
					break;
				case PlotMeasurementType.VriBody:
				case PlotMeasurementType.SpeciesEstablish:
				case PlotMeasurementType.SpeciesMainStand:
				case PlotMeasurementType.SpeciesTop:
				case PlotMeasurementType.SpeciesTallyGridBody:
					saved = SaveTreeDetails(plotMeasurement.TreeDetailVms);
					break;
				case PlotMeasurementType.StumpTally:
					saved = SaveStumpTallyVms(plotMeasurement);
					break;
				case PlotMeasurementType.SmallTreeGrid:
					saved = SaveSmallTreeGridVms(plotMeasurement, _DataGlobal.SitePurpose.IsPsp());
					break;
				case PlotMeasurementType.CoarseWoodyDebris:
					saved = SaveCoarseWoodyDebrisPlotMeasurement(plotMeasurement);
					break;
				case PlotMeasurementType.SurfaceSubstrate:
					saved = SaveSurfaceSubstrates(plotMeasurement);
					break;
				case PlotMeasurementType.SmallWoodyDebrisPlotMeasurement:
					saved = SaveSmallWoodyDebrisPlotMeasurement(plotMeasurement);
					break;
				case PlotMeasurementType.ShrubBody:
					saved = SaveShrubPlotMeasurement(plotMeasurement);
					break;
				case PlotMeasurementType.RangeMeasurementPlotMeasurement:
					saved = SaveRangeMeasurementPlotMeasurement(plotMeasurement);
					break;
				case PlotMeasurementType.SoilBody:
					saved = SaveSoilDescriptionPlotMeasurement(plotMeasurement);
					break;
				case PlotMeasurementType.SiteFeatureAssessment:
					saved = SaveSiteFeatureAssessmentPlotMeasurement(plotMeasurement);
					break;
				case PlotMeasurementType.SoilSamplePlotMeasurement:
					saved = SaveSoilSamplePlotMeasurement(plotMeasurement);
					break;
				case PlotMeasurementType.SuccessionHistory:
					saved = SaveSuccessionHistoryPlotMeasurement(plotMeasurement);
					break;
				case PlotMeasurementType.HamlocksBody:
				case PlotMeasurementType.TasPlot:
					saved = SaveHamTasPlotMeasurement(plotMeasurement);
					break;
				}
			}
			// Tracking is reset only after the whole graph has saved; on any failure, change flags
			// stay so the user can save again.
			if (saved && plotMeasurement != null) {
				plotMeasurement.ResetTracking();
			}
			return saved;
		}

		/// <summary>Saves the hamlocks ham tas plot measurement</summary>
		/// <param name="plotMeasurement">The plot measurement</param>
		/// <returns>True, if the save is successful, False, if not.</returns>
		private bool SaveHamTasPlotMeasurement(PlotMeasurement plotMeasurement) {
			var vls = plotMeasurement.VegetativeLayerSummaries;
			// An empty or unchanged summary list is treated as already saved, and the plot items
			// are still processed.
			var saved = !vls.Any() || !vls.MustSave;
			if (!saved) {
				saved = SaveNoReset(vls);
			}
			if (saved) {
				var vpis = plotMeasurement.VegetativePlotItems;
				// Save the deleted before the plot items so any new VegetativeLayerCoverages created by the user first will clear the
				// combo box and set the nested deleted collection, then save the plot items, then save the VegetativeLayerCoverages
				vpis.Deleted.Cast<VegetativePlotItem>().ForEach(vpi => {
					if (saved) {
						vpi.VegetativeLayerCoverages.Clear();
					}
					// The coverages are saved whether or not they were cleared; once saved is
					// false, the && skips every later save.
					saved = saved && Save(vpi.VegetativeLayerCoverages);
				});
				saved = saved && SaveNoReset(vpis);
				// Coverages of the remaining plot items are saved only after the items themselves,
				// so a newly created item has already been written before its child coverages are.
				vpis.ForEach(vpi => saved = saved && Save(vpi.VegetativeLayerCoverages));
			}
			return saved;
		}

		/// <summary>Saves the soil plot measurement for the specified site visit</summary>
		/// <param name="plotMeasurement">The soil plot measurement</param>
		/// <returns>True, if the save is successful, False, if not.</returns>
		private bool SaveSoilDescriptionPlotMeasurement(PlotMeasurement plotMeasurement) {
			var features = plotMeasurement.SoilFeatureAssessments;
			// Organic and soil descriptions are only saved when the feature assessment list itself
			// must be saved; an unchanged list skips the nested descriptions.
			var saved = !features.Any() || !features.MustSave;
			if (!saved) {
				saved = SaveNoReset(features);
				if (saved) {
					features.ForEach(sfa => saved = saved
														&& SaveNoReset(sfa.OrganicSoilDescriptions)
														&& SaveNoReset(sfa.SoilDescriptions));
				}
			}
			return saved;
		}

		/// <summary>Saves the coarse woody debris pieces</summary>
		/// <param name="plotMeasurement">The plot measurement</param>
		/// <returns>True, if the save is successful, False, if not.</returns>
		private bool SaveCoarseWoodyDebrisPlotMeasurement(PlotMeasurement plotMeasurement) {
			return SaveNoReset(plotMeasurement.CoarseWoodyDebrisPieces);
		}

		/// <summary>Saves the surface substrates</summary>
		/// <param name="plotMeasurement">The plot measurement</param>
		/// <returns>True, if the save is successful, False, if not.</returns>
		private bool SaveSurfaceSubstrates(PlotMeasurement plotMeasurement) {
			return SaveNoReset(plotMeasurement.SurfaceSubstrates);
		}

		/// <summary>Saves the small woody debris plot measurement</summary>
		/// <param name="plotMeasurement">The plot measurement</param>
		/// <returns>True, if the save is successful, False, if not.</returns>
		private bool SaveSmallWoodyDebrisPlotMeasurement(PlotMeasurement plotMeasurement) {
			// The tallies are saved only after their parent measurement has saved.
			return SaveNoReset(plotMeasurement.SmallWoodyDebrisMeasurement) && SaveNoReset(plotMeasurement.SmallWoodyDebrisMeasurement.SmallWoodyDebrisTallies);
		}

		/// <summary>Saves the shrub measurement</summary>
		/// <param name="plotMeasurement">The plot measurement</param>
		/// <returns>True, if the save is successful, False, if not.</returns>
		private bool SaveShrubPlotMeasurement(PlotMeasurement plotMeasurement) {
			return SaveNoReset(plotMeasurement.ShrubTallies);
		}

		/// <summary>Save the list of small tree tallies</summary>
		/// <param name="plotMeasurement">The plot measurement containing the small tree grid to save</param>
		/// <param name="isPsp">Set to true if SiteVisitPurpose is PSP</param>
		/// <returns>True, if the save is successful, False, if not</returns>
		private bool SaveSmallTreeGridVms(PlotMeasurement plotMeasurement, bool isPsp) {
			var saved = true;
			var smallTreeGridVms = plotMeasurement.SmallTreeGridVms;
			if (smallTreeGridVms != null) {
				// The small tree grid is stored as tallies by replacing them: every stored tally
				// for the current site visit is cleared and deleted, then the tallies rebuilt from
				// the grid are inserted. This relies on _Global.SiteVisitId having a value;
				// otherwise .Value throws.
				var persistedTallyVms = _ActiveRepository.SmallTreeTallyVms(_Global.SiteVisitId.Value);
				persistedTallyVms.Clear();
				var smallTreeTallyVms = TransformSmallTreeTallyGridtoVms(smallTreeGridVms, plotMeasurement, isPsp);
				// The deletion must succeed before the new tallies are written; if it fails,
				// nothing new is saved.
				saved = Save(persistedTallyVms)
							&& SaveNoReset(smallTreeTallyVms);
			}
			return saved;
		}

		/// <summary>Gets the calibration call for the specified site visit</summary>
		/// <param name="siteVisitId">The site visit identifier</param>
		/// <returns>The calibration call</returns>
		public CalibrationCall CalibrationCallForSiteVisit(Guid siteVisitId) {
			var calibrationCall = _ActiveRepository.SiteVisitCalibrationCall(siteVisitId);
			// When no call is stored, an unsaved placeholder tied to this visit and named after
			// the site identifier is returned, so the user interface always has an object to bind
			// to.
			if (calibrationCall == null) {
				calibrationCall = new CalibrationCall();
				calibrationCall.CallIdentifier = Site.SiteIdentifier.ToString();
				calibrationCall.SiteVisitId = siteVisitId;
				calibrationCall.IsPlaceHolder = true;
			}
			return calibrationCall;
		}

		/// <summary>Saves the calibration call</summary>
		/// <param name="calibrationCall">The calibration call</param>
		/// <returns>True, if the save is successful, False, if not.</returns>
		public bool SaveCalibrationCall(CalibrationCall calibrationCall) {
			var saved = calibrationCall == null || !calibrationCall.MustSave;
			if (!saved) {
				// A deleted calibration call takes all its ocular layers and non-vegetated covers
				// with it; clearing them moves them into their Deleted lists before they are
				// saved.
				if (calibrationCall.IsDeleted) {
					calibrationCall.OcularLayers.Clear();
					calibrationCall.NonVegetatedCovers.Clear();
				}
				// Tree species under deleted ocular layers are cleared here so that SaveNoReset on
				// the layer collection below does not leave orphaned species rows.
				calibrationCall.OcularLayers.Deleted.Cast<OcularLayer>().ForEach(layer => layer.TreeSpecies.Clear());
				saved = SaveNoReset(calibrationCall)
							&& SaveNoReset(calibrationCall.OcularLayers)
							&& SaveNoReset(calibrationCall.NonVegetatedCovers);
				if (saved) {
					// Tree species are saved per layer only after the layers, so new layers exist
					// before their species. Tracking is reset only when every part has saved; a
					// partial failure leaves the change state in place so the save can be retried.
					calibrationCall.OcularLayers.ForEach(layer => saved = saved && SaveNoReset(layer.TreeSpecies));
					if (saved) {
						calibrationCall.ResetTracking();
					}
				}
			}
			return saved;
		}

		#endregion SaveMethods

		#region Validation Methods

		/// <summary>Validates an imported site visit with validation</summary>
		/// <param name="dataBasePath">The path to the imported site visit data base</param>
		public void ValidateImportedVisit(string dataBasePath) {
			// Validation events are paused during the bulk run and resumed at the end; an
			// exception before the end leaves them paused and the repository connected.
			_validationManager.PausePublishEvents = true;
			SetActiveRepository(dataBasePath, true);
			// Only the last visit of the imported site is validated, and _Global.SiteVisitId is
			// set so that the global view models resolve against it.
			var siteVisit = EntireSite.SiteVisits.LastVisit();
			_Global.SiteVisitId = siteVisit.Id;
			var validator = Injector.Resolve<IValidator>();
			_Global.ValidationResults = ValidationResults;
			// ValidateAll is set before each Validate call, as a validation pass may reset it.
			validator.ValidateAll = true;
			validator.Validate(siteVisit.PlotMeasurements);
			validator.ValidateAll = true;
			siteVisit.PlotMeasurements.ForEach(pm => {
				validator.ValidateAll = true;
				validator.Validate(pm);
			});
			validator.ValidateAll = true;
			validator.Validate(_Global.VriHeaderVm());
			validator.ValidateAll = true;
			validator.Validate(_Global.SiteNavigationVm());
			validator.ValidateAll = true;
			// Results are saved while SiteVisitId still points at the visit; it is cleared and the
			// repositories disconnected only afterwards.
			_Global.SaveValidationResults();
			_Global.SiteVisitId = null;
			DisconnectAllRepositories();
			_validationManager.PausePublishEvents = false;
		}
		#endregion Validation Methods
		#region Ground Visit Validation
		/// <summary>Validates site visits for Ground Validation</summary>
		/// <param name="dataBasePath">The path to the calibration (current) site visit data base</param>
		public void ValidateGroundCall(string dataBasePath) {
			// The ground database is opened read-only and must hold exactly one site visit; Single
			// throws on zero or several.
			SetActiveRepository(dataBasePath, readOnly: true);
			var siteVisit = EntireSite.SiteVisits.Single();
			_Global.SiteVisitId = siteVisit.Id;
			var validator = Injector.Resolve<IValidator>();
			validator.ValidateAll = true;
			validator.Validate(siteVisit.PlotMeasurements);
			validator.ValidateAll = true;
			validator.Validate(_Global.TreeDetails);
			siteVisit.PlotMeasurements.ForEach(pm => {
				validator.ValidateAll = true;
				validator.Validate(pm);
			});
			_Global.TreeDetails.ForEach(td => {
				validator.ValidateAll = true;
				validator.Validate(td);
			});
			validator.ValidateAll = true;
			validator.Validate(_Global.VriHeaderVm());
			validator.ValidateAll = true;
			validator.Validate(_Global.SiteNavigationVm());
			validator.ValidateAll = true;
			validator.Validate(siteVisit.CalibrationCall);
			validator.ValidateAll = true;
			_Global.SaveValidationResults();
			_Global.SiteVisitId = null;
			DisconnectAllRepositories();
		}
		#endregion Ground Visit
		#region Save Methods - These methods are kept separate to make dealing with paging easier at this time

		/// <summary>Saves the tree details</summary>
		/// <param name="treeDetailVms">The tree detail view models</param>
		/// <returns>True, if the save is successful, False, if not.</returns>
		public bool SaveTreeDetails(IIdSelfTrackingCollection<TreeDetailViewModels.TreeDetailVm> treeDetailVms) {
			var saved = treeDetailVms == null || !treeDetailVms.MustSave;
			if (!saved) {
				// Insure the Deleted rows are before the Updated and Created rows when setting the Id and SeqNum
				EnsureTreeIdCorrect(treeDetailVms);
				saved = true;
				// Need to save ALL deleted first
				treeDetailVms.Deleted.Cast<TreeDetailViewModels.TreeDetailVm>().ToList().ForEach(tdVm => saved = saved && SaveNoReset(tdVm));
				try {
					saved = saved && SaveNoReset(treeDetailVms);
				}
				catch (Exception) {
					LogTreeDetailForSaveException(treeDetailVms);
					throw;
				}
				var sbFail = new StringBuilder();
				// Rows that remain stored with changes after the save are the ones that did not
				// persist; their last SQL and parameters are gathered for the failure log.
				treeDetailVms.ForEach(bm => {
					if (bm.IsStored && bm.HasChanges) {
						var tdVm = bm as TreeDetailViewModels.TreeDetailVm;
						sbFail.AppendLine();
						sbFail.AppendFormat("{0} {1}, Parameters {2}, LastExecuteSQL {3}", bm.GetType().FullName,
																									tdVm.LoggingText,
																									tdVm.LastExecuteSqlParameters,
																									tdVm.LastExecuteSql);
					}
				});
				if (saved) {
					treeDetailVms.ResetTracking();
					Log.Debug("Tree Detail Save successful.");
				} else {
					Log.Debug("Tree Detail Save failed.\r\n" + sbFail.ToString());
				}
			}
			return saved;
		}

		/// <summary>Saves the tree detail view models</summary>
		/// <param name="treeDetailVms">The tree detail view models</param>
		/// <returns>True, if the save is successful, False, if not.</returns>
		private bool SaveTreeDetailVm(IIdSelfTrackingCollection<TreeDetailViewModels.TreeDetailVm> treeDetailVms) {
			return SaveNoReset(treeDetailVms);
		}

		/// <summary>Cleanup to use in last ditch exception checker with problem data.</summary>
		/// <param name="treeDetailVms">The tree detail view models</param>
		private void LogTreeDetailForSaveException(IIdSelfTrackingCollection<TreeDetailViewModels.TreeDetailVm> treeDetailVms) {
			// The paging state is recorded because the collection may hold only the current page
			// of trees.
			var sb = new StringBuilder(TreeListPager.NeedToPage ? $"PAGED CurPage {TreeListPager.CurrentPage} of {TreeListPager.PageCount}\r\n" : "NOT Paged\r\n");
			treeDetailVms.Deleted.ForEach(tracked => sb.AppendFormat("Deleted {0}{1}", (tracked as TreeDetailViewModels.TreeDetailVm).LoggingText, string.Empty));
			treeDetailVms.Created.ForEach(tracked => sb.AppendFormat("{0}Created {1}\r\n{2}", treeDetailVms.Deleted.Any() ? Environment.NewLine : string.Empty, (tracked as TreeDetailViewModels.TreeDetailVm).LoggingText, string.Empty));
			treeDetailVms.Updated.ForEach(tracked => sb.AppendFormat("{0}Updated {1}{2}", treeDetailVms.Deleted.Any() || treeDetailVms.Created.Any() ? Environment.NewLine : string.Empty, (tracked as TreeDetailViewModels.TreeDetailVm).LoggingText, string.Empty));
			Log.Debug($"Previous exception source Tree:{sb.ToString()}");
		}


	public void SetLastValidationTime(Guid siteVisitId, DateTime? lastValidationTime) {
		_ActiveRepository.SetLastValidationTime(siteVisitId, lastValidationTime);
	}
	#endregion Save Methods

	#region Place Holder Methods

	/// <summary>Gets the site navigation view model</summary>
	/// <param name="siteVisitSequence">The site visit sequence to find the site visit identifier for</param>
	/// <returns>The SiteNavigation view model</returns>
	public SiteNavigationVm SiteNavigationVm(SiteVisitSequence siteVisitSequence) {
		var siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
		// Returns null when no visit matches the sequence.
		return siteVisitId == null ? null : SiteNavigationVm(siteVisitId.Value);
	}

	/// <summary>Gets the site navigation view model</summary>
	/// <param name="siteVisitId">The site visit identifier</param>
	/// <returns>The SiteNavigation view model</returns>
	private SiteNavigationVm SiteNavigationVm(Guid siteVisitId) {
		var vm = _ActiveRepository.SiteNavigationVm(siteVisitId);
		// A missing navigation record is replaced by a placeholder with both reference tag numbers
		// at 0, so the user interface can bind before anything is stored.
		if (vm == null) {
			vm = new SiteNavigationVm {
				ReferencePointReferenceFeatureReferenceTagNumber = 0,
				TiePointReferenceFeatureReferenceTagNumber = 0,
				SiteVisitId = siteVisitId,
				IsPlaceHolder = true
			};
		}
		return vm;
	}

	/// <summary>Gets the comments for the specified site visit</summary>
	/// <param name="siteVisitId">The site visit identifier</param>
	/// <returns>The site visit comments</returns>
	public string SiteVisitComments(Guid? siteVisitId) {
		return _ActiveRepository.SiteVisitComments(siteVisitId);
	}
	#endregion Place Holder Methods
}
}
