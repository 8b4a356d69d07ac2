/*
 * Tests the transfer file's JSON converter and the mapper between domain objects and transfer
 * objects. Each test class instance makes its own temporary folder when its fields are set up and
 * deletes it in Dispose. The converter takes that folder as its base, which is why the schema test
 * writes schema.json there. The mapping tests build a BaseStationProgram instead, so that Injector
 * resolves the program's own registered IMapper. The using declaration disposes the program when
 * the test ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYDAFEN.BaseStation.DataTransfer.Converter;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.BaseStation.DataTransfer.Validation;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Tests.Processor;
using Xunit;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>The transfer file's JSON, as the host exchange writes and reads it.</summary>
public class DataTransferTests : IDisposable
{
    readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    public void Dispose() => Directory.Delete(_folder, true);

    /// <summary>
    /// The fake settings answer only the two getters the converter reads here, named by their
    /// accessor methods; validation is switched on or off per test.
    /// </summary>
    SydafenJsonConverter Converter(bool validate) => new SydafenJsonConverter(new Fake<ISettings>()
        .On("get_ValidateJson", _ => validate)
        .On("get_JsonSchemaRelativePath", _ => "schema.json").Object, _folder);

    [Fact]
    public void ATransferFileRoundTripsWithDatesAsEpochMilliseconds()
    {
        // UTC with milliseconds so the epoch value is exact: 2020-01-02 03:04:05.006 UTC is
        // 1577934245006 ms after 1970-01-01.
        var start = new DateTime(2020, 1, 2, 3, 4, 5, 6, DateTimeKind.Utc);
        var transfer = new SydafenFileTransfer();
        transfer.GroundSampleProjects.Add(new GroundSampleProject
        {
            ProjectName = "P1",
            SampleSites = new List<SampleSite> { new SampleSite { SiteIdentifier = 7, SampleSiteVisits = new List<SampleSiteVisit> { new SampleSiteVisit { VisitNumber = 1, SampleSiteVisitStartDate = start } } } }
        });
        var converter = Converter(false);

        // With false, nothing is stamped on the transfer (compare the export test, which passes
        // true).
        var json = converter.ToJson(transfer, false);
        var back = converter.FromJson(json);

        // No space after the colon, so this also checks that the output is unindented.
        Assert.Contains("\"SampleSiteVisitStartDate\":1577934245006", json);
        var site = back.GroundSampleProjects.Single().SampleSites.Single();
        Assert.Equal(7, site.SiteIdentifier);
        Assert.Equal(start, site.SampleSiteVisits.Single().SampleSiteVisitStartDate);
    }

    [Fact]
    public void SchemaValidationRefusesAFileTheSchemaDoesNotAllow()
    {
        // The schema requires GroundSampleProjects as an array and lets Version be a string or
        // null.
        File.WriteAllText(Path.Combine(_folder, "schema.json"),
            "{ \"type\": \"object\", \"required\": [\"GroundSampleProjects\"], \"properties\": { \"GroundSampleProjects\": { \"type\": \"array\" }, \"Version\": { \"type\": [\"string\", \"null\"] } } }");
        var converter = Converter(true);

        // A file the schema allows is read, and its Version comes back as given.
        Assert.Equal("6.2", converter.FromJson("{ \"GroundSampleProjects\": [], \"Version\": \"6.2\" }").Version);
        // Without the required array, FromJson throws a DtoJsonException whose message names the
        // missing property.
        var error = Assert.Throws<DtoJsonException>(() => converter.FromJson("{ \"Version\": \"6.2\" }"));
        Assert.Contains("GroundSampleProjects", error.Message);
    }

    [Fact]
    public void ExportingStampsOnlyTheLatestVisitAndGivesItItsStartDateAsEndDate()
    {
        var start = new DateTime(2021, 5, 6, 0, 0, 0, DateTimeKind.Utc);
        var first = new SampleSiteVisit { VisitNumber = 1 };
        // The latest visit here is both the higher VisitNumber and the last in the list.
        var latest = new SampleSiteVisit { VisitNumber = 2, SampleSiteVisitStartDate = start };
        var transfer = new SydafenFileTransfer();
        transfer.GroundSampleProjects.Add(new GroundSampleProject { SampleSites = new List<SampleSite> { new SampleSite { SampleSiteVisits = new List<SampleSiteVisit> { first, latest } } } });

        // The JSON is discarded; the stamping is checked on the objects themselves, which ToJson
        // changed in place.
        Converter(false).ToJson(transfer, true);

        // The transfer gets the converter's version, and the latest visit gets "SYDAFEN" and an
        // end date equal to its start date.
        Assert.Equal((SydafenJsonConverter.IFT_VERSION, "SYDAFEN", start), (transfer.Version, latest.CollectionSoftware, latest.SampleSiteVisitEndDate));
        // The earlier visit keeps both values null.
        Assert.Equal((null, null), (first.CollectionSoftware, first.SampleSiteVisitEndDate));
    }

    [Fact]
    public void AGroundCallIsSentWithTheSiteIdentifierWhenItsCalibrationCallHasNone()
    {
        using var program = new BaseStationProgram();
        var site = new Common.Domain.Data.Site { SiteIdentifier = 5 };
        // The calibration call has no CallIdentifier of its own.
        site.SiteVisits.Add(new Common.Domain.Data.SiteVisit { SitePurpose = SitePurpose.XGV, Purpose = SiteVisitPurpose.Establishment, SiteAccessCodes = "", SiteAccessIssueCodes = "", CalibrationCall = new Common.Domain.Data.CalibrationCall() });

        var sampleSite = Injector.Resolve<IMapper>().Map<SampleSite>(site);

        // The site's identifier, 5, is sent as the call identifier, as a string.
        Assert.Equal("5", sampleSite.SampleSiteVisits.Single().CalibrationCall.CallIdentifier);
    }

    [Fact]
    public void AnAccessNoteIsSentWithItsOwnSiteAsItsSampleSite()
    {
        using var program = new BaseStationProgram();
        var note = new Common.Domain.Data.AccessNote { SiteId = Guid.NewGuid(), SequenceNumber = 1 };

        // The note's Id is not set here, so the test compares whatever Id the new note holds.
        var sent = Injector.Resolve<IMapper>().Map<AccessNote>(note);

        Assert.Equal((note.Id, note.SiteId), (sent.AccessNoteGuid, sent.SampleSiteGuid));
    }

    [Fact]
    public void AnIncomingSoilDescriptionWithATextureButNoCoarseFragmentsPercentIsFiledAsMineral()
    {
        using var program = new BaseStationProgram();
        var assessment = new SoilFeatureAssessment();
        // LF has no texture, while Bm has texture SL and a gravel percent.
        assessment.SoilDescriptions.Add(new SoilDescription { SoilDescriptionGuid = Guid.NewGuid(), HorizonDescription = "LF" });
        assessment.SoilDescriptions.Add(new SoilDescription { SoilDescriptionGuid = Guid.NewGuid(), HorizonDescription = "Bm", SoilTextureCode = "SL", CoarseFragmentsGravelPct = 10 });

        var domain = Injector.Resolve<IMapper>().Map<Common.Domain.Data.SoilFeatureAssessment>(assessment);

        // The domain assessment splits the descriptions into two lists: LF goes alone to the
        // organic list, marked organic.
        Assert.Equal(("LF", true), domain.OrganicSoilDescriptions.Select(sd => (sd.HorizonDescription, sd.IsOrganic)).Single());
        // Bm goes alone to the other list, marked not organic.
        Assert.Equal(("Bm", false), domain.SoilDescriptions.Select(sd => (sd.HorizonDescription, sd.IsOrganic)).Single());
    }
}
