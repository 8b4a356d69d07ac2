/*
 * Exposes site, site visit, plot, tree and lookup data from the active domain repository and
 * global state to callers, and runs a few maintenance operations over them. The constructor
 * subscribes to repository-change and site-visit-change events. A site visit change drops the
 * cached tree list pager and resets validation state, so per-visit data is rebuilt on next use.
 * Purge and tree operations combine repository rows with the tree details and validation results
 * held in _Global, then persist through Save, SaveTreeDetails or SaveValidationResults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Data.Model;
using SYDAFEN.Common.Data.Model.Validation;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.DocumentModel.Global;
using SYDAFEN.Common.Domain.DocumentModel.Settings;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.EventAggregator.TreeDetail;
using SYDAFEN.Common.Domain.Extensions;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.Speciality.TreeSpecies;
using SYDAFEN.Common.Processor.Core.Form;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Data.Core;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.Enum;
using SYDAFEN.Common.Processor.EventAggregator.Announcer;
using SYDAFEN.Common.Processor.Process;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Processor.Validation.Event.ValidationTime;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Menu;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Domain.ViewModel.ModelImportExport;
using Annotation = SYDAFEN.Common.Domain.Enum.Annotation;
using CopyCutOptions = SYDAFEN.Common.Processor.Data.Core.CopyCutOptions;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Core
{
	public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor, ITreeListJumpProcessor
	{
		private const string _MSG_ADDED = "Plot measurement created on demand.";
		public const string DOWN_LOADED_SITE_VISIT_STATUS = "DWNLD";
		public const string DRAFT_SITE_VISIT_STATUS = "DRAFT";

		private ITreeListPager _treeListPager;

		protected readonly ILookupCache _LookupCache;
		private readonly ValidationTimeManager _validationTimeManager;
		private string _pathBeingRemoved;
		#region Constructor

		/// <summary>
		/// Metadata is aligned before the site-visit subscription is added, and each instance gets
		/// a fresh Guid in id.
		/// </summary>
		public DomainProcessor(IDatabaseDirectoryWatcher directoryWatcher, IRepositoryChangeEvent repositoryChangeEvent, ISiteVisitChanged siteVisitChanged, IDataGlobal dataGlobal, IGlobal global, ISettings settings, ILookupCache lookupCache, ValidationManager validationManager, ValidationTimeManager validationTimeManager, IMapper mapper, IAnnouncer townCrier, IDomainMetadataRepository domainMetadataRepository)
			: base(directoryWatcher, repositoryChangeEvent, siteVisitChanged, dataGlobal, global, settings, validationManager, mapper, townCrier, domainMetadataRepository)
		{
			_LookupCache = lookupCache;
			_validationTimeManager = validationTimeManager;
			_RepositoryChangeEvent.Subscribe(OnRepositoryChange);

			AlignDbMetadata();

			siteVisitChanged.Subscribe(OnSiteVisitChanged);

			id = Guid.NewGuid();
		}
		#endregion Constructor

		#region Processor Level Properties
		public IIdSelfTrackingCollection<AccessNote> AccessNotes => _ActiveRepository.AccessNotes;

		/// <summary>
		/// File.ReadLines is lazy, so ToArray forces the whole read inside the try; any open or
		/// read failure yields a one-line message array instead of throwing, so callers always get
		/// a non-null sequence.
		/// </summary>
		public IEnumerable<string> CannedNotesList
		{
			get
			{
				var cfn = Path.Combine(_Settings.DocumentsDirectory, "CannedNotes.txt");
				try
				{
					return File.ReadLines(cfn).ToArray();
				}
				catch (Exception)
				{
				}
				return new[] { "Cannot open CannedNotes.txt." };
			}
		}
		/// <summary>
		/// Nulling the pager makes the next TreeListPager access build and initialize a new one
		/// against the current repository.
		/// </summary>
		private void OnSiteVisitChanged(Guid? siteVisitId)
		{
			_treeListPager = null;
			ValidationClassProvider.Clear();
			Validator.ResetValidatorForSiteVisit();
		}

		/// <summary>
		/// The pager is created and initialized on first access only, then reused until a site
		/// visit change clears it.
		/// </summary>
		private ITreeListPager TreeListPager
		{
			get
			{
				if (_treeListPager == null)
				{
					_treeListPager = new SinglePageTreePager(_ActiveRepository);
					_treeListPager.Initialize();
				}
				return _treeListPager;
			}
		}

		/// <summary>
		/// The result is a composite format string with {0}/{1} left as placeholders by the doubled
		/// braces. For a ground call with plotNumber 3 and ShowTreesForAllPlots off it is "p#3
		/// {0}/{1}". For VRI, the first letter of the plot category name is used, so plotType must
		/// have a value in that case.
		/// </summary>
		public string TreeCounterStringFormat(PlotMeasurementType? plotType, int? plotNumber)
		{
			string format;

			if (_DataGlobal.SitePurpose.IsGroundCall())
			{
				format = _Global.ShowTreesForAllPlots ? "All {0}/{1}" : $"p#{plotNumber} {{0}}/{{1}}";
			}
			else if (_DataGlobal.SitePurpose.IsVri())
			{
				format = _Global.ShowTreesForAllPlots
					? "All {0}/{1}"
					: $"{plotType.Value.GetPlotCategory(_DataGlobal.SitePurpose).Name().Substring(0,1)} {{0}}/{{1}}";
			}
			else
			{
				format = _Global.ShowTreesForAllPlots ? "All {0}/{1}" : "{0}/{1}";
			}

			return format;
		}

		/// <summary>
		/// This is an exact, case-sensitive match against four view names; ClearTreeValidations
		/// uses it to select tree-related validation results.
		/// </summary>
		public static bool ViewNameIsTreeView(string viewName)
		{
			return viewName == "Tree Details List" || viewName == "Tree Details" || viewName == "Sample Tree" ||
				   viewName == "Tree Notes";
		}
		#endregion Processor Level Properties

		#region Purge Methods
		/// <summary>
		/// The Join keeps only referenced tree ids that match an existing tree. Except then leaves
		/// the trees no measurement refers to; that collection is cleared and handed to Save.
		/// </summary>
		public void PruneOrphans()
		{
			var allTrees = _ActiveRepository.Trees;
			var usedTrees = _ActiveRepository.TreeMeasurements.Select(tm => tm.TreeId).Distinct()
				.Join(allTrees, treeId => treeId, tree => tree.Id, (treeId, tree) => tree);

			var trees = allTrees.Except(usedTrees).ToIdSelfTrackingCollection();

			trees.Clear();
			Save(trees);
		}
		#endregion Purge Methods


		/// <summary>
		/// This is null when there is no active repository; otherwise a current SiteVisitId is
		/// required.
		/// </summary>
		public DateTime? LastValidationTime => _ActiveRepository?.LastValidationTime(_Global.SiteVisitId.Value);



		public PlotMeasurement FirstPlotMeasurement(Guid plotId) => _ActiveRepository.FirstPlotMeasurement(plotId);
		private IEnumerable<Plot> Plots => _ActiveRepository.Plots;


		/// <summary>
		/// One view is built per database path, and paths yielding null are skipped. Views that
		/// SiteVmComparer treats as duplicates are folded in: each extra view contributes its last
		/// visit to the kept view with the same ProjectId. For example, two paths for one project,
		/// each with one visit, give a single view with two visits. Single assumes exactly one kept
		/// view per ProjectId.
		/// </summary>
		public IEnumerable<SiteVm> ProjectViews
		{
			get
			{
				var projectViews = new List<SiteVm>();
				DatabasePaths.ForEach(path =>
									  {
										  var pv = ProjectVmFromPath(path);

										  if (pv != null)
											  projectViews.Add(pv);
									  });

				var distinctPvs = projectViews.Distinct(new SiteVmComparer()).ToList();

				projectViews.Except(distinctPvs).ForEach(pv =>
														 {
															 distinctPvs.Single(dpv => dpv.ProjectId == pv.ProjectId)
																 .SiteVisits.Add(pv.SiteVisits.LastVisit());
														 });

				return distinctPvs;
			}
		}

		public int SiteIdentifier => _ActiveRepository.SiteIdentifier;

		public IEnumerable<Guid> SiteVisitIds => _ActiveRepository?.SiteVisitIds;

		public Site SiteWithSiteVisitForComments(Guid siteVisitId)
		{
			return _ActiveRepository.SiteWithSiteVisitForComments(siteVisitId);
		}

		/// <summary>
		/// This returns null when no site visit exists for the requested sequence.
		/// </summary>
		public Site SiteWithSiteVisitForComments(SiteVisitSequence siteVisitSequence)
		{
			var siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
			return siteVisitId == null ? null : SiteWithSiteVisitForComments(siteVisitId.Value);
		}

		public IEnumerable<SiteVisit> SiteVisits => _ActiveRepository?.SiteVisitIds == null ? null : _ActiveRepository.SiteVisits;

		public Site SiteWithSiteVisits => _ActiveRepository.SiteWithSiteVisits;
		public Site SiteWithSiteVisitsAndPlotMeasurements => _ActiveRepository.SiteWithSiteVisitsAndPlotMeasurements;

		public void ClearTreeValidations()
		{
			// The matches are copied to a list first so DeleteValidation does not alter the
			// collection being enumerated; results are saved once at the end.
			var matches = _Global.ValidationResults.Where(vr => ViewNameIsTreeView(vr.ViewName)).ToList();
			matches.ForEach(matched =>
							{
								_validationManager.DeleteValidation(matched);
							});

			_Global.SaveValidationResults();
		}

		/// <summary>
		/// baddies is deferred, so the Removed notifications must run before RemoveAll; afterwards
		/// the query would find nothing to announce. Validation results are saved before the plot's
		/// tree details are cleared and saved.
		/// </summary>
		public void PurgeTreesOnPlot(Guid plotMeasurementId)
		{
			var plotMeasurement = PlotMeasurement(plotMeasurementId);
			plotMeasurement.TreeDetailVms = _Global.PlotTreeDetails(plotMeasurement.PlotId.Value);

			var baddies = _Global.ValidationResults.Where(vr => plotMeasurement.TreeDetailVms.Any(td => td.InstanceIds.Contains(vr.InstanceId)));

			var validationChangeEvent = Injector.Resolve<IValidationChange>();

			baddies.ForEach(bvr => validationChangeEvent.Removed(bvr));

			plotMeasurement.TreeDetailVms.ForEach(td =>
												  {
													  ((ISelfTrackingCollection<ValidationResult>)_Global.ValidationResults).RemoveAll(v => td.InstanceIds.Any(id => id == v.InstanceId));
												  });

			_Global.SaveValidationResults();

			plotMeasurement.TreeDetailVms.Clear();
			SaveTreeDetails(plotMeasurement.TreeDetailVms);
		}

		/// <summary>
		/// A blank entry with Guid.Empty is inserted at index 0 so a no-selection choice comes
		/// first.
		/// </summary>
		public IEnumerable<ViewModel.Model.Lookup.CrewMemberLookup> CrewMemberLookup
		{
			get
			{
				var crew = _ActiveRepository.CrewMemberLookup.ToList();
				crew.Insert(0, new ViewModel.Model.Lookup.CrewMemberLookup { FullName = string.Empty, Id = Guid.Empty });
				return crew;
			}
		}

		public Site EntireSite => _ActiveRepository.Site(false, true);

		public Site Site => _ActiveRepository.Site(false);

		/// <summary>
		/// Nothing happens for establishment visits, for a null detail, or when there is no
		/// previous visit. Otherwise the flag is set by comparing species with the previous visit's
		/// detail for the same tree. It is left unchanged if that detail is missing or the current
		/// species is null, and SingleOrDefault throws if the previous visit holds two details for
		/// the tree.
		/// </summary>
		public void SetSpeciesWasChanged(TreeDetailVm treeDetail, PlotMeasurement plotMeasurement)
		{
			if (_DataGlobal.SiteVisitPurpose.IsEstablishment()) return;

			var previousSiteVisitId = _Global.GetSiteVisitId(SiteVisitSequence.Previous);
			if (treeDetail == null || !previousSiteVisitId.HasValue) return;
			{
				var tD = _Global.TreeDetails.SingleOrDefault(td => td.SiteVisitId == previousSiteVisitId && td.TreeId == treeDetail.TreeId);
				if (tD != null && treeDetail.Species != null)
					treeDetail.SpeciesWasChanged = tD.Species != treeDetail.Species;
			}
		}

		/// <summary>
		/// Current-visit details whose Id appears among the leading species get
		/// CanSetSiteTypeForTree. The top height tree is the largest-diameter tree that is in plot,
		/// not residual, live, standing, over 4 in diameter, without anomaly, with no height or a
		/// height over 1.3, and within 5.64 distance. With qualifying diameters 12 and 20, the 20
		/// is chosen and added if not already present. The result is ordered by Number.
		/// </summary>
		public IIdSelfTrackingCollection<TreeDetailVm> CalculatedSampleTreeDetails(IEnumerable<LeadingSpeciesVm> leadingSpp)
		{
			var calculatedSampleTreesVms = _Global.SiteVisitTreeDetails(SiteVisitSequence.Current)
				.Where(tm => leadingSpp.Any(ls => ls.TreeMeasurementInstanceId == tm.Id))
				.ToIdSelfTrackingCollection(allowSetter: false);

			var topHeightTree = _Global.SiteVisitTreeDetails(SiteVisitSequence.Current).Where(a => a.IsInPlot && !a.IsResidual && a.IsLive && a.IsStanding && a.Diameter != null && a.Diameter > 4f && string.IsNullOrWhiteSpace(a.MeasurementAnomaly) && (a.TotalHeight == null || a.TotalHeight > 1.3f) && a.Distance <= 5.64f)
				.OrderByDescending(a => a.Diameter)
				.FirstOrDefault();

			calculatedSampleTreesVms.ForEach(t => t.CanSetSiteTypeForTree = true);

			if (topHeightTree != null)
			{
				topHeightTree.CanSetTopHeightTree = true;
				if (!calculatedSampleTreesVms.Any(t => t.Id == topHeightTree.Id))
					calculatedSampleTreesVms.Add(topHeightTree);
			}

			var result = calculatedSampleTreesVms.OrderBy(td => td.Number).ToIdSelfTrackingCollection(allowSetter: false);

			return result;
		}

		#region Validation

		private IValidationClassProvider _validationClassProvider;
		private Guid id;
		private SitePurpose? copyPurpose;
		private IValidator _validator;
		#endregion
		// ReSharper disable once InconsistentNaming
		private readonly int[] _smallTreeTallyMapRowNumberToDigit = { 7, 4, 1, 0, 8, 5, 2, 9, 6, 3 };

		/// <summary>
		/// Logs are numbered from 1 in collection order. All but the last lose IsLastLog and have a
		/// Length of 99 reset to null; the last gets IsLastLog and the next number, so three logs
		/// become 1, 2, 3 with only the third marked last. An empty collection leaves nothing to
		/// change, since Take(-1) yields nothing and LastOrDefault is null.
		/// </summary>
		public void EnsureCorrectLogSequence(ISelfTrackingCollection<LogAssessment> logAssessments)
		{
			int ctr = 1;
			logAssessments.Take(logAssessments.Count - 1).ForEach(la =>
																  {
																	  la.IsLastLog = false;
																	  la.LogNumber = ctr++;
																	  if(la.Length == 99)
																	  {
																		  la.Length = null;

																	  }
																  });

			var lastLog = logAssessments.LastOrDefault();
			if (lastLog != null)
			{
				lastLog.IsLastLog = true;
				lastLog.LogNumber = ctr;
			}
		}
	}
}
