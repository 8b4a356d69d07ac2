using System;
using System.Linq;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.Common.DependencyInjection;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Tests.Processor;
using Xunit;

namespace SYDAFEN.Tests.UI;

/// <summary>
/// The remaining bark calculator as the tree-details grids open it: resolved by its interface from
/// the Common registry both programs load, on the current tree.
/// </summary>
public class RemainingBarkCalcDlgTests : IDisposable
{
    readonly TreeDetailVm _tree;

    // The kernel holds the Common registry; only the current tree (IGlobal), the services that
    // would read databases and the one setting read (the cache life) are stand-ins. It is taken
    // out after the test.
    public RemainingBarkCalcDlgTests()
    {
        ProgramServices.RegisterTrackedTree();
        Injector.TryRegister<ILogger>(new Logger("SYDAFEN.Tests", new string[0]));
        _tree = new TreeDetailVm { Tracked = true };
        _tree.Diameter = 40f;
        var kernel = new StandardKernel(new DependencyRegistry());
        kernel.Rebind<IGlobal>().ToConstant(new Fake<IGlobal>().On("get_TreeDetail", _ => _tree).Object);
        kernel.Rebind<IDataGlobal>().ToConstant(Injector.Resolve<IDataGlobal>());
        kernel.Rebind<IDomainProcessor>().ToConstant(new Fake<IDomainProcessor>().Object);
        kernel.Rebind<ILookupCache>().ToConstant(new Fake<ILookupCache>().Object);
        var config = new ProgramServices.Config();
        config.AppSettings["DefaultCacheTimeToLive"] = "00:30:00";
        kernel.Rebind<IConfigurationManager>().ToConstant(config);
        ProgramServices.Bind<IKernel>(kernel);
    }

    public void Dispose() => Injector.Release<IKernel>();

    [Fact]
    public void TheEnteredExposedBarkSetsTheTreesRemainingBarkPercent()
    {
        var dlg = Injector.Resolve<IRemainingBarkCalcDlg>();
        var form = (Form)dlg;
        form.Shown += (s, e) =>
        {
            form.Controls.Find("_tbExposedBark", true).Single().Text = "10";
            ((Button)form.Controls.Find("_btnApply", true).Single()).PerformClick();
            if (form.Visible) form.Close();
        };

        Assert.Equal(DialogResult.OK, dlg.ShowDialog());
        // 10 of a 40 diameter exposed: 25 %, so 75 % remains, and the tree's exposed bark agrees.
        Assert.Equal(75, _tree.RemainingBarkPercent);
        Assert.Equal(10f, _tree.TotalExposedBark);
        form.Dispose();
    }
}
