/*
 * Prepares and checks the current site visit's view models before saving, reports whether groups
 * of measurements need saving, caches vegetative summaries and plot items, and builds plot
 * clusters. The validation methods are not read-only: for a model marked for saving, they first
 * fill in a missing start date, measurement date or coordinate source and then pass it to
 * Validator. Range, debris and substrate checks all combine the shared transects with a plot
 * measurement of one type. A new plot cluster is filled from the site visit, then takes plot
 * identity and geometry from the previous visit's matching cluster, then gets defaults for
 * anything still empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.EventAggregator;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Tool;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.Utility.PowerManagement;

namespace SYDAFEN.Common.Processor.Data
{
	public partial class Global : IGlobal
	{
		#region IGlobal Members

		/// <summary>
		/// Returns true when there is no header for the current visit sequence. Otherwise, a header
		/// that must be saved and has no start date gets today's date, and the result comes from
		/// Validator, so this call can change the header.
		/// </summary>
		public bool ValidateVriHeaderVm()
		{
			bool isValidated = true;

			if (_vriHeaderVm != null && _vriHeaderVm.ContainsKey(SiteVisitSequence.Current))
			{
				var vriHeaderVm = _vriHeaderVm[SiteVisitSequence.Current];

				if (vriHeaderVm.MustSave)
				{
					if (!vriHeaderVm.StartDate.HasValue)
					{
						vriHeaderVm.StartDate = DateTime.Today;
					}
				}

				isValidated = Validator.Validate(vriHeaderVm);
			}

			return isValidated;
		}

		/// <summary>
		/// Validates VriHeaderVm and vriHeaderVm.SiteNavigationVm.
		/// </summary>
		public bool ValidateGcHeaderNavVm()
		{
			// Both flags start true, so a visit with no ground-call header for the current
			// sequence passes.
			bool isValidated = true, isNavigationValidated = true;

			if (_gcHeaderVm != null && _gcHeaderVm.ContainsKey(SiteVisitSequence.Current))
			{
				var gcHeaderVm = _gcHeaderVm[SiteVisitSequence.Current];

				if (gcHeaderVm.VriHeaderVm.MustSave)
				{
					if (!gcHeaderVm.VriHeaderVm.StartDate.HasValue)
					{
						gcHeaderVm.VriHeaderVm.StartDate = DateTime.Today;
					}
				}

				// A navigation model that must be saved but has a blank tie-point coordinate
				// source gets "RGPS" before it is validated.
				if (gcHeaderVm.SiteNavigationVm.MustSave && gcHeaderVm.SiteNavigationVm.TiePointLocationCoordinateSource.IsNullOrWhiteSpace())
				{
					gcHeaderVm.SiteNavigationVm.TiePointLocationCoordinateSource = "RGPS";
				}

				// Both validations run before the results are combined, so the navigation model is
				// still validated when the header fails.
				isValidated = Validator.Validate(gcHeaderVm.VriHeaderVm);
				isNavigationValidated = Validator.Validate(gcHeaderVm.SiteNavigationVm);
			}

			return isValidated && isNavigationValidated;

		}

		#endregion

		private void OnActiveViewChange(ActiveViewPayload payload)
		{
			// A payload of null leaves no active view. Each view change also clears the current
			// transect, so a transect picked in one view is not carried into the next.
			ActiveView = payload == null ? null : payload.ViewName;
			CurrentTransect = null;
		}
		#region BO

		public bool IsCurrentSiteVisitQualityAssurance
		{
			get
			{
				// Each of the three purpose checks returns false when the site visit purpose is
				// null.
				return _dataGlobal.SiteVisitPurpose != null && _dataGlobal.SiteVisitPurpose.Value == SYDAFEN.Common.Domain.Enum.SiteVisitPurpose.QualityAssurance;
			}
		}

		public bool IsCurrentSiteVisitRemeasurement
		{
			get
			{
				return _dataGlobal.SiteVisitPurpose != null && _dataGlobal.SiteVisitPurpose.Value == SYDAFEN.Common.Domain.Enum.SiteVisitPurpose.Remeasurement;
			}
		}

		public bool IsCurrentSiteVisitEstablishment
		{
			get
			{
				return _dataGlobal.SiteVisitPurpose != null && _dataGlobal.SiteVisitPurpose.Value == SYDAFEN.Common.Domain.Enum.SiteVisitPurpose.Establishment;
			}
		}

		public IIdSelfTrackingCollection<TreeDetailVm> PlotTreeDetails(Guid plotId)
		{
			// Selects the tree details whose PlotId matches; a plot with no trees gives an empty
			// collection.
			var plotTreeDetails = TreeDetails.Where(td => td.PlotId == plotId).ToIdSelfTrackingCollection(false);

			return plotTreeDetails;
		}

		public PowerMonitor PowerMonitor { get; set; }

		public IIdSelfTrackingCollection<TreeDetailVm> PlotMeasurementTypeTreeDetails(PlotMeasurementType plotMeasurementType)
		{
			var treeDetails = TreeDetails.Where(td => td.PlotMeasurementType == plotMeasurementType).ToIdSelfTrackingCollection(false);

			return treeDetails;
		}

        public IEnumerable<TreeDetailVm> PlotMeasurementTreeDetails(PlotMeasurementType plotMeasurementType)
        {
			// Where is deferred, so this filters TreeDetails when the caller enumerates the
			// result, not when the method is called.
			var treeDetails = TreeDetails.Where(td => td.PlotMeasurementType == plotMeasurementType);

			return treeDetails;
        }

		public bool MustSaveRangeMeasurement()
		{
			// Changes to transects alone are enough to require a range save, even when the RS plot
			// measurement is unchanged.
			bool mustSaveRangeMeasurement = MustSaveTransects() ||
					MustSavePlotMeasurement(PlotMeasurementType.RS);

			return mustSaveRangeMeasurement;
		}


		public bool SaveRangeMeasurement()
		{
			bool skipSave = !MustSaveRangeMeasurement();

			// When nothing must be saved, this returns true and saves nothing. Otherwise transects
			// are saved first, and the RS plot measurement is saved only if that succeeds, because
			// && short-circuits.
			bool success = skipSave || 
				(
                DomainProcessor.Save(Transects()) &&
                SavePlotMeasurement(PlotMeasurementType.RS)
				);

			return success;
		}

		public bool HasValidationResultFor(string viewName)
		{
			// Matches view names exactly; with no validation results this returns false.
			return ValidationResults.Any(vr => vr.ViewName == viewName);
		}
		public bool ValidateSurfaceSubstrates()
		{
			// Validation is skipped and true returned when nothing must be saved. Transects are
			// checked first, and the SURFS measurement is not validated if they fail.
			bool isValidated = !MustSaveSurfaceSubstrates() ||
								(
								Validator.Validate(Transects()) &&
								Validator.Validate(PlotMeasurement(PlotMeasurementType.SURFS, SiteVisitSequence.Current))
								);

			return isValidated;
		}

		public bool ValidateSmallWoodyDebris()
		{
			// Follows the same order as the substrate check, using the SWD measurement.
			bool isValidated = !MustSaveSmallWoodyDebris() ||
								(
								Validator.Validate(Transects()) &&
								Validator.Validate(PlotMeasurement(PlotMeasurementType.SWD, SiteVisitSequence.Current))
								);

			return isValidated;
		}

		public bool ValidateRangeMeasurement()
		{
			// Validation is skipped only when neither the RS measurement nor the transects must be
			// saved.
			bool isValidated =
				(!MustSavePlotMeasurement(PlotMeasurementType.RS) && !MustSaveTransects()) ||
					(
						Validator.Validate(Transects()) &&
						Validator.Validate(PlotMeasurement(PlotMeasurementType.RS, SiteVisitSequence.Current))
					);

			return isValidated;
		}

		public void SetTreeDetail(Guid treeMeasurementInstanceId)
		{
			// Does nothing when no tree detail is current or the requested tree is already
			// current. Otherwise it moves paging to that tree's page before the lookup.
			if (_treeDetail != null && _treeDetail.Id != treeMeasurementInstanceId)
			{
				DomainProcessor.GotoPageForTreeMeasurementInstanceId(treeMeasurementInstanceId);
				// Single throws if no tree, or more than one tree, has this id.
				var td = TreeDetails.Single(tree => tree.Id == treeMeasurementInstanceId);
				SetTreeDetail(td);
			}
		}

		public bool ValidatePlotMeasurement(PlotMeasurementType measurementType, int? plotNumber)
		{
			bool isValidated = true;
			// A missing plot measurement counts as valid. One that must be saved and has no
			// measurement date is stamped with today's date first.
			var plotMeasurement = PlotMeasurement(measurementType, SiteVisitSequence.Current, plotNumber);

			if (plotMeasurement != null)
			{
				if (plotMeasurement.MustSave)
				{
					if (!plotMeasurement.MeasurementDate.HasValue)
					{
						plotMeasurement.MeasurementDate = DateTime.Today;
					}
				}

				isValidated = Validator.Validate(plotMeasurement);
			}

			return isValidated;
		}

		public bool ValidationViewShowing { get; set; }

		public bool MustSaveTreeDetails()
		{
			// The Any check stops the filtered collection from being built when the current visit
			// has no tree details; a null list gives false.
			bool mustSaveTreeDetails = _treeDetails != null &&
									   _treeDetails.Any(td => td.SiteVisitId == SiteVisitId) &&
									   _treeDetails.Where(td => td.SiteVisitId == SiteVisitId).ToIdSelfTrackingCollection(false).MustSave;

			return mustSaveTreeDetails;
		}
		#endregion

		public bool MustSaveStumpTally()
		{
			bool mustSaveTally = MustSavePlotMeasurement(PlotMeasurementType.STUMPT);

			return mustSaveTally;
		}

		public bool MustSaveCoarseWoodyDebris()
		{
			// As with range measurement, changed transects alone make both debris types need
			// saving.
			bool mustSaveCoarseWoodyDebris = MustSaveTransects() ||
				MustSavePlotMeasurement(PlotMeasurementType.CWD);

			return mustSaveCoarseWoodyDebris;
		}

		public bool MustSaveSmallWoodyDebris()
		{
			bool mustSaveSmallWoodyDebris = MustSaveTransects() ||
				MustSavePlotMeasurement(PlotMeasurementType.SWD);

			return mustSaveSmallWoodyDebris;
		}

		public bool MustSaveSmallTreeTally()
		{
			bool mustSaveSmallTreeTally = MustSavePlotMeasurement(PlotMeasurementType.SLTT);

			return mustSaveSmallTreeTally;
		}

		public void TreeListShowSiteTreeCandidates(PlotMeasurementType? plotType)
		{
			// The flag makes repeated calls do nothing until TreeListShowPlotTrees clears it.
			if (!SelectingSiteTreeCandidates)
			{
				SelectingSiteTreeCandidates = true;

				// plotType must have a value, because .Value is read. The first measurement of the
				// current sequence receives the candidate trees.
				var plotMeasurementsBySequence = PlotMeasurements[plotType.Value];
				var plotMeasurement = plotMeasurementsBySequence[SiteVisitSequence.Current][0];

				var siteTreeCandidateCalc = Injector.Resolve<SiteTreeCandidateCalculator>();

				// Places the calculator's candidate trees on the measurement as untracked tree
				// details, in place of the plot's trees.
				plotMeasurement.SetUntrackedTreeDetailVms(siteTreeCandidateCalc.GetTreeDetails());
			}
		}

		public void TreeListShowPlotTrees()
		{
			if (SelectingSiteTreeCandidates)
			{
				SelectingSiteTreeCandidates = false;
				// Resetting tree paging brings the plot's own trees back after the candidate list.
				_domainProcessor.ResetTreePaging();
			}
		}

		public VegetativeLayerSummaryVm VegetativeLayerSummaryVm(PlotMeasurementType plotMeasurementType, SiteVisitSequence sequence)
		{
			// Caches by measurement type and then by sequence. Each pair is loaded once, and later
			// calls return the same cached model.
			if (_vegetativeLayerSummaryVm == null)
			{
				_vegetativeLayerSummaryVm = new Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, VegetativeLayerSummaryVm>>();
			}

			if (!_vegetativeLayerSummaryVm.ContainsKey(plotMeasurementType))
			{
				_vegetativeLayerSummaryVm.Add(plotMeasurementType, new Dictionary<SiteVisitSequence, VegetativeLayerSummaryVm>());
			}

			if (!_vegetativeLayerSummaryVm[plotMeasurementType].ContainsKey(sequence))
			{
				var plotMeasurement = PlotMeasurement(plotMeasurementType, sequence, null, true);

                // Tracking is off while the loaded summaries are assigned, so the load itself is
                // not recorded as an edit.
                plotMeasurement.TrackingOff();
				plotMeasurement.VegetativeLayerSummaries = _domainProcessor.VegetativeLayerSummaries(plotMeasurement.Id);
                plotMeasurement.TrackingOn();

				var vegetativeLayerSummaryVm = _mapper.Map<VegetativeLayerSummaryVm>(plotMeasurement.VegetativeLayerSummaries);

				// The id is set before ResetTracking, so the new model starts with no pending
				// changes, including this assignment.
				vegetativeLayerSummaryVm.PlotMeasurementId = plotMeasurement.Id;
                vegetativeLayerSummaryVm.ResetTracking();

				_vegetativeLayerSummaryVm[plotMeasurementType].Add(sequence, vegetativeLayerSummaryVm);
			}

			return _vegetativeLayerSummaryVm[plotMeasurementType][sequence];
		}

		public VegetativePlotItemVmCollection VegetativePlotItemVms(PlotMeasurementType plotMeasurementType,
			SiteVisitSequence sequence)
		{
			// Uses the same two-level, load-once cache as the summaries above.
			if (_vegetativePlotItems == null)
			{
				_vegetativePlotItems = new Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, VegetativePlotItemVmCollection>>();
			}

			if (!_vegetativePlotItems.ContainsKey(plotMeasurementType))
			{
				_vegetativePlotItems.Add(plotMeasurementType, new Dictionary<SiteVisitSequence, VegetativePlotItemVmCollection>());
			}

			if (!_vegetativePlotItems[plotMeasurementType].ContainsKey(sequence))
			{
				var plotMeasurement = PlotMeasurement(plotMeasurementType, sequence, null, true);

                plotMeasurement.TrackingOff();
				plotMeasurement.VegetativePlotItems = _domainProcessor.VegetativePlotItems(plotMeasurement.Id);
                plotMeasurement.TrackingOn();

				var vegetativePlotItemVms = _mapper.Map<ICollection<VegetativePlotItemVm>>(plotMeasurement.VegetativePlotItems);

                // The collection keeps the plot measurement together with the mapped items.
                _vegetativePlotItems[plotMeasurementType].Add(sequence, new VegetativePlotItemVmCollection(plotMeasurement, vegetativePlotItemVms));
			}

			return _vegetativePlotItems[plotMeasurementType][sequence];
		}

		public bool HasPlotMeasurementType(PlotMeasurementType plotMeasurementType)
		{
			// The cache is checked first, and the domain processor is asked only when the current
			// sequence has not been loaded for this type.
			return
				(_plotMeasurements.ContainsKey(plotMeasurementType) && _plotMeasurements[plotMeasurementType].ContainsKey(SiteVisitSequence.Current)) ||
				DomainProcessor.HasPlotMeasurementType(plotMeasurementType, SiteVisitSequence.Current);
		}
		public SuccessionHistory SuccessionHistory
		{
			get 
            {
                // The result is dereferenced directly, so this expects an SH measurement to exist.
                var plotMeasurement = CurrentPlotMeasurement(PlotMeasurementType.SH);

				return plotMeasurement.SuccessionHistory;

            } 
		}
		/// <summary>
		/// Plot area = 1 sq. meter = 1/10000 hectare
		/// </summary>
		public float RangeMicroPlotSize
		{
			get
			{
				// 1 square meter divided by 10,000 square meters per hectare gives 0.0001.
				return 1 / 10000f;
			}
		}

		public void InitializePlotCluster(PlotClusterVm pc, PlotCategory plotCategory, SiteVisit siteVisit, int? plotNumber)
		{
			// Categories not listed below keep TM as the measurement type; an auxiliary plot takes its own.
			PlotMeasurementType measurementType = PlotMeasurementType.TM;

			// Example: SM maps to SLTT and ST to STUMPT. Auxiliary categories read
			// TreePlotMeasurementType().Value, which throws if that returns null.
			switch (plotCategory)
			{
				case PlotCategory.TD:
					measurementType = PlotMeasurementType.TM;
					break;
				case PlotCategory.SM:
					measurementType = PlotMeasurementType.SLTT;
					break;
				case PlotCategory.ST:
					measurementType = PlotMeasurementType.STUMPT;
					break;
				case PlotCategory.GC:
					measurementType = PlotMeasurementType.TM;
					break;
				case PlotCategory.AuxE:
				case PlotCategory.AuxN:
				case PlotCategory.AuxS:
				case PlotCategory.AuxW:
					measurementType = plotCategory.TreePlotMeasurementType().Value;
					break;
			}

			bool isVriProject = siteVisit.SitePurpose.IsVri();
			bool isGroundCallProject = siteVisit.SitePurpose.IsGroundCall();
			bool isVariableRadius = isVriProject || isGroundCallProject;
			bool isPSP = siteVisit.SitePurpose.IsPsp();
			// Id and PlotId are new; PlotId may be replaced below by the previous visit's plot.
			pc.Id = Guid.NewGuid();
			pc.IsVariableRadius = isVariableRadius;
			pc.Category = plotCategory;
			pc.SiteId = siteVisit.SiteId;
			pc.SiteVisitId = siteVisit.Id;
			pc.SiteVisitNumber = siteVisit.Number;
			pc.MeasurementType = measurementType;
			pc.SitePurpose = siteVisit.SitePurpose;
			pc.SiteVisitPurpose = siteVisit.Purpose;
			pc.CanUseAuxiliaryPlotDeadOrFallen = siteVisit.CanUseAuxiliaryPlotDeadOrFallen;
			pc.StemMapIsRequired = siteVisit.StemMapIsRequired;
			pc.StumpsAreRequired = siteVisit.StumpsAreRequired;
			pc.PlotId = Guid.NewGuid();
			// An explicit plotNumber takes precedence; otherwise the next number for this category
			// is used.
			pc.PlotNumber = plotNumber ?? _domainProcessor.GetNextPlotNumber(plotCategory);

			// Uses the global site purpose, not the visit's. For TD or GC outside VRI: purpose N
			// gives "NOC"; otherwise GC gives "COL" and TD gives null.
			if (_dataGlobal.SitePurpose.IsVri())
			{
				pc.MeasurementStatus = null;
			}
			else if (plotCategory == PlotCategory.TD || plotCategory == PlotCategory.GC)
			{
				pc.MeasurementStatus = _dataGlobal.SitePurpose == SitePurpose.N ? "NOC" : plotCategory == PlotCategory.GC ? "COL" : null;
			}
			else
			{
				pc.MeasurementStatus = null;
			}
			// The checks run in order: PSP, then NVAF, then ground call, and otherwise "VRI GS".
			pc.ProjectBusinessProgram = isPSP ? "PSP" : siteVisit.SitePurpose.IsNvaf() ? "NVAF" : isGroundCallProject ? "VRI FC" : "VRI GS";

			// When the previous visit has a cluster of the same category and measurement type, its
			// plot id, number and geometry replace the values set above, so the same plot is
			// carried into this visit.
			var treePlotClusters = GetTreePlotClusters(SiteVisitSequence.Previous);

			if (treePlotClusters != null && treePlotClusters.ContainsKey(plotCategory))
			{
				IIdSelfTrackingCollection<PlotClusterVm> existingTreePlotClusters = treePlotClusters[plotCategory];

				PlotClusterVm existingTreePlotCluster = existingTreePlotClusters
					.FirstOrDefault(p => p.MeasurementType == measurementType);

				if (existingTreePlotCluster != null)
				{
					pc.PlotId = existingTreePlotCluster.PlotId;
					pc.PlotNumber = existingTreePlotCluster.PlotNumber;
					pc.PlotLength = existingTreePlotCluster.PlotLength;
					pc.PlotNumber = existingTreePlotCluster.PlotNumber;
					pc.PlotRadius = existingTreePlotCluster.PlotRadius;
					pc.PlotSegment = existingTreePlotCluster.PlotSegment;
					pc.PlotShape = existingTreePlotCluster.PlotShape;
					pc.SmallTreeSubPlotRadius = existingTreePlotCluster.SmallTreeSubPlotRadius;
					pc.PlotWidth = existingTreePlotCluster.PlotWidth;
					pc.IsVariableRadius = existingTreePlotCluster.IsVariableRadius;
					pc.BasalAreaFactor = existingTreePlotCluster.BasalAreaFactor;
					pc.IsCmiIpcWalkthrough = existingTreePlotCluster.IsCmiIpcWalkthrough;
				}
			}
			// Outside ground-call sites, a TD plot numbered above 1 is rejected. Example: no
			// number is passed and the next number is 2, so this throws. Site details go into the
			// message when available.
			if (pc.Category == PlotCategory.TD && !_dataGlobal.SitePurpose.IsGroundCall())
			{
				if (pc.PlotNumber > 1 && pc.PlotNumber != null)
				{
					if ((SiteVisit != null) && (SiteVisit.Site != null))
					{
						throw new Exception(string.Format("Invalid TD Plot Number Sample {0}-{1} {2} {3} next TD plot number ={4}", SiteVisit.Site.ProjectName, SiteVisit.Site.SiteIdentifier, _dataGlobal.SitePurpose, _dataGlobal.SiteVisitPurpose, pc.PlotNumber));
					}
					else
					{
						throw new Exception(string.Format("Invalid TD next plot number ={0}", plotNumber));
					}
				}
			}

			if (isGroundCallProject)
			{
				// Every ground-call cluster gets a new location id.
				pc.LocationId = Guid.NewGuid();
			}

			// Applies only when neither the previous visit nor earlier steps gave a shape. A
			// circle of radius 11.28 has an area of about 400 (π × 11.28²).
			if (!isVriProject && (pc.PlotShape == null))
			{
				pc.PlotShape = "CI";
				pc.PlotRadius = 11.28f;
				pc.PartialPlotReason = "NORM";
				pc.PlotSegment = "FULL";
				pc.IsVariableRadius = false;
			}

			// A radius of 5.64 gives an area of about 100 (π × 5.64²). It is used only when the
			// previous visit gave no sub-plot radius.
			if (pc.SmallTreeSubPlotRadius == null)
			{
				pc.SmallTreeSubPlotRadius = 5.64f;
			}
			
			// GC clusters are not validated here; the validation result for other categories is
			// not returned.
			if (pc.Category != PlotCategory.GC)
			{
				Validator.Validate(pc);
			}
		}

		/// <summary>
		/// Adds the initialized cluster to its category's collection, creating that collection the
		/// first time the category is used.
		/// </summary>
		PlotClusterVm CreatePlotCluster(PlotCategory plotCategory, SiteVisit siteVisit, int? plotNumber)
		{
			var pc = new PlotClusterVm();

			InitializePlotCluster(pc, plotCategory, siteVisit, plotNumber);

			if (!PlotClusters.ContainsKey(plotCategory))
			{
				PlotClusters.Add(plotCategory, new IdSelfTrackingCollection<PlotClusterVm>());
			}

			PlotClusters[plotCategory].Add(pc);

			return pc;
		}

		static readonly object LockObj = new Object();
	}

}
