using System;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.DateTimePickers;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using Xunit;

namespace SYDAFEN.Tests.UI;

/// <summary>A metadata date picker on a shown form, as the VRI header's start and end dates.</summary>
public class MetadataDateTimePickerTests : IDisposable
{
    public MetadataDateTimePickerTests() => ProgramServices.BindGridKernel(kernel =>
    {
        kernel.Bind<IEventAggregator>().ToConstant(new EventAggregator());
        kernel.Bind<IWaitCursor>().To<WaitCursorChange>();
        kernel.Bind<IToolTipChange>().To<ToolTipChange>();
    });

    public void Dispose() => Injector.Release<IKernel>();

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
