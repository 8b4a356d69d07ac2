using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Proxy.Handheld;
using SYDAFEN.BaseStation.Proxy.Handheld.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>Handheld > Upload Sites from Handheld with Ecology ticked, on the downloaded sample (a D site, which is merged) sent to the handheld.</summary>
public class EcologyMergeTests
{
    /// <summary>A rule's result made anew in a site database (an id of its own), as validating again there makes it.</summary>
    static void Revalidate(string database, string validationId, string message)
    {
        using var connection = new SqlCeConnection($"Data Source={database}");
        connection.Open();
        using var command = new SqlCeCommand("UPDATE ValidationResult SET Id = @id, Message = @message WHERE ValidationId = @validationId", connection);
        command.Parameters.Add(new SqlCeParameter { ParameterName = "@id", Value = Guid.NewGuid() });
        command.Parameters.Add(new SqlCeParameter { ParameterName = "@message", Value = message });
        command.Parameters.Add(new SqlCeParameter { ParameterName = "@validationId", Value = validationId });
        Assert.Equal(1, command.ExecuteNonQuery());
    }

    [Fact]
    public void AnEcologyMergeOfASiteWhoseValidationResultsChangedKeepsTheSite()
    {
        using var program = new BaseStationProgram();
        program.Download(program.SampleSite(1001, "D"));
        var handheld = Injector.Resolve<IHandheldProxy>();
        handheld.Download(handheld.Internal.ToList(), _ => { });
        var local = Directory.GetFiles(program.Settings.DatabasesDirectory, "SYDAFEN.Site.*").Single();
        // The site validated again on the handheld: the crew leader rule's result is a new one there.
        Revalidate(Directory.GetFiles(program.Settings.HandheldDatabasesDirectory, "SYDAFEN.Site.*").Single(), "BR136", "Header - Tree Crew Leader is still missing.");

        // The merge dialog with Ecology ticked, then Transfer.
        using var answer = new Timer { Interval = 100 };
        answer.Tick += (s, e) =>
        {
            var dialog = Application.OpenForms.OfType<MergeDialog>().FirstOrDefault();
            if (dialog == null || !dialog.Visible) return;
            var ecology = Descendants(dialog).OfType<CheckBox>().Single(box => box.Text == "Ecology");
            ecology.CheckState = ecology.Checked ? CheckState.Unchecked : CheckState.Checked;
            var transfer = Descendants(dialog).OfType<Button>().Single(button => button.Text == "Transfer");
            if (!transfer.Enabled) return;
            answer.Stop();
            transfer.PerformClick();
        };
        answer.Start();
        handheld.Merge(new[] { handheld.External.Single(site => site.SiteIdentifier == 1001) }, true, _ => { });

        Assert.True(File.Exists(local));
        using var repository = ProgramServices.SiteDatabase(local);
        Assert.Equal(new object[] { 1001 }, repository.SelectQuery("SELECT SiteIdentifier FROM Site").Single());
    }
}
