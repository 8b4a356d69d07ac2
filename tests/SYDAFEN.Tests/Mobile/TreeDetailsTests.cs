using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Forms.TreeDetail;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;

namespace SYDAFEN.Tests.Mobile;

/// <summary>The handheld's tree detail screen on a two-visit site, reached from the tree list as its keys do.</summary>
public class TreeDetailsTests
{
    /// <summary>Home > Tree Data, tree 1 of the current visit, F5: its tree detail screen.</summary>
    internal static FormTreeDetails OpenTreeOne(MobileProgram program)
    {
        MobileProgram.Call(program.OpenSite(), "OnBtnTreesClick");
        MobileProgram.Pump();
        return TreeOne(program);
    }

    /// <summary>On the tree list shown, tree 1 of the current visit, F5: its tree detail screen.</summary>
    static FormTreeDetails TreeOne(MobileProgram program)
    {
        var list = Assert.IsType<FormTreeDetailsList>(program.CurrentView);
        var grid = ProgramServices.Field<HandheldGrid>(list, "_dgvTreeDetails");
        var visit = Injector.Resolve<IGlobal>().SiteVisitId;
        grid.CurrentCell = grid.Rows.First(row => row.DataBoundItem is TreeDetailVm tree && tree.Number == 1 && tree.SiteVisitId == visit).Cells[1];
        MobileProgram.Key(list, "OnF5");
        MobileProgram.Pump();
        return Assert.IsType<FormTreeDetails>(program.CurrentView);
    }

    [Fact]
    public void F10ToThePreviousVisitAndBackThenSavingLeavesBothVisitsCrownClassAsItWas()
    {
        using var program = new MobileProgram(twoVisits: true);
        var form = OpenTreeOne(program);

        MobileProgram.Key(form, "OnF10");
        MobileProgram.Pump();
        var previous = Assert.IsType<FormTreeDetails>(program.CurrentView);
        Assert.NotSame(form, previous);
        MobileProgram.Key(previous, "OnF10");
        MobileProgram.Pump();
        // Esc > Yes saves the screen.
        Assert.True(Assert.IsType<FormTreeDetails>(program.CurrentView).Save());

        using var repository = program.Repository();
        Assert.Equal(new[] { "D", "D" }, repository.TreeDetails.Where(tree => tree.Number == 1).Select(tree => tree.CrownClass));
    }

    [Fact]
    public void TheCurrentVisitsTreeShowsItsHorizontalDistance()
    {
        using var program = new MobileProgram(twoVisits: false);
        var form = OpenTreeOne(program);
        MobileProgram.Pump();

        Assert.Equal(2.5f, Injector.Resolve<IGlobal>().TreeDetail.Distance);
        Assert.Equal("2.50", ProgramServices.Field<System.Windows.Forms.TextBox>(form, "_tbDistance").Text);
    }

    /// <summary>The trees the tree list shown binds, in its order.</summary>
    static TreeDetailVm[] Listed(MobileProgram program) =>
        ProgramServices.Field<HandheldGrid>(Assert.IsType<FormTreeDetailsList>(program.CurrentView), "_dgvTreeDetails")
            .Rows.Select(row => row.DataBoundItem).OfType<TreeDetailVm>().ToArray();

    [Fact]
    public void F5FromTreeDetailsBackToTheListShowsTheCurrentVisitsTreesAsTheHomeMenuListDoes()
    {
        using var program = new MobileProgram(twoVisits: true);
        MobileProgram.Call(program.OpenSite(), "OnBtnTreesClick");
        MobileProgram.Pump();
        var fromHome = Listed(program);
        var form = TreeOne(program);

        // Tree Details' F5 opens the list by a view info, through the view manager.
        var errors = new List<Exception>();
        System.Threading.ThreadExceptionEventHandler caught = (_, e) => errors.Add(e.Exception);
        Application.ThreadException += caught;
        try
        {
            MobileProgram.Key(form, "OnF5");
            MobileProgram.Pump();
        }
        finally { Application.ThreadException -= caught; }

        Assert.Empty(errors);
        Assert.Equal(fromHome.Select(tree => tree.Id), Listed(program).Select(tree => tree.Id));
    }

    [Fact]
    public void F5OnAWalkThroughOfThePreviousVisitCopiesItToTheCurrentVisit()
    {
        using var program = new MobileProgram(twoVisits: true);
        var home = program.OpenSite();
        // The sample has no walk-through: one for the previous visit, as the establishment recorded it.
        var global = Injector.Resolve<IGlobal>();
        var previousVisit = global.GetSiteVisitId(SiteVisitSequence.Previous).Value;
        var own = new WalkThruVm { Id = Guid.NewGuid(), SiteVisitId = previousVisit, Azimuth = 90, IpcToBoundaryDistance = 12.5f };
        global.WalkThruVms(SiteVisitSequence.Previous).Add(own);
        var id = own.Id;

        // Home > Walkthrough, F10 to the previous visit, its row, F5.
        MobileProgram.Call(home, "OnWalkthroughMenuItemClick");
        MobileProgram.Pump();
        MobileProgram.Key(Assert.IsType<FormWalkThruList>(program.CurrentView), "OnF10");
        MobileProgram.Pump();
        var previous = Assert.IsType<FormWalkThruList>(program.CurrentView);
        var grid = ProgramServices.Field<HandheldGrid>(previous, "_dgvWalkThruVmDetails");
        grid.CurrentCell = grid.Rows[0].Cells[0];
        MobileProgram.Key(previous, "OnF5");

        var copied = Assert.Single(global.WalkThruVms(SiteVisitSequence.Current));
        Assert.Equal((90, 12.5f, global.SiteVisitId.Value), (copied.Azimuth, copied.IpcToBoundaryDistance, copied.SiteVisitId));
        // The previous visit keeps its own row.
        Assert.Equal((id, previousVisit, false), (own.Id, own.SiteVisitId, own.IsNew));
        Assert.NotEqual(id, copied.Id);
    }
}
