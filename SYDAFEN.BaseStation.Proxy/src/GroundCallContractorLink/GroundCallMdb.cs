/*
 * Copies ground-call survey data both ways between the base station's repositories and an Access
 * .mdb file over OLE DB. For export, CreateMdb unpacks an empty template database from an embedded
 * zip resource onto the chosen path and checks that it opens. It then inserts PROJECT and STAFF
 * rows and, when asked, the site visits of each chosen project with their plots, trees, ocular
 * summary, ecology and non-vegetated cover. For import, FetchSites lists the .mdb sites whose
 * project name the repository knows, and ImportSite creates a repository per site, fills its view
 * models through PopulateSite and its helpers, then saves and validates. The Populate and Export
 * helpers share instance state: _conn is the open connection they use, and _mdbSiteId, _surveyDate
 * and the plot settings are set by PopulateSite before the plot, ecology and ocular readers run.
 */
#region Namespace
using SYDAFEN.BaseStation.Domain.Model;
using SYDAFEN.BaseStation.Proxy.Core;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Transfer;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.ViewModel.Model.Site;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms; 

#endregion

namespace SYDAFEN.BaseStation.Proxy.GroundCallContractorLink
{
    /// <summary>
    /// One instance is bound to one .mdb path. The connection, the current .mdb site id and the
    /// plot settings are kept in fields and overwritten for each site, so calls on one instance
    /// have to run one after another.
    /// </summary>
    public class GroundCallMdb : ITransferProgress
    {
        #region Member Data

        /// <summary>
        /// Path of the .mdb that export writes and import reads; ConnString is rebuilt from it on
        /// every access.
        /// </summary>
        private string _mdbFullPath;
        private IDataGlobal _dataGlobal;
        private IDomainProcessor _domainProcessor;
        /// <summary>
        /// Connection used by the Populate and Export helpers. ImportSite opens and disposes its
        /// own; ExportProjectDetails borrows the connection CreateMdb opened and sets the field
        /// back to null afterwards. Outside those two windows it is null or disposed, so the
        /// helpers cannot be called on their own.
        /// </summary>
        private OleDbConnection _conn;
        /// <summary>
        /// Deferred LINQ query set in CreateMdb; AddProjects and AddCrew each enumerate it again
        /// against Repository.Projects.
        /// </summary>
        private IEnumerable<GroundCallProject> _selectedProjects;
        private IGlobal _global;
        private IGroundCallProjectRepository _repository;
        /// <summary>
        /// Null until FetchSites runs; afterwards it holds each distinct project name found in the
        /// .mdb that the repository does not know.
        /// </summary>
        private HashSet<string> _nonExistingProjects;
        /// <summary>
        /// PopulateSite reads this SITE_VISIT_ID from the row it loads, and the plot, ecology and
        /// ocular queries filter on it, so PopulateSite has to set it before they run.
        /// </summary>
        private Guid _mdbSiteId; // data from .mdb
        /// <summary>
        /// StartDate of the site being imported, copied to the MeasurementDate of every plot
        /// cluster PopulatePlots creates.
        /// </summary>
        DateTime? _surveyDate;
        IValidator _validator;
        /// <summary>
        /// Plot settings read once per site from SITE_VISIT and copied onto every plot cluster of
        /// that site in PopulatePlots.
        /// </summary>
        private string _plotType;
        private float? _baf;
        private float? _bafBand;
        private float? _plotRadius;
        /// <summary>
        /// Set per site by ImportSite. The Populate helpers append to it, and ImportSite swaps the
        /// word "Importing" for "Saving" or "Validating" in later messages.
        /// </summary>
        private string _progressMessagePrefix;

        #endregion

        #region Static Methods

        /// <summary>
        /// Builds an open-file dialog but does not show it; the caller shows and disposes it.
        /// CheckFileExists is false, so a name that does not exist yet can be picked as an export
        /// target. A non-null cancelEvent is attached to FileOk, where the handler can set Cancel
        /// to keep the dialog open.
        /// </summary>
        public static OpenFileDialog MdbOpenDialog(string title, CancelEventHandler cancelEvent)
        {
            var dlgOpen=new OpenFileDialog();
            dlgOpen.AddExtension = true;
            dlgOpen.CheckFileExists = false;
            dlgOpen.CheckPathExists = true;
            dlgOpen.DefaultExt = "mdb";
            if (cancelEvent != null)
                dlgOpen.FileOk += cancelEvent;
            // Starts in the user's Documents folder (SpecialFolder.Personal).
            dlgOpen.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dlgOpen.Filter = "SYDAFEN (*.mdb)|*.mdb";
            dlgOpen.Multiselect = false;
            dlgOpen.Title = title;
            return dlgOpen;
        }
        #endregion

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="path"></param>
        public GroundCallMdb(string path, TransferProgress progress = null)
        {
            // Only stores the path and the optional progress delegate; nothing is opened or
            // checked until a transfer method runs, so for export the file need not exist yet.
            _mdbFullPath = path;
            TransferFeedback = progress;
        }

        /// <summary>
        /// Does nothing when no progress delegate is attached; TransferFeedback is read again on
        /// every call, so it can be swapped during a transfer.
        /// </summary>
        void SendFeedback(string msg)
        {
            if (TransferFeedback != null)
                TransferFeedback(msg);
        }
        
        public TransferProgress TransferFeedback { get; set; }

        #region Dependency Injection

        /// <summary>
        /// Resolved from the Injector on first access and cached for the life of this instance, as
        /// are the other lazily injected properties below.
        /// </summary>
        IDataGlobal DataGlobal
        {
            get
            {
                if (_dataGlobal == null)
                    _dataGlobal = Injector.Resolve<IDataGlobal>();
                return _dataGlobal;
            }
        }

        IDomainProcessor DomainProcessor
        {
            get
            {
                if (_domainProcessor == null)
                    _domainProcessor = Injector.Resolve<IDomainProcessor>();
                return _domainProcessor;
            }
        }

        /// <summary>
        /// Jet OLE DB 4.0 connection string; the path is quoted so that folders with spaces work,
        /// and Engine Type=5 selects the Jet 4.x file format.
        /// </summary>
        string ConnString
        {
            get
            {
                return string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source =\"{0}\";Jet OLEDB:Engine Type=5;", _mdbFullPath);
            }
        }

        /// <summary>
        /// Name of the database entry inside the embedded zip resource; ExtractMdb expects
        /// extraction to produce a file with this name beside the target path.
        /// </summary>
        public static readonly string ZippedMdbName = "Ground_Call_Contractor_Import.mdb";

        IGlobal Global
        {
            get
            {
                if (_global == null)
                    _global = Injector.Resolve<IGlobal>();
                return _global;
            }
        }

        #endregion

        #region Export (Project) To Mdb

        /// <summary>
        /// Order matters. Repositories are disconnected, the template is written over any existing
        /// file at the path, the file is checked, and one connection then carries every insert.
        /// PROJECT and STAFF rows go first, and ExportVisit later writes each visit's Project_ID.
        /// At the end repositories are disconnected again and SiteVisitId is cleared, so no
        /// exported site stays active.
        /// </summary>
        public void CreateMdb(IEnumerable<GroundCallMdbProject> gcProjects, bool exportAll)
        {
            Injector.Resolve<IDomainProcessor>().DisconnectAllRepositories();
            // ExtractMdb either returns true or throws; any exception from the file or zip work
            // reaches the caller unchanged.
            if (!ExtractMdb())
                return; 

            if (!VerifyMdb())
                return;

            DomainProcessor.DisconnectAllRepositories();
            // The filter runs over Repository.Projects, so a project listed twice in gcProjects
            // still gives one PROJECT row, and an id with no matching project is dropped silently.
            _selectedProjects = Repository.Projects.Where(pv => gcProjects.Any(gcp => gcp.ProjectId == pv.ProjectId));
            
            // Disposed at the end of the block, which closes the file; ExportProjectDetails
            // borrows this same connection through _conn.
            using (var conn = new OleDbConnection(ConnString))
            {
                conn.Open();
                AddProjects(conn);
                AddCrew(conn);
                if (exportAll) // Export Project Details
                {
                    // Each project view whose ProjectId was requested exports all of its sites
                    // over this connection.
                    DomainProcessor.ProjectViews.Where(pv => gcProjects.Any(gcp => gcp.ProjectId == pv.ProjectId))
                        .ForEach(site =>
                    {
                        ExportProjectDetails(site, conn);
                    });
                }
            }
            // ExportSites made each exported site's repository active, so they are disconnected
            // again here.
            DomainProcessor.DisconnectAllRepositories();
            Global.SiteVisitId = null;
        }

        /// <summary>
        /// Succeeds only if the file opens and a SELECT on SITE_VISIT runs; a missing table or an
        /// unreadable file surfaces as an exception from Open or ExecuteReader, not as false.
        /// </summary>
        bool VerifyMdb()
        {
            using (var conn = new OleDbConnection(ConnString))
            {
                conn.Open();
                using (OleDbCommand cmd = conn.CreateCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandText = "SELECT * FROM SITE_VISIT";
                    cmd.CommandType = CommandType.Text;
                    var schema = cmd.ExecuteReader().GetSchemaTable();
                    foreach (DataRow row in schema.Rows)
                    {
                        string colName = row.Field<string>("ColumnName");
                    }
                    return true;
                }
            }
        }

        bool ExtractMdb()
        {
            // A random file name gives the zip bytes a temporary file that cannot collide with the
            // template name or the target.
            var id = Path.GetRandomFileName();
            var dirPath = Path.GetDirectoryName(_mdbFullPath);
            var zipFullPath = Path.Combine(dirPath, id);
            var expectedPath = Path.Combine(dirPath, ZippedMdbName);
            try
            {
                // The embedded resource holds the zip archive bytes, written as-is to the
                // temporary file.
                var data = Properties.Resources.Ground_Call_Contractor_Import;
                if (File.Exists(zipFullPath))
                    File.Delete(zipFullPath);
                using (FileStream stream = new FileStream(zipFullPath, FileMode.Create, FileAccess.Write))
                {
                    stream.Write(data, 0, data.Length);
                }
                // ZipFile.ExtractToDirectory throws if a file with an entry's name already exists,
                // so an earlier extracted copy is removed first.
                if (File.Exists(expectedPath))
                    File.Delete(expectedPath);

                // Extracts into the target's own folder; the temporary zip is deleted straight
                // afterwards.
                ZipFile.ExtractToDirectory(zipFullPath, dirPath);
                File.Delete(zipFullPath);
                // Windows paths are case-insensitive, so the names are compared ignoring case. For
                // example, a target of Out\a.mdb extracts to Out\Ground_Call_Contractor_Import.mdb
                // and is then moved to Out\a.mdb; picking the template name itself needs no move.
                if (!expectedPath.Equals(_mdbFullPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    // File.Move throws when the destination exists, so the user's old file is
                    // deleted first.
                    if (File.Exists(_mdbFullPath))
                        File.Delete(_mdbFullPath);
                    File.Move(expectedPath, _mdbFullPath);
                }
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                throw;
            }
            return true;
        }
        /// <summary>
        /// Inject Dependency
        /// </summary>
        public IGroundCallProjectRepository Repository
        {
            get
            {
                // Resolved once and cached; FetchSites resolves its own instance directly instead
                // of using this property.
                if (_repository == null)
                    _repository = Injector.Resolve<IGroundCallProjectRepository>();
                return _repository;
            }
        }
        #endregion

        #region Import (Mdb) Into Base Station


        /// <summary>
        /// Null before the first FetchSites call and replaced on each later call.
        /// </summary>
        public IEnumerable<string> NonExistingProjects
        {
            get
            {
                return _nonExistingProjects;
            }
        }


        /// <summary>
        /// Inject Dependency
        /// </summary>
        private IValidator Validator
        {
            get
            {
                if (_validator == null)
                    _validator = Injector.Resolve<IValidator>();
                return _validator;
            }
        }

        /// <summary>
        /// called only on import
        /// </summary>
        public IEnumerable<TransferableSite> FetchSites()
        {
            // Builds one TransferableSite per SITE_VISIT row joined to its PROJECT row, sorted by
            // project name, then site identifier. Rows whose project is not in the repository are
            // left out and their names recorded.
            var sites = new List<TransferableSite>();
            IGroundCallProjectRepository repository = Injector.Resolve<IGroundCallProjectRepository>();
            // Reset on every call so that names from an earlier file do not linger.
            _nonExistingProjects = new HashSet<string>();
            try
            {
                using (var conn = new OleDbConnection(ConnString))
                { 
                    conn.Open();
                    using (OleDbCommand cmd = conn.CreateCommand())
                    {
                        cmd.Connection = conn;
                        // The inner join drops any visit whose Project_ID has no PROJECT row;
                        // column positions 0 to 2 are read below by index.
                        cmd.CommandText = @"SELECT ProjectName, SiteIdentifier, CallType  
              FROM PROJECT INNER JOIN SITE_VISIT ON SITE_VISIT.Project_ID = PROJECT.ID
              ORDER BY ProjectName, SiteIdentifier";
                        cmd.CommandType = CommandType.Text;
                        var rdr = cmd.ExecuteReader();
                        
                        while (rdr.Read())
                        {
                            var projName = rdr.GetString(0);
                            // A name matches only if repository.ProjectNames contains it as read
                            // from the file; all rows of an unknown project are skipped.
                            if (!repository.ProjectNames.Contains(projName))
                            {
                                _nonExistingProjects.Add(projName);
                                continue;
                            }
                            // The CallType column goes into SitePurposeName, and SiteVisitPurpose
                            // is set to Establishment for every site listed.
                            var site = new TransferableSite()
                            {
                                Project = projName,
                                Path = _mdbFullPath,
                                SiteIdentifier = rdr.GetInt32(1),
                                SitePurposeName = rdr.GetString(2),
                                SiteVisitPurpose = SiteVisitPurpose.Establishment.ToString()
                            };
                            sites.Add(site);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                throw;
            }
            return sites;
        }
        /// <summary>
        /// called only on import
        /// </summary>
        /// <param name="project"></param>
        /// <param name="site"></param>
        public string ImportSite(GroundCallProject project, TransferableSite site)
        {
            // Looks up the visit's id in the .mdb by its SiteIdentifier and hands it to
            // Repository.Create. site.SiteIdentifier.Value throws if the identifier is null.
            var origID = (Guid)EzOleDbCommand.GetScalar(ConnString, string.Format("SELECT SITE_VISIT_ID FROM SITE_VISIT WHERE SiteIdentifier={0}", site.SiteIdentifier.Value));
            // This prefix is reused by every progress message below and by the Populate helpers.
            _progressMessagePrefix = string.Format("Importing Project {0} Site {1}", project.ProjectName, site.SiteIdentifier.Value);
            SendFeedback(_progressMessagePrefix + "...");
            // The first item Create returns identifies the new repository; it is activated,
            // validated and finally returned.
            var repository = Repository.Create(project, site.SitePurpose, site.SiteIdentifier.Value, origID).First();
            // PopulateSite writes into view models taken from Global, so the new repository is
            // made active and its current site visit selected before anything is read from the
            // .mdb.
            DomainProcessor.SetActiveRepository(repository, true);
            Global.SiteVisitId = Global.GetSiteVisitId(SiteVisitSequence.Current);
            // The connection lives only while PopulateSite and its helpers run; the using block
            // disposes it before saving.
            using (_conn = new OleDbConnection(ConnString))
            {
                _conn.Open();
                PopulateSite(site.SiteIdentifier.Value);
                _conn.Close();
            }
            
            SendFeedback(_progressMessagePrefix.Replace("Importing", "Saving"));
            // Saves the filled view models, then disconnects repositories before validation runs
            // on the repository by its identifier.
            Global.Save();
            DomainProcessor.DisconnectAllRepositories();


            // SiteVisitId is cleared before validation so that no site visit stays selected from
            // the import.
            Global.SiteVisitId = null;
            SendFeedback(_progressMessagePrefix.Replace("Importing", "Validating"));
            DomainProcessor.ValidateGroundCall(repository);
            Global.SiteVisitId = null;
            return repository;
        }

        /// <summary>
        /// Loads one SITE_VISIT row into the current header view models and keeps the site id and
        /// plot settings in fields, then fills ecology, ocular summary and plots. Plots run last
        /// because they use _plotType, _baf, _bafBand and _plotRadius from this row. If no row
        /// matches, the headers stay unchanged and _mdbSiteId keeps whatever value it already had.
        /// </summary>
        private void PopulateSite(int siteIdentifier)
        {
            var gcHeaderVm = Global.GcHeaderVm(SiteVisitSequence.Current);
            var vriHeaderVm = gcHeaderVm.VriHeaderVm;
            try
            {
                // Columns are read by position through idx below, so the order in this SELECT must
                // match the order of the reads.
                string sql = string.Format(@"SELECT SITE_VISIT_ID, SiteAccessType, SiteAccessIssues,StartDate,Location,
              Cruiser_ID, Helper1, Helper2, 
              Azimuth, Distance, Comments,
              GPS_Type, TiePointUTM, TiePointEasting,TiePointNorthing,TiePointElevation,
              Plot_Type, BasalAreaFactor,VpBand,Plot_Radius
              FROM PROJECT INNER JOIN SITE_VISIT ON SITE_VISIT.Project_ID = PROJECT.ID
              WHERE SiteIdentifier={0}", siteIdentifier);

                using (OleDbCommand cmd = _conn.CreateReader(sql))
                {
                    var rdr = cmd.ExecuteReader();
                    if (rdr.Read())
                    {
                        // idx walks the columns in SELECT order: 0 is SITE_VISIT_ID, 1
                        // SiteAccessType, and so on through 19, Plot_Radius.
                        var idx = 0;
                        _mdbSiteId = rdr.GetGuid(idx++);
                        vriHeaderVm.SiteAccessCodes = rdr.GetNullString(idx++);
                        vriHeaderVm.SiteAccessIssueCodes = rdr.GetNullString(idx++);
                        _surveyDate = rdr.GetNullDateTime(idx++);
                        vriHeaderVm.StartDate = _surveyDate;
                        vriHeaderVm.SiCalcLocationCode = rdr.GetNullString(idx++);
                        // Cruiser_ID is a Guid; turning it into a string lets AddCrew store it as
                        // a crew member id through Guid.TryParse. A null Guid? turns into an empty
                        // string, so AddCrew adds nothing.
                        AddCrew(vriHeaderVm, rdr.GetNullGuid(idx++).ToString(), "TREE RESP", vriHeaderVm.SiteVisitId);
                        // Helper columns hold free-text names, which AddCrew splits into first and
                        // last name.
                        AddCrew(vriHeaderVm, rdr.GetNullString(idx++), "HELPER1", vriHeaderVm.SiteVisitId);
                        AddCrew(vriHeaderVm, rdr.GetNullString(idx++), "HELPER2", vriHeaderVm.SiteVisitId);
                        gcHeaderVm.SiteNavigationVm.TiePointToIpcAzimuth = rdr.GetNullInt(idx++);
                        gcHeaderVm.SiteNavigationVm.TiePointToIpcDistance = rdr.GetNullFloat(idx++);
                        vriHeaderVm.Comments = rdr.GetNullString(idx++);
                        gcHeaderVm.SiteNavigationVm.TiePointLocationCoordinateSource = rdr.GetNullString(idx++);
                        gcHeaderVm.SiteNavigationVm.TiePointLocationUtmZone = rdr.GetNullInt(idx++);
                        // Easting and northing come back as long values and are held as float?;
                        // ExportVisit rounds them back to integers.
                        gcHeaderVm.SiteNavigationVm.TiePointLocationUtmEasting = (float?)rdr.GetNullLong(idx++);
                        gcHeaderVm.SiteNavigationVm.TiePointLocationUtmNorthing = (float?)rdr.GetNullLong(idx++);
                        gcHeaderVm.SiteNavigationVm.TiePointLocationElevation = rdr.GetNullInt(idx++);
                        _plotType = rdr.GetNullString(idx++);
                        _baf = rdr.GetNullFloat(idx++);
                        _bafBand = rdr.GetNullFloat(idx++);
                        _plotRadius = rdr.GetNullFloat(idx++);
                    }
                }
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                throw;
            }

            SendFeedback(_progressMessagePrefix + " Ecology...");
            PopulateEcology();
            PopulateOcularSummary();

            SendFeedback(_progressMessagePrefix + " Plots...");
            PopulatePlots();
        }

        /// <summary>
        /// Adds one crew responsibility row for the site visit and skips null or blank input. A
        /// string that parses as a Guid becomes CrewMemberId. Any other string is split on spaces:
        /// "A B C" gives FirstName "A" and LastName "C", with middle words dropped, and a single
        /// word "A" gives FirstName "A" and a null LastName.
        /// </summary>
        private void AddCrew(VriHeaderVm header, string name, string responsibility, Guid siteVisitId)
        {
            if (name.IsNullOrWhiteSpace()) return;

            Guid crewMemberId;
            var crewResponsibility = new CrewMemberResponsibilityVm() { Responsibility = responsibility, SiteVisitId = siteVisitId };
            if (Guid.TryParse(name, out crewMemberId))
            {
                crewResponsibility.CrewMemberId = crewMemberId;
                header.CrewMemberResponsibilities.Add(crewResponsibility);
                return;
            }
            var names = name.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (names.Count() <= 0) return;
            crewResponsibility.FirstName = names[0];
            crewResponsibility.LastName = names.Count() > 1 ? names[names.Count() - 1] : null;
            header.CrewMemberResponsibilities.Add(crewResponsibility);
        }

        /// <summary>
        /// Counts the PLOT_CLUSTER rows of the visit being imported; the count is only used as the
        /// "of N" in plot progress messages.
        /// </summary>
        int NumPlotsInSample()
        {
            var numPlots = 0;
            var sql = string.Format("SELECT COUNT(*) FROM PLOT_CLUSTER WHERE Site_Visit_ID = '{0}'", _mdbSiteId);
            using (OleDbCommand cmd = _conn.CreateReader(sql))
            {
                numPlots  = (int)cmd.ExecuteScalar();
            }
            return numPlots;
        }

        /// <summary>
        /// The left join gives one row per tree, plus one row with a null TreeNumber for a plot
        /// that has no trees. Ordering by plot number keeps each plot's rows together. When
        /// PlotCluster_ID changes, the plot columns are read and the plot cluster is fetched or
        /// created; otherwise idx jumps past them to the tree columns.
        /// </summary>
        private void PopulatePlots()
        {
            var gcHeaderVm = Global.GcHeaderVm(SiteVisitSequence.Current);
            var vriHeaderVm = gcHeaderVm.VriHeaderVm;
            var totalPlots = NumPlotsInSample();
            try
            {
                string sql = string.Format(@"SELECT PLOT_CLUSTER.PlotCluster_ID, 
              PlotNumber, MeasurementStatus, MeasureCount,
              UtmZone,Elevation,Easting,Northing,PLOT_CLUSTER.Azimuth,PLOT_CLUSTER.Distance,
              TreeNumber, Species, Layer,
              Diameter, DiameterSource,
              Height, HeightSource,
              CrownClass, MeasureCode,
              OfficeAge, MissedYears,
              ProratedLength,ProratedRingCount,
              YearstoBreastHeight, TotalAge,
              TREE_LIST.Azimuth,FaceOrCenterDistance,SlopeDistance,SlopePercent,HorizontalDistance
              FROM PLOT_CLUSTER LEFT OUTER JOIN TREE_LIST ON TREE_LIST.PlotCluster_ID = PLOT_CLUSTER.PlotCluster_ID
              WHERE PLOT_CLUSTER.Site_Visit_ID='{0}'
              ORDER BY PLOT_CLUSTER.PlotNumber, TREE_LIST.TreeNumber", _mdbSiteId);

                using (OleDbCommand cmd = _conn.CreateReader(sql))
                {
                    var rdr = cmd.ExecuteReader();
                    Guid previousPlotId = Guid.Empty;
                    PlotClusterVm plot = null;
                    PlotMeasurement plotMeasurement = null;

                    var tallyCountDictinary = Global.TreeDetails;
                    int progressCount = 0;
                    var plotIndex = 0;
                    while (rdr.Read())
                    {
                        int idx = 0;
                        // Column 0 is the plot id, and columns 1 to 9 describe the plot; they are
                        // read only on the first row of each plot.
                        var plotId = rdr.GetGuid(idx++);
                        if (plotId != previousPlotId)
                        {
                            previousPlotId = plotId;
                            // PlotNumber is read as a 16-bit integer and picks or creates the plot
                            // cluster with that number in the GC category.
                            plot = Global.GetOrCreateTreePlotCluster(PlotCategory.GC, rdr.GetInt16(idx++));
                            plot.MeasurementDate = _surveyDate;
                            plot.MeasurementStatus = rdr.GetNullString(idx++);
                            plot.GroundCallMeasure = rdr.GetNullString(idx++);
                            plot.UtmZone = rdr.GetNullInt(idx++);
                            plot.Elevation = rdr.GetNullLong(idx++);
                            plot.UtmEasting = rdr.GetNullLong(idx++);
                            plot.UtmNorthing = rdr.GetNullLong(idx++);
                            plot.TieLineBearing = rdr.GetNullInt(idx++);
                            plot.TieLineDistance = rdr.GetNullFloat(idx++);
                            plot.PlotRadius = _plotRadius;
                            plot.BasalAreaFactor = _baf;
                            plot.PlotRadiusFactor = _bafBand;
                            plot.PlotType = _plotType;
                            // Only "V" marks a variable-radius plot; any other value, including
                            // null, leaves it fixed-radius.
                            plot.IsVariableRadius = plot.PlotType=="V";
                            // Remembers the index of the first tree column, which is 10, so later
                            // rows of the same plot start reading there.
                            plotIndex = idx;

                            SendFeedback(string.Format("{0}  Plot {1} of {2}", _progressMessagePrefix, ++progressCount, totalPlots));

                            // Plot clusters are saved before the TM plot measurement for this plot
                            // number is fetched; trees from the following rows are added to that
                            // measurement.
                            Global.SavePlotClusters();
                            plotMeasurement = Global.PlotMeasurementNoCreate(PlotMeasurementType.TM, SiteVisitSequence.Current, plot.PlotNumber);
                        }
                        else
                        {
                            idx = plotIndex;
                        }
                        var treeNumber = rdr.GetNullInt(idx++);
                        // Only a plot without trees produces a null TreeNumber, because of the
                        // left join.
                        if (treeNumber == null) // Blank Plot
                        {
                            plot.MeasurementStatus = "NIL";
                        }
                        else
                        {
                            var tree = new TreeDetailVm();
                            // TreeId, Id and TreeMeasurementId all take the same new Guid.
                            tree.TreeId = tree.Id = Guid.NewGuid();
                            tree.TreeMeasurementId = tree.Id;
                            tree.SiteVisitId = _mdbSiteId;
                            tree.PlotId = plot.PlotId;
                            // The tree's PlotMeasurementId is set to the plot cluster's Id.
                            // ExportSiteTrees writes it as PlotCluster_ID, matching the
                            // PlotCluster_ID that ExportSitePlots writes from the plot's Id.
                            tree.PlotMeasurementId = plot.Id;
                            tree.PlotMeasurementType = PlotMeasurementType.TM;

                            tree.Number = treeNumber;
                            tree.Species = rdr.GetNullString(idx++);
                            tree.Layer = rdr.GetNullString(idx++);
                            tree.Diameter = rdr.GetNullFloat(idx++);
                            tree.DiameterSource = rdr.GetNullString(idx++);
                            tree.TotalHeight = rdr.GetNullFloat(idx++);
                            tree.HeightSource = rdr.GetNullString(idx++);
                            tree.CrownClass = rdr.GetNullString(idx++);
                            tree.AgeMeasure = rdr.GetNullString(idx++);
                            // Several columns go to properties with other names: OfficeAge to
                            // MicroscopeAge, MeasureCode to AgeMeasure, YearstoBreastHeight to
                            // AgeCorrection and HorizontalDistance to Distance. ExportSiteTrees
                            // writes each back to the same column.
                            tree.MicroscopeAge = rdr.GetNullInt(idx++);
                            tree.AgeCoreMissedYears = rdr.GetNullInt(idx++);
                            tree.ProratedLength = rdr.GetNullFloat(idx++);
                            tree.ProratedRingCount = rdr.GetNullInt(idx++);
                            tree.AgeCorrection = rdr.GetNullInt(idx++);
                            tree.TotalAge = rdr.GetNullInt(idx++);
                            tree.Azimuth = rdr.GetNullInt(idx++);
                            tree.DistanceTarget = rdr.GetNullString(idx++); //FaceOrCenterDistance
                            tree.SlopeDistance = rdr.GetNullFloat(idx++);
                            tree.Slope = rdr.GetNullInt(idx++);
                            tree.Distance = rdr.GetNullFloat(idx++);
                            plotMeasurement.TreeDetailVms.Add(tree);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Fills the single CalibrationCall of the current visit. The left join repeats each
        /// ECOLOGY row once per non-vegetated cover row, ordered by Ecology_ID. The ecology columns
        /// are copied on the first row of each id, and every row with a category adds one cover. If
        /// a visit had two ECOLOGY rows, the values of the later one overwrite the earlier.
        /// </summary>
        private void PopulateEcology()
        {
            var calibrationCall = Global.CalibrationCall;
            try
            {
                string sql = string.Format(@"SELECT ECOLOGY.Ecology_ID,
          ByroidPercentCover, SitePositionMeso, 
          SoilRegimeMoisture, SoilRegimeNutrient, 
          ShrubsHeight,ShrubsClosurePercent,
          HerbCoverType, HerbPercentCover,
          Category, CoverPercent
          FROM ECOLOGY LEFT OUTER JOIN NON_VEGITATIVE_COVER 
              ON NON_VEGITATIVE_COVER.Ecology_ID = ECOLOGY.Ecology_ID
          WHERE ECOLOGY.Site_Visit_ID='{0}'
          ORDER BY ECOLOGY.Ecology_ID", _mdbSiteId);

                using (OleDbCommand cmd = _conn.CreateReader(sql))
                {
                    var rdr = cmd.ExecuteReader();
                    Guid previousCallId = Guid.Empty;
                    int ecologyIndex = 0;
                    while (rdr.Read())
                    {
                        int idx=0;
                        var callId = rdr.GetGuid(idx++);
                        if (callId != previousCallId)
                        {
                            previousCallId = callId;
                            // The ByroidPercentCover column is stored as BryoidCoverPercent.
                            calibrationCall.BryoidCoverPercent = rdr.GetNullInt(idx++);
                            calibrationCall.SitePositionMeso = rdr.GetNullString(idx++);
                            calibrationCall.SoilMoistureRegime = rdr.GetNullString(idx++);
                            calibrationCall.SoilNutrientRegime = rdr.GetNullString(idx++);
                            calibrationCall.ShrubHeight = rdr.GetNullFloat(idx++);
                            calibrationCall.ShrubCrownClosurePercent = rdr.GetNullInt(idx++);
                            calibrationCall.HerbCoverType = rdr.GetNullString(idx++);
                            calibrationCall.HerbCoverPercent = rdr.GetNullInt(idx++);
                            // Remembers where the cover columns start, index 9, so repeated rows
                            // of the same ecology id skip straight to them.
                            ecologyIndex = idx;
                        }
                        else
                        {
                            idx = ecologyIndex;
                        }
                        var category = rdr.GetNullString(idx++);
                        // A null category is the left join's row for an ecology record with no
                        // cover rows, so no cover is added.
                        if (category != null)
                        {
                            var nonVegCover = new NonVegetatedCover();
                            nonVegCover.Id = Guid.NewGuid();
                            // Each cover points at the calibration call's Id, the value
                            // ExportEcology writes as Ecology_ID, so exported covers stay linked.
                            nonVegCover.CalibrationCallId = calibrationCall.Id;
                            nonVegCover.Category = category;
                            nonVegCover.CoverPercent = rdr.GetNullInt(idx++);
                            calibrationCall.NonVegetatedCovers.Add(nonVegCover);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Each OCULAR_SUMMARY row is one layer with six species and percent pairs, read in column
        /// order. The sequence counter is reset to 1 for each row, and blank species do not use up
        /// a number: with SPP_1 "X", SPP_2 blank and SPP_3 "Y", X gets 1 and Y gets 2. A second row
        /// with the same layer code adds to the same layer, numbering again from 1.
        /// </summary>
        private void PopulateOcularSummary()
        {
            try
            {
                string sql = string.Format(@"SELECT Layer, 
          SPP_1, Percent1,
          SPP_2, Percent2,
          SPP_3, Percent3,
          SPP_4, Percent4,
          SPP_5, Percent5,
          SPP_6, Percent6
          FROM OCULAR_SUMMARY WHERE Site_Visit_ID='{0}'
          ORDER BY Layer", _mdbSiteId);

                using (OleDbCommand cmd = _conn.CreateReader(sql))
                {
                    var calibrationCall = Global.CalibrationCall;
                    var ocularLayerVms = Global.OcularLayerVms;
                    var rdr = cmd.ExecuteReader();
                    while (rdr.Read())
                    {
                        int idx = 0;
                        var layerCode = rdr.GetNullString(idx++);
                        _layerSpeciesSequence = 1;
                        AddLayerSpecies(layerCode, rdr.GetNullString(idx++), rdr.GetNullInt(idx++));
                        AddLayerSpecies(layerCode, rdr.GetNullString(idx++), rdr.GetNullInt(idx++));
                        AddLayerSpecies(layerCode, rdr.GetNullString(idx++), rdr.GetNullInt(idx++));
                        AddLayerSpecies(layerCode, rdr.GetNullString(idx++), rdr.GetNullInt(idx++));
                        AddLayerSpecies(layerCode, rdr.GetNullString(idx++), rdr.GetNullInt(idx++));
                        AddLayerSpecies(layerCode, rdr.GetNullString(idx++), rdr.GetNullInt(idx++));
                    }
                }
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                throw;
            }
        }


        /// <summary>
        /// Holds the next Sequence number for AddLayerSpecies; PopulateOcularSummary sets it to 1
        /// before each layer row, so the -1 start value is never used for a species.
        /// </summary>
        int _layerSpeciesSequence = -1;
        /// <summary>
        /// Ignores a null or blank species. Otherwise it adds the species, with its percent even if
        /// null, to the layer for layerCode, creating the layer if needed, and advances the
        /// sequence.
        /// </summary>
        private void AddLayerSpecies( string layerCode, string spp, int? percent)
        {
            if (spp.IsNullOrWhiteSpace()) return;
            var ocularLayer = GetOrCreateLayer(layerCode);
            var layerSpp = new OcularLayerTreeSpecies()
            {
                Id = Guid.NewGuid(),
                OcularLayerId = ocularLayer.Id,
                Species = spp,
                SpeciesPercent = percent,
                Sequence = _layerSpeciesSequence++
            };
            ocularLayer.TreeSpecies.Add(layerSpp);
        }

        /// <summary>
        /// Gets or creates Ocular Layer based upon code.
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private OcularLayer GetOrCreateLayer(string code)
        {
            // Layers are matched by exact code, so a null code finds or creates one layer whose
            // code is null.
            var vm = Global.CalibrationCall.OcularLayers.FirstOrDefault(ol=>ol.Code==code);
            if (vm == null)
            {
                vm = new OcularLayer() { Code = code };
                vm.Id = Guid.NewGuid();
                vm.CalibrationCallId = Global.CalibrationCall.Id;
                Global.CalibrationCall.OcularLayers.Add(vm);
            }
            return vm;
        }

        /// <summary>
        /// Inserts one PROJECT row per selected project. The same command and parameters are
        /// reused, with only their values changed between executions.
        /// </summary>
        private void AddProjects(OleDbConnection conn)
        {
            using (OleDbCommand cmd = conn.CreateCommand())
            {
                var ezCmd = new EzOleDbCommand();
                cmd.Connection = conn;
                ezCmd.AddParameter("ID", OleDbType.Guid);
                // ProjectName is declared as a 10-character VarChar.
                ezCmd.AddParameter("ProjectName", OleDbType.VarChar, 10);
                ezCmd.ParameterizeCommand(cmd);
                cmd.CommandText = ezCmd.GetInsertCommand("PROJECT");
                _selectedProjects.ForEach(p =>
                {
                    cmd.Parameters[0].Set(p.ProjectId);
                    cmd.Parameters[1].Set(p.ProjectName);
                    cmd.ExecuteNonQuery();
                });
            }
        }
        /// <summary>
        /// Collects the staff written to STAFF. A crew member qualifies when one of its
        /// certification types is a substring of "OP", so "O", "P", "OP" and an empty string all
        /// match, and a null type throws from string.Contains. The master project's qualifying crew
        /// come first. Qualifying crew of each project after the first in Repository.Projects are
        /// added unless already listed by Id.
        /// </summary>
        private void AddCrew(OleDbConnection conn)
        {
            string treeCerts = "OP";
            // The master is the repository project matching the first selected project; with no
            // selected projects, First throws InvalidOperationException.
            var masterProject = Repository.Projects.First(p => p.ProjectId == _selectedProjects.First().ProjectId);
            List<GroundCallCrewMember> staff = masterProject.CrewMembers.Where(cm => cm.Certifications.Any(cert => treeCerts.Contains(cert.CertificationType))).ToList();

            Repository.Projects.Skip(1).ForEach(pr => 
                {
                    var crew = pr.CrewMembers.Where(cc=>cc.Certifications.Any(cert => treeCerts.Contains(cert.CertificationType) && !staff.Any(s=>s.Id == cc.Id)));
                    staff.AddRange(crew);
                });
            // Fallback when nobody qualified: the first project with any crew contributes its
            // qualifying members. Since staff is empty here, the Id check excludes no one.
            if (!staff.Any())
            {
                var anyMasterProj = Repository.Projects.FirstOrDefault(pr => pr.CrewMembers.Any());
                if (anyMasterProj != null)
                {
                    var anyTreewCertCrew = anyMasterProj.CrewMembers.Where(cc => cc.Certifications.Any(cert => treeCerts.Contains(cert.CertificationType) && !staff.Any(s => s.Id == cc.Id)));
                    staff.AddRange(anyTreewCertCrew);
                }
            }
            using (OleDbCommand cmd = conn.CreateCommand())
            {
                var ezCmd = new EzOleDbCommand();
                ezCmd.AddParameter("SYDAFEN_ID", OleDbType.Guid);
                ezCmd.AddParameter("StaffName", OleDbType.VarChar,255);
                ezCmd.ParameterizeCommand(cmd);
                cmd.CommandText = ezCmd.GetInsertCommand("STAFF");
                cmd.Connection = conn;
                staff.ForEach(crew =>
                {
                    cmd.Parameters[0].Set(crew.Id);
                    // StaffName is FirstName and LastName joined by one space, so a null part
                    // leaves a leading or trailing space.
                    cmd.Parameters[1].Set(string.Format("{0} {1}", crew.FirstName, crew.LastName));
                    cmd.ExecuteNonQuery();
                });
            }
        }

        /// <summary>
        /// Borrows CreateMdb's open connection through _conn. It then exports, one at a time, each
        /// site that the host proxy lists under this project's name, using the view projSite for
        /// the project id.
        /// </summary>
        void ExportProjectDetails(SiteVm projSite, OleDbConnection conn)
        {
            _conn = conn;
            var project = Repository.Projects.First(proj => proj.ProjectId == projSite.ProjectId);
            project.TrackingOff();

            var executableDirectory = Injector.Resolve<IExecutableDirectoryInfo>();
            // The host proxy is resolved with the application directory passed as its appDirectory
            // parameter.
            var hostProxy = Injector.Resolve<IHostProxy>(Injector.IsParameter(executableDirectory.Directory, "appDirectory"));
            var sites = hostProxy.Internal.Where(site => site.Project == project.ProjectName);

            sites.ForEach(site =>
           {
               ExportSites(projSite, new[] { site });
           });
            // Cleared so that no later call reaches the connection after CreateMdb disposes it.
            _conn = null;
        }

        /// <summary>
        /// Needs _conn to be open. For each site it activates the repository stored at site.Path
        /// and selects that repository's current visit for ExportVisit, then clears the selection.
        /// It returns true on every path that does not throw.
        /// </summary>
        public bool ExportSites(SiteVm project, IEnumerable<TransferableSite> transferableSites)
        {
            SendFeedback("Exporting ");

            var projectPaths = transferableSites.Select(ts => ts.Path).Distinct();

            IDomainProcessor dp = Injector.Resolve<IDomainProcessor>();
            transferableSites.ForEach(site =>
                {
                    dp.SetActiveRepository(site.Path, true);
                    Global.SiteVisitId = Global.GetSiteVisitId(SiteVisitSequence.Current);
                    ExportVisit(project, site.SiteIdentifier);
                    Global.SiteVisitId = null;
                });
            return true;
        }

        /// <summary>
        /// Inserts one SITE_VISIT row for the active repository's current visit, then its plot
        /// clusters and trees, its ocular summary and its ecology. Values are set by position, so
        /// each Set below must stay in the same order as its AddParameter call.
        /// </summary>
        private void ExportVisit(SiteVm project, int? siteIdentifier)
        {
            var gcHeaderVm = Global.GcHeaderVm(SiteVisitSequence.Current);
            var vriHeaderVm = gcHeaderVm.VriHeaderVm;

            using (OleDbCommand cmd = _conn.CreateCommand())
            {
                var ezCmd = new EzOleDbCommand();
                ezCmd.AddParameter("Site_Visit_ID", OleDbType.Guid);
                ezCmd.AddParameter("Project_ID", OleDbType.Guid);
                ezCmd.AddParameter("SiteIdentifier", OleDbType.Integer);
                ezCmd.AddParameter("SiteAccessType", OleDbType.VarChar);
                ezCmd.AddParameter("SiteAccessIssues", OleDbType.VarChar);
                ezCmd.AddParameter("StartDate", OleDbType.DBTimeStamp);
                ezCmd.AddParameter("CallType", OleDbType.VarChar, 3);
                ezCmd.AddParameter("Location", OleDbType.VarChar, 1);
                ezCmd.AddParameter("Cruiser_ID", OleDbType.Guid);
                ezCmd.AddParameter("Helper1", OleDbType.VarChar);
                ezCmd.AddParameter("Helper2", OleDbType.VarChar);
                ezCmd.AddParameter("Azimuth", OleDbType.Integer);
                ezCmd.AddParameter("Distance", OleDbType.Single);
                ezCmd.AddParameter("Comments", OleDbType.VarChar);
                ezCmd.AddParameter("GPS_TYPE", OleDbType.VarChar);
                ezCmd.AddParameter("TiePointUTM", OleDbType.Integer);
                ezCmd.AddParameter("TiePointEasting", OleDbType.Integer);
                ezCmd.AddParameter("TiePointNorthing", OleDbType.Integer);
                ezCmd.AddParameter("TiePointElevation", OleDbType.Integer);
                ezCmd.AddParameter("Plot_Type", OleDbType.VarChar, 1);
                ezCmd.AddParameter("Plot_Radius", OleDbType.Single);
                ezCmd.AddParameter("BasalAreaFactor", OleDbType.Single);
                ezCmd.AddParameter("VpBand", OleDbType.Single);
                cmd.Connection = _conn;

                cmd.CommandText = ezCmd.GetInsertCommand("SITE_VISIT");
                ezCmd.ParameterizeCommand(cmd);

                int idx = 0;
                cmd.Parameters[idx++].Set(vriHeaderVm.SiteVisitId);
                cmd.Parameters[idx++].Set(project.ProjectId);
                // Each visit exported takes the SiteIdentifier of the site being exported.
                cmd.Parameters[idx++].Set(siteIdentifier); // SiteIdentifier
                cmd.Parameters[idx++].Set(vriHeaderVm.SiteAccessCodes);
                cmd.Parameters[idx++].Set(vriHeaderVm.SiteAccessIssueCodes);
                cmd.Parameters[idx++].Set(vriHeaderVm.StartDate);
                // The site purpose text goes into CallType, the column FetchSites reads back as
                // SitePurposeName.
                cmd.Parameters[idx++].Set(vriHeaderVm.SitePurpose.ToString());
                cmd.Parameters[idx++].Set(vriHeaderVm.SiCalcLocationCode);

                // Cruiser_ID comes from the TREE RESP crew entry; if that entry has no
                // CrewMemberId, .Value throws InvalidOperationException.
                var crew = vriHeaderVm.CrewMemberResponsibilities.FirstOrDefault(c=>c.Responsibility=="TREE RESP");
                if (crew!=null)
                    cmd.Parameters[idx++].Set(crew.CrewMemberId.Value);
                else
                     cmd.Parameters[idx++].SetNull();

                // Helpers are written back as "First Last" text, the form AddCrew splits on
                // import.
                crew = vriHeaderVm.CrewMemberResponsibilities.FirstOrDefault(c => c.Responsibility == "HELPER1");
                if (crew != null)
                    cmd.Parameters[idx++].Set(string.Format("{0} {1}", crew.FirstName, crew.LastName));
                else
                    cmd.Parameters[idx++].SetNull();

                crew = vriHeaderVm.CrewMemberResponsibilities.FirstOrDefault(c => c.Responsibility == "HELPER2");
                if (crew != null)
                    cmd.Parameters[idx++].Set(string.Format("{0} {1}", crew.FirstName, crew.LastName));
                else
                    cmd.Parameters[idx++].SetNull();

                cmd.Parameters[idx++].Set(gcHeaderVm.SiteNavigationVm.TiePointToIpcAzimuth);
                cmd.Parameters[idx++].Set(gcHeaderVm.SiteNavigationVm.TiePointToIpcDistance);

                cmd.Parameters[idx++].Set(vriHeaderVm.Comments);
                cmd.Parameters[idx++].Set(gcHeaderVm.SiteNavigationVm.TiePointLocationCoordinateSource);

                cmd.Parameters[idx++].Set(gcHeaderVm.SiteNavigationVm.TiePointLocationUtmZone);
                // Adding 0.5 and then casting to int rounds non-negative values to the nearest
                // whole number: 512345.6 becomes 512346.1 and then 512346, and 512345.4 becomes
                // 512345.
                cmd.Parameters[idx++].Set((gcHeaderVm.SiteNavigationVm.TiePointLocationUtmEasting == null) ? null : (int?)(gcHeaderVm.SiteNavigationVm.TiePointLocationUtmEasting + 0.5));
                cmd.Parameters[idx++].Set((gcHeaderVm.SiteNavigationVm.TiePointLocationUtmNorthing == null) ? null : (int?)(gcHeaderVm.SiteNavigationVm.TiePointLocationUtmNorthing + 0.5));
                cmd.Parameters[idx++].Set(gcHeaderVm.SiteNavigationVm.TiePointLocationElevation);

                // The first plot cluster of the visit supplies plot type, radius and factors for
                // the whole visit, the reverse of the import, which copies one set to every plot;
                // First throws if the visit has no plot cluster.
                var plotCluster = DomainProcessor.PlotClusterVms(SiteVisitSequence.Current).First();

                // IsVariableRadius is written as "V" and anything else as "F".
                cmd.Parameters[idx++].Set(plotCluster.IsVariableRadius ? "V" : "F");
                cmd.Parameters[idx++].Set(plotCluster.PlotRadius);
                cmd.Parameters[idx++].Set(plotCluster.BasalAreaFactor);
                cmd.Parameters[idx++].Set(plotCluster.PlotRadiusFactor);

                cmd.ExecuteNonQuery();
            }
            ExportSitePlots();
            ExportOcularSummary();
            ExportEcology();
        }

        /// <summary>
        /// Writes one PLOT_CLUSTER row per plot cluster of the current visit, using the cluster's
        /// Id as PlotCluster_ID, then writes the trees that point at those ids.
        /// </summary>
        void ExportSitePlots()
        {
            var plots = DomainProcessor.PlotClusterVms(SiteVisitSequence.Current);
            using (var cmd = _conn.CreateCommand()) 
            {
                var ezCmd = new EzOleDbCommand();
                ezCmd.AddParameter("PlotCluster_ID", OleDbType.Guid);
                ezCmd.AddParameter("Site_Visit_ID", OleDbType.Guid);
                ezCmd.AddParameter("PlotNumber", OleDbType.Integer);
                ezCmd.AddParameter("MeasurementStatus", OleDbType.VarChar, 3);
                ezCmd.AddParameter("MeasureCount", OleDbType.VarChar, 1);
                ezCmd.AddParameter("UtmZone", OleDbType.Integer);
                ezCmd.AddParameter("Easting", OleDbType.Integer);
                ezCmd.AddParameter("Northing", OleDbType.Integer);
                ezCmd.AddParameter("Elevation", OleDbType.Integer);
                ezCmd.AddParameter("Azimuth", OleDbType.Integer);
                ezCmd.AddParameter("Distance", OleDbType.Single);
                
                cmd.Connection = _conn;
                cmd.CommandText = ezCmd.GetInsertCommand("PLOT_CLUSTER");
                ezCmd.ParameterizeCommand(cmd);

                plots.ForEach(data =>
                {
                    var idx = 0;
                    cmd.Parameters[idx++].Set(data.Id);
                    cmd.Parameters[idx++].Set(data.SiteVisitId);
                    cmd.Parameters[idx++].Set(data.PlotNumber);
                    cmd.Parameters[idx++].Set(data.MeasurementStatus);
                    cmd.Parameters[idx++].Set(data.GroundCallMeasure);
                    cmd.Parameters[idx++].Set(data.UtmZone);
                    // Rounded to integers the same way as the tie point in ExportVisit: add 0.5,
                    // then cast.
                    cmd.Parameters[idx++].Set((data.UtmEasting==null) ? null : (int?)(data.UtmEasting + 0.5));
                    cmd.Parameters[idx++].Set((data.UtmNorthing == null) ? null : (int?)(data.UtmNorthing + 0.5));
                    cmd.Parameters[idx++].Set(data.Elevation); // Elevation
                    cmd.Parameters[idx++].Set(data.TieLineBearing);  // Azmuth
                    cmd.Parameters[idx++].Set(data.TieLineDistance);// Distance
                    cmd.ExecuteNonQuery();
                });
            }
            ExportSiteTrees();
        }

        private void ExportSiteTrees()
        {
            // Picks the trees of the visit selected by ExportSites through Global.SiteVisitId;
            // with SiteVisitId null, this filter matches only trees whose SiteVisitId is null.
            var treeDetailVms = DomainProcessor.TreeDetailVms.Where(t => t.SiteVisitId == Global.SiteVisitId);
            using (var cmd = _conn.CreateCommand())
            {
                var ezCmd = new EzOleDbCommand();
                ezCmd.AddParameter("Tree_ID", OleDbType.Guid);
                ezCmd.AddParameter("PlotCluster_ID", OleDbType.Guid);
                ezCmd.AddParameter("TreeNumber", OleDbType.Integer);
                ezCmd.AddParameter("Species", OleDbType.VarChar, 3);
                ezCmd.AddParameter("Layer", OleDbType.VarChar, 1);
                ezCmd.AddParameter("Diameter", OleDbType.Single);
                ezCmd.AddParameter("DiameterSource", OleDbType.VarChar, 1);
                ezCmd.AddParameter("Height", OleDbType.Single);
                ezCmd.AddParameter("HeightSource", OleDbType.VarChar, 1);
                ezCmd.AddParameter("CrownClass", OleDbType.VarChar, 1);
                ezCmd.AddParameter("MeasureCode", OleDbType.VarChar, 3);
                ezCmd.AddParameter("OfficeAge", OleDbType.Integer);
                ezCmd.AddParameter("MissedYears", OleDbType.Integer);
                ezCmd.AddParameter("ProratedLength", OleDbType.Single);
                ezCmd.AddParameter("ProratedRingCount", OleDbType.Integer);
                ezCmd.AddParameter("YearsToBreastHeight", OleDbType.Integer);
                ezCmd.AddParameter("TotalAge", OleDbType.Integer);
                ezCmd.AddParameter("Azimuth", OleDbType.Integer);
                ezCmd.AddParameter("FaceOrCenterDistance", OleDbType.VarChar, 1);
                ezCmd.AddParameter("SlopeDistance", OleDbType.Single);
                ezCmd.AddParameter("SlopePercent", OleDbType.Integer);
                ezCmd.AddParameter("HorizontalDistance", OleDbType.Single);
                ezCmd.AddParameter("InPlot", OleDbType.Boolean);
                cmd.Connection = _conn;
                cmd.CommandText = ezCmd.GetInsertCommand("TREE_LIST");
                ezCmd.ParameterizeCommand(cmd);

                treeDetailVms.ForEach(data =>
                {
                    var idx = 0;
                    cmd.Parameters[idx++].Set(data.TreeMeasurementId);
                    // The PlotCluster_ID column takes the tree's PlotMeasurementId, which for
                    // imported trees is the plot cluster's Id written by ExportSitePlots.
                    cmd.Parameters[idx++].Set(data.PlotMeasurementId);
                    cmd.Parameters[idx++].Set(data.Number);
                    cmd.Parameters[idx++].Set(data.Species);
                    cmd.Parameters[idx++].Set(data.Layer);
                    cmd.Parameters[idx++].Set(data.Diameter);
                    cmd.Parameters[idx++].Set(data.DiameterSource);
                    cmd.Parameters[idx++].Set(data.TotalHeight);
                    cmd.Parameters[idx++].Set(data.HeightSource);
                    cmd.Parameters[idx++].Set(data.CrownClass);
                    cmd.Parameters[idx++].Set(data.AgeMeasure);
                    cmd.Parameters[idx++].Set(data.MicroscopeAge);
                    cmd.Parameters[idx++].Set(data.AgeCoreMissedYears);
                    cmd.Parameters[idx++].Set(data.ProratedLength);
                    cmd.Parameters[idx++].Set(data.ProratedRingCount);
                    cmd.Parameters[idx++].Set(data.AgeCorrection);
                    cmd.Parameters[idx++].Set(data.TotalAge);
                    cmd.Parameters[idx++].Set(data.Azimuth);
                    cmd.Parameters[idx++].Set(data.DistanceTarget);
                    cmd.Parameters[idx++].Set(data.SlopeDistance);
                    cmd.Parameters[idx++].Set(data.Slope);
                    cmd.Parameters[idx++].Set(data.Distance);
                    // InPlot is written here but not read back by PopulatePlots.
                    cmd.Parameters[idx++].Set((bool?)data.IsInPlot); // InPlot
                    cmd.ExecuteNonQuery();
                });
            }
        }

        /// <summary>
        /// Writes one ECOLOGY row from the current CalibrationCall, using its Id as Ecology_ID,
        /// then writes the non-vegetated covers that refer to it.
        /// </summary>
        private void ExportEcology()
        {
            var calibrationCall = Global.CalibrationCall;

            using (var cmd = _conn.CreateCommand())
            {
                var ezCmd = new EzOleDbCommand();
                ezCmd.AddParameter("Ecology_ID", OleDbType.Guid);
                ezCmd.AddParameter("Site_Visit_ID", OleDbType.Guid);
                ezCmd.AddParameter("SitePositionMeso", OleDbType.VarChar, 1);
                ezCmd.AddParameter("SoilRegimeMoisture", OleDbType.VarChar, 1);
                ezCmd.AddParameter("SoilRegimeNutrient", OleDbType.VarChar, 1);
                ezCmd.AddParameter("ShrubsHeight", OleDbType.Single);
                ezCmd.AddParameter("ShrubsClosurePercent", OleDbType.Integer);
                ezCmd.AddParameter("HerbCoverType", OleDbType.VarChar, 2);
                ezCmd.AddParameter("HerbPercentCover", OleDbType.Integer);
                ezCmd.AddParameter("ByroidPercentCover", OleDbType.Integer);
                cmd.Connection = _conn;
                cmd.CommandText = ezCmd.GetInsertCommand("ECOLOGY");
                ezCmd.ParameterizeCommand(cmd);

                int idx = 0;
                cmd.Parameters[idx++].Set(calibrationCall.Id);
                cmd.Parameters[idx++].Set(calibrationCall.SiteVisitId);
                cmd.Parameters[idx++].Set(calibrationCall.SitePositionMeso);
                cmd.Parameters[idx++].Set(calibrationCall.SoilMoistureRegime);
                cmd.Parameters[idx++].Set(calibrationCall.SoilNutrientRegime);
                cmd.Parameters[idx++].Set(calibrationCall.ShrubHeight);
                cmd.Parameters[idx++].Set(calibrationCall.ShrubCrownClosurePercent);
                cmd.Parameters[idx++].Set(calibrationCall.HerbCoverType);
                cmd.Parameters[idx++].Set(calibrationCall.HerbCoverPercent);
                cmd.Parameters[idx++].Set(calibrationCall.BryoidCoverPercent);
                cmd.ExecuteNonQuery();
            }
            ExportNonVegCover();
        }

        /// <summary>
        /// Writes one NON_VEGITATIVE_COVER row per cover of the current CalibrationCall; Ecology_ID
        /// takes each cover's CalibrationCallId, which links it to the ECOLOGY row above.
        /// </summary>
        private void ExportNonVegCover()
        {
                using (var cmd = _conn.CreateCommand())
                {
                    var ezCmd = new EzOleDbCommand();
                    ezCmd.AddParameter("Cover_ID", OleDbType.Guid);
                    ezCmd.AddParameter("Ecology_ID", OleDbType.Guid);
                    ezCmd.AddParameter("Category", OleDbType.VarChar, 2);
                    ezCmd.AddParameter("CoverPercent", OleDbType.Integer);
                    cmd.Connection = _conn;
                    cmd.CommandText = ezCmd.GetInsertCommand("NON_VEGITATIVE_COVER");
                    ezCmd.ParameterizeCommand(cmd);

                    Global.CalibrationCall.NonVegetatedCovers.ForEach(data =>
                    {
                        var idx = 0;
                        cmd.Parameters[idx++].Set(data.Id);
                        cmd.Parameters[idx++].Set(data.CalibrationCallId);
                        cmd.Parameters[idx++].Set(data.Category);
                        cmd.Parameters[idx++].Set(data.CoverPercent);
                        cmd.ExecuteNonQuery();
                    });
                }
        }

        /// <summary>
        /// Writes one OCULAR_SUMMARY row per ocular layer whose first species is not empty, so
        /// layers with no species are left out; Site_Visit_ID comes from the visit selected in
        /// Global.
        /// </summary>
        private void ExportOcularSummary()
        {
            using (var cmd = _conn.CreateCommand())
            {
                var ezCmd = new EzOleDbCommand();
                ezCmd.AddParameter("Ocular_ID", OleDbType.Guid);
                ezCmd.AddParameter("Site_Visit_ID", OleDbType.Guid);
                ezCmd.AddParameter("Layer", OleDbType.VarChar, 1);
                ezCmd.AddParameter("SPP_1", OleDbType.VarChar, 3);
                ezCmd.AddParameter("Percent1", OleDbType.Integer);
                ezCmd.AddParameter("SPP_2", OleDbType.VarChar, 3);
                ezCmd.AddParameter("Percent2", OleDbType.Integer);
                ezCmd.AddParameter("SPP_3", OleDbType.VarChar, 3);
                ezCmd.AddParameter("Percent3", OleDbType.Integer);
                ezCmd.AddParameter("SPP_4", OleDbType.VarChar, 3);
                ezCmd.AddParameter("Percent4", OleDbType.Integer);
                ezCmd.AddParameter("SPP_5", OleDbType.VarChar, 3);
                ezCmd.AddParameter("Percent5", OleDbType.Integer);
                ezCmd.AddParameter("SPP_6", OleDbType.VarChar, 3);
                ezCmd.AddParameter("Percent6", OleDbType.Integer);
                cmd.Connection = _conn;
                cmd.CommandText = ezCmd.GetInsertCommand("OCULAR_SUMMARY");
                ezCmd.ParameterizeCommand(cmd);

                // Layers whose Species1 is null or empty are skipped even if later species slots
                // hold values.
                Global.OcularLayerVms.Where(ol=>!ol.Species1.IsNullOrEmpty()).ForEach(data =>
                {
                    var idx = 0;
                    cmd.Parameters[idx++].Set(data.Id);
                    cmd.Parameters[idx++].Set(Global.SiteVisitId);
                    cmd.Parameters[idx++].Set(data.Code);
                    cmd.Parameters[idx++].Set(data.Species1);
                    cmd.Parameters[idx++].Set(data.SpeciesPercent1);
                    cmd.Parameters[idx++].Set(data.Species2);
                    cmd.Parameters[idx++].Set(data.SpeciesPercent2);
                    cmd.Parameters[idx++].Set(data.Species3);
                    cmd.Parameters[idx++].Set(data.SpeciesPercent3);
                    cmd.Parameters[idx++].Set(data.Species4);
                    cmd.Parameters[idx++].Set(data.SpeciesPercent4);
                    cmd.Parameters[idx++].Set(data.Species5);
                    cmd.Parameters[idx++].Set(data.SpeciesPercent5);
                    cmd.Parameters[idx++].Set(data.Species6);
                    cmd.Parameters[idx++].Set(data.SpeciesPercent6);
                    cmd.ExecuteNonQuery();
                });
            }
        }
        #endregion
    }
}
