/*
 * Keeps a list of DomainMetadata records in memory and stores it as one XML file through
 * XmlSerializer. The Metadata property loads the list lazily, from the file named in the settings,
 * the first time any query runs. Every lookup is a LINQ scan over that list. Add and Remove change
 * the list under a lock, rewrite the whole file, and then report the change to the
 * IDbMetadataChange notifier. Close saves and clears all cached state, so the next access reloads
 * from disk; disposing the repository calls Close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Data.Repository
{
  public class DomainMetadataRepository : Disposable, IDomainMetadataRepository
  {
    #region Fields

    private readonly IDbMetadataChange _dbMetadataChange;
    private readonly IMapper _mapper;
    private readonly ISettings _settings;
    private readonly object _lockObj = new object();
    private ICollection<DomainMetadata> _metadata;
    private IEnumerable<string> _projectNames;
    private IEnumerable<string> _sitePurposeCode;
    private string _xmlFilePath;

    #endregion

    #region Constructor

    public DomainMetadataRepository(IMapper mapper, IDbMetadataChange dbMetadataChange, ISettings settings)
    {
      _mapper = mapper;
      _dbMetadataChange = dbMetadataChange;
      _settings = settings;
    }

    #endregion

    #region Disposable override

    protected override void OnDisposing()
    {
      Close();
    }

    #endregion

    #region IDomainMetadataRepository members

    public void Add(DomainMetadata metadata)
    {
      lock (_lockObj)
      {
        // A record whose Path already exists is ignored, with no save and no notification. A
        // missing LastModifiedTime is stamped with the current UTC time.
        if (HasPath(metadata.Path)) return;
        if (!metadata.LastModifiedTime.HasValue)
          metadata.LastModifiedTime = DateTime.UtcNow;
        Metadata.Add(metadata);
        Save();
        _dbMetadataChange.Added(metadata);
      }
    }

    /// <summary>
    /// Save runs before the fields are cleared, so pending list changes reach the current file. If
    /// no file path is set, nothing is written.
    /// </summary>
    public void Close()
    {
      Save();
      _metadata = null;
      _projectNames = null;
      _sitePurposeCode = null;
      _xmlFilePath = null;
    }

    public IEnumerable<string> FileNames
    {
      get { return Metadata.Select(metadata => metadata.FileName); }
    }

    public DomainMetadata GetMetadataUsingFileName(string fileName)
    {
      return Metadata.SingleOrDefault(meta => meta.FileName == fileName);
    }

    public DomainMetadata GetMetadataUsingPath(string path)
    {
      return Metadata.SingleOrDefault(meta => meta.Path == path);
    }

    public DomainMetadata GetMetadataUsingProjectName(string projectName)
    {
      // Only records whose Path is null, empty or whitespace qualify. SingleOrDefault throws if
      // more than one such record shares the project name.
      return Metadata.SingleOrDefault(meta => meta.ProjectName == projectName && meta.Path.IsNullOrWhiteSpace());
    }

    public DomainMetadata GetMetadataUsingSiteVisitId(Guid? siteVisitId)
    {
      if (!siteVisitId.HasValue) return null;
      return Metadata.SingleOrDefault(meta => meta.SiteVisitId == siteVisitId);
    }

    public bool HasFileName(string fileName)
    {
      return Metadata.Any(domainMetadata => domainMetadata.FileName == fileName);
    }

    public bool HasMetadata
    {
      get { return Metadata.Any(); }
    }

    public bool HasPath(string path)
    {
      return Metadata.Any(domainMetadata => domainMetadata.Path == path);
    }

    public RepositoryIdentifier Identifier(string path)
    {
      var metadata = Metadata.SingleOrDefault(meta => meta.Path == path);

      return _mapper.Map<RepositoryIdentifier>(metadata);
    }

    public ICollection<DomainMetadata> Metadata
    {
      get
      {
        if (_metadata == null)
        {
          // On first access the empty list is set, and Open sees a path that differs from the null
          // _xmlFilePath. Close then finds no path to save to and clears the fields, and the
          // file's list replaces them. If MetadataDatabase is null, Open does nothing and the
          // empty list stays.
          _metadata = new List<DomainMetadata>(); // default/fallback cache value
          Open(_settings.MetadataDatabase);
        }

        return _metadata;
      }
    }

    public void Open(string xmlFilePath)
    {
      // Opening a different file first saves the current list to the old file and clears the
      // caches. Reopening the same path does nothing, and in-memory changes are kept.
      if (_xmlFilePath != xmlFilePath)
      {
        Close();
        var serializer = new XmlSerializer(typeof (List<DomainMetadata>));
        using (var reader = File.OpenRead(xmlFilePath))
        {
          _metadata = (List<DomainMetadata>) serializer.Deserialize(reader);
        }
        _xmlFilePath = xmlFilePath;
      }
    }

    public IEnumerable<string> Paths
    {
      get { return Metadata.Select(metadata => metadata.Path); }
    }

    public IEnumerable<string> ProjectNames
    {
      // The cached value is a deferred query over the list held at that moment, so later additions
      // to that list appear when it is enumerated. Close drops the cache.
      get { return _projectNames ?? (_projectNames = Metadata.Select(dm => dm.ProjectName)); }
    }

    public void Remove(DomainMetadata metadata)
    {
      lock (_lockObj)
      {
        // Locks around the path overload, which takes the same lock itself.
        if (metadata != null)
          Remove(metadata.Path);
      }
    }

    public void Remove(string path)
    {
      lock (_lockObj)
      {
        var metadata = Metadata.SingleOrDefault(meta => meta.Path == path);
        if (metadata == null) return;
        Metadata.Remove(metadata);
        Save();
        _dbMetadataChange.Removed(metadata);
      }
    }

    public void Save()
    {
      if (_metadata != null && !_xmlFilePath.IsNullOrWhiteSpace())
      {
        var serializer = new XmlSerializer(typeof (List<DomainMetadata>));
        // StreamWriter overwrites the file, so each save writes out the full current list.
        using (var writer = new StreamWriter(_xmlFilePath))
        {
          serializer.Serialize(writer, _metadata);
        }
      }
    }

    public IEnumerable<string> SitePurposeCodes
    {
      get
      {
        // Duplicate purposes are removed before conversion, so each distinct value yields one
        // string.
        return _sitePurposeCode ?? (_sitePurposeCode = Metadata
          .Select(metadata => metadata.SitePurpose).Distinct()
          .Select(code => code.ToString()));
      }
    }

    #endregion IDomainMetadataRepository members
  }
}
