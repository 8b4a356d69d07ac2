using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Lookup;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.UI.Forms.TreeDetail;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;

namespace SYDAFEN.Tests.Mobile;

/// <summary>Home > Tree Data and Header on a ground-call site made from the shipped project GCDEMO.</summary>
public class GroundCallHomeTests : IDisposable
{
    readonly MobileProgram _program = new MobileProgram(sample: false);

    public void Dispose() => _program.Dispose();

    /// <summary>A site made from GCDEMO, its plot 1 collected and saved as the plot cluster screen does; Main menu > Open Sample > Open.</summary>
    FormHome OpenSite()
    {
        MobileProgram.GroundCallSite();
        var global = Injector.Resolve<IGlobal>();
        global.GetOrCreateTreePlotCluster(PlotCategory.GC).MeasurementStatus = "COL";
        Assert.True(global.SavePlotClusters());
        return _program.OpenSite();
    }

    private FormTreeDetailsList OpenTreeList()
    {
        var home = OpenSite();
        // The plot-number dialog lists plot 1: Enter takes it; OK to the tree list's warning that the header has no location.
        using var plotNumber = ProgramServices.Answer("DlgPlotNumber", dialog => MobileProgram.Key(dialog, "OnEnterKey"));
        using var warning = ProgramServices.Answer("MessageBoxForm", box => box.DialogResult = DialogResult.OK);
        MobileProgram.Call(home, "OnBtnTreesClick");
        MobileProgram.Pump();
        return Assert.IsType<FormTreeDetailsList>(_program.CurrentView);
    }

    [Fact]
    public void TreeDataOnACollectedPlotOpensTheTreeList()
    {
        var list = OpenTreeList();
        Assert.True(list.Visible);
        // The grid offers its row for the plot's first tree.
        Assert.Equal(1, ProgramServices.Field<HandheldGrid>(list, "_dgvTreeDetails").Rows.Count);
    }

    [Fact]
    public void AltF6OnTheOfficeAgeColumnOfTheTreeListGoesToTheFirstSection()
    {
        var list = OpenTreeList();
        var grid = ProgramServices.Field<MetadataGridView<IdSelfTrackingCollection<TreeDetailVm>, TreeDetailVm>>(list, "_dgvTreeDetails");

        // Office Age is one of the age columns (section 30) that ground-call sites show before their own columns.
        grid.CurrentCell = grid.Rows[0].Cells[grid.Metadata.Columns.Single(c => c.Property == "MicroscopeAge").Index];
        MobileProgram.Key(list, "OnAltF6");
        MobileProgram.Pump();

        Assert.Equal(1, grid.Metadata.Columns.Single(c => c.Index == grid.CurrentCell.ColumnIndex).Section);
    }

    [Fact]
    public void TheHeaderListsTheProjectsCrewMemberAsCruiser()
    {
        MobileProgram.Call(OpenSite(), "OnVriHeaderClick");
        MobileProgram.Pump();

        var cruiser = ProgramServices.Field<MetadataComboBox>(Assert.IsType<FormGcHeaderNav>(_program.CurrentView), "_cbCrewTreeData");
        Assert.Contains("Field Crew", ((BindingSource)cruiser.DataSource).Cast<CrewMemberLookup>().Select(crew => crew.FullName));
    }
}
