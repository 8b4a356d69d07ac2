/*
 * Moves site databases, their metadata rows and ground call projects between the base station and
 * a connected handheld, and merges a handheld site visit into the matching local database. Each
 * device-side edit follows one cycle: copy the device's metadata or ground call project database
 * to the temp folder, point the shared repository at that copy, change it, copy it back to the
 * device, delete the temp file and reopen the repository on the local database named in settings.
 * Sites with a Path are database files; sites without one are ground call projects, matched by
 * project name. Merge drives PreMerge, the coarse woody debris and ecology merges and PostMerge,
 * which share the site visit fields, and then MergeTrees, which works on its own locals.
 */
using SYDAFEN.BaseStation.Domain.Model;
using SYDAFEN.BaseStation.Proxy.Core;
using SYDAFEN.BaseStation.Proxy.Handheld.Rapi;
using SYDAFEN.BaseStation.Proxy.Handheld.View;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Transfer;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.Proxy.Handheld
{
  public class HandheldProxy : TransferableSiteProxy, IHandheldProxy
  {
    private readonly IHandheld _handheld;
    /// <summary>
    /// Injected separately from the domainProcessor passed to the base class; merges load,
    /// disconnect and save through this one.
    /// </summary>
    private readonly IDomainProcessor _processor;
    private readonly IWaitCursor _waitCursor;
    private readonly IGroundCallProjectRepository _groundCallProjectRepository;
    private readonly IMapper _mapper;
    private readonly IDatabaseDirectoryWatcher _directoryWatcher;
    private readonly IGlobal _global;
    /// <summary>
    /// Base-station site, its last visit and the handheld's last visit are filled by PreMerge,
    /// changed by MergeCoarseWoodyDebris and MergeEcology, and saved and reset to null by
    /// PostMerge, so they only hold data between those calls.
    /// </summary>
    private SiteVisit _baseStationSiteVisit;
    private SiteVisit _efrSiteVisit;
    private Site _baseStationSite;
    /// <summary>
    /// Set in PreMerge to the base-station measurements of the types passed in, and cleared by
    /// PostMerge.
    /// </summary>
    private IEnumerable<PlotMeasurement> _plotMeasurementCache;
    /// <summary>
    /// Callback of the running Merge call, read by MergeProgress; null outside Merge.
    /// </summary>
    private TransferProgress _progress;

    public HandheldProxy(
      IDatabaseDirectoryInfo directory,
      ISettings settings,
      IDomainProcessor processor,
      IHandheld handheld,
      IMapper mapper,
      IDomainMetadataRepository domainMetadataRepository,
      IDomainProcessor domainProcessor,
      IGroundCallProjectRepository groundCallProjectRepository,
      IWaitCursor waitCursor,
      IDatabaseDirectoryWatcher directoryWatcher,
      IGlobal global)
      : base(directory, domainMetadataRepository, settings, domainProcessor)
    {
      this._handheld = handheld;
      this._processor = processor;
      this._mapper = mapper;
      this._groundCallProjectRepository = groundCallProjectRepository;
      this._waitCursor = waitCursor;
      // The ground call repository starts on the local database, and every method that points it
      // at a temp copy reopens it here afterwards.
      this._groundCallProjectRepository.Open(this._Settings.GroundCallProjectsDatabase);
      this._directoryWatcher = directoryWatcher;
      this._global = global;
    }

    public override IEnumerable<TransferableSite> External
    {
      get
      {
        // Device databases that have a metadata row come first, then the device's ground call
        // projects, so one sequence holds both kinds of site.
        IEnumerable<TransferableSite> siteInfoFromPath = this.GetSiteInfoFromPath(this._handheld.Databases);
        IEnumerable<TransferableSite> second = this._mapper.Map<ICollection<TransferableSite>>(this.ExternalGroundCallProjects);
        return siteInfoFromPath.Concat<TransferableSite>(second);
      }
    }

    private IEnumerable<GroundCallProject> ExternalGroundCallProjects
    {
      get
      {
        // Stays empty when no copied file exists in the temp folder, because the copy result
        // itself is not checked.
        List<GroundCallProject> groundCallProjectList = new List<GroundCallProject>();
        string empProjectsDatabase = this.CopyExternalGroundCallDataBaseToTemp();
        if (File.Exists(empProjectsDatabase))
        {
          // A newly resolved repository reads the temp copy, so the shared
          // _groundCallProjectRepository stays open on the local database.
          IGroundCallProjectRepository instance = Injector.Resolve<IGroundCallProjectRepository>(Array.Empty<InjectorParameter>());
          instance.Open(empProjectsDatabase);
          groundCallProjectList = instance.Projects;
          instance.Close();
          File.Delete(empProjectsDatabase);
        }
        return groundCallProjectList;
      }
    }

    public virtual IEnumerable<TransferableSite> ExternalGroundCallProjectTransferSites
    {
      get
      {
        string hhSourceDbPath = Path.Combine(Path.GetTempPath(), this._Settings.MetadataDatabaseRelativePath);
        string remoteFilePath = Path.Combine(this._handheld.DatabasesDirectory, this._Settings.MetadataDatabaseRelativePath);
        List<TransferableSite> transferableSiteList = new List<TransferableSite>();
        // When the device metadata cannot be copied, an empty list is returned and no repository
        // is touched.
        if (this._handheld.CopyFileFromDevice(remoteFilePath, hhSourceDbPath, true))
        {
          this._DomainMetadataRepository.Open(hhSourceDbPath);
          ICollection<DomainMetadata> externalMetadata = this._DomainMetadataRepository.Metadata;
          this._DomainMetadataRepository.Close();
          File.Delete(hhSourceDbPath);
          // Each read of ExternalGroundCallProjects copies the device database again; a project is
          // kept when its name matches a project in the device metadata or in the first read's
          // list.
          IEnumerable<GroundCallProject> localGroundCallProjects = this.ExternalGroundCallProjects;
          List<GroundCallProject> list = this.ExternalGroundCallProjects.Where<GroundCallProject>(gcp => externalMetadata.Any<DomainMetadata>(md => md.ProjectName == gcp.ProjectName) || localGroundCallProjects.Any<GroundCallProject>(md => md.ProjectName == gcp.ProjectName)).ToList<GroundCallProject>();
          transferableSiteList = this._mapper.Map<ICollection<TransferableSite>>(list).ToList<TransferableSite>();
        }
        return transferableSiteList;
      }
    }

    public virtual IEnumerable<TransferableSite> InternalGroundCallProjectTransferableSites => this._mapper.Map<ICollection<TransferableSite>>(this._groundCallProjectRepository.Projects);

    public override IEnumerable<TransferableSite> Intersection
    {
      get
      {
        // Local database sites plus local ground call projects are joined to the device sets with
        // TransferableSiteComparer; the result holds the local objects, and a local site matching
        // two device entries appears twice.
        IEnumerable<TransferableSite> first = this.Internal.Concat<TransferableSite>(this.InternalGroundCallProjectTransferableSites);
        IEnumerable<TransferableSite> second = this.External.Concat<TransferableSite>(this.ExternalGroundCallProjectTransferSites);
        return first.Join<TransferableSite, TransferableSite, TransferableSite, TransferableSite>(second, local => local, hh => hh, (local, hh) => local, new TransferableSiteComparer()).ToList<TransferableSite>();
      }
    }

    public bool BackupDirectoryHasFiles() => this._handheld.DirectoryHasFiles(this._Settings.HandheldDatabasesBackupDirectory);

    private string CopyExternalGroundCallDataBaseToTemp()
    {
      // The temp path mirrors the relative path used on the device. The copy result is ignored, so
      // the returned path may not exist and callers that need the file must check it.
      string empProjectsDatabase = Path.Combine(Path.GetTempPath(), this._Settings.GroundCallProjectsDatabaseRelativePath);
      string remoteFilePath = Path.Combine(this._handheld.DatabasesDirectory, this._Settings.GroundCallProjectsDatabaseRelativePath);
      this._handheld.CopyFileFromDevice(remoteFilePath, empProjectsDatabase, true);
      return empProjectsDatabase;
    }

    public void CopyLookupDatabaseToDevice()
    {
      // The databases directory is ensured on the device before the lookup database is copied.
      this._handheld.CreateDirectory(this._Settings.HandheldDatabasesDirectory);
      this._handheld.CopyLookupDatabaseToDevice();
    }

    public virtual void Delete(IEnumerable<TransferableSite> transferableSites)
    {
      // Database sites are deleted from the device and their rows removed from a temp copy of the
      // device metadata, which is then copied back.
      string path = Path.Combine(Path.GetTempPath(), this._Settings.MetadataDatabaseRelativePath);
      string remoteFilePath = Path.Combine(this._handheld.DatabasesDirectory, this._Settings.MetadataDatabaseRelativePath);
      this._handheld.CopyFileFromDevice(remoteFilePath, path, true);
      this._DomainMetadataRepository.Open(path);
      transferableSites.Where<TransferableSite>(ts => ts.Path != null).ForEach<TransferableSite>(ts =>
      {
        this._handheld.DeleteDatabaseFromDevice(ts.Path);
        DomainMetadata metadataUsingFileName = this._DomainMetadataRepository.GetMetadataUsingFileName(ts.Path);
        this._DomainMetadataRepository.Remove(metadataUsingFileName);
      });
      this._handheld.CopyFileToDevice(path, remoteFilePath, true);
      File.Delete(path);
      // Path-less sites are ground call projects: the shared repository is pointed at a temp copy
      // of the device's project database, projects matching by name are removed, and the copy is
      // written back.
      string empProjectsDatabase = this.CopyExternalGroundCallDataBaseToTemp();
      this._groundCallProjectRepository.Open(empProjectsDatabase);
      transferableSites.Where<TransferableSite>(ts => ts.Path == null).Join<TransferableSite, GroundCallProject, string, GroundCallProject>(this._groundCallProjectRepository.Projects, ts => ts.Project, gcp => gcp.ProjectName, (ts, gcp) => gcp).ForEach<GroundCallProject>(gcp => this._groundCallProjectRepository.Remove(gcp));
      // Closed before the temp file is copied back and deleted.
      this._groundCallProjectRepository.Close();
      this._handheld.CopyFileToDevice(empProjectsDatabase, Path.Combine(this._handheld.DatabasesDirectory, this._Settings.GroundCallProjectsDatabaseRelativePath), true);
      File.Delete(empProjectsDatabase);
      // Both repositories end on the local databases, which later calls rely on.
      this._groundCallProjectRepository.Open(this._Settings.GroundCallProjectsDatabase);
      this._DomainMetadataRepository.Open(this._Settings.MetadataDatabase);
    }

    public void DeleteAlBackups() => this._handheld.DeleteAllFilesInDirectory(this._Settings.HandheldDatabasesBackupDirectory);

    /// <summary>
    /// Copies selected local databases and ground call projects to the handheld and records them in
    /// the device's metadata and project databases. Returns false and does nothing more when the
    /// device metadata database cannot be copied to the temp folder; only the device documents
    /// directory is created before that point.
    /// </summary>
    public override bool Download(
      IEnumerable<TransferableSite> transferableSites,
      TransferProgress progress)
    {
      this._DomainProcessor.DisconnectAllRepositories();
      string tempPath = Path.Combine(Path.GetTempPath(), this._Settings.MetadataDatabaseRelativePath);
      string remoteFilePath = Path.Combine(this._handheld.DatabasesDirectory, this._Settings.MetadataDatabaseRelativePath);
      this._handheld.CreateDirectory(this._Settings.HandheldDocumentsDirectory);
      bool copied = this._handheld.CopyFileFromDevice(remoteFilePath, tempPath, true);
      if (copied)
      {
        this._handheld.CreateDirectory(this._Settings.HandheldDatabasesDirectory);
        // Must be read before the repository switches to the temp copy; afterwards Metadata
        // returns the device rows.
        ICollection<DomainMetadata> baseMetadata = this._DomainMetadataRepository.Metadata;
        this._DomainMetadataRepository.Open(tempPath);
        ICollection<DomainMetadata> handHeldMetadata = this._DomainMetadataRepository.Metadata;
        transferableSites.Where<TransferableSite>(ts => ts.Path != null).ForEach<TransferableSite>(ts =>
        {
          // Single throws unless exactly one local row has this Path. The row is deep-cloned so
          // setting its Path to the device location leaves the local row untouched, e.g. local
          // Site7.sdf gets the Path HandheldDatabasesDirectory combined with Site7.sdf.
          DomainMetadata hhMetadata = baseMetadata.Single<DomainMetadata>(bm => bm.Path == ts.Path).DeepClone<DomainMetadata>();
          string fileName = Path.GetFileName(ts.Path);
          progress?.Invoke("Transferring " + fileName);
          hhMetadata.Path = Path.Combine(this._Settings.HandheldDatabasesDirectory, fileName);
          // A row is added only when the device has none with that file name, so downloading a
          // site twice does not duplicate it; the database file is copied either way.
          if (handHeldMetadata.All<DomainMetadata>(hm => hm.FileName != fileName))
            this._DomainMetadataRepository.Add(hhMetadata);
          this._handheld.CopyDatabaseToDevice(ts.Path);
        });
        // The repository returns to the local metadata before the edited temp copy is pushed to
        // the device and deleted.
        this._DomainMetadataRepository.Open(this._Settings.MetadataDatabase);
        this._handheld.CopyFileToDevice(tempPath, remoteFilePath, true);
        File.Delete(tempPath);
        this._groundCallProjectRepository.Open(this._Settings.GroundCallProjectsDatabase);
        // Local projects are read first; the repository then switches to the device copy and adds
        // those whose name matches a path-less site.
        List<GroundCallProject> projects = this._groundCallProjectRepository.Projects;
        string empProjectsDatabase = this.CopyExternalGroundCallDataBaseToTemp();
        this._groundCallProjectRepository.Open(empProjectsDatabase);
        transferableSites.Where<TransferableSite>(ts => ts.Path == null).Join<TransferableSite, GroundCallProject, string, GroundCallProject>(projects, ts => ts.Project, gcp => gcp.ProjectName, (ts, gcp) => gcp).ForEach<GroundCallProject>(gcp => this._groundCallProjectRepository.Add(gcp));
        this._handheld.CopyFileToDevice(empProjectsDatabase, Path.Combine(this._handheld.DatabasesDirectory, this._Settings.GroundCallProjectsDatabaseRelativePath), true);
        File.Delete(empProjectsDatabase);
        this._groundCallProjectRepository.Open(this._Settings.GroundCallProjectsDatabase);
      }
      return copied;
    }

    protected IEnumerable<TransferableSite> GetSiteInfoFromPath(IEnumerable<string> paths)
    {
      // Returns an empty sequence when the device is disconnected or its metadata database cannot
      // be copied.
      List<TransferableSite> sites = new List<TransferableSite>();
      if (this._handheld.IsConnected)
      {
        string tempPath = Path.Combine(Path.GetTempPath(), this._Settings.MetadataDatabaseRelativePath);
        if (this._handheld.CopyFileFromDevice(Path.Combine(this._Settings.HandheldDatabasesDirectory, this._Settings.MetadataDatabaseRelativePath), tempPath, true))
        {
          this._DomainMetadataRepository.Open(tempPath);
          paths.ForEach<string>(path =>
          {
            string metadataFileName = Path.GetFileName(path);
            // Each device path is looked up by file name only; paths without a metadata row are
            // left out.
            DomainMetadata metadataUsingFileName = this._DomainMetadataRepository.GetMetadataUsingFileName(metadataFileName);
            if (metadataUsingFileName == null)
              return;
            sites.Add(new TransferableSite()
            {
              Path = path,
              Project = metadataUsingFileName.ProjectName,
              PspSitePurposeName = metadataUsingFileName.PspSitePurposeCode,
              SiteIdentifier = new int?(metadataUsingFileName.SiteIdentifier),
              SitePurposeName = metadataUsingFileName.SitePurposeCode,
              SiteVisitPurpose = metadataUsingFileName.SiteVisitPurposeCode,
              SiteVisitStatus = metadataUsingFileName.SiteVisitStatus
            });
          });
          File.Delete(tempPath);
          this._DomainMetadataRepository.Open(this._Settings.MetadataDatabase);
        }
      }
      // Sorted lazily by project, site identifier and then the purpose fields; null values order
      // first under the default comparers.
      return sites.OrderBy<TransferableSite, string>(p => p.Project).ThenBy<TransferableSite, int?>(p => p.SiteIdentifier).ThenBy<TransferableSite, string>(p => p.SitePurposeCategory).ThenBy<TransferableSite, string>(p => p.SitePurposeName).ThenBy<TransferableSite, string>(p => p.PspSitePurposeName).ThenBy<TransferableSite, string>(p => p.SiteVisitPurpose);
    }

    public void Install(string localCabFilePath, string remoteCabFilePath)
    {
      // The installs directory is created before the cab copy; Install then runs the package from
      // its device path.
      this._handheld.CreateDirectory(this._Settings.HandheldInstallsDirectory);
      this._handheld.CopyFileToDevice(localCabFilePath, remoteCabFilePath, true);
      this._handheld.Install(remoteCabFilePath);
    }

    /// <summary>
    /// Wraps messages for nested Upload calls, e.g. "Transferring Site7" reaches the Merge caller
    /// as "Merge Transferring Site7"; does nothing when _progress is null.
    /// </summary>
    public void MergeProgress(string msg) => this._progress?.Invoke("Merge " + msg);

    /// <summary>
    /// Asks, through MergeDialog for each site, how to merge the handheld copy into the local
    /// database of the same file name.
    /// </summary>
    public virtual void Merge(IEnumerable<TransferableSite> transferableSites, bool includeFiles, TransferProgress progress)
    {
      this._progress = progress;
      // The database directory watcher is stopped while local database files are backed up,
      // replaced and deleted, and restarted after the last site.
      this._directoryWatcher.Stop();
      transferableSites.ForEach<TransferableSite>(ts =>
      {
        MergeDialog mergeDialog = new MergeDialog(ts);
        // A dialog closed without OK falls back to a plain Upload of that site.
        if (DialogResult.OK == mergeDialog.ShowDialog())
        {
          this._waitCursor.Wait();
          this._processor.DisconnectAllRepositories();
          // The local file is found by its name containing the device file name; SingleOrDefault
          // throws if more than one local file matches, and no match leads to a plain Upload.
          string databasePath = System.IO.Directory.GetFiles(this._Settings.DatabasesDirectory).SingleOrDefault<string>(fn => fn.Contains(Path.GetFileName(ts.Path)));
          if (databasePath != null)
          {
            // The backup name adds the current time in the "u" pattern with colons turned into
            // dots, so it is legal in a file name; File.Copy does not overwrite, so a second
            // backup of the same database within one second throws.
            string backupDatabasePath = string.Format("{0}.{1}.sdf", Path.Combine(this._Settings.PreMergeDatabaseBackupDirectory, Path.GetFileNameWithoutExtension(databasePath)), DateTime.Now.ToString("u").Replace(':', '.'));
            File.Copy(databasePath, backupDatabasePath);
            // With MergeType.None only the backup is made and the local database stays as it is.
            if (mergeDialog.MergeType != MergeType.None)
            {
              bool mergeTrees = (mergeDialog.MergeType & MergeType.Trees) != 0;
              bool mergeCoarseWoodyDebris = (mergeDialog.MergeType & MergeType.CoarseWoodyDebris) != 0;
              bool mergeEcology = (mergeDialog.MergeType & MergeType.Ecology) != 0;
              IEnumerable<PlotMeasurementType> plotMeasurementTypes = null;
              IEnumerable<PlotMeasurementType> mergePlotMeasurementTypes = null;
              if (mergeTrees)
              {
                // For a tree merge, the types kept from the base station are all plot measurement
                // types for the site's purposes minus the tree-merge types: with all types {A, B,
                // C} and merge types {B}, A and C come from the base station and B from the
                // handheld.
                mergePlotMeasurementTypes = EnumExtension.MergePlotMeasurementTypes(ts.SitePurpose, MergeType.Trees);
                plotMeasurementTypes = EnumExtension.PlotMeasurementTypes(ts.SitePurpose, ts.PspSitePurpose);
              }
              // Coarse woody debris and ecology share one PreMerge/PostMerge pair;
              // plotMeasurementTypes is null unless trees are also merged, in which case PreMerge
              // builds no cache.
              if (mergeCoarseWoodyDebris | mergeEcology)
              {
                this.PreMerge(databasePath, ts, plotMeasurementTypes, progress);
                if (mergeCoarseWoodyDebris)
                  this.MergeCoarseWoodyDebris();
                if (mergeEcology)
                  this.MergeEcology();
                this.PostMerge();
              }
              // Runs last and loads databasePath afresh, after any PostMerge save.
              if (mergeTrees)
                this.MergeTrees(databasePath, plotMeasurementTypes.Except<PlotMeasurementType>(mergePlotMeasurementTypes), ts);
            }
          }
          else
            this.Upload(new TransferableSite[] { ts }, true, new TransferProgress(this.MergeProgress));
          this._waitCursor.Default();
        }
        else
          this.Upload(new TransferableSite[] { ts }, true, new TransferProgress(this.MergeProgress));
      });
      this._directoryWatcher.Start();
      this._progress = null;
    }

    private void MergeCoarseWoodyDebris()
    {
      // SWD and CWD measurements are copied to a list first so they can be removed from the
      // collection being filtered.
      this._baseStationSiteVisit.PlotMeasurements.Where<PlotMeasurement>(pm => pm.MeasurementType == PlotMeasurementType.SWD || pm.MeasurementType == PlotMeasurementType.CWD).ToList<PlotMeasurement>().ForEach(pm => this._baseStationSiteVisit.PlotMeasurements.Remove(pm));
      // The handheld's non-placeholder SWD and CWD measurements take their place, and its
      // transects replace the base station's, so afterwards all debris data comes from the
      // handheld.
      IEnumerable<PlotMeasurement> collection = this._efrSiteVisit.PlotMeasurements.Where<PlotMeasurement>(pm =>
      {
        if (pm.IsPlaceHolder)
          return false;
        return PlotMeasurementType.SWD == pm.MeasurementType || pm.MeasurementType == PlotMeasurementType.CWD;
      });
      this._baseStationSiteVisit.PlotMeasurements.AddRange(collection);
      this._baseStationSiteVisit.Transects = this._efrSiteVisit.Transects;
    }

    private void MergeEcology()
    {
      // Ids of base-station ecology measurements other than SWD and CWD are gathered, every
      // measurement carrying one of those Ids is removed from a copy of the list, and the copy
      // becomes a new id self-tracking collection.
      List<Guid> replacedIds = this._baseStationSiteVisit.PlotMeasurements.Where<PlotMeasurement>(pm => pm.MeasurementType != PlotMeasurementType.CWD && pm.MeasurementType != PlotMeasurementType.SWD && pm.Category == PlotCategory.ECO).Select<PlotMeasurement, Guid>(pm => pm.Id).Distinct<Guid>().ToList<Guid>();
      List<PlotMeasurement> plotMeasurements = this._baseStationSiteVisit.PlotMeasurements.ToList<PlotMeasurement>();
      replacedIds.ForEach(pmId => this._baseStationSiteVisit.PlotMeasurements.Where<PlotMeasurement>(pm => pm.Id == pmId).ForEach<PlotMeasurement>(pm => plotMeasurements.Remove(pm)));
      this._baseStationSiteVisit.PlotMeasurements = plotMeasurements.ToIdSelfTrackingCollection<PlotMeasurement>();
      // Handheld ecology measurements, excluding placeholders, SWD and CWD, are added in their
      // place; non-ecology measurements of the base station are kept.
      IEnumerable<PlotMeasurement> collection = this._efrSiteVisit.PlotMeasurements.Where<PlotMeasurement>(pm => !pm.IsPlaceHolder && pm.MeasurementType != PlotMeasurementType.SWD && pm.MeasurementType != PlotMeasurementType.CWD && pm.Category == PlotCategory.ECO);
      this._baseStationSiteVisit.PlotMeasurements.AddRange(collection);
    }

    /// <summary>
    /// Unlike the PreMerge/PostMerge path, the site saved here is the handheld's: its last visit
    /// receives the base station's transects, the base-station measurements of the kept types and
    /// the base-station validation results the handheld lacks.
    /// </summary>
    private void MergeTrees(string databasePath, IEnumerable<PlotMeasurementType> plotMeasureCacheTypes, TransferableSite ts)
    {
      this._waitCursor.Wait();
      this._processor.SetActiveRepository(databasePath, true);
      SiteVisit baseStationSiteVisit = this._processor.EntireSite.SiteVisits.Last<SiteVisit>();
      baseStationSiteVisit.TrackingOff();
      // Evaluated lazily, so the filter runs when AddRange enumerates it, after the base-station
      // repository has been disconnected.
      IEnumerable<PlotMeasurement> cachedPlotMeasurements = baseStationSiteVisit.PlotMeasurements.Where<PlotMeasurement>(pm =>
      {
        if (pm.IsPlaceHolder)
          return false;
        return plotMeasureCacheTypes.Any<PlotMeasurementType>(pmt => pmt == pm.MeasurementType);
      });
      this._processor.DisconnectAllRepositories();
      // Upload brings the handheld database in with Merge-prefixed progress; the same databasePath
      // is then loaded as the handheld's site.
      this.Upload(new TransferableSite[] { ts }, true, new TransferProgress(this.MergeProgress));
      this._processor.SetActiveRepository(databasePath, true);
      Site entireSite = this._processor.EntireSite;
      entireSite.TrackingOff();
      this._processor.DisconnectAllRepositories();
      // The file is deleted once the site is in memory; SaveDatabases later writes entireSite
      // through the processor.
      File.Delete(databasePath);
      SiteVisit efrSiteVisit = entireSite.SiteVisits.Last<SiteVisit>();
      efrSiteVisit.TrackingOff();
      efrSiteVisit.Transects = baseStationSiteVisit.Transects.ToIdSelfTrackingCollection<Transect>();
      // Every handheld measurement sharing an Id with one of the kept types is removed before the
      // cached base-station ones are added, so those types are not doubled.
      List<Guid> replacedIds = efrSiteVisit.PlotMeasurements.Where<PlotMeasurement>(pm => plotMeasureCacheTypes.Any<PlotMeasurementType>(pmc => pm.MeasurementType == pmc)).Select<PlotMeasurement, Guid>(pm => pm.Id).Distinct<Guid>().ToList<Guid>();
      List<PlotMeasurement> plotMeasurements = efrSiteVisit.PlotMeasurements.ToList<PlotMeasurement>();
      replacedIds.ForEach(pmId => efrSiteVisit.PlotMeasurements.Where<PlotMeasurement>(pm => pm.Id == pmId).ForEach<PlotMeasurement>(pm => plotMeasurements.Remove(pm)));
      efrSiteVisit.PlotMeasurements = plotMeasurements.ToIdSelfTrackingCollection<PlotMeasurement>();
      efrSiteVisit.PlotMeasurements.AddRange(cachedPlotMeasurements);
      // Handheld validation results win: base-station results are added only when their InstanceId
      // is not among the handheld's, e.g. handheld {A, B} and base {B, C} give {A, B, C} with the
      // handheld's B.
      IIdSelfTrackingCollection<ValidationResult> efrValidationResults = efrSiteVisit.ValidationResults;
      IEnumerable<Guid> efrValidationResultInstanceIds = efrValidationResults.Select<ValidationResult, Guid>(vr => vr.InstanceId);
      IEnumerable<ValidationResult> baseStationValidationResults = baseStationSiteVisit.ValidationResults.Where<ValidationResult>(vr => efrValidationResultInstanceIds.All<Guid>(vrId => vr.InstanceId != vrId));
      efrSiteVisit.ValidationResults = efrValidationResults.Concat<ValidationResult>(baseStationValidationResults).ToIdSelfTrackingCollection<ValidationResult>();
      this._processor.SaveDatabases(new Site[] { entireSite });
      this._waitCursor.Default();
    }

    /// <summary>
    /// Disposing the proxy disposes the handheld connection.
    /// </summary>
    protected override void OnDisposing() => this._handheld.Dispose();

    private void PostMerge()
    {
      // Same precedence rule as in MergeTrees, applied to the base-station visit, which keeps the
      // handheld's results plus its own unmatched ones.
      IIdSelfTrackingCollection<ValidationResult> validationResults = this._efrSiteVisit.ValidationResults;
      IEnumerable<Guid> efrValidationResultInstanceIds = validationResults.Select<ValidationResult, Guid>(vr => vr.InstanceId);
      IEnumerable<ValidationResult> first = this._baseStationSiteVisit.ValidationResults.Where<ValidationResult>(vr => efrValidationResultInstanceIds.All<Guid>(vrId => vr.InstanceId != vrId));
      this._baseStationSiteVisit.ValidationResults = validationResults.Concat<ValidationResult>(first).ToIdSelfTrackingCollection<ValidationResult>();
      // The base-station site is saved, and the shared merge fields are cleared so the next site
      // starts again from PreMerge.
      this._processor.SaveDatabases(new Site[] { this._baseStationSite });
      this._waitCursor.Default();
      this._baseStationSiteVisit = this._efrSiteVisit = null;
      this._baseStationSite = null;
      this._plotMeasurementCache = null;
    }

    private void PreMerge(
      string databasePath,
      TransferableSite ts,
      IEnumerable<PlotMeasurementType> plotMeasureCacheTypes,
      TransferProgress progress)
    {
      // Loads the base-station site and its last visit, uploads the handheld copy, loads the
      // handheld's last visit from the same path and deletes the file, leaving both visits in the
      // shared fields for the merge steps.
      this._waitCursor.Wait();
      this._processor.SetActiveRepository(databasePath, true);
      this._baseStationSite = this._processor.EntireSite;
      this._baseStationSite.TrackingOff();
      // Only the last site visit of each site takes part in the merge.
      this._baseStationSiteVisit = this._baseStationSite.SiteVisits.Last<SiteVisit>();
      this._processor.DisconnectAllRepositories();
      this._baseStationSiteVisit.TrackingOff();
      if (plotMeasureCacheTypes != null)
      {
        // Non-placeholder measurements of the given types are cached and tracking is turned off on
        // each; with null types no cache is made.
        this._plotMeasurementCache = this._baseStationSiteVisit.PlotMeasurements.Where<PlotMeasurement>(pm =>
        {
          if (pm.IsPlaceHolder)
            return false;
          return plotMeasureCacheTypes.Any<PlotMeasurementType>(pmt => pmt == pm.MeasurementType);
        });
        this._plotMeasurementCache.ForEach<PlotMeasurement>(pm => pm.TrackingOff());
      }
      // Unlike the other uploads in Merge, the caller's progress is passed unwrapped.
      this.Upload(new TransferableSite[] { ts }, true, progress);
      this._processor.SetActiveRepository(databasePath, true);
      this._efrSiteVisit = this._processor.EntireSite.SiteVisits.Last<SiteVisit>();
      this._efrSiteVisit.TrackingOff();
      this._processor.DisconnectAllRepositories();
      File.Delete(databasePath);
    }

    /// <summary>
    /// Copies the selected databases from the handheld into the local databases directory and
    /// replaces their local metadata rows with the device rows, then copies the matching ground
    /// call projects into the local project database.
    /// </summary>
    public override void Upload(
      IEnumerable<TransferableSite> transferableSites,
      bool includeFiles,
      TransferProgress progress)
    {
      this._waitCursor.Wait();
      this._processor.DisconnectAllRepositories();
      string path = Path.Combine(Path.GetTempPath(), this._Settings.MetadataDatabaseRelativePath);
      this._handheld.CopyFileFromDevice(Path.Combine(this._Settings.HandheldDatabasesDirectory, this._Settings.MetadataDatabaseRelativePath), path, true);
      this._DomainMetadataRepository.Open(path);
      ICollection<DomainMetadata> handHeldMetadata = this._DomainMetadataRepository.Metadata;
      // The device rows are held in memory and the repository switches back to the local metadata,
      // which the loop edits.
      this._DomainMetadataRepository.Open(this._Settings.MetadataDatabase);
      transferableSites.Where<TransferableSite>(ts => !StringExtension.IsNullOrWhiteSpace(ts.Path)).ForEach<TransferableSite>(ts =>
      {
        // The device row is matched on FileName equal to the site's Path; SingleOrDefault throws
        // when two rows match.
        DomainMetadata hhMetadata = handHeldMetadata.SingleOrDefault<DomainMetadata>(hm => hm.FileName == ts.Path);
        progress?.Invoke("Transferring " + Path.GetFileNameWithoutExtension(ts.Path));
        this._handheld.CopyDatabaseFromDevice(ts.Path);
        // The device's backup copy of the database is deleted once the database is on the base
        // station.
        this._handheld.DeleteFileFromDevice(Path.Combine(this._Settings.HandheldDatabasesBackupDirectory, Path.GetFileName(ts.Path)));
        DomainMetadata metadataUsingFileName = this._DomainMetadataRepository.GetMetadataUsingFileName(ts.Path);
        this._DomainMetadataRepository.Remove(metadataUsingFileName);
        // The device row's Path is rewritten to the local databases directory before it replaces
        // the old local row.
        hhMetadata.Path = Path.Combine(this._Settings.DatabasesDirectory, hhMetadata.FileName);
        this._DomainMetadataRepository.Add(hhMetadata);
      });
      // The global site visit selection is cleared after databases have been replaced.
      this._global.SiteVisitId = new Guid?();
      this._DomainProcessor.DisconnectAllRepositories();
      File.Delete(path);
      IEnumerable<TransferableSite> groundCallSites = transferableSites.Where<TransferableSite>(ts => StringExtension.IsNullOrWhiteSpace(ts.Path));
      // The device project database is only copied when at least one path-less site was chosen;
      // the local repository is reopened before projects matched by name are added to it.
      if (groundCallSites.Any<TransferableSite>())
      {
        string groundCallProjectRepositoryDatabasePath = this.CopyExternalGroundCallDataBaseToTemp();
        this._groundCallProjectRepository.Open(groundCallProjectRepositoryDatabasePath);
        List<GroundCallProject> projects = this._groundCallProjectRepository.Projects;
        this._groundCallProjectRepository.Open(this._Settings.GroundCallProjectsDatabase);
        groundCallSites.Join<TransferableSite, GroundCallProject, string, GroundCallProject>(projects, ts => ts.Project, gcp => gcp.ProjectName, (ts, gcp) => gcp).ForEach<GroundCallProject>(gcp => this._groundCallProjectRepository.Add(gcp));
        File.Delete(groundCallProjectRepositoryDatabasePath);
      }
      this._waitCursor.Default();
    }

    public TransferProgress TransferFeedback { get; set; }
  }
}
