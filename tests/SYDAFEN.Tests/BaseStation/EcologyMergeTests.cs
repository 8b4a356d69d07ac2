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

        using var answer = ProgramServices.Answer(nameof(MergeDialog), dialog =>
        {
            // Ecology ticked (the dialog enables Transfer once its load has wired the boxes), then Transfer.
            var ecology = Descendants(dialog).OfType<CheckBox>().Single(box => box.Text == "Ecology");
            ecology.CheckState = ecology.Checked ? CheckState.Unchecked : CheckState.Checked;
            var transfer = Descendants(dialog).OfType<Button>().Single(button => button.Text == "Transfer");
            if (transfer.Enabled) transfer.PerformClick();
        });
        handheld.Merge(new[] { handheld.External.Single(site => site.SiteIdentifier == 1001) }, true, _ => { });

        Assert.True(File.Exists(local));
        using var repository = ProgramServices.SiteDatabase(local);
        Assert.Equal(new object[] { 1001 }, repository.SelectQuery("SELECT SiteIdentifier FROM Site").Single());
        // The handheld's results are merged into the base station's visit.
        Assert.Equal(new object[] { "Header - Tree Crew Leader is still missing." }, repository.SelectQuery("SELECT Message FROM ValidationResult WHERE ValidationId = 'BR136'").Single());
    }
}
