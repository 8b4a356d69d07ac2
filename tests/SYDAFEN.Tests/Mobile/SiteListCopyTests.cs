using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Main;
using Xunit;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Tests.Mobile;

/// <summary>
/// The handheld site list's copies of a sample (Create QA Sample from the main menu, Copy on the N-sample list),
/// run as the program runs them, on a site whose visit 1 measured one plot of three trees. Each message box the
/// program shows is answered OK and its text kept.
/// </summary>
public class SiteListCopyTests : IDisposable
{
    readonly MobileProgram _program = new MobileProgram(sample: false);

    public void Dispose() => _program.Dispose();

    /// <summary>The site database, made with the ORM as the program's own code makes them.</summary>
    static void SiteWithThreeTrees(SitePurpose sitePurpose) => ProgramServices.SaveSite("TEST.4711." + sitePurpose + ".Establishment", sitePurpose, (site, visit) =>
    {
        var plot = new DomainData.Plot { SiteId = site.Id, Number = 1, Category = PlotCategory.TD };
        var measurement = new DomainData.PlotMeasurement { SiteId = site.Id, SiteVisitId = visit.Id, PlotId = plot.Id, PlotNumber = 1, Category = PlotCategory.TD, MeasurementType = PlotMeasurementType.TM, PlotDetailId = Guid.NewGuid() };
        measurement.PlotMeasurementId = measurement.Id;
        foreach (var number in new[] { 1, 2, 3 })
        {
            var tree = new DomainData.Tree { PlotId = plot.Id, Number = number };
            plot.Trees.Add(tree);
            var treeMeasurement = new DomainData.TreeMeasurement { TreeId = tree.Id, TreeNumber = number, PlotId = plot.Id, SiteVisitId = visit.Id, PlotMeasurementId = measurement.Id, PlotMeasurementType = PlotMeasurementType.TM, Species = "FD" };
            treeMeasurement.TreeMeasurementId = treeMeasurement.Id;
            measurement.TreeMeasurements.Add(treeMeasurement);
        }
        site.Plots.Add(plot);
        visit.PlotMeasurements.Add(measurement);
    });

    static FormSiteList CurrentList => Assert.IsType<FormSiteList>(MobileProgram.Views.CurrentView);

    /// <summary>Clicks the list's one button on the given row and answers the message boxes until the copy has reported.</summary>
    static List<string> Click(FormSiteList list, int row, params string[] results)
    {
        var messages = new List<string>();
        using var answer = ProgramServices.Answer("MessageBoxForm", box =>
        {
            messages.Add(ProgramServices.MessageText(box));
            box.DialogResult = DialogResult.OK;
        });
        ((DataGrid)list.Controls["_dgSamples"]).CurrentRowIndex = row;
        MobileProgram.Call(list, "OnOpenClick");
        for (var wait = DateTime.Now.AddSeconds(60); results.Any() && !messages.Intersect(results).Any() && DateTime.Now < wait;) Application.DoEvents();
        return messages;
    }

    /// <summary>Opens the sample on the given row of the Open Sample list; the site as the program then reads it.</summary>
    static DomainData.Site Open(int row)
    {
        MobileProgram.Call(Injector.Resolve<FormMainMenu>(), "OnOpenSampleClick");
        Click(CurrentList, row);
        return Injector.Resolve<SYDAFEN.Common.Processor.Core.IDomainProcessor>().SiteWithSiteVisitsAndPlotMeasurements;
    }

    [Fact]
    public void CreateQaCopiesTheVisitsPlotsAndTreesIntoTheQaVisitAndASecondRequestIsRefused()
    {
        SiteWithThreeTrees(SitePurpose.F);
        var menu = Injector.Resolve<FormMainMenu>();
        menu.Show();

        MobileProgram.Call(menu, "OnCreateQaSampleClick");
        Assert.Contains("Qa site visit created.", Click(CurrentList, 0, "Qa site visit created.", "Unable to create Qa site visit."));
        MobileProgram.Call(menu, "OnCreateQaSampleClick");
        Assert.Contains("Sample already has a QA sitevisit!", Click(CurrentList, 0, "Sample already has a QA sitevisit!", "Qa site visit created.", "Unable to create Qa site visit."));
        Assert.Equal(2, Directory.GetFiles(_program.Settings.DatabasesDirectory, "SYDAFEN.Site.*").Length);

        // The QA file lists second (by file name); opened, its QA visit measures the plot of visit 1, and its
        // tree list holds a row to measure for each of the three trees.
        var site = Open(1);
        var visits = site.SiteVisits.OrderBy(visit => visit.Number).ToList();
        Assert.Equal(SiteVisitPurpose.QualityAssurance, visits[1].Purpose);
        var measurement = Assert.Single(visits[1].PlotMeasurements);
        Assert.Equal((visits[0].PlotMeasurements.Single().PlotId, measurement.Id), (measurement.PlotId, measurement.PlotMeasurementId));
        Assert.Equal(new int?[] { 1, 2, 3 }, Injector.Resolve<IGlobal>().TreeDetails.Where(tree => tree.SiteVisitId == visits[1].Id).Select(tree => tree.Number).OrderBy(n => n));
    }

    [Fact]
    public void CopyOnTheNsampleListCopiesTheSampleWithItsPlotsAndTheCopyOpens()
    {
        SiteWithThreeTrees(SitePurpose.B);
        Injector.Resolve<FormMainMenu>().Show();

        MobileProgram.Views.ShowCreateNSampleView();
        Assert.Contains("Qa site visit created.", Click(CurrentList, 0, "Qa site visit created.", "Unable to create Qa site visit."));

        var copy = Open(1).SiteVisits.Single(visit => visit.Number == 2);
        Assert.Equal(copy.Id, Injector.Resolve<IGlobal>().SiteVisitId);
        Assert.Single(copy.PlotMeasurements);
    }
}
