using System;
using System.IO;
using System.Linq;
using SYDAFEN.BaseStation.Proxy.Handheld.Rapi;
using SYDAFEN.BaseStation.Proxy.Handheld.Rapi.Event;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Tests.Processor;
using Xunit;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>The handheld exchange, with the folder named by HandheldFolder playing the handheld.</summary>
public class HandheldTests : IDisposable
{
    readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    public void Dispose() => Directory.Delete(_folder, true);

    [Fact]
    public void ASiteDatabaseGoesToTheHandheldAndComesBack()
    {
        var device = Directory.CreateDirectory(Path.Combine(_folder, "device")).FullName;
        var local = Directory.CreateDirectory(Path.Combine(_folder, "Databases")).FullName;
        var config = new ProgramServices.Config();
        config.AppSettings["HandheldFolder"] = device;
        ProgramServices.Bind<IConfigurationManager>(config);
        var settings = new Fake<ISettings>()
            .On("get_HandheldDatabasesDirectory", _ => "/SYDAFEN/Databases")
            .On("get_DatabasesDirectory", _ => local)
            .On("get_DatabasesFilter", _ => "*.sdf")
            .On("get_MetadataDatabaseRelativePath", _ => "Metadata.xml").Object;
        var processor = new Fake<IDomainProcessor>().On("DocumentPaths", _ => new string[0]).Object;
        var site = Path.Combine(local, "SYDAFEN.Site.1.sdf");
        File.WriteAllText(site, "site 1");

        // The using disposes the Handheld when the test method ends, before the class's folder is
        // deleted.
        using var handheld = new Handheld(settings, new Fake<IHandheldChangedEvent>().Object, processor);
        Assert.True(handheld.IsConnected);
        handheld.CopyDatabaseToDevice(site);
        // With the local file gone, the final check can only pass if the copy back really came
        // from the device.
        File.Delete(site);
        Assert.Equal(new[] { "SYDAFEN.Site.1.sdf" }, handheld.Databases.ToArray());
        handheld.CopyDatabaseFromDevice("SYDAFEN.Site.1.sdf");

        // The handheld path /SYDAFEN/Databases lands as SYDAFEN/Databases under the device folder.
        Assert.Equal("site 1", File.ReadAllText(Path.Combine(device, "SYDAFEN", "Databases", "SYDAFEN.Site.1.sdf")));
        Assert.Equal("site 1", File.ReadAllText(site));
    }
}
