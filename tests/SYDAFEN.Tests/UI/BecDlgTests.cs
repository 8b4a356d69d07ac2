using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Tests.BaseStation;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;

namespace SYDAFEN.Tests.UI;

/// <summary>The observed BEC dialog of the site classification screen, on the lookup the build places.</summary>
public class BecDlgTests
{
    /// <summary>
    /// A stored zone that the lookup does not list leaves the zone box empty; OK writes the choices shown, the zone
    /// empty as an empty variant or phase is, and does not throw.
    /// </summary>
    [Fact]
    public void OkWithAStoredZoneTheLookupDoesNotListWritesTheChoicesShown()
    {
        using var program = new BaseStationProgram();
        var description = new SiteEcosystemDescription { BgcZone = "CWH", BgcSubzone = "mmp" };

        // Resolved as the screen's Show<BecDlg> resolves it: with the description it edits.
        var dialog = Injector.Resolve<BecDlg>(Injector.IsParameter(description, "siteEcosystemDescription"));
        System.Exception thrown = null;
        dialog.Shown += (s, e) =>
        {
            try
            {
                Named<Button>(dialog, "_btnOk").PerformClick();
            }
            catch (System.Exception exception)
            {
                thrown = exception;
            }
            dialog.Close();
        };
        dialog.ShowDialog();

        Assert.Null(thrown);
        Assert.Equal(DialogResult.OK, dialog.DialogResult);
        Assert.Null(description.BgcZone);
        Assert.Equal("mmp", description.BgcSubzone);
    }
}
