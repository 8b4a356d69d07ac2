using System.Collections.Generic;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.UI.ComboBoxes;
using Xunit;

namespace SYDAFEN.Tests.UI;

public class MetadataComboBoxTests
{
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
}
