using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.UI.Dialogs.Site;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;

namespace SYDAFEN.Tests.Mobile;

/// <summary>
/// The ground-call job in the handheld program, as its Create Ground Call dialog, plot cluster and
/// calibration call screens run it, on the shipped project GCDEMO.
/// </summary>
public class GroundCallTests : IDisposable
{
    readonly MobileProgram _program = new MobileProgram(sample: false);

    public void Dispose() => _program.Dispose();

    [Fact]
    public void ASiteCreatedFromGcdemoSavesItsPlotClusterAndCalibrationCallAndIsListed()
    {
        // Create and open the site as the dialog's Begin Data Entry does.
        var metadata = MobileProgram.GroundCallSite();
        var global = Injector.Resolve<IGlobal>();

        // The plot cluster screen's first plot, collected, and the calibration call; each saved as its screen does.
        var plot = global.GetOrCreateTreePlotCluster(PlotCategory.GC);
        plot.MeasurementStatus = "COL";
        plot.GroundCallMeasure = "C";
        Assert.True(global.ValidatePlotClusters() && global.SavePlotClusters());
        global.CalibrationCall.HerbCoverPercent = 40;
        Assert.True(global.SaveCalibrationCall());

        using (var repository = _program.Repository(metadata.Path))
        {
            var saved = Assert.Single(repository.PlotClusterVms(metadata.SiteVisitId));
            Assert.Equal((1, "COL", "C"), (saved.PlotNumber, saved.MeasurementStatus, saved.GroundCallMeasure));
            Assert.Equal(40, repository.SiteVisitCalibrationCall(metadata.SiteVisitId).HerbCoverPercent);
        }

        var list = _program.OpenSampleList();
        var grid = ProgramServices.Field<DataGrid>(list, "_dgSamples");
        var row = Assert.Single(((DataTable)grid.DataSource).Rows.Cast<DataRow>());
        Assert.Equal(new object[] { "GCDEMO", 603, "XGO EST" }, row.ItemArray.Take(3).ToArray());
    }

    [Fact]
    public void ASiteNameThatIsNotANumberLeavesTheCreateButtonsOffOnAProjectWithSites()
    {
        // Site 5 of GCDEMO made; Create Ground Call again, GCDEMO, "5a" typed.
        MobileProgram.CreateGroundCall();
        var create = Injector.Resolve<DlgCreateGroundCall>();
        create.Show();
        var projects = ProgramServices.Field<HandheldGrid>(create, "_dgvGroundCallProjects");
        projects.CurrentCell = null;
        projects.CurrentCell = projects.Rows[0].Cells[0];
        ProgramServices.Field<TextBox>(create, "_tbSiteName").Text = "5a";

        Assert.False(ProgramServices.Field<Button>(create, "_btnBeginDataEntry").Enabled);
        Assert.False(ProgramServices.Field<Button>(create, "_btnCreateAnother").Enabled);
        create.Close();
    }
}
