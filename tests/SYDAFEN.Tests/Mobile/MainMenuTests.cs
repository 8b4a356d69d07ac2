using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Mobile.UI.Forms.Site;
using Xunit;

namespace SYDAFEN.Tests.Mobile;

/// <summary>
/// The handheld program as Program.Main starts it (its registry, its App.config, Database.MakeDs), on a
/// data folder of its own: the main menu's Open Sample lists the folder's site databases and opens one.
/// </summary>
public class MainMenuTests : IDisposable
{
    readonly MobileProgram _program = new MobileProgram(sample: false);

    public void Dispose() => _program.Dispose();

    [Fact]
    public void OpenSampleListsTheSiteOfTheDataFolderAndOpensItsHome()
    {
        ProgramServices.SaveSite("TEST.4711", SitePurpose.F);

        var list = _program.OpenSampleList();

        var rows = ((DataTable)((DataGrid)ProgramServices.Field<Control>(list, "_dgSamples")).DataSource).Rows;
        Assert.Equal(1, rows.Count);
        Assert.Equal(new object[] { "North", 4711 }, rows[0].ItemArray.Take(2).ToArray());
        MobileProgram.Call(list, "OnOpenClick");
        Assert.IsType<FormHome>(_program.CurrentView);
    }

    [Fact]
    public void AnEmptyDataFolderListsNoSampleAndCannotOpenOne()
    {
        var list = _program.OpenSampleList();

        Assert.Equal(0, ((DataTable)((DataGrid)ProgramServices.Field<Control>(list, "_dgSamples")).DataSource).Rows.Count);
        Assert.False(ProgramServices.Field<Control>(list, "_btnOpen").Enabled);
    }
}
