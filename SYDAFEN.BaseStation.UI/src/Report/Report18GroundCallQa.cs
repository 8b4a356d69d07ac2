/*
 * Builds the data behind a printable Ground Call QA report for one site visit. RunReport points
 * the domain processor at the sample's database, loads the site and checks that the visit is one
 * of the two ground-call purposes, then fills the shared report parameters. It turns the plot
 * clusters, calculated and ocular layers, calibration call and tree details from the injected
 * global state into the nested record classes. It serializes them with XmlSerializer and reads the
 * XML into the typed Schema dataset. That dataset is either added to the caller's list for later
 * PDF export or printed at once through the Crystal template. The lazily cached plot, tree and
 * ocular lists live on the instance, so each report run needs a fresh object.
 */
namespace SYDAFEN.BaseStation.UI.Report
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Common.Domain.Core;
    using Common.Domain.Data;
    using Common.Domain.Enum;
    using Common.Domain.LookUp;
    using Common.Processor.Core;
    using Common.Processor.Data;
    using Common.Utility.DependencyInjection;
    using Common.Utility.Logging;
    using Common.Utility.Extensions;
    using Common.ViewModel;
    using Common.ViewModel.Model.GroundCall;
    using Common.ViewModel.Model.Report;
    using Common.ViewModel.Model.Site;
    using Schema;
    using CrystalDecisions.CrystalReports.Engine;
    using Common.Domain.ViewModel.TreeDetail;

    #endregion Using

    /// <summary>
    /// Builds the Ground Call QA report for one site visit. It turns the site, plot, layer, ocular
    /// and tree data into objects, serializes them to XML and loads that into the typed report
    /// dataset. The dataset is then either queued for PDF export or printed through the Crystal
    /// template.
    /// </summary>
    public class Report18GroundCallQa
    {
        #region SubClass

        /// <summary>
        /// One row of the compiled-call section, for one calculated layer. Every property is a
        /// string because the values are preformatted for display, with a space or empty string
        /// standing for a missing number.
        /// </summary>
        public class CompiledCallRec
        {
            /// <summary>
            /// XmlSerializer needs a public parameterless constructor to handle this type, so this
            /// one must stay even though RunReport fills records through object initializers.
            /// </summary>
            public CompiledCallRec()
            {
            }

            // Constructor with Report Link & Layer values
            public CompiledCallRec(string reportLink, string layerCode, string sppComp)
            {
                this.Layer = layerCode;
                this.ReportLink = reportLink;
                this.SpeciesComp = sppComp;
                // The chained assignment runs right to left and gives all six measurement fields
                // the same empty string, so a record built with this constructor serializes them
                // as empty elements rather than nil ones.
                this.BasalArea = this.Age2 = this.Age1 = this.Density = this.Height2 = this.Height1 = string.Empty;
            }

            /// <summary>
            /// With IsNullable set, a null property is still written as an element marked xsi:nil
            /// instead of being left out. The same holds for every property marked this way in the
            /// nested classes.
            /// </summary>
            [XmlElement(IsNullable = true)]
            public string Layer { get; set; }

            [XmlElement(IsNullable = true)]
            public string SpeciesComp { get; set; }

            [XmlElement(IsNullable = true)]
            public string Age1 { get; set; }

            [XmlElement(IsNullable = true)]
            public string Height1 { get; set; }

            [XmlElement(IsNullable = true)]
            public string Age2 { get; set; }

            [XmlElement(IsNullable = true)]
            public string Height2 { get; set; }

            [XmlElement(IsNullable = true)]
            public string BasalArea { get; set; }

            [XmlElement(IsNullable = true)]
            public string Density { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }

        /// <summary>
        /// The single header row of the report. RunReport fills only part of these fields; the rest
        /// stay null and serialize as nil elements, which the dataset loads as null columns.
        /// </summary>
        public class HeaderRec
        {
            [XmlElement(IsNullable = true)]
            public string CallNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string Bands { get; set; }

            [XmlElement(IsNullable = true)]
            public string Baf { get; set; }

            [XmlElement(IsNullable = true)]
            public string BafHeader { get; set; }

            [XmlElement(IsNullable = true)]
            public string BandsHeader { get; set; }

            [XmlElement(IsNullable = true)]
            public string IsGroundCall { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }

            [XmlElement(IsNullable = true)]
            public string NumberOfPlots { get; set; }

            [XmlElement(IsNullable = true)]
            public string BgcPhase { get; set; }

            [XmlElement(IsNullable = true)]
            public string BgcSubzone { get; set; }

            [XmlElement(IsNullable = true)]
            public string BgcVariant { get; set; }

            [XmlElement(IsNullable = true)]
            public string BgcZone { get; set; }

            [XmlElement(IsNullable = true)]
            public string PlotClusterComments { get; set; }

            [XmlElement(IsNullable = true)]
            public string SurfaceExpression { get; set; }

            [XmlElement(IsNullable = true)]
            public string HerbCoverType { get; set; }

            [XmlElement(IsNullable = true)]
            public string BryoidCoverPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string Comments { get; set; }

            [XmlElement(IsNullable = true)]
            public string ModifyingProcess { get; set; }

            [XmlElement(IsNullable = true)]
            public string ShrubCrownClosurePercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string DeadStemsPerHectare { get; set; }

            [XmlElement(IsNullable = true)]
            public string EndDate { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiCalcLocationCode { get; set; }

            [XmlElement(IsNullable = true)]
            public string HasTypicalTrees { get; set; }

            [XmlElement(IsNullable = true)]
            public string SitePositionMeso { get; set; }

            [XmlElement(IsNullable = true)]
            public string HerbCc { get; set; }

            [XmlElement(IsNullable = true)]
            public string StandDisturbance { get; set; }

            [XmlElement(IsNullable = true)]
            public string StartDate { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterGpsAzimuthOffset { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterGpsDistanceOffset { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterGpsProcessedFileName { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterId { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterLocationCalculatedMagneticDeclination { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterLocationCoordinateSource { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterLocationElevation { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterLocationGps { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterLocationId { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterLocationMagneticDeclination { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterLocationPreviousGpsCoordinates { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterLocationUtmEasting { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterLocationUtmNorthing { get; set; }

            [XmlElement(IsNullable = true)]
            public string IntegratedPlotCenterLocationUtmZone { get; set; }

            [XmlElement(IsNullable = true)]
            public string Status { get; set; }

            [XmlElement(IsNullable = true)]
            public string IsStemMapped { get; set; }

            [XmlElement(IsNullable = true)]
            public string IsTypicalEcology { get; set; }

            [XmlElement(IsNullable = true)]
            public string ShrubType { get; set; }

            [XmlElement(IsNullable = true)]
            public string SoilNutrientRegime { get; set; }

            [XmlElement(IsNullable = true)]
            public string ShrubHeight { get; set; }

            [XmlElement(IsNullable = true)]
            public string NonForest { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointToIpcAzimuth { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointToIpcDistance { get; set; }

            [XmlElement(IsNullable = true)]
            public string PreviousIpcLocationElevation { get; set; }

            [XmlElement(IsNullable = true)]
            public string PreviousIpcLocationUtmEasting { get; set; }

            [XmlElement(IsNullable = true)]
            public string PreviousIpcLocationUtmNorthing { get; set; }

            [XmlElement(IsNullable = true)]
            public string PreviousIpcLocationUtmZone { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReferencePointFeatureToReferencePinAzimuth { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReferencePointFeatureToReferencePinDistance { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReferencePointId { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReferencePointReferenceFeatureId { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReferencePointReferenceFeatureReferenceTagNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReferencePointReferenceFeatureReferenceTreeDiameter { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReferencePointReferenceFeatureTreeSpecies { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReferencePointToIpcAzimuth { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReferencePointToIpcDistance { get; set; }

            [XmlElement(IsNullable = true)]
            public string ShowBackgroundColour { get; set; }

            [XmlElement(IsNullable = true)]
            public string SoilMoistureRegime { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteNavigationLocationElevation { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteNavigationLocationGps { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteNavigationLocationId { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteNavigationLocationUtmEasting { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteNavigationLocationUtmNorthing { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteNavigationLocationUtmZone { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointId { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointLocationElevation { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointCoordinateSource { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointFeatureToTiePointAzimuth { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointFeatureToTiePointDistance { get; set; }

            [XmlElement(IsNullable = true)]
            public string TotalD_tiePointGpsAzimuthOffsetensity { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointGpsDistanceOffset { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointLocationGps { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointLocationId { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointLocationUtmEasting { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointLocationUtmNorthing { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointLocationUtmZone { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointReferenceFeatureId { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointReferenceFeatureReferenceTagNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointReferenceFeatureReferenceTreeDiameter { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiePointReferenceFeatureTreeSpecies { get; set; }
        }

        /// <summary>
        /// Top-level link row. RunReport sets SiteVisitId and a ReportLink of "1" but leaves
        /// PlotMeasurementId null.
        /// </summary>
        public class ReportData
        {
            [XmlElement(IsNullable = true)]
            public string SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)]
            public string PlotMeasurementId { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }

        /// <summary>
        /// Root object handed to XmlSerializer. With no root attribute, the XML root element takes
        /// this class name, the same name as the typed dataset class it is loaded into. Each list
        /// becomes a wrapper element whose children are named after the item type.
        /// </summary>
        public class Rpt18SchemaGroundCall
        {
            public List<CompiledCallRec> CompiledCallData { get; set; }

            public HeaderRec Header { get; set; }

            /// <summary>
            /// The same parameters object that RunReport fills before the try block, embedded so
            /// the report template can read the run-wide values from the dataset.
            /// </summary>
            public ReportManager.ReportParameters Parms { get; set; }

            public ReportData ReportData { get; set; }

            public List<TreeDataRec> TreeData { get; set; }

            public List<TreeHeaderRec> TreeHeaderData { get; set; }

            public List<VriOcularDescriptionRec> VriOcularData { get; set; }
        }

        /// <summary>
        /// One tree row under a plot, keyed by SiteVisitId, PlotId and PlotNumber. For plots with
        /// no trees, RunReport adds a row that holds only those keys and the crew.
        /// </summary>
        public class TreeDataRec
        {
            [XmlElement(IsNullable = true)]
            public string ProCount { get; set; }

            [XmlElement(IsNullable = true)]
            public string YrsToBh { get; set; }

            [XmlElement(IsNullable = true)]
            public string TotAge { get; set; }

            [XmlElement(IsNullable = true)]
            public string Azim { get; set; }

            [XmlElement(IsNullable = true)]
            public string HeightSource { get; set; }

            [XmlElement(IsNullable = true)]
            public string Hgt { get; set; }

            [XmlElement(IsNullable = true)]
            public string DiameterSource { get; set; }

            [XmlElement(IsNullable = true)]
            public string Cc { get; set; }

            [XmlElement(IsNullable = true)]
            public string PlotId { get; set; }

            [XmlElement(IsNullable = true)]
            public string PlotNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string Crew { get; set; }

            [XmlElement(IsNullable = true)]
            public string Ld { get; set; }

            [XmlElement(IsNullable = true)]
            public string Sp { get; set; }

            [XmlElement(IsNullable = true)]
            public string Dbh { get; set; }

            [XmlElement(IsNullable = true)]
            public string HorizDist { get; set; }

            [XmlElement(IsNullable = true)]
            public string DistanceTarget { get; set; }

            [XmlElement(IsNullable = true)]
            public string InOut { get; set; }

            [XmlElement(IsNullable = true)]
            public string TreeNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string NearTreeNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string OfficeAge { get; set; }

            [XmlElement(IsNullable = true)]
            public string MsrCode { get; set; }

            [XmlElement(IsNullable = true)]
            public string MissedYrToPith { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)]
            public string ProLen { get; set; }

            [XmlElement(IsNullable = true)]
            public string Layer { get; set; }
        }

        /// <summary>
        /// One plot header row, with its location, its tie line to the next plot and its measure
        /// type. Tree rows point back to it through PlotId and SiteVisitId.
        /// </summary>
        public class TreeHeaderRec
        {
            [XmlElement(IsNullable = true)]
            public string Easting { get; set; }

            [XmlElement(IsNullable = true)]
            public string Northing { get; set; }

            [XmlElement(IsNullable = true)]
            public string BearingNextPlot { get; set; }

            [XmlElement(IsNullable = true)]
            public string DistanceNextPlot { get; set; }

            [XmlElement(IsNullable = true)]
            public string BearingPlotXtoY { get; set; }

            [XmlElement(IsNullable = true)]
            public string DistancePlotXtoY { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }

            [XmlElement(IsNullable = true)]
            public string Zone { get; set; }

            [XmlElement(IsNullable = true)]
            public string NextPlotNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)]
            public string PlotId { get; set; }

            [XmlElement(IsNullable = true)]
            public string PlotNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string PlotType { get; set; }

            [XmlElement(IsNullable = true)]
            public string MeasurementStatus { get; set; }
        }

        /// <summary>
        /// One ocular layer row: the layer code and the species composition string built by
        /// FormatOcularSpeciesComp.
        /// </summary>
        public class VriOcularDescriptionRec
        {
            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }

            [XmlElement(IsNullable = true)]
            public string Layer { get; set; }

            [XmlElement(IsNullable = true)]
            public string SpeciesComp { get; set; }
        }

        #endregion SubClass

        #region PrivateConst

        /// <summary>
        /// Used as a switch in RunReport. Because it is false, every ReportLink written there is
        /// "1" and ShowBackgroundColour is "N".
        /// </summary>
        private const bool NO_CODE = false;
        /// <summary>
        /// Literal text placed in the DataSource and CreateUser parameters, so those report fields
        /// print this string.
        /// </summary>
        private const string NOT_IMPLEMENTED = "Not Impl.";
        private const bool SHOW_CODE = true;

        #endregion PrivateConst

        #region PrivateField

        /// <summary>
        /// Backing fields for the lazily resolved services. Some properties below read these fields
        /// directly rather than going through the resolving properties.
        /// </summary>
        private IDomainProcessor _domainProcessor;
        private IGlobal _global;
        private ILookupCache _lookupCache;
        /// <summary>
        /// A copy of the visit id passed to RunReport, turned into a string for the key columns of
        /// the header, tree header and tree rows.
        /// </summary>
        private Guid _siteVisitId;
        /// <summary>
        /// Lazy caches filled on first use by PlotClusters, TreeDetails and OcularLayers. They are
        /// never cleared, so a second RunReport call on the same instance reuses the first visit's
        /// lists.
        /// </summary>
        private List<PlotClusterVm> _plotClusters;
        private List<TreeDetailVm> _treeDetails;
        private List<OcularLayerVm> _ocularLayers;
        private IDataGlobal _dataGlobal;

        #endregion PrivateField

        #region PrivateProperty

        /// <summary>
        /// Unlike the lazy properties, this one and the ones below read _global and
        /// _domainProcessor directly. They depend on Global and DomainProcessor having already been
        /// resolved, which RunReport does before the try block.
        /// </summary>
        private List<CalculatedLayerVm> CalculatedLayers => _global.CalculatedLayerVms.ToList();

        /// <summary>
        /// Not cached: each access reads _global again, so RunReport's many reads all see whatever
        /// Global holds at that moment.
        /// </summary>
        private CalibrationCall CalibrationCall => _global.CalibrationCall;

        /// <summary>
        /// Resolved from the injector on first access and reused afterwards.
        /// </summary>
        protected IDataGlobal DataGlobal
        {
            get { return this._dataGlobal ?? (this._dataGlobal = Injector.Resolve<IDataGlobal>()); }
        }

        private IDomainProcessor DomainProcessor
        {
            get { return this._domainProcessor ?? (this._domainProcessor = Injector.Resolve<IDomainProcessor>()); }
        }

        /// <summary>
        /// This reads the _domainProcessor field rather than the DomainProcessor property, so it
        /// only works after DomainProcessor has been resolved once.
        /// </summary>
        private List<TotalsVm> GcSummaryTotals => this._domainProcessor.GroundCallSummaryTotals.ToList();

        private IGlobal Global
        {
            get { return this._global ?? (this._global = Injector.Resolve<IGlobal>()); }
        }

        /// <summary>
        /// Evaluated on every access, so GcHeaderVm is called once for the header and again for the
        /// site navigation when RunReport reads both.
        /// </summary>
        private GcHeaderNavVm HeaderNavVm => _global.GcHeaderVm(SiteVisitSequence.Current);

        /// <summary>
        /// The first plot, in PlotNumber order, decides whether the whole call is shown as variable
        /// radius. With no plots it is false, and the header shows "Fixed Plot Size:".
        /// </summary>
        private bool IsVariableRadius
        {
            get
            {
                var value = false;

                if (PlotClusters.Any())
                {
                    value = PlotClusters[0].IsVariableRadius;
                }

                return value;
            }
        }

        private ILookupCache LookupCache
        {
            get { return this._lookupCache ?? (this._lookupCache = Injector.Resolve<ILookupCache>()); }
        }

        /// <summary>
        /// Cached on first use, so later changes to Global.OcularLayerVms are not seen by this
        /// instance.
        /// </summary>
        private List<OcularLayerVm> OcularLayers => this._ocularLayers ??
                                                    (this._ocularLayers = this._global.OcularLayerVms.ToList());

        /// <summary>
        /// Loaded once and cached, sorted by PlotNumber. Plots with a null PlotNumber sort first. A
        /// null source gives an empty list instead of null.
        /// </summary>
        private List<PlotClusterVm> PlotClusters
        {
            get
            {
                if (_plotClusters == null)
                {
                    if (_global.GcPlotClusters == null)
                    {
                        _plotClusters = new List<PlotClusterVm>();
                    }
                    else
                    {
                        // OrderBy is a stable sort, so plots sharing a PlotNumber keep their
                        // source order. IsVariableRadius and the next-plot lookahead rely on this
                        // ordering.
                        _plotClusters = _global.GcPlotClusters.OrderBy(x => x.PlotNumber).ToList();
                    }
                }

                return this._plotClusters;
            }
        }

        protected Site Site { get; set; }

        /// <summary>
        /// Cached on first use. A null source gives an empty list.
        /// </summary>
        private List<TreeDetailVm> TreeDetails => _treeDetails ?? (this._treeDetails = _global.TreeDetails?.ToList() ?? new List<TreeDetailVm>());

        #endregion PrivateProperty

        #region PublicMethod

        /// <summary>
        /// Null gives an empty string, so an unanswered flag shows blank rather than "N".
        /// </summary>
        public string FormatBool(bool? parm)
        {
            // For example, true gives "Y", false gives "N".
            var sresult = string.Empty;

            if (parm != null)
            {
                sresult = parm.Value ? "Y" : "N";
            }

            return sresult;
        }

        /// <summary>
        /// Null gives an empty string. Otherwise the date part is written year first with dashes
        /// and the time is dropped.
        /// </summary>
        public string FormatDateTime(DateTime? date)
        {
            var sresult = string.Empty;

            if (date != null)
            {
                sresult = date.Value.ToString("yyyy-MM-dd");
            }

            return sresult;
        }

        /// <summary>
        /// code is a numeric format string such as "F1". A null value gives an empty string, not
        /// "0".
        /// </summary>
        public string FormatFloat(float? value, string code)
        {
            var sresult = string.Empty;

            if (value != null)
            {
                // The null check above means the fallback to 0 is never reached. Formatting uses
                // the current culture, so the decimal separator follows the machine settings. For
                // example, 12.345 with "F1" gives "12.3", and with "F0" it gives "12".
                sresult = ( value ?? 0.0f ).ToString(code);
            }

            return sresult;
        }

        public string FormatInt(int? value)
        {
            var sresult = string.Empty;

            if (value != null)
            {
                // Null gives an empty string. Otherwise the value is written with no format
                // string, so 45 gives "45".
                sresult = ( value ?? 0 ).ToString();
            }

            return sresult;
        }

        /// <summary>
        /// Returns a single space for a blank value, so the report cell is never empty. With
        /// includeCode, the result is "code-description", or just the code when no description
        /// exists. For example, "W" with description "Wet" gives "W-Wet", and with no description
        /// it gives "W".
        /// </summary>
        public string FormatLookups(string value, string lookupName, bool includeCode)
        {
            // A null, empty or whitespace value keeps this single space and skips the lookup.
            var formattedValue = " ";

            if (!string.IsNullOrWhiteSpace(value))
            {
                var code = value.Trim();

                // The description is looked up with the trimmed code, and a null description
                // becomes an empty string before trimming.
                var description = ( LookupCache.Description(lookupName, code) ?? "" ).Trim();

                // When includeCode is false, only the description remains. A code with no
                // description then gives an empty string, not a space. For example, "W" with no
                // description and includeCode false gives "".
                formattedValue = includeCode ? code + ( string.IsNullOrWhiteSpace(description) ? "" : "-" ) : "";
                formattedValue += description;
            }

            return formattedValue;
        }

        /// <summary>
        /// Joins up to six species as "code percent" pairs, separated by spaces. A missing percent
        /// prints as 0. For example, Fd 60 and Cw with no percent give "Fd 60 Cw 0". With no
        /// species the result is an empty string.
        /// </summary>
        public string FormatOcularSpeciesComp(OcularLayerVm rec)
        {
            // Each species appends a leading space before its pair, and the final Trim removes the
            // first one. Species slots are read in a fixed order 1 to 6, and an empty slot is
            // skipped without leaving a gap, so Species1 "Pl" and Species3 "Sx" 40 give "Pl 0 Sx
            // 40".
            var sresult = "";

            // Species 1
            if (!string.IsNullOrEmpty(rec.Species1))
            {
                sresult = sresult + " " + rec.Species1.Trim() + " " + ( rec.SpeciesPercent1 ?? 0 );
            }

            // Species 2
            if (!string.IsNullOrEmpty(rec.Species2))
            {
                sresult = sresult + " " + rec.Species2.Trim() + " " + ( rec.SpeciesPercent2 ?? 0 );
            }

            // Species 3
            if (!string.IsNullOrEmpty(rec.Species3))
            {
                sresult = sresult + " " + rec.Species3.Trim() + " " + ( rec.SpeciesPercent3 ?? 0 );
            }

            // Species 4
            if (!string.IsNullOrEmpty(rec.Species4))
            {
                sresult = sresult + " " + rec.Species4.Trim() + " " + ( rec.SpeciesPercent4 ?? 0 );
            }

            // Species 5
            if (!string.IsNullOrEmpty(rec.Species5))
            {
                sresult = sresult + " " + rec.Species5.Trim() + " " + ( rec.SpeciesPercent5 ?? 0 );
            }

            // Species 6
            if (!string.IsNullOrEmpty(rec.Species6))
            {
                sresult = sresult + " " + rec.Species6.Trim() + " " + ( rec.SpeciesPercent6 ?? 0 );
            }

            return sresult.Trim();
        }

        /// <summary>
        /// Returns NotPrinted without building anything when the visit is not a ground call or a
        /// dispute. It throws if siteVisitId is not among Site.SiteVisits. Any error while building
        /// the XML is logged and reported as PrintError.
        /// </summary>
        public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm sample,
                                                   ReportManager.ReportParameters parms,
                                                   IList<ReportManager.ReportDataset> datasetList)
        {
            // Starts as NotPrinted so the early return for other site purposes reports that
            // nothing was produced.
            var status = ReportManager.PrintStatus.NotPrinted;
            XDocument doc;

            // The repository must be switched before Site is read, because SiteWithSiteVisits
            // comes from the active database.
            DomainProcessor.SetActiveRepository(sample.DatabasePath);
            Site = DomainProcessor.SiteWithSiteVisits;

            // Global.SiteVisitId is set before any Global view model is read, since those are
            // scoped to the current visit.
            Global.SiteVisitId = siteVisitId;
            _siteVisitId = siteVisitId;

            // The visit is looked up in the freshly loaded site, so the id must belong to the site
            // of the database just made active.
            var currentSiteVisit =
                Site.SiteVisits.First(x => x.Id == siteVisitId);

            // Only these two site purposes go on to produce a report. For any other purpose the
            // method returns before any parameter is changed or any view model is read.
            if (currentSiteVisit.SitePurpose != SitePurpose.XGV &&
                currentSiteVisit.SitePurpose != SitePurpose.XGO)
            {
                return status;
            }

            // The enum name is used both as the lookup code and as the code shown in brackets,
            // giving a name of the form "description (code)".
            var sampleType = currentSiteVisit.SitePurpose.ToString();
            parms.SampleType = sampleType;
            parms.SampleTypeName = LookupCache.Description("SitePurposeType", sampleType) + " (" + sampleType + ")";

            // FirstOrDefault returns null when the map has no entry for this visit, and the next
            // line would then fail.
            var sitEvent = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);
            parms.MeasurementNo = sitEvent.MeasurementNo;

            // The visit purpose is converted to its code for the lookup, and the name is built as
            // "description (code)", like the sample type.
            var siteEventPurpose = currentSiteVisit.Purpose.ToCode();
            parms.SampleEventName =
                LookupCache.Description("SiteVisitPurpose", siteEventPurpose) + " (" + siteEventPurpose + ")";

            var program = sample.Program;
            // Unlike the sample type and event names, the program name is the description alone,
            // with no code in brackets.
            parms.ProgramName = LookupCache.Description("BusinessProgram", program);
            parms.ProjectName = Site.ProjectName;

            parms.ReportName = "Ground Call QA Report";
            parms.SoftwareVersion = ReportManager.BaseStationVersion;

            parms.SiteVisitComments = currentSiteVisit.Comments;
            // The site identifier is used both as the plot sample number here and as the call
            // number in the header row.
            parms.PlotSampleNo = Site.SiteIdentifier.ToString();
            parms.DataSource = NOT_IMPLEMENTED;

            parms.CreateUser = NOT_IMPLEMENTED;

            // Called after the other parameter fields are set and before the measurement date and
            // visit id are filled.
            ReportManager.SetCrewNames(parms);

            // When there is no start date, DateTime.MinValue is printed as "0001-01-01", which
            // stands for "no date".
            parms.MeasurementDate = Global.VriHeaderVm(SiteVisitSequence.Current).StartDate?.ToString("yyyy-MM-dd") ??
                                    DateTime.MinValue.ToString("yyyy-MM-dd");

            // Global.SiteVisitId was set from siteVisitId above, so normally this is the same id;
            // Guid.Empty is only the fallback for a null value.
            parms.SiteVisitId = Global.SiteVisitId ?? Guid.Empty;

            try
            {
                // Set once the method has got this far. If an exception follows, PrintError is
                // returned and no dataset is produced.
                parms.HasData = "Y";

                // Resolved on every run, and only used below to turn the first plot's BAF into a
                // band.
                var nvCoverageLookup = Injector.Resolve<BasalAreaFactorValueGroundCallLookup>();
                var plotClusterComments = "";
                var baf = "";
                var band = "";

                if (PlotClusters.Count > 0)
                {
                    var plot = PlotClusters.First();

                    // The plot cluster comments come from the first plot in PlotNumber order only.
                    // A null comment becomes an empty string.
                    plotClusterComments = ( plot.Comments ?? "" ).Trim();
                    // The BAF and band come from the first plot only. The band lookup is called
                    // only when a BAF exists, and its null result is shown as "N/A".
                    baf = FormatFloat(plot.BasalAreaFactor, "F4");

                    if (plot.BasalAreaFactor != null)
                    {
                        band = nvCoverageLookup.BandFromBaf(plot.BasalAreaFactor) ?? "N/A";
                    }
                }

                // When the header navigation view model or one of its parts is missing, empty view
                // models are used, so every field read from them formats as blank instead of
                // throwing.
                var header = HeaderNavVm?.VriHeaderVm ?? new VriHeaderVm();
                var siteNav = HeaderNavVm?.SiteNavigationVm ?? new SiteNavigationVm();

                var nonForest = "";
                // The non-forest text is empty when there are no non-vegetated covers.
                if (CalibrationCall.NonVegetatedCovers.Any())
                {
                    var sb = new StringBuilder();
                    // Each non-vegetated cover is written as "category-percent" followed by two
                    // spaces. For example: "R-10  W-5  ".
                    CalibrationCall.NonVegetatedCovers.ForEach(nv =>
                                                               {
                                                                   sb.AppendFormat("{0}-{1}  ", nv.Category,
                                                                                   nv.CoverPercent);
                                                               });
                    nonForest = sb.ToString();
                }

                // For a variable-radius call with a BAF of 5 and a band lookup result, BafHeader
                // is "BAF: 5.0000" and BandsHeader is "Bands: " followed by the band. With a BAF
                // but no band, it shows "Bands: N/A", and with no BAF it shows "Bands: ".
                // Fixed-radius calls show "Fixed Plot Size:" and an empty bands header, even
                // though the BAF is still computed.
                var headerRec = new HeaderRec
                                {
                                    CallNumber = Site.SiteIdentifier.ToString(),
                                    BafHeader = IsVariableRadius ? "BAF: " + baf : "Fixed Plot Size:",
                                    BandsHeader = IsVariableRadius ? "Bands: " + band : "",
                                    IsGroundCall = "T",
                                    SiteVisitId = _siteVisitId.ToString(),
                                    ReportLink = "1",
                                    NumberOfPlots = FormatInt(CalibrationCall.NumberOfTreePlots),
                                    StartDate = FormatDateTime(header.StartDate ?? DateTime.MinValue),
                                    TiePointLocationUtmEasting = FormatFloat(siteNav.TiePointLocationUtmEasting, "F0"),
                                    TiePointLocationUtmNorthing =
                                        FormatFloat(siteNav.TiePointLocationUtmNorthing, "F0"),
                                    TiePointLocationUtmZone = FormatInt(siteNav.TiePointLocationUtmZone),
                                    TiePointToIpcAzimuth = FormatInt(siteNav.TiePointToIpcAzimuth),
                                    TiePointToIpcDistance = FormatFloat(siteNav.TiePointToIpcDistance, "F1"),
                                    PlotClusterComments = plotClusterComments,
                                    SurfaceExpression = CalibrationCall.SurfaceExpression ?? "",
                                    HerbCoverType = CalibrationCall.HerbCoverType ?? "",
                                    BryoidCoverPercent = CalibrationCall.BryoidCoverPercent?.ToString() ?? " ",
                                    SitePositionMeso = CalibrationCall.SitePositionMeso ?? "",
                                    HerbCc = FormatInt(CalibrationCall.HerbCoverPercent),
                                    NonForest = nonForest,
                                    SoilMoistureRegime = CalibrationCall.SoilMoistureRegime,
                                    ShrubType = "N/A",
                                    SoilNutrientRegime = CalibrationCall.SoilNutrientRegime,
                                    ShrubHeight = FormatFloat(CalibrationCall.ShrubHeight, "F1"),
                                    ModifyingProcess = CalibrationCall.ModifyingProcess,
                                    ShrubCrownClosurePercent = FormatInt(CalibrationCall.ShrubCrownClosurePercent)
                                };

                // Every section gets ReportLink "1" and the same visit id, which is how the
                // template joins the header, compiled layers, ocular layers and plots into one
                // report.
                var rpt = new Rpt18SchemaGroundCall
                          {
                              Parms = parms,
                              ReportData = new ReportData
                                           {
                                               SiteVisitId = siteVisitId.ToString(),
                                               ReportLink = "1"
                                           },
                              Header = headerRec,
                              CompiledCallData = new List<CompiledCallRec>(),
                              VriOcularData = new List<VriOcularDescriptionRec>(),
                              TreeHeaderData = new List<TreeHeaderRec>(),
                              TreeData = new List<TreeDataRec>()
                          };

                // Layer codes ending in "o" are skipped here; the ocular layers are reported
                // separately below. Only the first character of each remaining code goes into the
                // report. For example, "1" and "1a" would both become layer "1".
                CalculatedLayers.Where(cl => !cl.Code.EndsWith("o"))
                                .ForEach(rec =>
                                         {
                                             // An empty layer code would make Substring throw.
                                             // That exception is caught below and the method
                                             // returns PrintError.
                                             var compiled = new CompiledCallRec
                                                            {
                                                                ReportLink = NO_CODE ? "0" : "1",
                                                                Layer = rec.Code.Substring(0, 1),
                                                                SpeciesComp = rec.SpeciesComposition == null
                                                                                  ? " "
                                                                                  : rec.SpeciesComposition.Trim(),
                                                                Age1 = rec.AverageTotalAge1 != null
                                                                           ? ( rec.AverageTotalAge1 ?? 0 ).ToString()
                                                                           : " ",
                                                                Height1 = FormatFloat(rec.AverageHeight1, "F1"),
                                                                Age2 = rec.AverageTotalAge2 != null
                                                                           ? ( rec.AverageTotalAge2 ?? 0 ).ToString()
                                                                           : " ",
                                                                Height2 = FormatFloat(rec.AverageHeight2, "F1"),
                                                                BasalArea = rec.BasalArea != null
                                                                                ? ( rec.BasalArea ?? 0 ).ToString()
                                                                                : "",
                                                                Density = rec.Density != null
                                                                              ? ( rec.Density ?? 0 ).ToString()
                                                                              : ""
                                                            };

                                             rpt.CompiledCallData.Add(compiled);
                                         });

                // Ocular layers keep their full code and their source order. Each is added once,
                // with its species composition flattened to one string.
                if (OcularLayers.Any())
                {
                    foreach (var l in OcularLayers)
                    {
                        var vriOc = new VriOcularDescriptionRec
                                    {
                                        ReportLink = NO_CODE ? "0" : "1",
                                        Layer = l.Code,
                                        SpeciesComp = FormatOcularSpeciesComp(l)
                                    };

                        rpt.VriOcularData.Add(vriOc);
                    }
                }

                // A missing dead stem count is written as a single space, like the bryoid cover
                // percent in the header.
                rpt.Header.DeadStemsPerHectare = CalibrationCall.DeadStemsPerHectare != null
                                                     ? ( CalibrationCall.DeadStemsPerHectare ?? 0 ).ToString()
                                                     : " ";
                // NO_CODE is false, so the background colour flag is always "N".
                rpt.Header.ShowBackgroundColour = NO_CODE ? "Y" : "N";

                // Counted once before the loop. It is used only to decide whether a next plot
                // exists for the lookahead.
                var counter = PlotClusters.Count;

                // Tree headers are built only when there is at least one plot and at least one
                // tree detail. If no trees were recorded at all, the plot sections stay empty.
                if (PlotClusters.Any() && TreeDetails.Any())
                {
                    var j = 0;
                    var till = 0;

                    // The plots were sorted by PlotNumber in PlotClusters, so the "next plot" is
                    // the next one in that order. The last plot wraps around to the first. For
                    // example, plots 1, 2 and 4 get next-plot values 2, 4 and 1. A single plot
                    // points to itself, and a missing PlotNumber becomes 0.
                    foreach (var plot in PlotClusters)
                    {
                        // j counts the plots already visited in the foreach, which lets the loop
                        // look ahead to PlotClusters[j + 1].
                        if (j + 1 < counter)
                        {
                            till = PlotClusters[j + 1].PlotNumber ?? 0;
                        }
                        else
                        {
                            till = PlotClusters[0].PlotNumber ?? 0;
                        }

                        // The plot number string written here is copied into every tree row of
                        // this plot, so header and tree rows carry the same text, including "n/a"
                        // for a plot with no number.
                        var treeHeader = new TreeHeaderRec
                                         {
                                             PlotNumber = plot.PlotNumber?.ToString() ?? "n/a",
                                             BearingNextPlot = FormatInt(plot.TieLineBearing),
                                             DistanceNextPlot = FormatFloat(plot.TieLineDistance, "F1"),
                                             Easting = plot.UtmEasting.ToString(),
                                             Zone = plot.UtmZone.ToString(),
                                             Northing = plot.UtmNorthing.ToString(),
                                             PlotId = plot.PlotId.ToString(),
                                             ReportLink = NO_CODE ? "0" : "1",
                                             SiteVisitId = _siteVisitId.ToString(),
                                             NextPlotNumber = till.ToString(),
                                             PlotType =
                                                 $"{( plot.GroundCallMeasure == null ? "?" : plot.GroundCallMeasure == "M" ? "Measure" : "Count" )}{( plot.MeasurementStatus == "NIL" ? " - Nil Tally" : string.Empty )}",
                                             MeasurementStatus = plot.MeasurementStatus
                                         };

                        rpt.TreeHeaderData.Add(treeHeader);

                        // Trees are matched to the plot by comparing PlotId as a string against
                        // the header value. They are sorted by tree number so the listing reads in
                        // field order.
                        var plotTreeDetails = TreeDetails.Where(x => x.PlotId.ToString() == treeHeader.PlotId)
                                                         .OrderBy(y => y.Number)
                                                         .ToList();

                        foreach (var td in plotTreeDetails)
                        {
                            // Crew is "VRI" for measured trees, which tells them apart from the
                            // "QA" placeholder rows. Hgt is filled from HeightToLiveCrown, and
                            // YrsToBh is always the literal "N/A".
                            var tree = new TreeDataRec
                                       {
                                           SiteVisitId = _siteVisitId.ToString(),
                                           PlotId = treeHeader.PlotId,
                                           PlotNumber = treeHeader.PlotNumber,
                                           Crew = "VRI",
                                           TreeNumber = td.Number.ToString(),
                                           NearTreeNumber = td.NearTreeNumber.ToString(),
                                           Ld = td.TreeExtantStance ?? "",
                                           Sp = td.Species,
                                           Dbh = FormatFloat(td.Diameter, "F1"),
                                           DiameterSource = td.DiameterSource ?? "",
                                           Hgt = FormatFloat(td.HeightToLiveCrown, "F1"),
                                           HeightSource = td.HeightSource ?? "",
                                           Cc = td.CrownClass ?? "",
                                           OfficeAge = FormatInt(td.AgeCorrection),
                                           MsrCode = td.AgeMeasure ?? "",
                                           MissedYrToPith = td.AgeCoreMissedYears?.ToString() ?? "",
                                           YrsToBh = "N/A",
                                           ProLen = FormatFloat(td.ProratedLength, "F1"),
                                           ProCount = FormatInt(td.ProratedRingCount),
                                           TotAge = FormatInt(td.TotalAge),
                                           Azim = FormatInt(td.Azimuth),
                                           HorizDist = FormatFloat(td.Distance, "F1"),
                                           DistanceTarget = td.DistanceTarget ?? "",
                                           InOut = td.IsInPlot ? "I" : "O",
                                           Layer = td.Layer
                                       };

                            rpt.TreeData.Add(tree);
                        }

                        // A plot with no trees still gets one tree row holding only its keys and
                        // Crew "QA". This keeps the plot present in the tree section of the
                        // report.
                        if (!plotTreeDetails.Any())
                        {
                            var tree = new TreeDataRec
                                       {
                                           Crew = "QA",
                                           PlotNumber = treeHeader.PlotNumber,
                                           SiteVisitId = _siteVisitId.ToString(),
                                           PlotId = treeHeader.PlotId
                                       };

                            rpt.TreeData.Add(tree);
                        }

                        // The counter is advanced at the end of each pass. Any early continue
                        // added above this line would leave j behind and make the next-plot
                        // lookahead point at the wrong plot.
                        j += 1;
                    }
                }

                // XmlSerializer writes each List<T> property as a wrapper element with one child
                // per item. It writes Parms as the public members of
                // ReportManager.ReportParameters, so adding public members there changes this XML
                // too.
                var serializer = new XmlSerializer(typeof(Rpt18SchemaGroundCall));

                var stream = new MemoryStream();
                // The MemoryStream grows to hold the whole document, so the full report XML sits
                // in memory until it is loaded below.
                serializer.Serialize(stream, rpt);
                // The stream must be rewound after Serialize, or XmlReader starts at the end and
                // loads an empty document.
                stream.Seek(0, SeekOrigin.Begin);

                // The reader and the stream are closed only after XDocument.Load has read
                // everything, since the loaded document keeps no link to them.
                var xmlReader = XmlReader.Create(stream);
                var docResult = XDocument.Load(xmlReader);
                xmlReader.Close();
                stream.Close();
                // doc is assigned only on this path. The catch returns, so doc is always set when
                // the code after the try block runs.
                doc = docResult;
            }
            catch (Exception e)
            {
                // Any failure while building the records or the XML ends up here, including a
                // missing calibration call or a bad layer code, and the caller gets PrintError
                // with the exception logged.
                Log.Error("Report18: Ground Call QA Error Constructing Xml Data", e);
                return ReportManager.PrintStatus.PrintError;
            }

            // EnforceConstraints is off so that rows joined by ReportLink, PlotId or SiteVisitId
            // load even when a parent row or a key column is missing. One such case is the
            // placeholder tree row, which has no tree fields.
            var ds = new Schema.Rpt18SchemaGroundCall {EnforceConstraints = false};

            // ReadSchema applies any inline schema found in the XML before reading the rows. The
            // element names written by XmlSerializer must match the table and column names of the
            // typed dataset, so renaming a property here silently drops that column from the
            // report.
            ds.ReadXml(doc.CreateReader(), XmlReadMode.ReadSchema);

            // Path.Combine with one argument returns that string unchanged. The path is formed
            // only by the concatenation, so the asset path must already end with a separator.
            var reportPath = Path.Combine(
                ReportManager._ReportAssetPath + "rpt18GroundCallQa.rpt");

            // When printing is chosen but the template file is absent, status stays NotPrinted.
            status = ReportManager.PrintStatus.NotPrinted;

            // Every option other than Print caches the dataset in datasetList for the caller to
            // export as a PDF later. Nothing is rendered here in that case.
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                // Cached means the dataset, parameters and template path were handed to the caller
                // through datasetList. The file is produced later, not here.
                status = ReportManager.PrintStatus.Cached;

                // The entry carries everything the later PDF export needs: parameters, sample,
                // site, the filled dataset, the site event, file type, template path, the
                // "GROUNDCALLQA" label, the visit id and the sample type.
                datasetList.Add(ReportManager.ReportDataset.Make(parms,
                                                                 sample,
                                                                 Site,
                                                                 ds,
                                                                 sitEvent,
                                                                 ReportManager.FileType.pdf,
                                                                 reportPath,
                                                                 "GROUNDCALLQA",
                                                                 siteVisitId,
                                                                 sampleType));
            }
            else
            {
                // The declaration form of using disposes the Crystal document when the else block
                // ends, after printing, whether or not the template file exists.
                using var rd = new ReportDocument();

                if (File.Exists(reportPath))
                {
                    // The template is loaded before the dataset is attached, and the dataset must
                    // be attached before printing. Missing this order prints the report without
                    // data.
                    rd.Load(reportPath);
                    rd.SetDataSource(ds);
                    // PrintCrystalReport's boolean result is mapped to PrintSuccess or PrintError.
                    status = ReportManager.PrintCrystalReport(rd, parms.ReportName)
                                 ? ReportManager.PrintStatus.Printed
                                 : ReportManager.PrintStatus.PrintError;
                }
            }

            // Possible results are NotPrinted for other site purposes or a missing template,
            // Cached for the export path, and Printed or PrintError for printing.
            return status;
        }

        #endregion PublicMethod
    }
}
