/*
 * Converts SydafenFileTransfer objects to and from JSON with one shared serializer that writes
 * dates through MicrosecondEpochConverter and keeps null members. When settings.ValidateJson is
 * on, an import is checked against a schema file before it is deserialized, and an export is
 * checked after it is serialized. Before export the object is stamped in place with version and
 * collection software values and default dates. ToAllJson stamps every visit, while ToJson with
 * exporting stamps only each site's highest-numbered visit. Any validation problem raises
 * DtoJsonException carrying all collected messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Utility.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Schema;
using SYDAFEN.BaseStation.DataTransfer.Validation;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.BaseStation.DataTransfer.Converter
{
    public interface ISydafenJsonConverter
    {
        SydafenFileTransfer FromJson(string json);

        string ToAllJson(SydafenFileTransfer ift);

        string ToJson(SydafenFileTransfer ift, bool exporting);
    }

    public class SydafenJsonConverter : ISydafenJsonConverter
    {
        private readonly string _appDirectory;

        private readonly JsonSerializer _serializer;

        private readonly ISettings _settings;

        #region Constructor
        /// <summary>
        /// appDirectory is the base that the schema's relative path is combined with on each
        /// validation.
        /// </summary>
        public SydafenJsonConverter(ISettings settings, string appDirectory)
        {
            _settings = settings;
            _appDirectory = appDirectory;
            _serializer = new JsonSerializer();
            _serializer.Converters.Add(new MicrosecondEpochConverter());
            // Null members are written out explicitly, so the schema sees them rather than finding
            // them missing.
            _serializer.NullValueHandling = NullValueHandling.Include;
        }
        #endregion
        /// <summary>
        /// These values are stamped onto site visits before export, and IFT_VERSION onto the
        /// transfer itself.
        /// </summary>
        private const string _COLLECTION_SOFTWARE = "SYDAFEN";
        private const string _SOFTWARE_VERSION = "1.4";
        public const string IFT_VERSION = "6.2";

        #region Interface Methods
        /// <summary>
        /// If validation is on, invalid input throws DtoJsonException before any deserialization
        /// happens.
        /// </summary>
        public SydafenFileTransfer FromJson(string json)
        {
            // Validate the json if the setting for validate is turned on.
            if (_settings.ValidateJson)
            {
                ValidateJson(json, true);
            }

            // Convert the json to an .Net object
            SydafenFileTransfer obj;
            using (StringReader sr = new StringReader(json))
            {
                using (JsonTextReader reader = new JsonTextReader(sr))
                {
                    obj = _serializer.Deserialize<SydafenFileTransfer>(reader);
                }
            }

            return obj;
        }

        /// <summary>
        /// Changes the passed object in place, so the caller sees the stamped values afterwards.
        /// </summary>
        public string ToAllJson(SydafenFileTransfer ift)
        {
            ift.Version = IFT_VERSION;

            // Projects whose SampleSites is null are skipped, but GroundSampleProjects and each
            // site's SampleSiteVisits are used without null checks.
            ift.GroundSampleProjects.Where(gsp => gsp.SampleSites != null).SelectMany(proj => proj.SampleSites).ForEach(site =>
            {
                site.SampleSiteVisits.ForEach(sv =>
                {
                    sv.CollectionSoftware = _COLLECTION_SOFTWARE;
                    // The chained assignment sets both ValidationRulesetVersion and
                    // CollectionSoftwareVersion to 1.4.
                    sv.ValidationRulesetVersion = sv.CollectionSoftwareVersion = _SOFTWARE_VERSION;
                    if (sv.SampleSiteVisitStartDate == null)
                    {
                        // Only a missing start date is filled here; the end date is left as it
                        // was.
                        sv.SampleSiteVisitStartDate = DateTime.UtcNow;
                    }
                });
            });

            // Convert the .Net object to aa json string.
            var sb = new StringBuilder();
            using (var sw = new StringWriter(sb))
            {
                using (JsonTextWriter writer = new JsonTextWriter(sw))
                {
                    _serializer.Serialize(writer, ift);
                }
            }
            var json = sb.ToString();

            if (_settings.ValidateJson)
            {
                // Validation runs after the object has already been changed, so a failure still
                // leaves the stamped values on ift.
                ValidateJson(json, false);
            }

            return json;
        }

        /// <summary>
        /// With exporting false the object is serialized unchanged, apart from the optional
        /// validation.
        /// </summary>
        public string ToJson(SydafenFileTransfer ift, bool exporting)
        {
            if (exporting)
            {
                // Set the version.
                ift.Version = IFT_VERSION;

                // As in ToAllJson, projects with null SampleSites are filtered out here.
                ift.GroundSampleProjects.Where(gsp => gsp.SampleSites != null).SelectMany(proj => proj.SampleSites).ForEach(site =>
                {
                    // A site with no visits is skipped, and if two visits share the highest
                    // VisitNumber the first of them is used.
                    if (!site.SampleSiteVisits.Any())
                    {
                        return;
                    }
                    // Example: visits numbered 1, 3 and 3 give a maximum of 3, and only the first
                    // visit numbered 3 is changed.
                    var maxSiteVisitNumber = site.SampleSiteVisits.Max(ssv => ssv.VisitNumber);
                    var siteVisit = site.SampleSiteVisits.First(ssv => ssv.VisitNumber == maxSiteVisitNumber);
                    siteVisit.CollectionSoftware = _COLLECTION_SOFTWARE;
                    siteVisit.ValidationRulesetVersion = siteVisit.CollectionSoftwareVersion = _SOFTWARE_VERSION;
                    if (siteVisit.SampleSiteVisitEndDate == null)
                    {
                        // The end date falls back to the start date, then to the current UTC time,
                        // and the step below copies it back. With both dates null, both become
                        // now; with only a start date, the end date equals the start.
                        siteVisit.SampleSiteVisitEndDate = siteVisit.SampleSiteVisitStartDate ?? DateTime.UtcNow;
                    }
                    if (siteVisit.SampleSiteVisitStartDate == null)
                    {
                        siteVisit.SampleSiteVisitStartDate = siteVisit.SampleSiteVisitEndDate;
                    }
                });
                
            }

            // Convert the .Net object to aa json string.
            var sb = new StringBuilder();
            using (var sw = new StringWriter(sb))
            {
                using (JsonTextWriter writer = new JsonTextWriter(sw))
                {
                    _serializer.Serialize(writer, ift);
                }
            }
            var json = sb.ToString();

            if (_settings.ValidateJson)
            {
                ValidateJson(json, false);
            }

            return json;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Validates the JSON payload against the schema file configured in the settings.
        /// </summary>
        /// <param name="json"></param>
        /// <param name="importing"></param>
        private void ValidateJson(string json, bool importing)
        {
            // This is the only way to report all of the "normal" validation messages.
            using (StringReader sr = new StringReader(json))
            {
                using (JsonTextReader reader = new JsonTextReader(sr))
                {
                    using (JSchemaValidatingReader validatingReader = new JSchemaValidatingReader(reader))
                    {
                        var path = _settings.JsonSchemaRelativePath;
                        validatingReader.Schema = JSchema.Parse(File.ReadAllText(Path.Combine(_appDirectory, path)));

                        // JSON schema errors are reported when deserializing JSON
                        var messages = new System.Collections.Generic.List<string>();
                        // Errors are collected instead of stopping at the first one, so the
                        // exception can list them all.
                        validatingReader.ValidationEventHandler += (sender, arg) => messages.Add(arg.ValidationError.Info());

                        try
                        {
                            // The result is thrown away; the read only drives the validating
                            // reader.
                            _serializer.Deserialize<SydafenFileTransfer>(validatingReader);
                        }
                        catch (JsonSerializationException e)
                        {
                            // Only JsonSerializationException is caught and reported alongside the
                            // schema errors; other exceptions, such as those from reading or
                            // parsing the schema file, propagate.
                            messages.Add(e.Message);
                        }

                        if (messages.Any())
                        {
                            var header = String.Empty;
                            // The messages are joined with newlines after the fixed sentence, and
                            // importing picks the word imported or exported.
                            throw new DtoJsonException($"The json that is being {(importing ? "imported" : "exported")} is not valid based on the current schema.{header}{String.Join(Environment.NewLine, messages)}");
                        }
                    }
                }

            }
        }
        #endregion
    }
}
