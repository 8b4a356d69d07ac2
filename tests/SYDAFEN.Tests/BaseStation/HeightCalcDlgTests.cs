using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>The height calculator of the tree screens on the downloaded sample, as a crew types its readings.</summary>
public class HeightCalcDlgTests
{
    [Fact]
    public void ALoneMinusInTheSlopeWaitsForTheRestOfTheReading()
    {
        using var program = new BaseStationProgram();
        program.Download(program.SampleSite(1001, "F"));
        OpenSite();
        var tree = Injector.Resolve<IGlobal>().TreeDetail = Injector.Resolve<IGlobal>().TreeDetails.First();
        tree.TotalHeight = null;

        // Resolved as the tree screens' Show<HeightCalcDlg>() resolves it: with no parameter.
        var dialog = (Form)Injector.Resolve(typeof(HeightCalcDlg));
        string height = null;
        dialog.Shown += (s, e) =>
        {
            foreach (var (box, value) in new[] { ("_tbTopPercent", "60"), ("_tbCrownPercent", "20"), ("_tbDistance", "25"), ("_tbSlopePercent", "-") })
                Named<TextBox>(dialog, box).Text = value;
            Named<Button>(dialog, "_btnCalculate").PerformClick();
            height = Named<Label>(dialog, "_totalHeight").Text;
            dialog.Close();
        };
        dialog.ShowDialog();

        Assert.Equal("", height);
    }

    [Fact]
    public void ALonePointInTheDistanceWaitsForTheRestOfTheReading()
    {
        using var program = new BaseStationProgram();
        program.Download(program.SampleSite(1001, "F"));
        OpenSite();
        var tree = Injector.Resolve<IGlobal>().TreeDetail = Injector.Resolve<IGlobal>().TreeDetails.First();
        tree.TotalHeight = null;

        var dialog = (Form)Injector.Resolve(typeof(HeightCalcDlg));
        string height = null;
        System.Exception thrown = null;
        dialog.Shown += (s, e) =>
        {
            foreach (var (box, value) in new[] { ("_tbTopPercent", "60"), ("_tbCrownPercent", "20"), ("_tbSlopePercent", "-10"), ("_tbDistance", ".") })
                Named<TextBox>(dialog, box).Text = value;
            try
            {
                Named<Button>(dialog, "_btnCalculate").PerformClick();
            }
            catch (System.Exception exception)
            {
                thrown = exception;
            }
            height = Named<Label>(dialog, "_totalHeight").Text;
            dialog.Close();
        };
        dialog.ShowDialog();

        Assert.Null(thrown);
        Assert.Equal("", height);
    }
}
