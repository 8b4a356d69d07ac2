using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.UI.DateTimePickers;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using Xunit;

namespace SYDAFEN.Tests.UI;

/// <summary>
/// A metadata text box bound to a tree as BaseStation's tree details screen binds it (CtrlTreeDetails.BindSource), and a
/// metadata date picker on a shown form, as the VRI header's start and end dates.
/// </summary>
public class BoundTextBoxTests : IDisposable
{
    public BoundTextBoxTests() => ProgramServices.BindGridKernel(kernel =>
    {
        kernel.Bind<IEventAggregator>().ToConstant(new EventAggregator());
        kernel.Bind<IWaitCursor>().To<WaitCursorChange>();
        kernel.Bind<IToolTipChange>().To<ToolTipChange>();
        kernel.Bind<IUndo>().To<Undo>();
    });

    public void Dispose() => Injector.Release<IKernel>();

    /// <summary>A box with the given metadata, bound to the tree (or other view model), on the shown form.</summary>
    static MetadataTextBox Show(Form form, ControlMetadata metadata, object tree)
    {
        var box = new MetadataTextBox();
        form.Controls.Add(box);
        box.SetMetadata(metadata);
        box.Bind(new BindingSource { DataSource = tree });
        form.Show();
        return box;
    }

    [Fact]
    public void TheDiameterBoxShowsTheDiameterTheCodeSetsAndKeepsTheDiameterTypedThere()
    {
        var tree = new TreeDetailVm();
        using var form = new Form();
        var box = Show(form, new TreeDetailsViewMetadata().Diameter, tree);

        // As the in/out calculator's Apply sets a diameter.
        tree.Diameter = 23.4f;
        Assert.Equal("23.4", box.Text);

        // Typed over it, key by key: the box keeps the text as typed (not rewritten from the tree on each key).
        box.Focus();
        box.SelectAll();
        foreach (var typed in "012.5")
        {
            ProgramServices.Press(box, Keys.None, typed);
            Application.DoEvents();
        }
        Assert.Equal("012.5", box.Text);
        Assert.Equal(12.5f, tree.Diameter);
    }

    [Fact]
    public void ADiameterTypedIntoTheEmptyBoxIsUndoneToEmpty()
    {
        var tree = new TreeDetailVm();
        using var form = new Form();
        var undo = Injector.Resolve<IUndo>();
        var settings = new Settings(null, new ProgramServices.Config { AppSettings = new NameValueCollection { { "MaxAllowedUndoItems", "10" } } });
        var manager = new UndoManager(undo, settings, Injector.Resolve<IToolTipChange>());
        var box = Show(form, new TreeDetailsViewMetadata().Diameter, tree);

        box.Focus();
        foreach (var typed in "12")
        {
            ProgramServices.Press(box, Keys.None, typed);
            Application.DoEvents();
        }
        Assert.Equal("12", box.Text);
        Assert.True(manager.HasUndoFor(box));

        undo.Pop();
        Application.DoEvents();

        Assert.Equal(string.Empty, box.Text);
    }

    [Fact]
    public void CtrlPeriodFillsTheBarkBoxWithItsDefault()
    {
        var tree = new TreeDetailVm();
        using var form = new Form();
        var box = Show(form, new TreeDetailsViewMetadata().BarkRetention, tree);

        box.Focus();
        ProgramServices.Press(box, Keys.Control | Keys.OemPeriod);
        Application.DoEvents();

        Assert.Equal("1", tree.BarkRetention);
    }

    /// <summary>
    /// The in/out calculator's DBH box takes one decimal: a digit typed in front of the 3 of 12.3 is the character
    /// taken out again, so 12.3 stays 12.3 (not 12.5).
    /// </summary>
    [Fact]
    public void ADigitTooManyTypedBeforeTheLastDecimalIsTheOneTakenOut()
    {
        var tree = new TreeDetailVm { Diameter = 12.3f };
        using var form = new Form();
        var box = Show(form, new InOutCalcViewMetadata().TbDbh, tree);

        box.Focus();
        box.Select(3, 0);
        ProgramServices.Press(box, Keys.D5, '5');
        Application.DoEvents();

        Assert.Equal("12.3", box.Text);
        Assert.Equal(12.3f, tree.Diameter);
    }

    /// <summary>
    /// The herb and moss screen's estimated cover is coded (a number, then T or H): a T typed as its first character is
    /// taken out again, as a number must come before it.
    /// </summary>
    [Fact]
    public void ATTypedFirstIntoACodedCoverBoxIsTakenOut()
    {
        using var form = new Form();
        var box = Show(form, new VegetativeLayerSummaryVmViewMetadata("C", null, null).HerbsEstimatedPercentage, new VegetativeLayerSummaryVm());

        box.Focus();
        ProgramServices.Press(box, Keys.T, 'T');
        Application.DoEvents();

        Assert.Equal(string.Empty, box.Text);
    }

    [Fact]
    public void APickerLeftAgainShowsItsMetadataColours()
    {
        using var form = new Form();
        var picker = new MetadataDateTimePicker();
        var next = new TextBox { Top = 40 };
        form.Controls.Add(picker);
        form.Controls.Add(next);
        var metadata = new ControlMetadata { IsVisible = true };
        picker.SetMetadata(metadata);
        form.Show();

        picker.Focus();
        Application.DoEvents();
        next.Focus();
        Application.DoEvents();

        Assert.Equal((metadata.BackColor, metadata.ForeColor), (picker.BackColor, picker.ForeColor));
    }
}
