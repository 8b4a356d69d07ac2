using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Tests.Grid;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;
using static SYDAFEN.Tests.ProgramServices;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>Succession > NFI Succession on the downloaded sample, as a crew fills it in and saves it.</summary>
public class SuccessionHistoryTests
{
    static void Type(DataGridView grid, string text)
    {
        foreach (var c in text)
            TreeDetailsGridTests.Key(grid, c == '\t' ? Keys.Tab : (Keys)char.ToUpper(c), c == '\t' ? '\0' : c);
    }

    [Fact]
    public void ATreatmentTypedIntoTheNewRowIsSavedWithTheCodesPickedAndReadBack()
    {
        using var program = new BaseStationProgram();
        program.Download(program.SampleSite(1001, "F"));
        OpenSite();
        var view = (CtrlSuccessionHistory)Injector.Resolve<IViewManager>().SwitchToView<CtrlSuccessionHistory>();
        Application.DoEvents();

        // The three codes the rules require, picked from their lists; then type, year and extent of a treatment.
        foreach (var name in new[] { "_cbStandStructure", "_cbSuccessionStage", "_cbWetlandClass" })
            Field<CodeComboBox>(view, name).SelectedItem = "A";
        var treatments = Field<DataGridView>(view, "_dgvTreatments");
        treatments.Focus();
        treatments.CurrentCell = treatments[0, treatments.NewRowIndex];
        Application.DoEvents();
        Type(treatments, "A\t2000\t50");

        // Sites > Site List > Yes straight from the cell being typed, without the message boxes.
        view.Commit();
        var global = Injector.Resolve<IGlobal>();
        Assert.True(global.Validate());
        Assert.True(global.Save());

        using var repository = ProgramServices.SiteDatabase();
        var saved = repository.PlotMeasurement(true, true, false, PlotMeasurementType.SH, global.SiteVisitId.Value, null).SuccessionHistory;
        Assert.Equal(new[] { "A", "A", "A" }, new[] { saved.StandStructure, saved.SuccessionStage, saved.WetlandClass });
        Assert.Equal(new[] { ("A", (int?)2000, (int?)50) }, saved.PlotTreeTreatments.Select(t => (t.TreatmentType, t.Year, t.TreatmentPercent)));
    }
}
