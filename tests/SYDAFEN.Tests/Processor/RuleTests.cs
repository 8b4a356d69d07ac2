/*
 * Runs single validation rules directly, each with an empty ValidationData: field rules on a bare
 * value, and tree, crew and calibration rules on a model. The lookup cache, view metadata and
 * IGlobal are replaced by Fake objects. One test runs ViewMetadataProvider under a Ninject kernel
 * to check the name each screen takes from one metadata class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.LookUp;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.UI.Forms.Site;
using Xunit;

namespace SYDAFEN.Tests.Processor;

/// <summary>The business rules the validator runs on a field or a whole tree.</summary>
public class RuleTests
{
    public RuleTests() => ProgramServices.RegisterTrackedTree();

    /// <summary>
    /// Range bounds are inclusive, and the message names the bound that was crossed. A null fails
    /// IntRange but passes NullableIntRange. RequiredString(true) accepts an empty string but still
    /// rejects null.
    /// </summary>
    public static TheoryData<PropertyRule, object, string> PropertyCases => new()
    {
        { new IntRange(1, 5, "Plot"), 1, null },
        { new IntRange(1, 5, "Plot"), 5, null },
        { new IntRange(1, 5, "Plot"), 0, "Is less than 1." },
        { new IntRange(1, 5, "Plot"), 6, "Is greater than 5." },
        { new IntRange(1, 5, "Plot"), null, "Must be entered." },
        { new NullableIntRange(7, 12, "Zone"), null, null },
        { new RequiredString(false), "", "must be entered." },
        { new RequiredString(true), "", null },
        { new RequiredString(true), null, "must be entered." },
    };

    [Theory]
    [MemberData(nameof(PropertyCases))]
    public void FieldRulesAcceptTheirBoundsAndNameWhatIsWrong(PropertyRule rule, object value, string message)
    {
        // The ?. lets a null result count as a pass with a null message.
        Assert.Equal(message, rule.Validate(new ValidationData(), null, value)?.Message);
    }

    [Theory]
    [InlineData("2", null)]
    [InlineData("9", "\"9\" is not a valid code for Tree Class.")]
    [InlineData("3", "\"3\" is not a valid code for Tree Class.")]
    [InlineData("NOTACODE123", "\"NOTACODE123\" is not a valid code for Tree Class.")]
    [InlineData(null, "Tree Class must be entered.")]
    public void CodeMustBeInTheLookupAndNotExcludedByItsPicker(string code, string message)
    {
        // The lookup knows codes 1, 2 and 3 for TreeClass, and the picker excludes 3. So 2 passes,
        // 9 is not in the lookup, 3 is in it but excluded and fails the same way, and null is
        // reported as required.
        ProgramServices.Bind<ILookupCache>(new Fake<ILookupCache>()
            .On("Values", args => (string)args[0] == "TreeClass" ? new[] { "1", "2", "3" } : new string[0]).Object);
        var picker = new CodeViewMetadata { Excludes = new[] { "3" } };
        ProgramServices.Bind<IViewMetadataProvider>(new Fake<IViewMetadataProvider>()
            .On("IsRegistered", args => (string)args[0] == "TreeClass")
            .On("get_Item", args => picker).Object);

        // Message is read without ?., so CodeValid is expected to return a result even for a valid
        // code, with a null message.
        Assert.Equal(message, new CodeValid("TreeClass").Validate(new ValidationData(), null, code).Message);
    }

    /// <summary>One plot cluster metadata named for two of Mobile's plot cluster screens.</summary>
    [ViewMetadata(typeof(FormPlotCluster), "Plot Cluster Cmi")]
    [ViewMetadata(typeof(FormPlotClusterVri), "Plot Cluster Vri")]
    public class PlotClustersMetadata : ViewMetadata { }

    [Fact]
    public void EachScreenOfAMetadataNamedForSeveralKeepsItsOwnNameForItsValidations()
    {
        var kernel = new StandardKernel();
        kernel.Bind<IViewMetadata>().To<PlotClustersMetadata>();
        // The attribute provider reads the type's real attributes by reflection, so both
        // ViewMetadata attributes on PlotClustersMetadata reach the provider.
        var attributes = new Fake<IClassAttributesProvider>().On("get_Item", args => ((Type)args[0]).GetCustomAttributes(true).Cast<Attribute>()).Object;
        using (ProgramServices.AsProgram(kernel))
        {
            var provider = new ViewMetadataProvider(attributes);

            Assert.Equal("Plot Cluster Cmi", provider[typeof(FormPlotCluster)].NameOfView);
            Assert.Equal("Plot Cluster Vri", provider[typeof(FormPlotClusterVri)].NameOfView);
        }
    }

    /// <summary>
    /// Tree length is rounded before the comparison. 10.4 m becomes 10, below an 11 m live crown,
    /// and fails, while 10.5 m is taken as 11 and passes. A dead tree or a missing crown height is
    /// not flagged.
    /// </summary>
    [Theory]
    [InlineData("L", 11, 10.4f, true)]
    [InlineData("L", 11, 10.5f, false)]
    [InlineData("D", 11, 10.4f, false)]
    [InlineData("L", null, 10.4f, false)]
    public void LiveCrownMayNotStartAboveTheRoundedTreeLength(string extant, int? heightToLiveCrown, float totalHeight, bool fails)
    {
        var tree = new TreeDetailVm { TreeExtant = extant, HeightToLiveCrown = heightToLiveCrown, TotalHeight = totalHeight };

        var result = new HeightToCrownVsHeight().Validate(new ValidationData(), tree);

        Assert.Equal(fails ? "Height to Live Crown exceeds Tree Length." : null, result.Message);
    }

    [Theory]
    [InlineData("ECO RESP", null)]
    [InlineData("TREE RESP", "Ecology Crew Name is required for sample type.")]
    public void EcologySampleNeedsACrewMemberWithTheEcologyResponsibility(string responsibility, string message)
    {
        var global = new Fake<IGlobal>().On("get_SiteVisit", args => new SiteVisit { SitePurpose = SitePurpose.T }).Object;
        var crew = new[] { new CrewMemberResponsibilityVm { Responsibility = responsibility } };

        Assert.Equal(message, new NeedEcoCrewBr134(global).Validate(new ValidationData(), null, crew)?.Message);
    }

    [Theory]
    [InlineData(true, null)]
    [InlineData(false, "Avg DBH > 10cm for Fixed radius.")]
    public void CalibrationMeanTreeOfTwentyCentimetresSuitsOnlyVariableRadius(bool variableRadius, string message)
    {
        var plot = new PlotMeasurement { IsVariableRadius = variableRadius };
        var global = new Fake<IGlobal>().On("PlotMeasurementNoCreate", args => plot).Object;
        // The mean tree holds 31.4 m² over 1000 stems, 0.0314 m², which is a diameter of
        // √(4·0.0314/π) = 0.2 m, or 20 cm. That is over the 10 cm in the message, so only the
        // fixed radius plot fails.
        var call = new CalibrationCall { TotalBasalArea = 31.4f, TotalDensity = 1000 };

        Assert.Equal(message, new CalibrationCallAvgDbh(global, variableRadius).Validate(new ValidationData(), call)?.Message);
    }
}
