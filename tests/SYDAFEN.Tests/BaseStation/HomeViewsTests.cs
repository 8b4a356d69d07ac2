using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// BaseStation on the start-up data its build places: every view the home screen's menus offer opens, on the
/// shipped sample and on a ground-call site made with Ground Call > Create Ground Call.
/// </summary>
public class HomeViewsTests : IDisposable
{
    readonly BaseStationProgram _program = new BaseStationProgram(placed: true);

    public HomeViewsTests() => _program.Download();

    public void Dispose() => _program.Dispose();

    static void OpenEveryViewOfHome(Form main) => ProgramServices.OpenEveryViewOfHome(typeof(CtrlHomeNfi), () =>
    {
        Injector.Resolve<IViewManager>().ShowHomeView();
        return Descendants(main).OfType<CtrlHomeNfi>().Single();
    });

    [Fact]
    public void EveryViewOfHomeOpensOnTheSampleAndOnANewGroundCallSite()
    {
        var main = OpenSite();
        OpenEveryViewOfHome(main);

        CreateGroundCall(main);
        Assert.Equal(SitePurpose.XGO, Injector.Resolve<IDataGlobal>().SitePurpose);
        OpenEveryViewOfHome(main);
    }
}
