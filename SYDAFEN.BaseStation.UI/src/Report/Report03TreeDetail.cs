/*
 * Builds the tree details report for one site visit. It gathers tree rows for the current visit,
 * the previous visit or both, and pairs them by tree number, adding blank placeholders so each
 * tree shows on both sides. It then sorts and labels the rows and serializes them with a header
 * record into XML, which is loaded into a typed DataSet. Finally it either queues that dataset for
 * later output or prints it through Crystal Reports. RunReport fills the instance fields that the
 * private helpers read, so PlotSortOrder and SetReportPlotLabel only work after RunReport has
 * loaded _plots and _treeDetails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.BaseStation.UI.Report.Schema;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.Report;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.BaseStation.UI.Report
{
    /// <summary>
    /// Per-run report builder; the flags, lists and lazily resolved services below are instance
    /// state shared between RunReport and its helpers.
    /// </summary>
    public class Report03TreeDetail
    {
        /// <summary>
        /// Written into parms.DataSource and parms.CreateUser, which this report does not fill from
        /// real data.
        /// </summary>
        private const string _NOT_IMPLEMENTED  = "Not Impl.";
        /// <summary>
        /// Backing fields for the lazy properties below; each is resolved from the injector on
        /// first access and reused afterwards.
        /// </summary>
        private       IDomainProcessor       _domainProcessor;
        private       IGlobal                _global;
        private       ILookupCache           _lookupCache;
        /// <summary>
        /// Set by the selection switch in RunReport and possibly changed by the fallback step;
        /// _useBothData is true only when current and previous are both in use.
        /// </summary>
        private       bool                   _useCurrentData;
        private       bool                   _usePreviousData;
        private       bool                   _useBothData;


        /// <summary>
        /// Plot clusters of the current, previous and oldest visits together; PlotSortOrder finds a
        /// tree's plot here by Id with First, so a tree whose plot is absent throws
        /// InvalidOperationException during sorting.
        /// </summary>
        private List<PlotClusterVm> _plots = new List<PlotClusterVm>(10);


        /// <summary>
        /// _treeDetails is the final sorted list handed to the report, _tempData the working list
        /// both sides are merged into, and _currData and _prevData the filtered rows of each visit.
        /// </summary>
        private List<TreeDetailVm> _treeDetails;
        private List<TreeDetailVm> _currData;
        private List<TreeDetailVm> _prevData;
        private List<TreeDetailVm> _tempData;


        // Dependencies ///////////////////////////////////////////////////////////////////////////
        
        private IDomainProcessor DomainProcessor =>   _domainProcessor ?? ( _domainProcessor = Injector.Resolve<IDomainProcessor>() );
        /// <summary>
        /// Resolved on first use, like DomainProcessor above.
        /// </summary>
        private IGlobal          Global           =>   _global ?? ( _global = Injector.Resolve<IGlobal>() );
        private ILookupCache     LookupCache      =>   _lookupCache ?? ( _lookupCache = Injector.Resolve<ILookupCache>() );

        /// <summary>
        /// Returns the plot-radius-to-face text of the lookup row whose BafValue matches the given
        /// factor, or an empty string when the factor is null or no row matches.
        /// </summary>
        private string GetPlotRadiusToFace( float? basalFactor )
        {
            string retval = string.Empty;

            if ( basalFactor.HasValue )
            {
                // A float widened to double is not exact; for example 0.1f becomes about
                // 0.1000000015, so an exact == against a stored 0.1 would miss, while this
                // ±0.00001 window still matches it.
                double dl = .00001;
                var basConf = LookupCache.BasalAreaFactorValues.FirstOrDefault( x =>
                                                                                       x.BafValue >= ( double )basalFactor - dl &&
                                                                                       x.BafValue <= ( double )basalFactor + dl );

                if ( basConf != null ) { retval = basConf.PlotRadiusFactorToFace; }
            }

            return retval;
        }

        /// <summary>
        /// Same tolerant factor match as GetPlotRadiusToFace, returning the row's
        /// PlotRadiusFactorToCenter, or an empty string on null or no match.
        /// </summary>
        private string GetPlotRadiusToCentre( float? basalFactor )
        {
            string retval = string.Empty;

            if ( basalFactor.HasValue )
            {
                double dl = .00001;
                var basConf = LookupCache.BasalAreaFactorValues.FirstOrDefault( x =>
                                                                                       x.BafValue >= ( double )basalFactor - dl &&
                                                                                       x.BafValue <= ( double )basalFactor + dl );

                if ( basConf != null ) { retval = basConf.PlotRadiusFactorToCenter; }
            }

            return retval;
        }

        /// <summary>
        /// Same tolerant factor match again, returning the relaskop Band text of the row, or an
        /// empty string on null or no match.
        /// </summary>
        private string GetRelaskopBand( float? basalFactor )
        {
            string retval = string.Empty;

            if ( basalFactor.HasValue )
            {
                double dl = .00001;
                var basConf = LookupCache.BasalAreaFactorValues.FirstOrDefault( x =>
                                                                                       x.BafValue >= ( double )basalFactor - dl &&
                                                                                       x.BafValue <= ( double )basalFactor + dl );

                if ( basConf != null ) { retval = basConf.Band; }
            }

            return retval;
        }

        /// <summary>
        /// Builds the data for one visit and returns Printed, PrintError, Cached or NotPrinted.
        /// When parms.PrintOptions is not Print, it appends a dataset to datasetList instead of
        /// printing. isIncludeBlankRecords keeps rows whose IsShowOnReport is not "Y".
        /// </summary>
        public ReportManager.PrintStatus RunReport( Guid                     siteVisitId
                                                  , ReportSelectVm           sample
                                                  , ReportManager.ReportParameters parms
                                                  , IList<ReportManager.ReportDataset> datasetList
                                                  , bool                     isIncludeBlankRecords
        )
        {
            var ret = ReportManager.PrintStatus.NotPrinted;

            // The wait cursor is reset both on the XML error return and just before the normal
            // return.
            var waitCursor = Injector.Resolve<IWaitCursor>();
            waitCursor.Wait();

            
            XDocument xDoc;
            // Placeholder document, replaced by the serialized report data once serialization
            // succeeds.
            var       doc = new XDocument( new XElement( "Rpt03SchemaTreeDetails" ) );

            // The repository and visit id are set first, ahead of every Global and DomainProcessor
            // read below.
            DomainProcessor.SetActiveRepository( sample.DatabasePath );
            Global.SiteVisitId = siteVisitId;
            

            // Collects the plots of all three visit sequences so PlotSortOrder can find the plot
            // of any tree row, whichever visit it came from.
            Global.GetTreePlotClusters().ForEach( pc => _plots.AddRange( pc.Value ) );
            Global.GetTreePlotClusters( SiteVisitSequence.Previous ).ForEach( pc => _plots.AddRange( pc.Value ) );
            Global.GetTreePlotClusters( SiteVisitSequence.Oldest ).ForEach( pc => _plots.AddRange( pc.Value ) );

            
            // parmsPrintBoth keeps the caller's original choice so it can be restored at the end,
            // because printBoth and parms.CurrPrevBothSelect may be rewritten to "C" or "P" below.
            var parmsPrintBoth = parms.CurrPrevBothSelect.ToUpper();
            var printBoth = parms.CurrPrevBothSelect.ToUpper();

            PlotClusterVm       ipc      = null;
            // Single throws if the list holds more than one cluster; an empty or null list leaves
            // ipc null here.
            if ( Global.IpcPlotClusters != null && Global.IpcPlotClusters.Any() ) { ipc      = Global.IpcPlotClusters.Single(); }
            PlotClusterVm       ipcOld   = null;
            if ( Global.IpcPlotClustersPrevious != null && Global.IpcPlotClustersPrevious.Any() ) { ipcOld   = Global.IpcPlotClustersPrevious.Single(); }

            // Empty clusters stand in when none exists, so the header code below can read their
            // properties; a null BasalAreaFactor then yields empty strings from the lookups.
            if ( ipc == null ) { ipc       = new PlotClusterVm(); }
            if ( ipcOld == null ) { ipcOld    = new PlotClusterVm(); }

            var site          = DomainProcessor.SiteWithSiteVisits;
            var currSiteVisit = site.SiteVisits.FirstOrDefault( x => x.Id == siteVisitId );

            var siteVisitIdCurrent = Global.GetSiteVisitId();
            // FirstOrDefault followed by .Purpose throws NullReferenceException if the current
            // visit id is not among the site's visits.
            var purposeCurrent     = site.SiteVisits.FirstOrDefault( x => x.Id == siteVisitIdCurrent ).Purpose;


            // Allow for case where previous visit does not exist, but user says use it...
            var siteVisitIdPrevious = Global.GetSiteVisitId(SiteVisitSequence.Previous);
            // Without a previous visit, any "B" or "P" request is downgraded to "C" in both the
            // local copy and parms.
            if ( printBoth                 != "C" &&
                 siteVisitIdPrevious == null )
                parms.CurrPrevBothSelect = printBoth = "C";
            else if ( printBoth != "C" ) { _ = site.SiteVisits.FirstOrDefault( x => x.Id == siteVisitIdPrevious ).Purpose; }


            

            // Every tree row and the header get the same join id, which links them in the report
            // dataset.
            parms.ReportJoinId = "1";

            // "B" uses the previous visit only when the current purpose is quality assurance or
            // remeasurement; "C" uses current only; "P" uses previous only under that same purpose
            // rule. Any other value sets no flag here.
            switch ( printBoth )
            {
                case "B":
                    _useCurrentData = true;
                    _usePreviousData = true;
                    if (purposeCurrent != SiteVisitPurpose.QualityAssurance && purposeCurrent != SiteVisitPurpose.Remeasurement)
                    {
                        _usePreviousData = false;
                    }
                    _useBothData = _useCurrentData && _usePreviousData;
                    break;

                case "C":
                    _useCurrentData = true;
                    break;

                case "P":
                    _usePreviousData = (purposeCurrent == SiteVisitPurpose.QualityAssurance || purposeCurrent == SiteVisitPurpose.Remeasurement);
                    break;
            }
            

            // Visit dates are copied only when present, so parms keeps whatever value it already
            // held otherwise.
            if ( currSiteVisit.StartDate != null ) parms.VisitStartDate = currSiteVisit.StartDate.Value;
            if ( currSiteVisit.EndDate   != null ) parms.VisitEndDate = currSiteVisit.EndDate.Value;


            // Fresh lists for this run; if no side is selected, _treeDetails stays empty and
            // HasData becomes "N".
            _tempData = new List<TreeDetailVm>();
            _treeDetails = new List<TreeDetailVm>();

            if ( _useCurrentData )
            {
                // Current rows are those of this visit on TM or auxiliary plots, keeping hidden
                // rows only when blank records were requested.
                _currData = Global.TreeDetails.Where( r => IncludeTree( r, siteVisitIdCurrent ) &&
                                                           ( isIncludeBlankRecords || r.IsShowOnReport == "Y" )
                                                    )
                                  .ToList();

                foreach ( var n in _currData )
                {
                    // These are the same objects held in Global.TreeDetails, so the Sort, join id
                    // and sector writes change the shared rows. QA rows are tagged "Q" and get
                    // sector 0.
                    n.Sort            = purposeCurrent == SiteVisitPurpose.QualityAssurance ? "Q" : "C";
                    n.ReportJoinId    = parms.ReportJoinId;
                    if ( n.Sort == "Q" ) n.TaggingSectorNumber = 0;
                    _tempData.Add( n );
                }
            }

            // Previous-visit rows go through the same filter and are all tagged "P".
            if ( _usePreviousData )
            {
                _prevData = Global.TreeDetails.Where( r => IncludeTree( r, siteVisitIdPrevious ) &&
                                                           ( isIncludeBlankRecords || r.IsShowOnReport == "Y" )
                                                    )
                                  .ToList();

                foreach ( var n in _prevData )
                {
                    n.Sort            = "P";
                    n.ReportJoinId    = parms.ReportJoinId;

                    _tempData.Add( n );
                }
            }


            // When both sides were requested but only one has rows, the method falls back to that
            // side alone and records the choice in parms. With both sides empty, it stays in both
            // mode.
            if ( _useBothData )
            {
                if ( _currData.Any() && !_prevData.Any() )
                {
                    _useBothData             = false;
                    _useCurrentData          = true;

                    parms.CurrPrevBothSelect = printBoth = "C";
                }
                else if ( !_currData.Any() && _prevData.Any() )
                {
                    _useBothData             = false;
                    _usePreviousData         = true;

                    parms.CurrPrevBothSelect = printBoth = "P";
                }
            }
            

            // Pairing passes: each tree number should appear once as "P" and once as "C" or "Q",
            // so the report can print the two measurements together.
            if ( _useBothData )
            {
                // For each current tree, a missing previous row gets a blank "P" placeholder. If a
                // previous row exists but is hidden while the current one is shown, that previous
                // row is forced visible. For example, tree 12 shown now and "N" before gets
                // IsShowOnReportOverride = true on its "P" row.
                foreach ( var currentTree in _tempData.Where( r => r.Sort == "C" || r.Sort == "Q" ).ToList() )
                {
                    var recordsMissing = !_tempData.Exists( r => r.Number == currentTree.Number &&
                                                                         r.Sort   == "P" );
                    var recordsIsHide = _tempData.Exists( r => r.Number             == currentTree.Number &&
                                                                      r.Sort         == "P" &&
                                                                      r.IsShowOnReport       != "Y" );

                    if ( recordsMissing || recordsIsHide )
                    {
                        if ( recordsMissing )
                        {
                            var v = CreateBlankTree( tvm: currentTree, parms: parms, sort: "P" );
                            _tempData.Add( v );
                        }
                        else if ( currentTree.IsShowOnReport == "Y" )
                        {
                            // Cannot be null here, because recordsIsHide just found a row matching
                            // the same predicate.
                            _tempData.FirstOrDefault( r => r.Number == currentTree.Number &&
                                                                r.Sort   == "P" &&
                                                                r.IsShowOnReport != "Y" 
                            ).IsShowOnReportOverride = true;
                        }
                    }
                }

                // Mirror pass for previous trees that have a species: a missing current
                // counterpart gets a blank "Q" or "C" placeholder, and a hidden one is forced
                // visible. ToList snapshots the sequence, so rows added inside the loop are not
                // visited by it.
                foreach ( var previousTree in _tempData.Where( r => r.Sort == "P" &&
                                                               !string.IsNullOrEmpty( r.Species ) ).ToList() )
                {
                    var recordsMissing = !_tempData.Exists( r => r.Number             == previousTree.Number && ( r.Sort == "C" || r.Sort == "Q" ) );
                    var recordsIsHide =  _tempData.Exists( r => r.Number             == previousTree.Number && ( r.Sort == "C" || r.Sort == "Q" ) && r.IsShowOnReport != "Y" );

                    if ( recordsMissing || recordsIsHide )
                    {
                        if ( recordsMissing )
                        {
                            var v = CreateBlankTree( tvm: previousTree, parms: parms, sort: purposeCurrent == SiteVisitPurpose.QualityAssurance ? "Q" : "C" );
                            _tempData.Add( v );
                        }
                        else if ( previousTree.IsShowOnReport == "Y" )
                        {
                            _tempData.FirstOrDefault( r => r.Number == previousTree.Number && ( r.Sort == "C" || r.Sort == "Q" ) 
                                                                        && r.IsShowOnReport != "Y" 
                            ).IsShowOnReportOverride = true;
                        }
                    }
                }

                // Current rows take the previous row's tagging sector. With prev 3 and cur 1, cur
                // becomes 3. With both null, 0 != -1 holds and cur becomes 0. With both 3, nothing
                // changes. When several "P" rows share a number, the first one is used.
                if ( _tempData.Any() )
                    foreach ( var cur in _tempData.Where( r => r.Sort == "C" || r.Sort == "Q" ).ToList() )
                    {
                        if ( _tempData.Exists( r => r.Number            == cur.Number &&
                                                          r.Sort              == "P"        &&
                                                          ( r.TaggingSectorNumber ?? 0 ) != ( cur.TaggingSectorNumber ?? -1 ) ) )
                        {
                            var previousTree =
                                _tempData.FirstOrDefault( r => r.Number             == cur.Number &&
                                                                     r.Sort               == "P" );

                            cur.TaggingSectorNumber = previousTree.TaggingSectorNumber ?? 0;
                        }
                    }
            }

            // Sorts by plot, then optionally tagging sector, then tree number, then Sort.
            // Ascending puts "P" before "Q", and descending puts "P" before "C", so in both
            // branches the previous row of a tree comes right before its current or QA row.
            if ( _tempData.Any() )
            {
                if ( purposeCurrent == SiteVisitPurpose.QualityAssurance )
                {
                    _treeDetails = parms.SortOption == "BYTAGGINGSEC"
                                       ? _tempData.OrderBy( p => PlotSortOrder( p ) ).ThenBy( r => r.TaggingSectorNumber ?? 0 ).ThenBy( s => s.Number ?? 0 ).ThenBy( t => t.Sort ).ToList()
                                       : _tempData.OrderBy( p => PlotSortOrder( p ) ).ThenBy( s => s.Number ?? 0 ).ThenBy( t => t.Sort ).ToList();
                }
                else
                {
                    _treeDetails = parms.SortOption == "BYTAGGINGSEC"
                                       ? _tempData.OrderBy( p => PlotSortOrder( p ) ).ThenBy( r => r.TaggingSectorNumber ?? 0 ).ThenBy( s => s.Number ?? 0 ).ThenByDescending( t => t.Sort ).ToList()
                                       : _tempData.OrderBy( p => PlotSortOrder( p ) ).ThenBy( s => s.Number ?? 0 ).ThenByDescending( t => t.Sort ).ToList();
                }
            }

            // Make it so that report will always show only the plot number
            SetReportPlotLabel();

            // Determine if there is data to report
            parms.HasData = _treeDetails.Any().ToYorN();

            // The site purpose is stored as text, once as the bare value and once with its lookup
            // description, formatted as "description (value)".
            var sampleType = currSiteVisit.SitePurpose.ToString();

            parms.SampleType     = sampleType;
            parms.SampleTypeName = LookupCache.Description( "SitePurposeType", sampleType ) + " (" + sampleType + ")";

            // The measurement number comes from the sample's visit map; a visit id absent from
            // that map throws NullReferenceException on the next line.
            var smv = sample.SiteVisitIdMap.FirstOrDefault( x => x.SiteVisitId == siteVisitId );
            parms.MeasurementNo = smv.MeasurementNo;
            var sampleEvent     = currSiteVisit.Purpose.ToCode();
            parms.SampleEventName = LookupCache.Description( "SiteVisitPurpose", sampleEvent ) + " (" + sampleEvent + ")";

            // The program code is passed as-is to the "BusinessProgram" lookup for its
            // description.
            var prog         = sample.Program;
            parms.ProgramName = LookupCache.Description( "BusinessProgram", prog );

            parms.ProjectName = site.ProjectName;
            parms.ProjectNo = site.ProjectNumber != null ? site.ProjectNumber.ToString() : "";
            parms.ReportName       = "Tree Details Report";
            parms.SoftwareVersion  = ReportManager.BaseStationVersion;
            parms.SiteVisitComments = currSiteVisit.Comments ?? "";

            // Site and visit numbers are stored as strings for the report parameters.
            parms.PlotSampleNo = site.SiteIdentifier.ToString();

            parms.SampleNumber = currSiteVisit.Number.ToString();

            parms.DataSource   = _NOT_IMPLEMENTED;
            parms.CreateUser   = _NOT_IMPLEMENTED;
            parms.SitePurpose  = currSiteVisit.SitePurpose.ToString();
            // Purpose checks are stored as "Y"/"N" strings for the report template.
            parms.IsPsp = currSiteVisit.SitePurpose.IsPsp().ToYorN();
            parms.IsCmi = currSiteVisit.SitePurpose.IsCmi().ToYorN();
            parms.IsVri = currSiteVisit.SitePurpose.IsVri().ToYorN();

            ReportManager.SetCrewNames(parms);

            // A missing start date prints as DateTime.MinValue, i.e. "01/01/0001".
            parms.MeasurementDate = ( Global.VriHeaderVm( SiteVisitSequence.Current ).StartDate ?? DateTime.MinValue ).ToString( "MM/dd/yyyy" );
            // Guid.Empty when Global has no visit id.
            parms.SiteVisitId     = Global.SiteVisitId ?? Guid.Empty;

            var snv = Global.SiteNavigationVm();


            string
                basConfCur     = "",
                basConfPrev    = "",
                plotCategoryCur  = "",
                plotCategoryPrev = "",
                plotShapeCur     = "",
                plotShapePrev    = "",
                varIndCur        = "",
                varIndPrev       = "",
                auxSpc           = "",
                auxSpcPrev       = "";


            // The basal area factor is shown to two decimals, for example 5 becomes "5.00", and is
            // empty when unset.
            basConfCur  = ipc == null    || ipc.BasalAreaFactor    == null ? "" : ( (float)ipc.BasalAreaFactor ).ToString( "0.00" );
            basConfPrev = ipcOld == null || ipcOld.BasalAreaFactor == null ? "" : ( (float)ipcOld.BasalAreaFactor ).ToString( "0.00" );

            // An unset (default) category is shown as an empty string; any other category as its
            // code.
            plotCategoryCur  = ipc       != null && ipc.Category == default(PlotCategory) ? "" : ipc.Category.ToCode();
            plotCategoryPrev = ipcOld    != null && ipcOld.Category == default(PlotCategory) ? "" : ipcOld.Category.ToCode();

            // A single space, not an empty string, stands for a missing shape, and likewise for
            // radius type and aux spacing below.
            plotShapeCur = ipc    == null ? " " : ipc.PlotShape    ?? " ";
            plotShapePrev = ipcOld == null ? " " : ipcOld.PlotShape ?? " ";

            // "VAR" only when IsVariableRadius is exactly true; false or null both give a space.
            varIndCur  = ipc    != null && ipc.IsVariableRadius    == true ? "VAR" : " ";
            varIndPrev = ipcOld != null && ipcOld.IsVariableRadius == true ? "VAR" : " ";

            auxSpc     = ipc?.AuxPlotSpacing.ToString() ?? " ";
            auxSpcPrev = ipcOld?.AuxPlotSpacing.ToString() ?? " ";



            // Single header record for the report: plot centre location, plot setup of current and
            // previous visit, and sample date.
            var rptDetails = new ReportDetails();

            rptDetails.UtmZone     = snv.IntegratedPlotCenterLocationUtmZone.ToString();
            rptDetails.Easting     = snv.IntegratedPlotCenterLocationUtmEasting.ToString();
            rptDetails.Northing    = snv.IntegratedPlotCenterLocationUtmNorthing.ToString();
            rptDetails.Elevation   = snv.IntegratedPlotCenterLocationElevation.ToString();
            rptDetails.ReportJoinId = parms.ReportJoinId;

            rptDetails.PlotCategory              = plotCategoryCur;
            rptDetails.PlotCategoryPrevious      = plotCategoryPrev;


            rptDetails.BasalAreaFactor        = basConfCur;
            rptDetails.BasalAreaFactorPrevious = basConfPrev;

            // These three lookups use the same tolerant factor match on each cluster's factor,
            // giving empty text when the factor is null.
            rptDetails.RelaskopBands            = GetRelaskopBand( ipc.BasalAreaFactor );
            rptDetails.RelaskopBandsPrevious    = GetRelaskopBand( ipcOld.BasalAreaFactor );

            rptDetails.PlotRadiusToFace            = GetPlotRadiusToFace( ipc.BasalAreaFactor );
            rptDetails.PlotRadiusToFacePrevious    = GetPlotRadiusToFace( ipcOld.BasalAreaFactor );

            rptDetails.PlotRadiusToCentre          = GetPlotRadiusToCentre( ipc.BasalAreaFactor );
            rptDetails.PlotRadiusToCentrePrevious  = GetPlotRadiusToCentre( ipcOld.BasalAreaFactor );

            rptDetails.PlotShape               = plotShapeCur;
            rptDetails.PlotShapePrevious       = plotShapePrev;

            rptDetails.RadiusType              = varIndCur;
            rptDetails.RadiusTypePrevious      = varIndPrev;

            rptDetails.AuxPlotSpacing          = auxSpc;
            rptDetails.AuxPlotSpacingPrevious  = auxSpcPrev;

            rptDetails.IsQA = ( purposeCurrent == SiteVisitPurpose.QualityAssurance ).ToYorN();

            // A missing plot radius is reported as 0.
            rptDetails.PlotRadius         = ipc.PlotRadius    ?? 0f;
            rptDetails.PlotRadiusPrevious = ipcOld.PlotRadius ?? 0f;

            // A visit without a start date is stamped with today's date.
            rptDetails.SampleDate =  currSiteVisit.StartDate ?? DateTime.Today;


            // The root object is serialized to XML in memory and reloaded as an XDocument. On any
            // failure the cursor is reset, the error is logged and PrintError is returned, with
            // nothing added to datasetList.
            try
            {
                var rptTreeDetails = new Rpt03SchemaTreeDetails { Parms = parms, ReportDetails = rptDetails, TreeDetails = _treeDetails };

                var xs     = new XmlSerializer( typeof( Rpt03SchemaTreeDetails ) );
                var ms     = new MemoryStream();

                xs.Serialize( ms, rptTreeDetails );
                ms.Seek( 0, SeekOrigin.Begin );
                var reader = System.Xml.XmlReader.Create( ms );
                xDoc = XDocument.Load( reader );
                reader.Close();
                ms.Close();

                doc = xDoc;
            }
            catch ( Exception e )
            {
                waitCursor.Default();
                Log.Error( "Report03: Tree Details Report Error Constructing Xml Data", e );
                return ReportManager.PrintStatus.PrintError;
            }
            
            // The typed DataSet reads the XML using its own schema, with constraint checking
            // turned off during loading. Both the dataset and the raw XML are then written to
            // fixed names under _DataPath, replacing any earlier files.
            var ds = new Schema.Rpt03SchemaTreeDetails();
            ds.EnforceConstraints = false;
            ds.ReadXml( doc.CreateReader(), XmlReadMode.ReadSchema );
            ds.AcceptChanges();
            // ReSharper disable once LocalizableElement
            ds.WriteXml( ReportManager._DataPath + "treedetail_dataset.xml", XmlWriteMode.IgnoreSchema );
            // ReSharper disable once LocalizableElement
            doc.Save( ReportManager._DataPath + "treedetail_alldata.xml" );
            
            
            // Excel output takes precedence: IsExcelReport picks the first Excel template,
            // IsExcelReport2 the second, and otherwise the standard template is used.
            var strReportFile = "";


            if ( parms.IsExcelReport )
                strReportFile = Path.Combine( ReportManager._ReportAssetPath + "rpt03TreeDetailExcel.rpt" );
            else if ( parms.IsExcelReport2 )
                strReportFile = Path.Combine( ReportManager._ReportAssetPath + "rpt03TreeDetailExcel2.rpt" );
            else
                strReportFile = Path.Combine( ReportManager._ReportAssetPath + "rpt03TreeDetail.rpt" );


            // NotPrinted remains the result when printing is requested but the template file does
            // not exist.
            ret = ReportManager.PrintStatus.NotPrinted;

            // For any option other than Print, the dataset is queued with a tag and file type
            // matching the chosen template, and the result is Cached.
            if ( parms.PrintOptions != ReportManager.PrintOptions.Print )
            {
                ret = ReportManager.PrintStatus.Cached;

                var reportTag = "";


                if ( parms.IsExcelReport ) reportTag    = "CMITDXS";
                else if ( parms.IsExcelReport2 ) reportTag    = "CMITDXL";
                else reportTag    = "CMITD";

                datasetList.Add( ReportManager.ReportDataset.Make( parms, sample, site, ds, smv, ( parms.IsExcelReport || parms.IsExcelReport2 ) ? ReportManager.FileType.xls : ReportManager.FileType.pdf, strReportFile, reportTag, siteVisitId, sampleType ) );
            }
            else
            {
                // The using declaration disposes the ReportDocument when the method returns.
                using var rptDoc = new ReportDocument();
                if ( File.Exists( strReportFile ) )
                {
                    rptDoc.Load( strReportFile );
                    rptDoc.SetDataSource( ds );

                    ret = ReportManager.PrintCrystalReport( rptDoc, parms.ReportName ) ? ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError;
                }
            }


            // Restores the caller's original selection, which may have been changed to "C" or "P"
            // above.
            parms.CurrPrevBothSelect = parmsPrintBoth;
            waitCursor.Default();


            return ret;
        }


        /// <summary>
        /// Placeholder row for a tree that exists on only one side. It carries the tree number,
        /// sector, plot and join id so it pairs and sorts next to its counterpart, and it is shown
        /// whenever the source tree is shown.
        /// </summary>
        private TreeDetailVm CreateBlankTree( TreeDetailVm tvm, ReportManager.ReportParameters parms, string sort )
        {
            return new TreeDetailVm { Sort = sort, Number            = tvm.Number, 
                                      TaggingSectorNumber = tvm.TaggingSectorNumber,
                                      ReportJoinId        = parms.ReportJoinId,
                                      IsShowOnReportOverride = tvm.IsShowOnReport == "Y",
                                      PlotMeasurementId = tvm.PlotMeasurementId,
                                      PlotMeasurementType = tvm.PlotMeasurementType

            };
        }

        /// <summary>
        /// Sort key: main and other plots rank 1, AuxE 2, AuxS 3, AuxW 4 and TD 5, then plot
        /// number. For example, AuxS plot 2 gives 3*10000+2 = 30002, and main plot 1 gives 10001.
        /// Plot numbers of 10000 or more would spill into the next rank.
        /// </summary>
        private int PlotSortOrder( TreeDetailVm td )
        {
            var plotCategory = td.PlotMeasurementType.GetPlotCategory( Global.SiteVisit.SitePurpose );
            var isReadOnly   = td.IsReadOnly;

            var p = _plots.First( ( pc ) => pc.Id == td.PlotMeasurementId );
            
            var sortPrim  = p.Category == PlotCategory.AuxE ? 2 : p.Category == PlotCategory.AuxS ? 3 : p.Category == PlotCategory.AuxW ? 4 : p.Category == PlotCategory.TD ? 5 : 1;
            var sortSec = p.Number ?? 0;
            var sortOrder = sortPrim * 10000 + sortSec;
            return sortOrder;
        }

        /// <summary>
        /// Keeps a row only if it belongs to the given visit and lies on a TM or auxiliary (E, S,
        /// W, N) plot; a null visitId matches only rows whose SiteVisitId is also null.
        /// </summary>
        private bool IncludeTree( TreeDetailVm tvm, Guid? visitId )
        {

            var condOne = tvm.SiteVisitId == visitId;
            var condTwo = tvm.PlotMeasurementType == PlotMeasurementType.TM ||
                          tvm.PlotMeasurementType == PlotMeasurementType.AuxE ||
                          tvm.PlotMeasurementType == PlotMeasurementType.AuxS ||
                          tvm.PlotMeasurementType == PlotMeasurementType.AuxW ||
                          tvm.PlotMeasurementType == PlotMeasurementType.AuxN;

            return condOne && condTwo;
        }

        /// <summary>
        /// Finds a tree's plot in the current visit's clusters for its category; First throws if
        /// the plot is not there.
        /// </summary>
        private PlotClusterVm GetTreesPlot( TreeDetailVm td )
        {
            return Global.PlotClusters[td.PlotMeasurementType.GetPlotCategory( Global.SiteVisit.SitePurpose )].First( p => p.Id == td.PlotMeasurementId );
        }

        /// <summary>
        /// Labels the sorted rows. For ground-call purposes each row gets its plot number
        /// right-aligned to 4 characters, e.g. 3 becomes "   3" and a null number prints as 1.
        /// Otherwise each row uses its plot type name. Every row then gets a running record id from
        /// 1, right-aligned to 6 characters.
        /// </summary>
        private void SetReportPlotLabel()
        {
            if ( !_treeDetails.Any() )
                return;

            if ( Global.SiteVisit.SitePurpose.IsGroundCall() )
            {
                var plot = GetTreesPlot( _treeDetails.First() );

                _treeDetails.ForEach( td =>
                                      {
                                          // The plot lookup is reused while consecutive rows share
                                          // a plot, and repeated only when the plot id changes.
                                          if ( td.PlotMeasurementId != plot.Id )
                                              plot = GetTreesPlot( td );
                                          td.ReportPlotLabel = $"{plot.Number ?? 1,4:D}";
                                      } );
            }
            else
            {
                _treeDetails.ForEach( td => { td.ReportPlotLabel = td.PlotMeasurementTypeName; } );
            }

            var i = 0;

            _treeDetails.ForEach( td => { td.ReportRecordId = $"{++i,6:D}"; } );
        }

        /// <summary>
        /// Header record serialized next to the tree rows; with IsNullable set, null strings are
        /// written as elements marked nil instead of being left out.
        /// </summary>
        public class ReportDetails
        {
            [XmlElement( IsNullable = true )]
            public string BasalAreaFactor { get; set; }

            [XmlElement( IsNullable = true )]
            public string BasalAreaFactorPrevious { get; set; }

            [XmlElement( IsNullable = true )]
            public string Easting { get; set; }

            [XmlElement( IsNullable = true )]
            public string Elevation { get; set; }

            [XmlElement( IsNullable = true )]
            public string Northing { get; set; }

            [XmlElement( IsNullable = true )]
            public string PlotCategory { get; set; }

            [XmlElement( IsNullable = true )]
            public string PlotCategoryPrevious { get; set; }

            [XmlElement( IsNullable = true )]
            public float? PlotRadius { get; set; }

            [XmlElement( IsNullable = true )]
            public float? PlotRadiusPrevious { get; set; }

            [XmlElement( IsNullable = true )]
            public string PlotRadiusToFace { get; set; }

            [XmlElement( IsNullable = true )]
            public string PlotRadiusToFacePrevious { get; set; }

            [XmlElement( IsNullable = true )]
            public string PlotRadiusToCentre { get; set; }

            [XmlElement( IsNullable = true )]
            public string PlotRadiusToCentrePrevious { get; set; }

            [XmlElement( IsNullable = true )]
            public string ReportJoinId { get; set; }


            [XmlElement( IsNullable = true )]
            public string RelaskopBands { get; set; }
            [XmlElement( IsNullable = true )]
            public string RelaskopBandsPrevious { get; set; }


            /// <summary>
            /// The date itself is not serialized; it is written through the two string forms below,
            /// and setting either of them parses the text back into SampleDate.
            /// </summary>
            [XmlIgnore]
            public DateTime? SampleDate { get; set; }

            [XmlElement( "SampleDate", IsNullable = true )]
            public string SampleDateString
            {
                // The ISO form "yyyy-MM-dd", or an empty string when no date is set.
                get => SampleDate != null ? SampleDate.Value.ToString( "yyyy-MM-dd" ) : "";
                set => SampleDate = DateTime.Parse( value );
            }

            [XmlElement( IsNullable = true )]
            public string SampleDateExportString
            {
                // The export form "MM/dd/yyyy" of the same date.
                get => SampleDate != null ? SampleDate.Value.ToString( "MM/dd/yyyy" ) : "";
                set => SampleDate = DateTime.Parse( value );
            }


            [XmlElement( IsNullable = true )]
            public string UtmZone { get; set; }

            [XmlElement( IsNullable = true )]
            public string PlotShape { get; set; }

            [XmlElement( IsNullable = true )]
            public string PlotShapePrevious { get; set; }

            [XmlElement( IsNullable = true )]
            public string RadiusType { get; set; }

            [XmlElement( IsNullable = true )]
            public string RadiusTypePrevious { get; set; }

            [XmlElement( IsNullable = true )]
            public string IsDeadFallen { get; set; }

            [XmlElement( IsNullable = true )]
            public string IsDeadFallenPrevious { get; set; }

            [XmlElement( IsNullable = true )]
            public string AuxPlotSpacing { get; set; }

            [XmlElement( IsNullable = true )]
            public string AuxPlotSpacingPrevious { get; set; }

            [XmlElement( IsNullable = true )]
            public string IsQA { get; set; }
        }

        /// <summary>
        /// Root object serialized by RunReport; its property names become the XML elements the
        /// typed DataSet loads.
        /// </summary>
        public class Rpt03SchemaTreeDetails
        {
            public ReportManager.ReportParameters Parms       { get; set; }
            public ReportDetails            ReportDetails { get; set; }
            public List<TreeDetailVm>       TreeDetails   { get; set; }
        }
    }
}
