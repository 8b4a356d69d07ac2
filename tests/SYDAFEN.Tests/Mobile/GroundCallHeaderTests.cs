/*
 * Creates a ground call from the main menu, opens its header view, and edits the comments and the
 * tie point GPS type. It then presses Esc and opens a repository on the site database to check
 * that both values were stored. The MobileProgram is disposed after the test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Main;
using Xunit;

namespace SYDAFEN.Tests.Mobile;

/// <summary>The handheld's ground-call header (FormGcHeaderNav) on a site made with Create Ground Call from GCDEMO.</summary>
public class GroundCallHeaderTests : IDisposable
{
    readonly MobileProgram _program = new MobileProgram(sample: false);

    public void Dispose() => _program.Dispose();

    [Fact]
    public void AHeaderEditIsSavedToTheSiteDatabaseOnEsc()
    {
        Injector.Resolve<FormMainMenu>().Show();
        MobileProgram.CreateGroundCall();
        // The database path is taken right after the ground call is made, so the repository later
        // opens that same file.
        var file = Injector.Resolve<IDataGlobal>().DomainMetadata.Path;

        MobileProgram.Views.SwitchToView<FormGcHeaderNav>();
        MobileProgram.Pump();
        var header = Assert.IsType<FormGcHeaderNav>(_program.CurrentView);
        ProgramServices.Field<TextBox>(header, "_txtComments").Text = "Gate locked";
        var gpsType = ProgramServices.Field<ComboBox>(header, "_cbTiePointGpsType");
        // The last GPS type is picked, and its text is what gets compared, so the test does not
        // depend on which entries the list has.
        gpsType.SelectedIndex = gpsType.Items.Count - 1;
        MobileProgram.Key(header, "OnEsc");

        using var repository = _program.Repository(file);
        // Single also checks that the new site has exactly one visit.
        var visit = repository.SiteWithSiteVisits.SiteVisits.Single();
        Assert.Equal("Gate locked", visit.Comments);
        Assert.Equal(gpsType.Text, repository.SiteNavigationVm(visit.Id).TiePointLocationCoordinateSource);
    }
}
