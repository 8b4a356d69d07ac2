using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;

namespace SYDAFEN.Tests.Mobile;

/// <summary>Ground Call > Summary on a ground-call site made from the shipped project GCDEMO, typed into as a crew types.</summary>
public class CalibrationCallSummaryTests : IDisposable
{
    readonly MobileProgram _program = new MobileProgram(sample: false);

    public void Dispose() => _program.Dispose();

    static Control Focused(Control control) =>
        control.Focused ? control : control.Controls.Cast<Control>().Select(Focused).FirstOrDefault(focused => focused != null);

    /// <summary>Keys as the display sends them to the focused control of the screen: key down, the character, key up.</summary>
    void Type(params (Keys Key, char Typed)[] keys)
    {
        foreach (var (key, typed) in keys)
        {
            ProgramServices.Press(Focused((Control)_program.CurrentView), key, typed, true);
            MobileProgram.Pump();
        }
    }

    [Fact]
    public void ASpeciesTypedIntoTheOcularLayerGridIsSaved()
    {
        // A site made from GCDEMO, its plot 1 collected and saved as the plot cluster screen does; Home > Ground Call > Summary.
        var metadata = MobileProgram.GroundCallSite();
        var global = Injector.Resolve<IGlobal>();
        global.GetOrCreateTreePlotCluster(PlotCategory.GC).MeasurementStatus = "COL";
        Assert.True(global.SavePlotClusters());
        MobileProgram.Call(_program.OpenSite(), "OnMenuItemGroundCallSummaryClick");
        MobileProgram.Pump();

        // The screen opens on SP1: Left to Layer, 1, Tab, FD, Tab, 100, Esc.
        Type((Keys.Left, '\0'), (Keys.D1, '1'), (Keys.Tab, '\0'), (Keys.F, 'F'), (Keys.D, 'D'), (Keys.Tab, '\0'),
            (Keys.D1, '1'), (Keys.D0, '0'), (Keys.D0, '0'), (Keys.Escape, '\0'));

        using var repository = _program.Repository(metadata.Path);
        var call = repository.SiteVisitCalibrationCall(metadata.SiteVisitId);
        Assert.NotNull(call);
        var layer = Assert.Single(call.OcularLayers);
        Assert.Equal("1", layer.Code);
        Assert.Equal(new[] { ("FD", (int?)100) }, layer.TreeSpecies.Select(species => (species.Species, species.SpeciesPercent)));
    }
}
