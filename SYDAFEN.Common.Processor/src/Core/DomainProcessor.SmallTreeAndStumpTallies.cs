/*
 * Loads the small tree tallies, stump tallies and transects for a site visit, reorders species
 * rows, and converts small tree grid rows back into tally records. The site visit id comes from
 * _Global for a visit sequence. When that id is null, the loaders return an empty collection
 * instead of querying _ActiveRepository. The two sort methods line up a target list's species with
 * the order of a source list. They return the target untouched when either list repeats a species.
 * The grid-to-tally conversion turns each grid row into three tally records, one per size class.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Core.Resource;
using System;
using System.Collections.Generic;
using System.Linq;
using DomainEnum = SYDAFEN.Common.Domain.Enum;
using DomainFormat = SYDAFEN.Common.Domain.Format;
using DomainExtension = SYDAFEN.Common.Domain.Extensions;
using DomainType = SYDAFEN.Common.Domain.Type;
using DataRepository = SYDAFEN.Common.Data.Repository;
using DataRemote = SYDAFEN.Common.Data.Remote;
using DataTransform = SYDAFEN.Common.Data.Transform;
using DomainReport = SYDAFEN.Common.Domain.Report;
using SiteViewModel = SYDAFEN.Common.ViewModel.Model.Site;
using DomainMapCovMethods = SYDAFEN.Common.Domain.Enum.Mapping.CovMethods;
using SYDAFEN.Common.Data.Repository;

namespace SYDAFEN.Common.Processor.Core
{
	/// <summary>
	/// represents a processor that works with a single active site
	/// </summary>
	public partial class DomainProcessor : MultiRepositoryProcessor<DataRepository.IDomainRepository>, IDomainProcessor, SYDAFEN.Common.Processor.Data.TreeListPager.ITreeListJumpProcessor
	{
		/// <summary>
		/// A null sequence is treated as the current visit. With no visit id, an empty tally
		/// collection is still passed to the grid transform, so the caller always gets the
		/// transform's result.
		/// </summary>
		private IIdSelfTrackingCollection<SmallTreeGridVm> SmallTreeGridVms(DomainEnum.SiteVisitSequence? siteVisitSequence, Domain.Data.PlotMeasurement plotMeasurement)
		{
			siteVisitSequence = siteVisitSequence ?? DomainEnum.SiteVisitSequence.Current;
			var siteVisitId = _Global.GetSiteVisitId(siteVisitSequence.Value);
			var tallyVms = siteVisitId == null ? new IdSelfTrackingCollection<SiteViewModel.SmallTreeTallyVm>() : _ActiveRepository.SmallTreeTallyVms((Guid)siteVisitId);


			return TransformSmallTreeTallyVmsToGrid(tallyVms, plotMeasurement);
		}

		/// <summary>
		/// Converts a zero-based grid row index into the number displayed for that row by indexing
		/// _smallTreeTallyMapRowNumberToDigit.
		/// </summary>
		private int SmallTreeTallyRowNumberToDigit(int row)
		{
			return _smallTreeTallyMapRowNumberToDigit[row];
		}

		public SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement(Guid smallWoodyDebrisMeasurementId)
		{
			return _ActiveRepository.SmallWoodyDebrisMeasurement(smallWoodyDebrisMeasurementId);
		}

		/// <summary>
		/// Returns sortTo as is when sortFrom is empty or either list repeats a non-blank species,
		/// ignoring case. Otherwise it builds a fixed set of ten rows. Slot i takes the sortTo row
		/// whose species matches the i-th sortFrom species. The remaining sortTo species then fill
		/// the earliest empty slots, and unused slots come back with a blank species.
		/// </summary>
		private IIdSelfTrackingCollection<SmallTreeGridVm> SortSmallTreeSpecies(IIdSelfTrackingCollection<SmallTreeGridVm> sortTo, IIdSelfTrackingCollection<SmallTreeGridVm> sortFrom)
		{
			if (sortFrom.Count == 0)
				return sortTo;

			if (sortFrom.Where(s => (s.TreeSpecies ?? string.Empty).Trim() != string.Empty)
					.GroupBy(x => x.TreeSpecies.ToUpper()).Select(n => new { key = n.Key, count = n.Count() })
					.Any(t => t.count > 1))
			{
				return sortTo;
			}

			if (sortTo.Where(s => (s.TreeSpecies ?? string.Empty).Trim() != string.Empty)
					.GroupBy(x => x.TreeSpecies.Trim().ToUpper()).Select(n => new { key = n.Key, count = n.Count() })
					.Any(t => t.count > 1))
			{
				return sortTo;
			}

			//at this point neither sortFrom nor sortTo holds a duplicate species

			var sortList = new List<SmallTreeGridVm>();
			// Marker rows hold the ten slots open; the marker text is cleared before returning.
			for (var i = 1; i <= 10; i++)
			{
				var vm = new SmallTreeGridVm
				{
					TreeSpecies = "XXPHXX"
				};
				sortList.Add(vm);
			}
			// Example: sortFrom [BF, SW] and sortTo [sw, aw]. BF has no match, so slot 0 keeps its
			// marker. The sw row goes to slot 1 as SW. In the second loop AW is missing, so it
			// lands in slot 0. The result is AW, SW and eight blank rows.
			var insPos = -1;
			foreach (var from in sortFrom)
			{
				insPos = insPos + 1;
				var species = (from.TreeSpecies ?? string.Empty).Trim().ToUpper();
				var index = sortTo.IndexOf(x => species != string.Empty && (x.TreeSpecies ?? string.Empty).Trim().ToUpper() == species);
				if (index >= 0)
				{
					sortList[insPos] = sortTo[index];
					sortList[insPos].TreeSpecies = sortTo[index].TreeSpecies.ToUpper();
				}
			}
			insPos = 0;
			foreach (var to in sortTo)
			{
				var species = (to.TreeSpecies ?? string.Empty).Trim().ToUpper();
				if (species.Trim() != string.Empty)
				{
					to.TreeSpecies = species;
					if (sortList.IndexOf(x => (x.TreeSpecies ?? string.Empty).Trim().ToUpper() == species) < 0)
					{
						// Counts the rows before the first marker, which gives that marker's
						// index. If no marker is left, loc equals Count and the row is appended
						// instead.
						var loc = sortList.TakeWhile(x => x.TreeSpecies != "XXPHXX").Count();
						if (loc >= 0 && loc < sortList.Count)
						{
							sortList[loc] = to;
						}
						else
						{
							sortList.Add(to);
						}
					}
				}
				insPos = insPos + 1;
				if (insPos > 10)
					break; //already entered all there is room for
			}

			// Only the first ten rows are numbered and cleared of the marker.
			for (var i = 0; i < 10; i++)
			{
				var sp = sortList[i];
				sp.RowNumber = (SmallTreeTallyRowNumberToDigit(i)).ToString();
				if (sp.TreeSpecies == "XXPHXX")
				{
					sp.TreeSpecies = string.Empty;
				}
			}
			return sortList.ToIdSelfTrackingCollection(true);
		}

		/// <summary>
		/// Works the same way as the small tree sort, but the list is not fixed at ten rows. It
		/// starts with one marker row per row in both lists, so every source position and every
		/// target row has a slot. Each marker is built as a new stump row for plotMeasurement.
		/// </summary>
		private IIdSelfTrackingCollection<StumpTallyVm> SortStumpTreeSpecies(IIdSelfTrackingCollection<StumpTallyVm> sortTo, IIdSelfTrackingCollection<StumpTallyVm> sortFrom, Domain.Data.PlotMeasurement plotMeasurement)
		{
			if (sortFrom.Count == 0)
				return sortTo;

			if (sortFrom.Where(s => (s.TreeSpecies ?? string.Empty).Trim() != string.Empty)
					.GroupBy(x => x.TreeSpecies.Trim().ToUpper()).Select(n => new { key = n.Key, count = n.Count() })
					.Any(t => t.count > 1))
			{
				return sortTo;
			}

			if (sortTo.Where(s => (s.TreeSpecies ?? string.Empty).Trim() != string.Empty)
					.GroupBy(x => x.TreeSpecies.Trim().ToUpper()).Select(n => new { key = n.Key, count = n.Count() })
					.Any(t => t.count > 1))
			{
				return sortTo;
			}

			//at this point neither sortFrom nor sortTo holds a duplicate species

			var sortList = new List<StumpTallyVm>();
			// Example: sortTo with 3 rows and sortFrom with 2 rows give 5 marker slots before any
			// row is placed.
			for (var i = 1; i <= (sortTo.Count + sortFrom.Count); i++)
			{
				var vm = new StumpTallyVm
				{
					TreeSpecies = "XXPHXX",
					Id = new Guid(),
					PlotMeasurementId = plotMeasurement.Id,
					IsNew = true
				};
				sortList.Add(vm);
			}
			var insPos = -1;
			foreach (var from in sortFrom)
			{
				insPos = insPos + 1;
				var species = (from.TreeSpecies ?? string.Empty).Trim().ToUpper();
				var index = sortTo.IndexOf(x => species != string.Empty && (x.TreeSpecies ?? string.Empty).Trim().ToUpper() == species);
				if (index >= 0)
				{
					sortList[insPos] = sortTo[index];
					sortList[insPos].TreeSpecies = sortTo[index].TreeSpecies.ToUpper();
				}
			}
			foreach (var to in sortTo)
			{
				var species = (to.TreeSpecies ?? string.Empty).Trim().ToUpper();
				if (species != string.Empty)
				{
					to.TreeSpecies = species;
					if (sortList.IndexOf(x => x.TreeSpecies.Trim().ToUpper() == species) < 0)
					{
						var loc = sortList.TakeWhile(x => x.TreeSpecies != "XXPHXX").Count();
						if (loc >= 0 && loc < sortList.Count)
						{
							sortList[loc] = to;
						}
						else
						{
							sortList.Add(to);
						}
					}
				}
			}

			// Unused markers are removed here, so the result holds only real rows. Walking
			// backwards keeps RemoveAt from shifting rows not yet visited.
			for (var i = sortList.Count - 1; i >= 0; i--)
			{
				if (sortList[i].TreeSpecies == "XXPHXX")
					sortList.RemoveAt(i);
			}
			return sortList.ToIdSelfTrackingCollection(true);
		}
		/// <summary>
		/// Returns an empty collection when the sequence has no site visit id.
		/// </summary>
		private IIdSelfTrackingCollection<StumpTallyVm> StumpTallyVms(DomainEnum.SiteVisitSequence siteVisitSequence)
		{
			var siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
			return siteVisitId == null ? new IdSelfTrackingCollection<StumpTallyVm>() : _ActiveRepository.StumpTallyVms((Guid)siteVisitId);
		}

		/// <summary>
		/// With no site visit id, returns an empty collection flagged IsPlaceHolder, unlike the
		/// stump and small tree fallbacks.
		/// </summary>
		public IEnumerable<Transect> Transects(DomainEnum.SiteVisitSequence siteVisitSequence)
		{
			var siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
			return siteVisitId == null ? new IdSelfTrackingCollection<Transect> { IsPlaceHolder = true } : _ActiveRepository.Transects((Guid)siteVisitId);
		}

		/// <summary>
		/// Skips rows whose species is null or empty; a whitespace-only species is still kept. Each
		/// remaining row yields three records sharing its GridId, PlotId and PlotMeasurementId.
		/// TreeCount1 becomes class "2", TreeCount2 class "3", and TreeCount3 class "1" when isPsp
		/// is set, otherwise "4". For example, two filled rows produce six records.
		/// </summary>
		private IIdSelfTrackingCollection<SiteViewModel.SmallTreeTallyVm> TransformSmallTreeTallyGridtoVms(IEnumerable<SmallTreeGridVm> smallTreeGridVms, Domain.Data.PlotMeasurement plotMeasurement, bool isPsp)
		{
			var smallTreeTallyVms = new IdSelfTrackingCollection<SiteViewModel.SmallTreeTallyVm>();
			smallTreeGridVms.Where(gridVm => !string.IsNullOrEmpty(gridVm.TreeSpecies))
				.ForEach(gridVm =>
				{
					var smallTreeTallyVm = new SiteViewModel.SmallTreeTallyVm
					{
						Class = "2",
						GridId = gridVm.Id,
						PlotId = plotMeasurement.PlotId,
						PlotMeasurementId = plotMeasurement.Id,
						TreeSpecies = gridVm.TreeSpecies,
						TreeCount = gridVm.TreeCount1
					};
					smallTreeTallyVms.Add(smallTreeTallyVm);
					smallTreeTallyVm = new SiteViewModel.SmallTreeTallyVm
					{
						Class = "3",
						GridId = gridVm.Id,
						PlotId = plotMeasurement.PlotId,
						PlotMeasurementId = plotMeasurement.Id,
						TreeSpecies = gridVm.TreeSpecies,
						TreeCount = gridVm.TreeCount2
					};
					smallTreeTallyVms.Add(smallTreeTallyVm);
					smallTreeTallyVm = new SiteViewModel.SmallTreeTallyVm
					{
						Class = isPsp ? "1" : "4",
						GridId = gridVm.Id,
						PlotId = plotMeasurement.PlotId,
						PlotMeasurementId = plotMeasurement.Id,
						TreeSpecies = gridVm.TreeSpecies,
						TreeCount = gridVm.TreeCount3
					};
					smallTreeTallyVms.Add(smallTreeTallyVm);
				});
			return smallTreeTallyVms;
		}
	}
}
