/*
 * Declares a wide shared-state contract for the data-entry views. It covers the site visit, tree
 * details, plot clusters, plot measurements, transects, and soil, range and vegetation data. Most
 * areas pair Save, Validate and MustSave members that return bool. Many lookups take a
 * SiteVisitSequence that defaults to Current, so callers get the current visit unless they pass
 * another sequence. Some members take or return Windows Forms types (a Control and a DataGridView)
 * and a PowerMonitor, so any implementation depends on System.Windows.Forms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SYDAFEN.Mobile.Utility.PowerManagement;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Data
{
  public interface IGlobal
  {
    IdSelfTrackingCollection<AccessNote> AccessNotes { get; }
    string ActiveView { get; set; }
    Type CurrentView { get; set; }
    LogAssessment LogAssessment { get; set; }
    bool OnlyShowSiteTrees { get; set; }
    /// <summary>
    /// Both the settable SiteVisitId and GetSiteVisitId yield a nullable Guid, so callers must
    /// check for null before using the id.
    /// </summary>
    Guid? SiteVisitId { get; set; }

    Guid? GetSiteVisitId(SiteVisitSequence siteVisitSequence = SiteVisitSequence.Current);
    TreeDamage TreeDamage { get; set; }
    TreeDetailVm TreeDetail { get; set; }
    IEnumerable<ValidationResult> NonOutBvrsForTree(TreeDetailVm td);
    /// <summary>
    /// SetTreeDetail has three overloads: one takes a view model and returns one, one takes a
    /// nullable instance id, and the one below takes a non-nullable Guid. Passing a plain Guid
    /// variable binds to the non-nullable overload, because it is the exact match.
    /// </summary>
    TreeDetailVm SetTreeDetail(TreeDetailVm tvm);
    void SetTreeDetail(Guid? instanceId);
    SoilSample CurrentVisitSoilSample(Guid soilSampleId);
    IIdSelfTrackingCollection<TreeDetailVm> TreeDetails { get; set; }
    IIdSelfTrackingCollection<TreeDetailVm> SiteVisitTreeDetails(SiteVisitSequence siteVisitSequence);
    TreeLossIndicatorVm TreeLossIndicator { get; set; }
    IIdSelfTrackingCollection<ValidationResult> ValidationResults { get; set; }
    VriHeaderVm VriHeaderVm(SiteVisitSequence siteVisitSequence = SiteVisitSequence.Current);
    GcHeaderNavVm GcHeaderVm(SiteVisitSequence siteVisitSequence);
    /// <summary>
    /// GetTreePlotClusters takes a sequence that defaults to Current, while PlotClusters takes
    /// none. Both return a dictionary keyed by PlotCategory.
    /// </summary>
    IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> GetTreePlotClusters(SiteVisitSequence siteVisitSequence = SiteVisitSequence.Current);
    IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> PlotClusters { get; }
    IIdSelfTrackingCollection<PlotClusterVm> IpcPlotClusters { get; }
    IIdSelfTrackingCollection<PlotClusterVm> IpcPlotClustersPrevious { get; }
    List<PlotClusterVm> GetVariablePlotClusters(SiteVisitSequence siteVisitSequence = SiteVisitSequence.Current);
    SiteNavigationVm SiteNavigationVm(SiteVisitSequence siteVisitSequence = SiteVisitSequence.Current);
    IIdSelfTrackingCollection<WalkThruVm> WalkThruVms(SiteVisitSequence siteVisitSequence = SiteVisitSequence.Current);
    int? SiteVisitCount { get; }
    IEnumerable<Guid> SiteVisitIds { get; }
    SiteVisitPurpose? SiteVisitPurpose { get; }


    bool Save();
    bool Validate();
    /// <summary>
    /// A call that passes only the measurement type binds to this overload, because the
    /// createIfMissing overload needs all four arguments. Here the sequence is nullable and
    /// defaults to null, not to Current.
    /// </summary>
    PlotMeasurement PlotMeasurement(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence = null,
                                    int? plotNumber = null);
    PlotMeasurement PlotMeasurement(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence,
                                    int? plotNumber, bool createIfMissing);
    PlotMeasurement PlotMeasurement(Guid plotMeasurementId);
    /// <summary>
    /// PlotMeasurementNoCreate takes the same optional arguments as the first PlotMeasurement
    /// overload.
    /// </summary>
    PlotMeasurement PlotMeasurementNoCreate(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence = null, int? plotNumber = null);
    bool MustSave();
    TreeDetailVm NewTreeDetailVm(PlotMeasurementType plotMeasurementType, int index);
    /// <summary>
    /// Takes a nullable plot measurement type, so a caller can initialize a tree detail without
    /// naming a type; the collection and index come with it.
    /// </summary>
    void InitializeTreeDetailVm(PlotMeasurementType? plotMeasurementType,
                                IIdSelfTrackingCollection<TreeDetailVm> treeDetails, int index, TreeDetailVm treeDetail);
    /// <summary>
    /// Receives the control, the previous mode as a string, and two Action callbacks, one for after
    /// clearing and one for cancelling.
    /// </summary>
    void HandleZmodeChange(Control c, string prevMode, Action postClearAction, Action cancelAction);
    bool IsCurrentSiteVisitQualityAssurance { get; }
    bool IsCurrentSiteVisitRemeasurement { get; }
    bool IsCurrentSiteVisitEstablishment { get; }
    SiteVisit SiteVisit { get; }
    /// <summary>
    /// Two-level dictionary, keyed first by PlotMeasurementType and then by SiteVisitSequence. A
    /// lookup needs both keys to reach a collection.
    /// </summary>
    Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, IdSelfTrackingCollection<PlotMeasurement>>>
      PlotMeasurements { get; }
    Transect CurrentTransect { get; set; }
    SiteVisitSequence GetSiteVisitSequence(Guid siteVisitId);
    PlotMeasurement CurrentPlotMeasurement(PlotMeasurementType plotMeasurementType, int? plotNumber);
    IEnumerable<int> PlotTreeNumbers(Guid plotId);
    /// <summary>
    /// Transects takes a nullable sequence that defaults to null, whereas Transect needs both a
    /// sequence and a transect type string.
    /// </summary>
    IIdSelfTrackingCollection<Transect> Transects(SiteVisitSequence? siteVisitSequence = null);
    Transect Transect(SiteVisitSequence siteVisitSequence, string transectType);
    string CoarseAndSmallWoodyDebrisTransectType(Guid transectOrDebrisId);
    string MeasurementLocation(SiteVisitSequence siteVisitSequence, Guid soilFeatureOrDescriptionId);
    SoilFeatureAssessment SoilFeatureAssessment(SiteVisitSequence siteVisitSequence, string measurementLocation);
    IIdSelfTrackingCollection<SoilFeatureAssessment> SoilFeatureAssessments { get; }
    bool HasPlotMeasurementType(PlotMeasurementType plotMeasurementType);
    SuccessionHistory SuccessionHistory { get; }
    string RangeTransectType(Guid rangeMeasurementOrMicroPlotOrLayerId);
    RangeMeasurement RangeMeasurement(SiteVisitSequence siteVisitSequence);
    RangeMicroPlotVmCollection RangeMicroPlotVms(Guid transectId, SiteVisitSequence siteVisitSequence);
    VegetativePlotItem VegetativePlotItem(Guid vegetativePlotItemId);
    VegetativePlotItemVmCollection VegetativePlotItemVms(PlotMeasurementType plotMeasurementType, SiteVisitSequence sequence);
    VegetativeLayerSummaryVm VegetativeLayerSummaryVm(PlotMeasurementType plotMeasurementType, SiteVisitSequence sequence);


    bool SavePlotClusters();
    bool ValidatePlotClusters();
    float RangeMicroPlotSize { get; }
    bool SavePlotMeasurement(PlotMeasurementType measurementType, int? plotNumber);
    CalibrationCall CalibrationCall { get; }
    /// <summary>
    /// GetOrCreateTreePlotCluster, GetPlotCluster by category and GetAvailableTreePlotCluster all
    /// take an optional nullable plot number that defaults to null.
    /// </summary>
    PlotClusterVm GetOrCreateTreePlotCluster(PlotCategory plotCategory, int? plotNumber = null);
    OcularLayer Layer(Guid layerId);
    bool SaveValidationResults();
    IIdSelfTrackingCollection<PlotClusterVm> GcPlotClusters { get; }
    /// <summary>
    /// TreePlotNumber and TreePlotId are set separately, and nothing in this contract ties them
    /// together.
    /// </summary>
    int? TreePlotNumber { get; set; }
    Guid? TreePlotId { get; set; }
    /// <summary>
    /// GetPlotCluster is overloaded: one form takes a plot Guid, the other takes a category plus an
    /// optional plot number.
    /// </summary>
    PlotClusterVm GetPlotCluster(Guid plotId);
    IIdSelfTrackingCollection<TreeDetailVm> PlotTreeDetails(Guid plotId);
    bool ValidateCalibrationCall();
    bool SaveCalibrationCall();
    IIdSelfTrackingCollection<TreeDetailVm> PlotMeasurementTypeTreeDetails(PlotMeasurementType plotMeasurementType);
    bool ValidateRangeMeasurement();
    bool MustSaveRangeMeasurement();
    bool SaveRangeMeasurement();
    bool SaveSurfaceSubstrates();
    bool ValidateSurfaceSubstrates();
    bool ValidateSmallWoodyDebris();
    bool SaveTransects();
    bool ValidateTransects();
    void SetTreeDetail(Guid treeMeasurementInstanceId);
    bool ValidationViewShowing { get; set; }
    bool ValidateSiteFeatureAssessment();
    bool MustSaveTreeDetails();
    bool MustSaveStumpTally();
    bool MustSaveSmallTreeTally();
    /// <summary>
    /// Takes the same (type, plotNumber) pair as SavePlotMeasurement and ValidatePlotMeasurement,
    /// so the three calls can be made for one plot measurement.
    /// </summary>
    bool MustSavePlotMeasurement(PlotMeasurementType plotMeasurementType, int? plotNumber);
    bool MustSaveSmallWoodyDebris();
    bool MustSaveSurfaceSubstrates();
    bool HasValidationResultFor(string viewName);
    bool SaveAccessNotes();
    bool ValidateAccessNotes();
    bool SaveSiteNavigationVm();
    bool ValidateSiteNavigationVm();
    bool SaveWalkThruVms();
    bool ValidateWalkThruVms();
    bool SaveVriHeaderVm();
    bool ValidateVriHeaderVm();
    bool ValidatePlotMeasurement(PlotMeasurementType measurementType, int? plotNumber);
    bool SaveGcHeaderNavVm();
    bool ValidateGcHeaderNavVm();
    PowerMonitor PowerMonitor { get; set; }
    DataGridView DataGridView { get; set; }
    bool ExportingGroundCallJson { get; set; }
    void TreeListShowSiteTreeCandidates(PlotMeasurementType? plotType);
    void TreeListShowPlotTrees();
    bool SelectingSiteTreeCandidates { get; set; }
    OcularLayerVmCollection OcularLayerVms { get; }
    IdSelfTrackingCollection<CalculatedLayerVm> CalculatedLayerVms { get; }
    bool ShowTreesForAllPlots { get; set; }
    bool SortTreesByNumberOnly { get; set; }
    /// <summary>
    /// Takes the cluster to fill along with its category, the SiteVisit and a nullable plot number.
    /// </summary>
    void InitializePlotCluster(PlotClusterVm pc, PlotCategory plotCategory, SiteVisit siteVisit, int? plotNumber);
    bool IsValid(SiteVisitSequence siteVisitSequence);
    string SurfaceSubstrateTransectType(Guid transectOrSurfaceSubstrateId);
    /// <summary>
    /// Returns a sequence of plot measurements for one type; the visit sequence is optional and
    /// defaults to null.
    /// </summary>
    IEnumerable<PlotMeasurement> PlotMeasurementsNoCreate(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence = null);
    PlotClusterVm GetPlotCluster(PlotCategory plotCategory, int? plotNumber = null);
    PlotClusterVm GetAvailableTreePlotCluster(int? plotNumber = null);
  }
}
