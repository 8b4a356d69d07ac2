/*
 * Builds a contractor database for one ground-call project with GroundCallMdb, adds a site-visit
 * row to it by hand, and checks what comes back: FetchSites gives the site with its project name,
 * site number and call type, and the STAFF table holds the project's crew member. CreateMdb is
 * given only the project's id and name, so the crew member can reach the database only through the
 * fake repository bound in ProgramServices. xUnit makes a new instance for each test, so each test
 * gets its own random temp folder, which Dispose deletes with all its contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYDAFEN.BaseStation.Proxy.GroundCallContractorLink;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Tests.Processor;
using Xunit;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>The ground-call contractor database, made from the template the Proxy carries.</summary>
public class ContractorLinkTests : IDisposable
{
    readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    public void Dispose() => Directory.Delete(_folder, true);

    [Fact]
    public void TheExportedDatabaseListsTheProjectItWrote()
    {
        ProgramServices.RegisterTracking();
        var project = new GroundCallProject { ProjectId = Guid.NewGuid(), ProjectName = "GC1" };
        project.CrewMembers.Add(new GroundCallCrewMember { Id = Guid.NewGuid(), FirstName = "Ann", LastName = "Lee", Certifications = new List<GroundCallCrewMemberCertification> { new GroundCallCrewMemberCertification { CertificationType = "O" } } });
        // The fake repository answers the Projects and ProjectNames getters, named by their getter
        // methods, with the one project built above and its name.
        ProgramServices.Bind<IGroundCallProjectRepository>(new Fake<IGroundCallProjectRepository>()
            .On("get_Projects", _ => new List<GroundCallProject> { project })
            .On("get_ProjectNames", _ => new[] { "GC1" }).Object);
        ProgramServices.Bind<IDomainProcessor>(new Fake<IDomainProcessor>().Object);
        ProgramServices.Bind<IGlobal>(new Fake<IGlobal>().Object);
        var path = Path.Combine(_folder, "export.mdb");
        var mdb = new GroundCallMdb(path);

        mdb.CreateMdb(new[] { new GroundCallMdbProject { ProjectId = project.ProjectId, ProjectName = "GC1" } }, false);
        // The contractor's row: a site visit of the project the export wrote.
        EzOleDbCommand.GetScalar($"Data Source=\"{path}\"", $"INSERT INTO SITE_VISIT (Site_Visit_ID, Project_ID, SiteIdentifier, CallType) VALUES ('{Guid.NewGuid()}', '{project.ProjectId}', 12, 'XGO')");

        var site = mdb.FetchSites().Single();
        // The call type XGO comes back as SitePurposeName.
        Assert.Equal(("GC1", 12, "XGO"), (site.Project, site.SiteIdentifier.Value, site.SitePurposeName));
        // StaffName is the first and last name joined by a space: Ann and Lee give Ann Lee.
        Assert.Equal("Ann Lee", EzOleDbCommand.GetScalar($"Data Source=\"{path}\"", "SELECT StaffName FROM STAFF"));
    }
}
