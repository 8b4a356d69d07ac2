using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Mobile.UI.Dialogs.Tool;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Grids.Site;
using SYDAFEN.Tests.BaseStation;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;

namespace SYDAFEN.Tests.Mobile;

/// <summary>The sample as a VRI site (purpose Q), downloaded by BaseStation and sent to the handheld as the README does.</summary>
public class VriPlotClusterTests
{
    [Fact]
    public void APlotLeftWithoutPickingAPlotSizeIsSavedFullAndLeadingSpeciesListsItsSpecies()
    {
        using var program = VriSite();

        // Home > Plot Cluster, and Esc back home, no plot size picked.
        MobileProgram.Key(OpenPlotCluster(program), "OnEsc");
        MobileProgram.Pump();
        Assert.True(Injector.Resolve<IGlobal>().SavePlotClusters());

        using (var repository = program.Repository())
            Assert.Equal("FULL", repository.PlotClusterVms(Injector.Resolve<IGlobal>().SiteVisitId.Value).Single(pc => pc.Category == PlotCategory.TD).PlotSegment);

        // Tools > Leading Species Calculator, no auxiliary plot added.
        Assert.Equal(new[] { "SX", "FD", "PL" }, LeadingSpecies());
    }

    [Fact]
    public void LeadingSpeciesListsTheSpeciesOfAPlotClusterWithFourAuxiliaryPlots()
    {
        using var program = VriSite();

        // Home > Plot Cluster, N, E, S and W added, Esc back home.
        var plotCluster = OpenPlotCluster(program);
        foreach (var plot in new[] { "BtnN_Click", "BtnE_Click", "BtnS_Click", "BtnW_Click" })
            MobileProgram.Call(plotCluster, plot);
        MobileProgram.Key(plotCluster, "OnEsc");
        MobileProgram.Pump();
        Assert.True(Injector.Resolve<IGlobal>().SavePlotClusters());

        // Tools > Leading Species Calculator.
        Assert.Equal(new[] { "SX", "FD", "PL" }, LeadingSpecies());
    }

    [Fact]
    public void LeadingSpeciesOpenedAgainAfterACtrlF5JumpListsTheCurrentSitesTrees()
    {
        // DEMO 1001 (F): Tree Data, Tools > Leading Species Calculator, Ctrl-F5 on the first row jumps to its tree.
        using (var program = new MobileProgram())
        {
            MobileProgram.Call(program.OpenSite(), "OnBtnTreesClick");
            MobileProgram.Pump();
            using (ProgramServices.Answer(nameof(DlgLeadingSpecies), dialog =>
                   {
                       var grid = ProgramServices.Field<HandheldGrid>(dialog, "_dgvLeadingSpeciesVmDetails");
                       grid.CurrentCell = grid.Rows[0].Cells[0];
                       MobileProgram.Key(dialog, "OnCtrlF5");
                   }))
                MobileProgram.Call(Injector.Resolve<DlgTool>(), "OnLeadingSpeciesCalculatorClick");
        }

        // Its VRI copy: Tools > Leading Species Calculator lists the VRI site's trees.
        using var vri = VriSite();
        vri.OpenSite();
        Assert.Equal(new[] { "SX", "FD", "PL" }, LeadingSpecies());
    }

    [Fact]
    public void LeadingSpeciesOpenedAgainScrollsThroughItsScrollBar()
    {
        using var program = VriSite();
        program.OpenSite();

        // Tools > Leading Species Calculator twice: the second row's species made current, Esc; then the list scrolled down, Esc.
        var dialogs = new List<Form>(); // each kept, as Show hands it back to its caller
        foreach (var scroll in new[] { false, true })
            using (ProgramServices.Answer(nameof(DlgLeadingSpecies), dialog =>
                   {
                       dialogs.Add(dialog);
                       var grid = ProgramServices.Field<HandheldGrid>(dialog, "_dgvLeadingSpeciesVmDetails");
                       if (scroll)
                           grid.VerticalScrollBar.Value = 1;
                       else
                           grid.CurrentCell = grid.Rows[1].Cells[0];
                       MobileProgram.Key(dialog, "OnEsc");
                   }))
                MobileProgram.Call(Injector.Resolve<DlgTool>(), "OnLeadingSpeciesCalculatorClick");
        Assert.Equal(1, ProgramServices.Field<HandheldGrid>(dialogs[1], "_dgvLeadingSpeciesVmDetails").FirstDisplayedScrollingRowIndex);
    }

    [Fact]
    public void CollectedPickedForANewAuxiliaryPlotEnablesItsSlopeAndAspectAtOnce()
    {
        using var program = VriSite();
        var plotCluster = OpenPlotCluster(program);

        // N Plot (new, status blank), Status > Collected.
        MobileProgram.Call(plotCluster, "BtnN_Click");
        PickStatus(plotCluster, "COL");

        Assert.True(ProgramServices.Field<Control>(plotCluster, "_tbPlotSlope").Enabled);
        Assert.True(ProgramServices.Field<Control>(plotCluster, "_tbPlotAspect").Enabled);
    }

    [Fact]
    public void ValidatingThePlotClustersValidatesEveryPlotAfterOneFails()
    {
        using var program = VriSite();
        var plotCluster = OpenPlotCluster(program);

        // N Plot: Collected, slope 12, aspect 45, no trees; then E Plot (new, validated blank when shown): Not Collected, slope 7; Esc.
        foreach (var (plot, code, slope, aspect) in new[] { ("BtnN_Click", "COL", "12", "45"), ("BtnE_Click", "NOC", "7", "") })
        {
            MobileProgram.Call(plotCluster, plot);
            PickStatus(plotCluster, code);
            ProgramServices.Field<Control>(plotCluster, "_tbPlotSlope").Text = slope;
            ProgramServices.Field<Control>(plotCluster, "_tbPlotAspect").Text = aspect;
        }
        MobileProgram.Key(plotCluster, "OnEsc");
        MobileProgram.Pump();

        var errors = Injector.Resolve<IGlobal>().ValidationResults.Where(result => result.ErrorType == ErrorType.Error && result.Message.StartsWith("Plot ")).Select(result => result.Message);
        Assert.Equal(new[] { "Plot N - Measurement Status - Marked collected but has no data." }, errors);
    }

    [Fact]
    public void ANotCollectedAuxiliaryPlotOpenedFromTheValidationListShowsItsStatus()
    {
        using var program = VriSite();
        var plotCluster = OpenPlotCluster(program);

        // N Plot: Collected, offset pin distance 60, then Not Collected; Esc to the validation list.
        MobileProgram.Call(plotCluster, "BtnN_Click");
        PickStatus(plotCluster, "COL");
        ProgramServices.Field<Control>(plotCluster, "_tbPinDist").Text = "60";
        PickStatus(plotCluster, "NOC");
        MobileProgram.Key(plotCluster, "OnEsc");
        MobileProgram.Pump();

        // Its offset pin distance warning picked, Enter: the plot cluster opens on plot N.
        var list = Assert.IsType<FormValidationList>(program.CurrentView);
        var results = ProgramServices.Field<ValidationResultsGrid>(list, "_dgvErrorView");
        results.CurrentRowIndex = results.Collection.ToList().FindIndex(result => result.Message.StartsWith("Plot N - Offset Pin Distance"));
        MobileProgram.Key(list, "OnEnterKey");
        MobileProgram.Pump();

        Assert.Equal("NOC", ProgramServices.Field<ComboBox>(Assert.IsType<FormPlotClusterVri>(program.CurrentView), "_cbDataPresence").SelectedValue);
    }

    [Fact]
    public void EditNorthPlotInfoFromTheF1MenuShowsTheNorthPlotNotTheTools()
    {
        using var program = VriSite();
        var plotCluster = OpenPlotCluster(program);

        // F1 > 3 Edit North Plot Info (the tools, were they shown, left by Esc).
        var toolsShown = false;
        using (ProgramServices.Answer(nameof(DlgTool), tools => { toolsShown = true; MobileProgram.Key(tools, "OnEsc"); }))
        using (ProgramServices.Answer(nameof(CommandPopUpForm), menu => MobileProgram.Key(menu, "OnD3")))
            MobileProgram.Key(plotCluster, "OnF1");

        Assert.False(toolsShown);
        Assert.Equal(PlotCategory.AuxN, ProgramServices.Field<PlotCategory>(plotCluster, "_plotCategory"));
    }

    /// <summary>Home > Plot Cluster on the opened site.</summary>
    static FormPlotClusterVri OpenPlotCluster(MobileProgram program)
    {
        MobileProgram.Call(program.OpenSite(), "OnPlotClusterClick");
        MobileProgram.Pump();
        return Assert.IsType<FormPlotClusterVri>(program.CurrentView);
    }

    /// <summary>The shown plot's Status box set to the code, as a pick from its list does.</summary>
    static void PickStatus(FormPlotClusterVri plotCluster, string code)
    {
        var status = ProgramServices.Field<ComboBox>(plotCluster, "_cbDataPresence");
        status.SelectedItem = status.Items.Cast<Code>().Single(item => item.Value == code);
    }

    /// <summary>The species the Leading Species dialog lists, opened from the tools as the program does and left by Esc.</summary>
    static string[] LeadingSpecies()
    {
        string[] listed = null;
        using (ProgramServices.Answer(nameof(DlgLeadingSpecies), dialog =>
               {
                   listed = ProgramServices.Field<IEnumerable>(dialog, "_dataToDisplay").Cast<dynamic>().Select(species => (string)species.Species).ToArray();
                   MobileProgram.Key(dialog, "OnEsc");
               }))
            MobileProgram.Call(Injector.Resolve<DlgTool>(), "OnLeadingSpeciesCalculatorClick");
        return listed;
    }

    /// <summary>The handheld with the VRI copy of the sample in its databases folder.</summary>
    static MobileProgram VriSite()
    {
        string file;
        byte[] site;
        using (var baseStation = new BaseStationProgram())
        {
            baseStation.Download(baseStation.SampleSite(1001, "Q"));
            site = File.ReadAllBytes(file = Injector.Resolve<IDomainProcessor>().DatabasePaths.Single());
        }
        var program = new MobileProgram(sample: false);
        File.WriteAllBytes(Path.Combine(program.Settings.DatabasesDirectory, Path.GetFileName(file)), site);
        return program;
    }
}
