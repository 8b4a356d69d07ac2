/*
 * Starts BaseStation with its start-up data placed, downloads the shipped sample site into it and
 * drives the reports dialog's batch run, checking the files each run writes. xUnit builds
 * ReportsFixture once for the ReportTests class, so every test shares one program, one dialog, its
 * loaded samples and its assets folder. The fixture's constructor order matters: the download must
 * come before the repositories load, and the active repository and the global's site visit must be
 * set before the dialog is resolved and loads its samples. Tests that change shared state (a
 * layout file, the access notes, the thread's culture) put it back in a finally block so later
 * tests see it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using SYDAFEN.BaseStation.UI.Report;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Report;
using SYDAFEN.Tests.BaseStation;
using Xunit;

namespace SYDAFEN.Tests.Reports;

/// <summary>
/// BaseStation as it starts: the start-up data placed by the build's own script, the program's
/// kernel, the shipped sample site downloaded from the host folder (its trees renumbered 171-173),
/// and the reports dialog over it.
/// </summary>
public class ReportsFixture : IDisposable
{
    readonly BaseStationProgram _program = new BaseStationProgram(placed: true);

    public readonly string Root;
    public readonly CtrlReportsDlg Dialog;
    public readonly string Assets;

    public ReportsFixture()
    {
        Root = _program.Folder;
        Assets = _program.Settings.ReportAssetsDirectory;
        // Only the exact text "TreeNumber": 1, is replaced, so a tree numbered 10 or 12 is left
        // alone because its digit after 1 breaks the match; trees 1, 2 and 3 become 171, 172 and
        // 173, which the PDF test looks for.
        _program.Download(ProgramServices.Sample.Replace("\"TreeNumber\": 1,", "\"TreeNumber\": 171,")
            .Replace("\"TreeNumber\": 2,", "\"TreeNumber\": 172,").Replace("\"TreeNumber\": 3,", "\"TreeNumber\": 173,"));
        var processor = Injector.Resolve<IDomainProcessor>();
        // Repositories must be loaded before one is made active; Single() fails unless the
        // download left exactly one site database.
        processor.LoadRepositories();
        processor.SetActiveRepository(processor.DatabasePaths.Single(), false);
        // Setting the global's visit opens the site as the main window would; Single() requires
        // the sample to hold exactly one visit.
        Injector.Resolve<IGlobal>().SiteVisitId = processor.SiteWithSiteVisits.SiteVisits.Single().Id;
        Dialog = Injector.Resolve<CtrlReportsDlg>();
        // Fills Dialog.Samples, which every batch run below passes back in.
        Dialog.LoadSamples();
    }

    public void Dispose()
    {
        Dialog.Dispose();
        _program.Dispose();
    }

    /// <summary>Runs the reports numbered as in the catalogue into a new folder, one file per report (Save to Folder).</summary>
    public (List<ReportManager.PrintStatus> Statuses, string[] Files) Run(params string[] numbers)
    {
        // A random folder per run keeps each run's output apart, so Directory.GetFiles returns
        // only the files of this call.
        var folder = Directory.CreateDirectory(Path.Combine(Root, "out", Path.GetRandomFileName())).FullName;
        // Catalogue numbers are strings such as "03" or "03E"; a number the catalogue lacks is
        // dropped without error, leaving fewer reports to run.
        var reports = new ReportManager().REPORTS_LIST.Where(r => numbers.Contains(r.ReportNumber)).ToList();
        var statuses = Dialog.RunBatch(Dialog.Samples, reports, ReportManager.PrintOptions.SaveToFolder, folder, "Reports");
        return (statuses, Directory.GetFiles(folder));
    }
}

public class ReportTests : IClassFixture<ReportsFixture>
{
    readonly ReportsFixture _fixture;

    public ReportTests(ReportsFixture fixture) => _fixture = fixture;

    [Fact]
    public void TreeDetailReportExportedToPdfHoldsTheSiteVisitsTrees()
    {
        var (statuses, files) = _fixture.Run("03");

        Assert.Equal(ReportManager.PrintStatus.Cached, statuses.Single());
        // The CMITD_ prefix and .pdf extension pick the tree detail export out of the folder;
        // Single() fails if none or several match.
        using var pdf = UglyToad.PdfPig.PdfDocument.Open(files.Single(f => Path.GetFileName(f).StartsWith("CMITD_") && f.EndsWith(".pdf")));
        var words = pdf.GetPages().SelectMany(page => page.GetWords()).Select(word => word.Text).ToList();
        Assert.Contains("171", words);
        Assert.Contains("172", words);
        Assert.Contains("173", words);
    }

    [Fact]
    public void TreeDetailReportExportedToExcelHoldsOneRowPerTree()
    {
        var (_, files) = _fixture.Run("03E");

        var lines = File.ReadAllLines(files.Single(f => Path.GetFileName(f).StartsWith("CMITDXS_") && f.EndsWith(".xls")));
        // The export is comma-separated text in which a line reading TreeDetailVm comes just
        // before the header row, and the tree rows run on until the first empty line.
        var header = Array.IndexOf(lines, "TreeDetailVm") + 1;
        var species = lines[header].Split(',').ToList().IndexOf("Species");
        var rows = lines.Skip(header + 1).TakeWhile(line => line != string.Empty).ToList();
        // Sorting makes the check independent of row order; the three species belong to the
        // sample's three trees.
        Assert.Equal(new[] { "FD", "PL", "SX" }, rows.Select(row => row.Split(',')[species]).OrderBy(s => s));
    }

    [Fact]
    public void AReportWhoseLayoutIsMissingIsRunButWritesNoFile()
    {
        var layout = Path.Combine(_fixture.Assets, "rpt02SiteNavigation.rpt");
        // The layout is renamed rather than deleted and moved back in finally, because the other
        // tests share this assets folder.
        File.Move(layout, layout + ".away");
        try
        {
            var (statuses, files) = _fixture.Run("02");

            Assert.Equal(ReportManager.PrintStatus.Cached, statuses.Single());
            Assert.Empty(files);
        }
        finally
        {
            File.Move(layout + ".away", layout);
        }
    }

    /// <summary>A note kept with its comments but no readings, as the handheld's power-failure save keeps it (unvalidated).</summary>
    [Fact]
    public void SiteNavigationReportRunsForAnAccessNoteWithCommentsButNoOdometerReadings()
    {
        var global = Injector.Resolve<IGlobal>();
        // The chained assignment clears both readings, and the save stores the note that way
        // before report 02 reads it.
        global.AccessNotes.Single().OdometerReading = global.AccessNotes.Single().OdometerIncrement = null;
        global.SaveAccessNotes();
        try
        {
            var (statuses, files) = _fixture.Run("02");

            Assert.Equal(ReportManager.PrintStatus.Cached, statuses.Single());
            Assert.Single(files);
        }
        finally
        {
            // Both readings are set to 0 and saved again, so later runs of report 02 read a note
            // that has readings.
            global.AccessNotes.Single().OdometerReading = global.AccessNotes.Single().OdometerIncrement = 0;
            global.SaveAccessNotes();
        }
    }

    /// <summary>The visit and selection dates are written month first; in a day-first culture they are read back as written.</summary>
    [Fact]
    public void ReportParametersReadBackTheDatesTheyWriteInADayFirstCulture()
    {
        var culture = Thread.CurrentThread.CurrentCulture;
        // de-DE reads dates day first: 5 March written month first as 3/5 would come back as 3
        // May, while 25 March could not be read as a month at all.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            var parms = new ReportManager.ReportParameters { StartDate = new DateTime(2020, 3, 5), EndDate = new DateTime(2020, 3, 25), VisitStartDate = new DateTime(2020, 3, 5), VisitEndDate = new DateTime(2020, 3, 25) };
            var serializer = new XmlSerializer(typeof(ReportManager.ReportParameters));
            var xml = new StringWriter();
            serializer.Serialize(xml, parms);

            var read = (ReportManager.ReportParameters)serializer.Deserialize(new StringReader(xml.ToString()));

            Assert.Equal((parms.StartDate, parms.EndDate, parms.VisitStartDate, parms.VisitEndDate), (read.StartDate, read.EndDate, read.VisitStartDate, read.VisitEndDate));
        }
        finally
        {
            // The culture is put back because the test thread is shared with the other tests.
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void SmallTreeReportRunsForAVisitWithASmallTreePlot()
    {
        var (statuses, files) = _fixture.Run("04");

        Assert.Equal(ReportManager.PrintStatus.Cached, statuses.Single());
        Assert.Single(files, f => Path.GetFileName(f).StartsWith("SMTRSTMP_"));
    }

    [Fact]
    public void SingleFilePerSamplePutsTheSamplesReportsIntoOneFile()
    {
        var folder = Directory.CreateDirectory(Path.Combine(_fixture.Root, "out", "per-sample")).FullName;
        var reports = new ReportManager().REPORTS_LIST.Where(r => r.ReportNumber == "02" || r.ReportNumber == "03").ToList();

        _fixture.Dialog.RunBatch(_fixture.Dialog.Samples, reports, ReportManager.PrintOptions.SaveSeperateFiles, folder, "Reports");

        // SaveSeperateFiles writes a single zip holding one PDF per sample, named from the prefix
        // "Reports" and the sample's DEMO 1001.
        using var zip = System.IO.Compression.ZipFile.OpenRead(Directory.GetFiles(folder).Single());
        Assert.Equal("Reports_DEMO_1001.pdf", zip.Entries.Single().Name);
        // The entry is copied into memory so that PdfPig can open it from a byte array.
        var merged = new MemoryStream();
        using (var entry = zip.Entries.Single().Open()) entry.CopyTo(merged);
        using var pdf = UglyToad.PdfPig.PdfDocument.Open(merged.ToArray());
        var words = pdf.GetPages().SelectMany(page => page.GetWords()).Select(word => word.Text).ToList();
        Assert.Contains("rpt02SiteNavigation", words);
        Assert.Contains("rpt03TreeDetail", words);
    }

    [Fact]
    public void SampleCompletionLogSkipsASampleWithoutVisitsAndRunsOn()
    {
        var folder = Directory.CreateDirectory(Path.Combine(_fixture.Root, "out", "completion")).FullName;
        var reports = new ReportManager().REPORTS_LIST.Where(r => r.ReportNumber == "20E").ToList();
        // A site database that holds the site but no visit, ahead of the sample.
        var samples = new[] { new ReportSelectVm { DatabasePath = _fixture.Dialog.Samples.Single().DatabasePath, SiteVisitIdMap = new List<SiteVisitMap>() } }
            .Concat(_fixture.Dialog.Samples).ToList();

        var statuses = _fixture.Dialog.RunBatch(samples, reports, ReportManager.PrintOptions.SaveToFolder, folder, "Reports");

        // Two samples go in, yet the test expects a single status: the one with an empty visit map
        // adds none, and the run continues with the real sample.
        Assert.Equal(ReportManager.PrintStatus.Cached, statuses.Single());
    }
}
