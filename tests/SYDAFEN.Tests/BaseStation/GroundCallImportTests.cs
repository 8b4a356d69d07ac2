using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Dialogs.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;
using static SYDAFEN.Tests.ProgramServices;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// Ground Call > Import of BaseStation, made through its own registry, on a data folder of the tests' own
/// holding the shipped ground-call project GCDEMO.
/// </summary>
public class GroundCallImportTests : IDisposable
{
    readonly BaseStationProgram _program = new BaseStationProgram();

    public void Dispose() => _program.Dispose();

    [Fact]
    public void AFileFailingTheSchemaShowsTheSchemaMessageAndTheDialogGoesOn()
    {
        File.WriteAllText(Path.Combine(_program.Settings.GroundCallImportDirectory, "bad.json"), "{ \"SampleSites\": [ { \"SiteIdentifier\": \"603\" } ] }");

        // The one project is selected as listed; the file is ticked as the imports grid's check box does.
        var dialog = Injector.Resolve<ImportGroundCallDlg>();
        dialog.Show();
        ((DataGridView)Field<object>(dialog, "_dgvGroundCallImports")).Rows[0].Cells[1].Value = true;
        Application.DoEvents();
        var import = Field<Button>(dialog, "_btnImport");
        Assert.True(import.Enabled);

        // The message box the import shows is read and closed as a user would.
        string shown = null;
        using (Answer("MessageBoxForm", box => { shown = MessageText(box); box.DialogResult = DialogResult.OK; }))
            import.PerformClick();

        Assert.Contains("The ground call json that is being imported is not valid based on the current schema.", shown);
        Assert.False(dialog.IsDisposed);
    }
}
