/*
 * Contract for the site data repository, built on IBaseRepository. It exposes sites, visits,
 * plots, trees and their measurements as self-tracking collections or view models, and reads
 * single records by Guid. It saves sites, visits, plot measurements and VRI headers, and tracks
 * validation times and results. It also accepts raw SQL for selects and commands.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Lookup;
using SYDAFEN.Common.ViewModel.Model.Site;
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Data.Repository
{
    public interface IDomainRepository : IBaseRepository
    {
        IIdSelfTrackingCollection<AccessNote> AccessNotes { get; }
        IEnumerable<CrewMemberLookup> CrewMemberLookup { get; }
        IEnumerable<string> DocumentPaths { get; }
        IEnumerable<Plot> Plots { get; }
        int SiteIdentifier { get; }
        IEnumerable<Guid> SiteVisitIds { get; }
        ICollection<SiteVisit> SiteVisits { get; }
        string SiteVisitStatus { get; set; }
        Site SiteWithSiteVisits { get; }
        Site SiteWithSiteVisitsAndPlotMeasurements { get; }
        IIdSelfTrackingCollection<TreeDetailVm> TreeDetails { get; }
        /// <summary>
        /// Both sector bounds are nullable, so either end of the range may be left unset.
        /// </summary>
        IIdSelfTrackingCollection<TreeDetailVm> PagedTreeDetails(int? startSector, int? endSector);
        IIdSelfTrackingCollection<TreeDetailVm> SampleTreeDetails(Guid siteVisitId);
        IIdSelfTrackingCollection<TreeDetailVm> CalculatedSampleTreeDetails(IEnumerable<Guid> treeMeasurementIds);
        TreeDetailVm CalculatedTopHeightTreeDetail(Guid siteVisitId);
        IIdSelfTrackingCollection<TreeMeasurement> TreeMeasurements { get; }
        IIdSelfTrackingCollection<Tree> Trees { get; }
        /// <summary>
        /// Returns a list of result sets, each one a list of rows held as object arrays.
        /// </summary>
        List<IList<object[]>> LeadingSpeciesCalculatorDataset();
        CalibrationCall CalibrationCall(Guid calibrationCallId);
        CrewMember CrewMember(Guid crewMemberId);
        IEnumerable<Guid> CrewMemberIdsWithCertification(string certification);
        PlotMeasurement FirstPlotMeasurement(Guid plotId);
        Tree GetTree(Guid treeId);
        bool HasPlotMeasurementType(PlotMeasurementType plotMeasurementType, Guid siteVisitId);
        bool HasPlotCategoryType(PlotCategory plotCategory, Guid siteVisitId);
        /// <summary>
        /// Keyed by a Guid named value. The matching setter takes a site visit id and accepts a
        /// null time.
        /// </summary>
        DateTime? LastValidationTime(Guid value);
        /// <summary>
        /// LogAssessments, TreeDamages and TreeLossIndicatorVms each have three overloads: one by
        /// parent id, one by query string, and one with no argument.
        /// </summary>
        IEnumerable<LogAssessment> LogAssessments(Guid treeMeasurementId);
        IEnumerable<LogAssessment> LogAssessments(string qry);
        IEnumerable<LogAssessment> LogAssessments();
        OcularLayer OcularLayer(Guid layerId);
        IIdSelfTrackingCollection<PlotClusterVm> PlotClusterVms(Guid siteVisitId);
        /// <summary>
        /// This overload takes three flags named for filling children, filling the graph and
        /// cycles, then selects by measurement type, site visit and an optional plot number. The
        /// other overload takes a plot measurement id.
        /// </summary>
        PlotMeasurement PlotMeasurement(bool fillChildren, bool fillGraph, bool hasCycles, PlotMeasurementType plotMeasurementType, Guid siteVisitId, int? plotNumber);
        PlotMeasurement PlotMeasurement(Guid plotMeasurementId);
        bool TreePlotMeasurementExists(PlotCategory plotCategory, Guid siteVisitId, int? plotNumber);
        int PlotNumber(Guid plotId);
        IEnumerable<int> PlotNumbers(PlotCategory category);
        RangeMeasurement RangeMeasurement(Guid smallWoodyDebrisMeasurementId);
        IIdSelfTrackingCollection<RangeMicroPlot> RangeMicroPlots(Guid rangeMeasurementId);
        /// <summary>
        /// Saving a Site returns nothing, while the other Save overloads here return bool.
        /// </summary>
        void Save(Site site);
        bool Save(SiteVisit siteVisit);
        bool Save(PlotMeasurement plotMeasurement);
        bool Save(VriHeaderVm vriHeaderVm);
        void SetLastValidationTime(Guid siteVisitId, DateTime? lastValidationTime);
        /// <summary>
        /// Takes three flags named fillChildren, entireTree and hasCycles, whereas the
        /// Site-returning properties above take none.
        /// </summary>
        Site Site(bool fillChildren, bool entireTree, bool hasCycles);
        SiteNavigationVm SiteNavigationVm(Guid siteVisitId);
        CalibrationCall SiteVisitCalibrationCall(Guid siteVisitId);
        string SiteVisitComments(Guid? siteVisitId);
        Site SiteWithSiteVisitForComments(Guid siteVisitId);
        IIdSelfTrackingCollection<SmallTreeTallyVm> SmallTreeTallyVms(Guid siteVisitId);
        SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement(Guid smallWoodyDebrisMeasurementId);
        SoilFeatureAssessment SoilFeatureAssessment(Guid soilFeatureAssessmentId);
        IIdSelfTrackingCollection<StumpTallyVm> StumpTallyVms(Guid siteVisitId);
        Transect Transect(Guid transectId);
        IEnumerable<Transect> Transects(Guid plotMeasurementId);
        IEnumerable<TreeDamage> TreeDamages(Guid treeDetailId);
        IEnumerable<TreeDamage> TreeDamages(string qry);
        IEnumerable<TreeDamage> TreeDamages();
        /// <summary>
        /// Looks up a tree number within one plot and returns a nullable Guid.
        /// </summary>
        Guid? TreeId(int treeNumber, Guid plotId);
        IEnumerable<TreeLossIndicatorVm> TreeLossIndicatorVms(Guid treeDetailId);
        IEnumerable<TreeLossIndicatorVm> TreeLossIndicatorVms(string qry);
        IEnumerable<TreeLossIndicatorVm> TreeLossIndicatorVms();
        void ValidateRepository();
        IEnumerable<ValidationResult> ValidationResults(Guid siteVisitId);
        IIdSelfTrackingCollection<VegetativeLayerSummary> VegetativeLayerSummaries(Guid plotMeasurementId);
        VegetativePlotItem VegetativePlotItem(Guid vegetativePlotItemId);
        IIdSelfTrackingCollection<VegetativePlotItem> VegetativePlotItems(Guid plotMeasurementId);
        VriHeaderVm VriHeaderVm(Guid siteVisitId);
        IEnumerable<WalkThruVm> WalkThruVms(Guid siteId);
        IIdSelfTrackingCollection<PlotCorner> PlotCorners(Guid plotMeasurementId);
        /// <summary>
        /// SelectQuery returns rows as object arrays. CommandQuery returns an int and takes either
        /// SQL text or a prepared SqlCeCommand.
        /// </summary>
        System.Collections.Generic.IList<object[]> SelectQuery(string qry);
        int CommandQuery(string qry);
        int CommandQuery(System.Data.SqlServerCe.SqlCeCommand qry);
    }
}
