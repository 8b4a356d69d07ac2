/*
 * Declares the processor contract for site, visit, plot, tree, validation and paging work, and
 * holds part of DomainProcessor: helpers that save a tree's child records, fill a small-tree tally
 * grid, and read query rows. SaveTreeDetailChildren drops empty child rows, renumbers damages,
 * resolves each changed damage's severity rating, then saves three collections, writing each
 * failure to a caller-supplied StringBuilder. ApplySmallTreeTally and AddSmallTreeGridRows work on
 * the same grid collection, one adding species rows and the other writing tally counts and ids
 * into a matching row. FirstColumnAsNullableInts takes rows in the object-array shape that
 * SelectQueryPassThrough returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.Transfer;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.ViewModel.Model.Lookup;
using SYDAFEN.Common.ViewModel.Model.Site;
namespace SYDAFEN.Common.Processor.Core
{
    /// <summary>
    /// Any implementer must also meet the multi-repository, tree-list jump and tree-list pager
    /// contracts it extends.
    /// </summary>
    public interface IDomainProcessor : IMultiRepositoryProcessor<IDomainRepository>, ITreeListJumpProcessor, ITreeListPagerProcessor
    {
        IIdSelfTrackingCollection<AccessNote> AccessNotes { get; }
        IEnumerable<CrewMemberLookup> CrewMemberLookup { get; }
        Site EntireSite { get; }
        DateTime? LastValidationTime { get; }
        IEnumerable<SiteVm> ProjectViews { get; }
        int SiteIdentifier { get; }
        IEnumerable<Guid> SiteVisitIds { get; }
        IEnumerable<SiteVisit> SiteVisits { get; }
        Site SiteWithSiteVisits { get; }
        Site SiteWithSiteVisitsAndPlotMeasurements { get; }
        IIdSelfTrackingCollection<TreeDetailVm> TreeDetailVms { get; }
        IIdSelfTrackingCollection<TreeDetailVm> SampleTrees(Guid siteVisitId);
        TreeDetailVm CalculatedTopHeightTreeDetail(Guid siteVisitId);
        string GcSiCalcLocationCode();
        string TreeCounterStringFormat(PlotMeasurementType? plotType, int? plotNumber);
        IIdSelfTrackingCollection<TreeDetailVm> CalculatedSampleTreeDetails(IEnumerable<LeadingSpeciesVm> leadingSpp);
        PlotMeasurement PlotMeasurement(PlotMeasurementType plotMeasurementType, Guid plotMeasurementId, int? plotNumber);
        IIdSelfTrackingCollection<ValidationResult> ValidationResults { get; }
        Site Site { get; }
        IdSelfTrackingCollection<CalculatedLayerVm> CalculatedLayerVms { get; }
        IdSelfTrackingCollection<TotalsVm> GroundCallSummaryTotals { get; }
        IEnumerable<string> CannedNotesList { get; }
        /// <summary>
        /// Each row comes back as an object array, so callers read columns by position.
        /// </summary>
        IList<object[]> SelectQueryPassThrough(string qry);
        int CommandQueryPassThrough(string qry);
        void PruneOrphans();
        void PurgeTreesOnPlot(Guid plotId);
        bool CrewMemberHasCertification(Guid crewMemberId, string requiredCertification);
        bool DeleteDatabase(Guid siteVisitId, bool deleteDocuments);
        IEnumerable<string> DocumentPaths(string databasePath);
        SiteNavigationVm GetSiteNavigationVm(Guid siteVisitGuid);
        Guid GetTreeId(int? treeNumber, Guid plotId, Guid plotMeasurementId, Guid  treeMeasurementId);
        bool TreeHeightToLiveCrownEnabled(string stance, string mode);
        bool TreeCrownClassEnabled(string stance, string mode);
        bool ClearEarlyTreePropertiesForMode(string mode, TreeDetailVm treeDetail);
        IIdSelfTrackingCollection<PlotClusterVm> PlotClusterVms(SiteVisitSequence siteVisitSequence);
        PlotMeasurement AddNewPlotMeasurement(Site site, PlotMeasurementType plotMeasurementType, Plot plot);
        PlotMeasurement PlotMeasurement(PlotMeasurementType ploMeasurementType, SiteVisitSequence? siteVisitSequence, int? plotNumber, bool createIfMissing);
        int PlotMeasurementTreeCount(Guid plotMeasurementId);
        bool Save(VriHeaderVm vriHeaderVm);
        void SetLastValidationTime(Guid siteVisitId, DateTime? lastValidationTime);
        SiteNavigationVm SiteNavigationVm(SiteVisitSequence siteVisitSequence);
        SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement(Guid smallWoodyDebrisMeasurementId);
        IEnumerable<Transect> Transects(SiteVisitSequence siteVisitSequence);
        VriHeaderVm VriHeaderVm(SiteVisitSequence siteVisitSequence);
        IEnumerable<WalkThruVm> WalkThruVms(SiteVisitSequence siteVisitSequence);
        bool SavePlotMeasurement(PlotMeasurement plotMeasurement);
        CrewMember CrewMember(Guid crewMemberId);
        SoilFeatureAssessment SoilFeatureAssessment(Guid soilFeatureAssessmentId);
        IEnumerable<int> PlotNumbers(PlotCategory plotCategory);
        int GetNextPlotNumber(PlotCategory plotCategory);
        IEnumerable<string> SaveDatabases(IEnumerable<Site> siteList, TransferProgress progress = null);
        IIdSelfTrackingCollection<VegetativePlotItem> VegetativePlotItems(Guid plotMeasurementId);
        RangeMeasurement RangeMeasurement(Guid plotMeasurementId);
        IIdSelfTrackingCollection<VegetativeLayerSummary> VegetativeLayerSummaries(Guid plotMeasurementId);
        VegetativePlotItem VegetativePlotItem(Guid vegetativePlotItemId);
        PlotMeasurement PlotMeasurement(Guid plotMeasurementId);
        CalibrationCall CalibrationCall(Guid calibrationCallId);
        bool HasPlotMeasurementType(PlotMeasurementType plotMeasurementType, SiteVisitSequence siteVisitSequence);
        OcularLayerVmCollection OcularLayerVms(CalibrationCall calibrationCall);
        CalibrationCall CalibrationCallForSiteVisit(Guid siteVisitId);
        bool SaveCalibrationCall(CalibrationCall calibrationCall);
        void ValidateGroundCall(string dataBasePath);
        void ValidateImportedVisit(string dataBasePath);
        void AlignTreeNumbers();
        string DatabasePath(Site site);
        void SetSpeciesWasChanged(TreeDetailVm treeDetail, PlotMeasurement plotMeasurement);
        bool CreateSiteVisit(SiteVisit siteVisit);
        bool TreePlotMeasurementExists(PlotCategory plotCategory, Guid siteVisitId, int? plotNumber);
        int PlotNumber(Guid plotId);
        Plot GetPlot(PlotMeasurementType plotMeasurementType, IEnumerable<PlotMeasurement> existingPlotMeasurements, int? plotNumber);
        void EnsureCorrectLogSequence(ISelfTrackingCollection<LogAssessment> logAssessments);
        Site SiteWithSiteVisitForComments(Guid siteVisitId);
        Site SiteWithSiteVisitForComments(SiteVisitSequence siteVisitSequence);
        PlotMeasurement FirstPlotMeasurement(Guid plotId);
        /// <summary>
        /// The tree number also comes back through an out parameter, which may be null.
        /// </summary>
        string MissedReMeasureTreeInfo(PlotMeasurement plot, out int? firstPlaceHolderTreeNumber);
        void CopyPreviousVisitPlotMeasurement(PlotMeasurement plotMeasurement,PlotMeasurement prevPlot, SitePurpose? copyPurpose);

        //Paging
        bool HaveNextTreePage { get; }
        bool HavePreviousTreePage { get; }
        IIdSelfTrackingCollection<TreeDetailVm> FetchFirstTreePage();
        IIdSelfTrackingCollection<TreeDetailVm> FetchNextTreePage();
        IIdSelfTrackingCollection<TreeDetailVm> FetchPreviousTreePage();
        bool TreeListIsPaged { get; }
        int TotalTreeCount { get; }
        void ResetTreePaging();
    }
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor
    {
        /// <summary>
        /// Returns true only when all three collections save; all three saves run even after an
        /// earlier one fails, because each result is combined with &amp;= and not returned early.
        /// </summary>
        private bool SaveTreeDetailChildren(TreeDetailVm td, StringBuilder sbFail)
        {
            // A placeholder tree that is not a remeasure placeholder keeps no children: each
            // collection is cleared while tracking is off and its tracking state is reset before
            // tracking resumes, and nothing is saved.
            if (td.IsPlaceHolder && !td.RemeasureTreePlaceHolder)
            {
                td.TreeDamages.TrackingOff();
                td.TreeDamages.Clear();
                td.TreeDamages.ResetTracking();
                td.TreeDamages.TrackingOn();
                td.LogAssessments.TrackingOff();
                td.LogAssessments.Clear();
                td.LogAssessments.ResetTracking();
                td.LogAssessments.TrackingOn();
                td.TreeLossIndicators.TrackingOff();
                td.TreeLossIndicators.Clear();
                td.TreeLossIndicators.ResetTracking();
                td.TreeLossIndicators.TrackingOn();
                return true;
            }

            // Damages with no damage agent are dropped before saving; ToList materializes them
            // first so the collection is not changed while it is being enumerated.
            List<TreeDamage> emptyDamages = td.TreeDamages.Where(d => d.DamageAgent.IsNullOrEmpty()).ToList();
            emptyDamages.ForEach(ed => td.TreeDamages.Remove(ed));

            // Renumbering runs only after adds or deletes, which includes the empty rows just
            // removed; for example, damages numbered 1, 2, 3 with the second removed become 1 and
            // 2.
            if (td.TreeDamages.HasDeleted || td.TreeDamages.HasAdded)
            {
                int sequenceNumber = 1;
                td.TreeDamages.ForEach(d => d.SequenceNumber = sequenceNumber++);
            }

            // Only damages whose DamageAgent field changed get their rating looked up again.
            // SingleOrDefault throws if the cache holds more than one rating for one agent, and no
            // match clears the rating id to null.
            td.TreeDamages.Where(d => d.IsDirty && d.UpdatedFields.Keys.Contains("DamageAgent")).ForEach(
                damage =>
                    {
                        DamageAgentSeverityRating rating =
                            _LookupCache.DamageAgentSeverityRatings.SingleOrDefault(dasr => dasr.DamageAgent == damage.DamageAgent);
                        damage.DamageAgentSeverityRatingId = rating == null ? (Guid?)null : rating.Id;
                    });

            // Empty loss indicators are removed the same way, collected with ToList before
            // removal.
            List<TreeLossIndicatorVm> emptyLossIndicators = td.TreeLossIndicators.Where(l => l.IsEmpty).ToList();
            emptyLossIndicators.ForEach(el => td.TreeLossIndicators.Remove(el));

            bool saved = true;

            // Damages, log assessments and loss indicators are saved in that order, each failure
            // adding its own line naming the plot type and tree number.
            bool result = Save<TreeDamage>(td.TreeDamages);
            if (!result)
            {
                sbFail.AppendFormat("Tree {0}-{1} Damage failed to save. {2}\r\n", td.PlotMeasurementType, td.Number, td.TreeDamagesText);
            }
            saved &= result;

            result = Save<LogAssessment>(td.LogAssessments);
            if (!result)
            {
                sbFail.AppendFormat("Tree {0}-{1} LogAssessment failed to save\r\n", td.PlotMeasurementType, td.Number);
            }
            saved &= result;

            result = Save<TreeLossIndicatorVm>(td.TreeLossIndicators);
            if (!result)
            {
                sbFail.AppendFormat("Tree {0}-{1} Tree Loss failed to save {2}\r\n", td.PlotMeasurementType, td.Number, td.TreeLossIndicatorsText);
            }
            saved &= result;

            return saved;
        }

        /// <summary>
        /// Updates only an existing row for the tally's species, and only for classes "1" to "4";
        /// other classes and unknown species change nothing. Class 2 fills TreeCount1, class 3
        /// TreeCount2, and classes 1 and 4 share TreeCount3. For example, a tally of species with
        /// class "4" and count 7 sets that row's TreeCount3 to 7, and a later class "1" tally for
        /// the same species overwrites it.
        /// </summary>
        private static void ApplySmallTreeTally(IdSelfTrackingCollection<SmallTreeGridVm> smallTreeGridVms, SmallTreeTallyVm vm)
        {
            string spp = vm.TreeSpecies;
            string treeClass = vm.Class;
            int treeCount = vm.TreeCount;
            int index = smallTreeGridVms.IndexOf(x => x.TreeSpecies == spp);
            if (index >= 0 && (treeClass == "1" || treeClass == "2" || treeClass == "3" || treeClass == "4"))
            {
                SmallTreeGridVm row = smallTreeGridVms[index];
                // The row takes its ids from the tally, so when several tallies hit one row, the
                // last one applied sets them.
                row.Id = vm.GridId;
                row.PlotId = vm.PlotId;
                row.PlotMeasurementId = vm.PlotMeasurementId;
                switch (treeClass)
                {
                    case "2":
                        row.TreeCount1 = treeCount;
                        break;
                    case "3":
                        row.TreeCount2 = treeCount;
                        break;
                    case "1":
                    case "4":
                        row.TreeCount3 = treeCount;
                        break;
                }
            }
        }

        /// <summary>
        /// Appends one row per species in enumeration order, without checking for species already
        /// in the grid.
        /// </summary>
        private void AddSmallTreeGridRows(IdSelfTrackingCollection<SmallTreeGridVm> smallTreeGridVms, IEnumerable<string> species, int firstRow)
        {
            // The lambda captures i and advances it once per species, so with firstRow 3 and two
            // species the row numbers come from SmallTreeTallyRowNumberToDigit(3) and (4).
            int i = firstRow;
            species.ForEach(
                s =>
                    {
                        var row = new SmallTreeGridVm
                            {
                                TreeSpecies = s,
                                RowNumber = SmallTreeTallyRowNumberToDigit(i).ToString()
                            };
                        smallTreeGridVms.Add(row);
                        i++;
                    });
        }

        /// <summary>
        /// Returns one entry per row, in row order, from column 0; empty input gives an empty
        /// array.
        /// </summary>
        private static int?[] FirstColumnAsNullableInts(IList<object[]> rows)
        {
            var nums = new int?[rows.Count];
            int i = 0;
            // Whatever DbNullable returns must be null or a boxed int, because an unboxing cast to
            // int? fails for other boxed types such as long.
            rows.ForEach(pl => nums[i++] = (int?)pl[0].DbNullable());
            return nums;
        }
    }
}
