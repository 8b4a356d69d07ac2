/*
 * Serializable project record with dates, status code, numbering and fiscal start year, owning the
 * SampleSites collection.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    /// <summary>
    /// A project groups sample sites and is the unit exchanged inside SydafenFileTransfer.
    /// </summary>
    [Serializable]
    public class GroundSampleProject
    {
        public GroundSampleProject()
        {
            // Starts empty so sites can be added straight away.
            SampleSites = new List<SampleSite>();
        }

        public string BusinessProgramCode { get; set; }

        public string CommentText { get; set; }

        public DateTime? EndDate { get; set; }

        public int FiscalStartYear { get; set; }

        public Guid GroundSampleProjectGuid { get; set; }

        public string GroundSampleProjStsCode { get; set; }

        /// <summary>
        /// Newtonsoft.Json skips this property when writing and when reading, so it never appears
        /// in the JSON and is null on an object parsed from it.
        /// </summary>
        [JsonIgnore]
        public string MeasurementStatus { get; set; }

        public string ProjectDescriptor { get; set; }

        public string ProjectName { get; set; }

        public float? ProjectNumber { get; set; }

        public int? RegionalProjectNumber { get; set; }

        public ICollection<SampleSite> SampleSites { get; set; }

        public DateTime? StartDate { get; set; }
    }
}
