using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Schema;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.BaseStation.DataTransfer.Contract;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.BaseStation.DataTransfer.Validation;
using SYDAFEN.Common.Utility.Extensions;


namespace SYDAFEN.BaseStation.DataTransfer.Converter
{
    /// <summary>
    /// Converts GroundCallFileTransfer to and from JSON, optionally checking both directions
    /// against a schema file read from the app directory.
    /// </summary>
    public class GroundCallJsonConverter : IGroundCallJsonConverter
    {
        /// <summary>
        /// Stamped into every exported file; the schema only accepts supported version values.
        /// </summary>
        public const string GC_FT_VERSION = "1.0";

        private readonly string _appDirectory;
        private readonly JsonSerializer _serializer;
        private readonly ISettings _settings;

        public GroundCallJsonConverter(ISettings settings, string appDirectory)
        {
            _settings = settings;
            _appDirectory = appDirectory;

            _serializer = new JsonSerializer();
            // Dates are written and read through MicrosecondEpochConverter, so both directions
            // must use this same serializer.
            _serializer.Converters.Add(new MicrosecondEpochConverter());
            // Nulls are written out so every property is present for the schema check.
            _serializer.NullValueHandling = NullValueHandling.Include;
            _serializer.ContractResolver = Injector.Resolve<IGroundCallJsonContractResolver>();
        }

        public GroundCallFileTransfer FromJson(string json)
        {
            // Validation runs before deserializing, so an invalid file throws DtoJsonException and
            // returns no object.
            if (_settings.ValidateJson)
            {
                ValidateJson(json, true);
            }

            using (var sr = new StringReader(json))
            using (var reader = new JsonTextReader(sr))
            {
                return _serializer.Deserialize<GroundCallFileTransfer>(reader);
            }
        }

        /// <summary>
        /// Exports every visit of every site, with no filtering by visit number.
        /// </summary>
        public string ToAllJson(GroundCallFileTransfer ift)
        {
            ift.Version = GC_FT_VERSION;

            ift.SampleSites.ForEach(site =>
            {
                //the ground call team has requested that all the site visits be put in, but then there are validation issues
                //that result from site visits that were reassigned, as they were maintaining the same site visit dates for 
                //two different projects.
                site.SampleSiteVisits.ForEach(sv =>
                {
                    // Only a missing start date is filled, with the current UTC time; end dates
                    // are left as they are.
                    if (!sv.SampleSiteVisitStartDate.HasValue)
                        sv.SampleSiteVisitStartDate = DateTime.UtcNow;
                });
            });


            var sb = new StringBuilder();
            string output;
            using (var sw = new StringWriter(sb))
            using (var writer = new JsonTextWriter(sw))
            {
                _serializer.Serialize(writer, ift);
            }
            output = sb.ToString();

            // The serialized output is checked too, so an export that breaks the schema throws
            // rather than returning.
            if (_settings.ValidateJson)
                ValidateJson(output, false);

            return output;
        }

        /// <summary>
        /// With exporting false the object is serialized as given; with true it is changed in place
        /// before serializing.
        /// </summary>
        public string ToJson(GroundCallFileTransfer ift, bool exporting)
        {
            if (exporting)
            {
                ift.Version = GC_FT_VERSION;

                ift.SampleSites.ForEach(
                    site =>
                    {
                        //the ground call team has requested that all the site visits be put in, but then there are validation issues
                        //that result from site visits that were reassigned, as they were maintaining the same site visit dates for 
                        //two different projects.
                        // A site with no visits is skipped: Max throws on it.
                        if (!site.SampleSiteVisits.Any())
                            return;
                        var maxSiteVisitNumber = site.SampleSiteVisits.Max(sv => sv.VisitNumber);

                        //for the ground call export, straight jacket the dates to conform
                        site.SampleSiteVisits.ToList().ForEach(
                            sv =>
                            {
                                // Every visit except the latest is dropped; if several share the
                                // highest number, all of them are kept.
                                if (sv.VisitNumber != maxSiteVisitNumber)
                                {
                                    site.SampleSiteVisits.Remove(sv);
                                    return;
                                }

                                // End date comes from the start date, or the current UTC time if
                                // both are missing.
                                if (!sv.SampleSiteVisitEndDate.HasValue)
                                    sv.SampleSiteVisitEndDate = sv.SampleSiteVisitStartDate.HasValue
                                        ? sv.SampleSiteVisitStartDate.GetValueOrDefault()
                                        : DateTime.UtcNow;

                                // Runs after the end date fill, so a visit with no dates gets the
                                // same UTC time for both.
                                if (!sv.SampleSiteVisitStartDate.HasValue)
                                    sv.SampleSiteVisitStartDate = sv.SampleSiteVisitEndDate;
                            });
                    });
            }


            var sb = new StringBuilder();
            string output;
            using (var sw = new StringWriter(sb))
            using (var writer = new JsonTextWriter(sw))
            {
                _serializer.Serialize(writer, ift);
            }
            output = sb.ToString();

            if (_settings.ValidateJson)
                ValidateJson(output, false);

            return output;
        }

        private void ValidateJson(string json, bool importing)
        {
            using (var sr = new StringReader(json))
            using (var jtr = new JsonTextReader(sr))
            using (var jvr = new JSchemaValidatingReader(jtr))
            {
                var schemaJsonPath = _settings.GroundCallSchemaRelativePath;

                // The schema file is read and parsed on every call; a missing file makes
                // File.ReadAllText throw.
                jvr.Schema = JSchema.Parse(File.ReadAllText(Path.Combine(_appDirectory, schemaJsonPath)));
                List<string> messages = new List<string>();
                // Errors are collected and reported together rather than stopping at the first
                // one.
                jvr.ValidationEventHandler += (sender, arg) => messages.Add(arg.ValidationError.Info());

                try
                {
                    // Deserializing through the validating reader is what drives the schema check;
                    // the result is thrown away.
                    _serializer.Deserialize<GroundCallFileTransfer>(jvr);
                }
                catch (JsonSerializationException ex)
                {
                    // A version value the enum cannot hold throws here, and is counted as a
                    // validation error instead of escaping.
                    messages.Add(ex.Message); //workaround to validate the enum limitation on the version numbers. this way whenever a version not supported is used it will mark the file as invalid.
                }

                if (messages.Any())
                    throw new DtoJsonException(string.Format("The ground call json that is being {0} is not valid based on the current schema.\r\n{1}", importing ? "imported" : "exported", string.Join(Environment.NewLine, messages)));
            }
        }
    }
}
