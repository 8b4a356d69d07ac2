/*
 * Tests TreeDetailVm: its flat numbered properties that create, read and purge items in its log
 * and damage collections, its change notifications and UpdatedFields entries, its split of the
 * combined extant and stance value, and its computed exposed bark.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using Xunit;

namespace SYDAFEN.Tests.Domain;

public class TreeDetailVmTests
{
    /// <summary>
    /// Registers tree tracking once for the class, before any test creates a TreeDetailVm.
    /// </summary>
    static TreeDetailVmTests() => ProgramServices.RegisterTrackedTree();

    [Fact]
    public void FlatLogFieldsCreateNumberedLogsAndABlankLogIsPurged()
    {
        var tree = new TreeDetailVm();
        // Setting a field of log 4 to null on a new tree creates no log.
        tree.LogAssessmentGrade4 = null;
        Assert.Empty(tree.LogAssessments);

        // Setting the fields of log 2 creates logs 0, 1 and 2, and only log 2 is marked as the
        // last log.
        tree.LogAssessmentGrade2 = "Y";
        tree.LogAssessmentLength2 = 5;
        Assert.Equal(new[] { 0, 1, 2 }, tree.LogAssessments.Select(l => l.LogNumber));
        Assert.Equal(new[] { false, false, true }, tree.LogAssessments.Select(l => l.IsLastLog));
        Assert.Equal("Y", tree.LogAssessmentGrade2);
        Assert.Equal(5, tree.LogAssessmentLength2);

        var log = tree.LogAssessment(2);
        // The log survives while its length is still set; clearing the length as well deletes it,
        // and LogAssessment(2) then returns null.
        tree.LogAssessmentGrade2 = null;
        Assert.False(log.IsDeleted);
        tree.LogAssessmentLength2 = null;
        Assert.True(log.IsDeleted);
        Assert.Null(tree.LogAssessment(2));
    }

    [Fact]
    public void FlatDamageFieldsNumberDamagesFromOne()
    {
        var tree = new TreeDetailVm();
        tree.DamageAgent1 = "DRA";
        // After only the index 1 fields are set, the damages are numbered 1 and 2, numbered from
        // one where logs are numbered from zero.
        tree.SeverityRatingValue1 = "2";

        Assert.Equal(new[] { 1, 2 }, tree.TreeDamages.Select(d => d.SequenceNumber));
        Assert.Equal("DRA", tree.TreeDamage(1).DamageAgent);
        Assert.Equal("2", tree.SeverityRatingValue1);
    }

    [Fact]
    public void TheFromAndToOfALossIndicatorAreNotifiedAndTrackedUnderTheirOwnNames()
    {
        var tree = new TreeDetailVm();
        var changed = new List<string>();
        tree.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

        tree.TreeLossIndicatorFrom1 = 2.5f;
        tree.TreeLossIndicatorTo1 = 4.5f;

        Assert.Contains(nameof(TreeDetailVm.TreeLossIndicatorFrom1), changed);
        Assert.Contains(nameof(TreeDetailVm.TreeLossIndicatorTo1), changed);
        // UpdatedFields is keyed by the same property names that the notifications carry.
        Assert.Equal(2.5f, tree.UpdatedFields[nameof(TreeDetailVm.TreeLossIndicatorFrom1)]);
        Assert.Equal(4.5f, tree.UpdatedFields[nameof(TreeDetailVm.TreeLossIndicatorTo1)]);
    }

    [Theory]
    [InlineData("L S", "L", "S", "")]
    [InlineData("D F", "D", "F", "-")]
    [InlineData("L  F", "L", "F", "-")]
    public void ExtantStanceSplitsAndSetsTheCrownClassRule(string value, string extant, string stance, string crownClass)
    {
        var tree = new TreeDetailVm { CrownClass = "-" };
        tree.TreeExtantStance = value;

        Assert.Equal(extant, tree.TreeExtant);
        Assert.Equal(stance, tree.TreeStance);
        Assert.Equal(crownClass, tree.CrownClass ?? "");
        Assert.Equal(extant == "L", tree.IsLive);
    }

    [Fact]
    public void ExposedBarkFollowsDiameterAndRemainingBark()
    {
        var tree = new TreeDetailVm { RemainingBarkPercent = 40 };
        tree.Diameter = 30f;
        // With 40 percent of the bark remaining, 30 × 60 / 100 = 18 and 20 × 60 / 100 = 12; the
        // comparison uses 3 decimal places, and a null remaining percent gives a null result.
        Assert.Equal(18f, tree.TotalExposedBark.Value, 3);

        tree.Diameter = 20f;
        Assert.Equal(12f, tree.TotalExposedBark.Value, 3);

        tree.RemainingBarkPercent = null;
        Assert.Null(tree.TotalExposedBark);
    }
}
