using System;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.UI.Forms.Site;
using Xunit;

namespace SYDAFEN.Tests.Mobile;

/// <summary>
/// Mobile on the start-up data the builds place: every view the home screen's menus offer opens, on the shipped
/// sample (downloaded by BaseStation and put in the handheld's databases folder) and on a ground-call site made
/// with Create Ground Call.
/// </summary>
public class HomeViewsTests : IDisposable
{
    readonly MobileProgram _program = new MobileProgram(placed: true);

    public void Dispose() => _program.Dispose();

    static void OpenEveryViewOfHome() => ProgramServices.OpenEveryViewOfHome(typeof(FormHome), () =>
    {
        MobileProgram.Views.ShowHomeView();
        return Assert.IsType<FormHome>(MobileProgram.Views.CurrentView);
    });

    [Fact]
    public void EveryViewOfHomeOpensOnTheSampleAndOnANewGroundCallSite()
    {
        _program.OpenSite();
        OpenEveryViewOfHome();

        MobileProgram.CreateGroundCall();
        Assert.Equal(SitePurpose.XGO, Injector.Resolve<IDataGlobal>().SitePurpose);
        OpenEveryViewOfHome();
    }
}
