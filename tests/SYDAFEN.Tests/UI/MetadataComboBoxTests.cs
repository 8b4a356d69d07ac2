using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.BaseStation.UI.Metadata.Ecology;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Tests.Grid;
using SYDAFEN.Tests.Processor;
using Xunit;

namespace SYDAFEN.Tests.UI;

public class MetadataComboBoxTests : IDisposable
{
    // What the combo box resolves; its codes are the uniformity codes as the lookup database has them.
    public MetadataComboBoxTests() => ProgramServices.BindGridKernel(kernel =>
    {
        GridRowEnterTests.Bind(kernel);
        kernel.Bind<IEventAggregator>().ToConstant(new EventAggregator());
        kernel.Bind<IWaitCursor>().To<WaitCursorChange>();
        var codes = new List<Code> { new Code { Value = "1", HotKey = "1" }, new Code { Value = "2", HotKey = "2" }, new Code { Value = "3", HotKey = "3" } };
        kernel.Bind<IMetadataLookupCache>().ToConstant(new Fake<IMetadataLookupCache>().On("Lookup", _ => new LookupCodes { Codes = new PageableList<Code>(codes) }).Object);
    });

    public void Dispose() => Injector.Release<IKernel>();

    /// <summary>The BEC dialog's phase list: the item of the zone with no phase shows empty, as on .NET.</summary>
    [Fact]
    public void AnItemWhoseDisplayValueIsNullShowsEmpty()
    {
        using var form = new Form();
        var phases = new MetadataComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        form.Controls.Add(phases);
        phases.DataSource = new List<BioGeoClimatic> { new BioGeoClimatic { Zone = "CWH" }, new BioGeoClimatic { Zone = "CWH", Phase = "a", PhaseName = "Phase a" } };
        phases.DisplayMember = "PhaseName";
        phases.ValueMember = "Phase";

        Assert.Equal(new[] { "", "Phase a" }, new[] { phases.GetItemText(phases.Items[0]), phases.GetItemText(phases.Items[1]) });
        Assert.Equal("", phases.Text);
    }

    /// <summary>
    /// The site classification's uniformity, set blank by the screen (CtrlSiteClassification.OnLoad): its first code
    /// clicked in the list is written to the description.
    /// </summary>
    [Fact]
    public void TheFirstCodeClickedInTheListOfABoxSetBlankIsWritten()
    {
        var description = new SiteEcosystemDescription();
        using var form = new Form();
        var uniformity = new CodeComboBox();
        form.Controls.Add(uniformity);
        uniformity.SetMetadata(new CtrlSiteClassificationMetadata().SiteUniformity);
        uniformity.Bind(new BindingSource { DataSource = description });
        form.Show();
        uniformity.Text = " ";

        // The list dropped down and its first line clicked (the mouse let go on it).
        uniformity.DroppedDown = true;
        Application.DoEvents();
        var list = (Control)typeof(ComboBox).GetField("listbox_ctrl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(uniformity);
        typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { Message.Create(list.Handle, 0x202, IntPtr.Zero, (IntPtr)0x00010001) });

        Assert.Equal("1", uniformity.Text);
        Assert.Equal("1", description.SiteUniformity);
    }

    /// <summary>
    /// The VRI plot cluster's blank Status, its codes shown by description (CtrlPlotClusterVri.SetDataPresenceCombo):
    /// Ctrl+. selects the default code and writes it.
    /// </summary>
    [Fact]
    public void CtrlPeriodSelectsTheDefaultCodeOfABoxShownByDescription()
    {
        var plot = new PlotClusterVm();
        using var form = new Form();
        var status = new CodeComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        form.Controls.Add(status);
        status.SetMetadata(new PlotClusterVmViewMetadata().MeasurementStatus);
        status.DataSource = new List<Code> { new Code { Value = "", Description = "" }, new Code { Value = "COL", Description = "Collected" }, new Code { Value = "NOC", Description = "Not Collected" } };
        status.Bind(new BindingSource { DataSource = plot });
        form.Show();

        status.Focus();
        ProgramServices.Press(status, Keys.Control | Keys.OemPeriod);

        Assert.Equal("Not Collected", status.Text);
        Assert.Equal("NOC", plot.MeasurementStatus);
    }

    /// <summary>
    /// The VRI plot cluster's IPC Plot Reason, a lookup field, upper-cases a letter typed that is no hot key, as its
    /// CBS_UPPERCASE does on .NET; the VRI header's Helper, a free-text field, keeps the letter's case.
    /// </summary>
    [Fact]
    public void ALetterTypedIntoALookupBoxIsUpperCaseAndIntoAFreeTextBoxKeepsItsCase()
    {
        using var form = new Form();
        var reason = new CodeComboBox();
        var helper = new MetadataComboBox();
        form.Controls.AddRange(new Control[] { reason, helper });
        reason.SetMetadata(new PlotClusterVmViewMetadata().CbPartialPlotReason);
        helper.SetMetadata(new VriHeaderVmViewMetadata(null).FirstCrewMemberHelperResponsibility);
        form.Show();

        foreach (var box in new[] { reason, helper })
        {
            box.Focus();
            ProgramServices.Press(box, Keys.X, 'x');
        }

        Assert.Equal(new[] { "X", "x" }, new[] { reason.Text, helper.Text });
    }
}
