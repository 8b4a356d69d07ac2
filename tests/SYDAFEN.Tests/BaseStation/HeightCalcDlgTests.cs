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
    public void ALoneMinusInTheSlopeWaitsForTheRestOfTheReading() =>
        Assert.Equal("", CalculatedHeight(("_tbTopPercent", "60"), ("_tbCrownPercent", "20"), ("_tbDistance", "25"), ("_tbSlopePercent", "-")));

    [Fact]
    public void ALonePointInTheDistanceWaitsForTheRestOfTheReading() =>
        Assert.Equal("", CalculatedHeight(("_tbTopPercent", "60"), ("_tbCrownPercent", "20"), ("_tbSlopePercent", "-10"), ("_tbDistance", ".")));

    /// <summary>Types the readings into the calculator on the sample's first tree, presses Calculate and gives the height shown; Calculate must not throw.</summary>
    static string CalculatedHeight(params (string box, string value)[] readings)
    {
        using var program = new BaseStationProgram();
        program.Download(program.SampleSite(1001, "F"));
        OpenSite();
        var tree = Injector.Resolve<IGlobal>().TreeDetail = Injector.Resolve<IGlobal>().TreeDetails.First();
        tree.TotalHeight = null;

        // Resolved as the tree screens' Show<HeightCalcDlg>() resolves it: with no parameter.
        var dialog = (Form)Injector.Resolve(typeof(HeightCalcDlg));
        string height = null;
        System.Exception thrown = null;
        dialog.Shown += (s, e) =>
        {
            foreach (var (box, value) in readings)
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
        return height;
    }
}
