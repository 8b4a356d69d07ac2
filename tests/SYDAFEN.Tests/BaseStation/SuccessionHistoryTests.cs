using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.BaseStation.UI.Main;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Tests.Grid;
using Xunit;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>Succession > NFI Succession on the downloaded sample, as a crew fills it in and saves it.</summary>
public class SuccessionHistoryTests
{
    static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

    static void Type(DataGridView grid, string text)
    {
        foreach (var c in text)
            TreeDetailsGridTests.Key(grid, c == '\t' ? Keys.Tab : (Keys)char.ToUpper(c), c == '\t' ? '\0' : c);
    }

    [Fact]
    public void ATreatmentTypedIntoTheNewRowIsSavedWithTheCodesPickedAndReadBack()
    {
        using var program = new BaseStationProgram();
        File.WriteAllText(Path.Combine(program.Settings.DownloadZipFileDirectory, "SYDAFEN.Sample.json"), program.SampleSite(1001, "F"));
        program.Host.Download(program.Host.External.ToList(), _ => { });
        var main = Injector.Resolve<MainForm>();
        main.Show();
        main.Controls.Find("_btnOpen", true).OfType<Button>().Single().PerformClick();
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

        var file = Directory.GetFiles(program.Settings.DatabasesDirectory, "SYDAFEN.Site.*").Single();
        using var repository = new DomainRepository(Injector.Resolve<IMapper>(), null, program.Settings, null, null, null, file);
        var saved = repository.PlotMeasurement(true, true, false, PlotMeasurementType.SH, global.SiteVisitId.Value, null).SuccessionHistory;
        Assert.Equal(new[] { "A", "A", "A" }, new[] { saved.StandStructure, saved.SuccessionStage, saved.WetlandClass });
        Assert.Equal(new[] { ("A", (int?)2000, (int?)50) }, saved.PlotTreeTreatments.Select(t => (t.TreatmentType, t.Year, t.TreatmentPercent)));
    }
}
