using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Tests.Mobile;
using Xunit;

namespace SYDAFEN.Tests.Processor;

/// <summary>A small tree tally saved from the handheld's screen, as DomainProcessor loads it back into its grid.</summary>
public class SmallTreeTallyLoadTests
{
    [Fact]
    public void NineSpeciesLoadBackWithAnEmptyTenthRow()
    {
        using var program = new MobileProgram();
        MobileProgram.Call(program.OpenSite(), "OnSmallTreePlotClick");
        MobileProgram.Pump();
        var form = Assert.IsType<FormSmallTreeTally>(program.CurrentView);
        var status = ProgramServices.Field<ComboBox>(form, "_cbDataPresence");
        status.SelectedIndex = status.FindStringExact("Collected");
        var rows = Injector.Resolve<IGlobal>().PlotMeasurement(PlotMeasurementType.SLTT, SiteVisitSequence.Current).SmallTreeGridVms;
        var species = new[] { "FD", "PL", "CW", "HW", "SX", "AT", "EP", "BL", "LW" };
        for (var i = 0; i < species.Length; i++)
            (rows[i].TreeSpecies, rows[i].TreeCount1) = (species[i], 1);
        Assert.True((bool)MobileProgram.Key(form, "OnSave"));

        var loaded = Injector.Resolve<IDomainProcessor>().PlotMeasurement(PlotMeasurementType.SLTT, SiteVisitSequence.Current, null, false).SmallTreeGridVms;

        Assert.Equal(species.OrderBy(s => s), loaded.Take(9).Select(row => row.TreeSpecies).OrderBy(s => s));
        Assert.Equal(10, loaded.Count);
        Assert.Null(loaded.Last().TreeSpecies);
    }
}
