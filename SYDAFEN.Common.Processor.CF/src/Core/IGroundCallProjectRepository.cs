/*
 * Declares a disposable store of ground call projects: Open loads it from an XML file path and
 * Save writes it. Projects can be found by name or id, added and removed, and Create returns
 * strings for a project, purpose, site identifier and optional visit id.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
namespace SYDAFEN.Common.Processor.Core
{
    public interface IGroundCallProjectRepository : IDisposable
    {
        bool HasProjects { get; }
        IEnumerable<string> ProjectNames { get; }
        List<GroundCallProject> Projects { get; }
        void Add(GroundCallProject project);
        void Close();
        IEnumerable<string> Create(GroundCallProject groundCallProject, SitePurpose sitePurpose,
                                   int siteIdentifier, Guid? siteVisitId = null);
        GroundCallProject GetProjectUsingName(string projectName);
        bool HasProject(Guid projectId);
        void Open(string xmlFilePath);
        void Remove(Guid projectId);
        void Remove(GroundCallProject project);
        void Save();
    }
}
