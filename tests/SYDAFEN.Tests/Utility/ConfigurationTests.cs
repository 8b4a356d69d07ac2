/*
 * Writes a real App.config into a fresh temporary folder and reads it back through
 * ConfigurationManager and Settings, the same path both programs take at start. Folder points the
 * executable directory at that temporary folder, so no file beside the test binaries is touched.
 * The tests cover parsed values, the fallback for an unreadable number, creation of the database
 * directory, and fields taken from a database file name. They also cover the failure when
 * App.config is absent.
 */
using System;
using System.IO;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.IO.Directory;
using Xunit;

namespace SYDAFEN.Tests.Utility;

/// <summary>Settings read through ConfigurationManager from an App.config file, as both programs start.</summary>
public class ConfigurationTests
{
    /// <summary>
    /// Overrides Directory so that ConfigurationManager looks for App.config in the folder it is
    /// given.
    /// </summary>
    class Folder : DirectoryInfoProvider, IExecutableDirectoryInfo
    {
        readonly string _directory;
        public Folder(string directory) : base("*") { _directory = directory; }
        public override string Directory => _directory;
    }

    /// <summary>
    /// A random name under the temp path keeps tests from sharing or reusing a folder.
    /// </summary>
    static string NewFolder() => System.IO.Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    [Fact]
    public void SettingsComeFromTheAppConfigBesideTheExecutable()
    {
        var folder = NewFolder();
        var appData = Path.Combine(folder, "data");
        // The password is written Base64-encoded, and Settings, given an Encryptor, returns the
        // plain pw.
        File.WriteAllText(Path.Combine(folder, "App.config"), $@"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <appSettings>
    <!-- comments are skipped -->
    <add key=""AppDataPath"" value=""{appData}"" />
    <add key=""DatabasesDirectoryRelativePath"" value=""Databases"" />
    <add key=""DomainDatabasePassword"" value=""{Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("pw"))}"" />
    <add key=""TreeListPageSize"" value=""25"" />
    <add key=""MaxAllowedUndoItems"" value=""many"" />
    <add key=""ValidateJson"" value=""True"" />
  </appSettings>
</configuration>");

        var settings = new Settings(new Encryptor(), new ConfigurationManager(new Folder(folder)));

        Assert.Equal(Path.Combine(appData, "Databases"), settings.DatabasesDirectory);
        // DatabasesDirectory is AppDataPath joined with the relative path, and the folder exists
        // on disk afterwards.
        Assert.True(System.IO.Directory.Exists(settings.DatabasesDirectory));
        Assert.Equal("pw", settings.DomainDatabasePassword);
        Assert.Equal(25, settings.TreeListPageSize);
        // A MaxAllowedUndoItems value that is not a number, here many, means no limit:
        // int.MaxValue.
        Assert.Equal(int.MaxValue, settings.MaxAllowedUndoItems);
        Assert.True(settings.ValidateJson);
        const string database = @"SYDAFEN.Domain.PRJ1.SITE7.2024.QA.sdf";
        // Fields are picked by their position among the dot-separated parts: project third, site
        // fourth, purpose sixth.
        Assert.Equal("PRJ1", settings.Project(database));
        Assert.Equal("SITE7", settings.Site(database));
        Assert.Equal("QA", settings.SiteEventPurpose(database));
    }

    [Fact]
    public void AMissingAppConfigStopsTheStart()
    {
        // The constructor itself throws when the folder holds no App.config.
        Assert.Throws<FileNotFoundException>(() => new ConfigurationManager(new Folder(NewFolder())));
    }
}
