/*
 * Records one validation outcome for a sample site visit, with its message, type code, view name
 * and acceptance or acknowledgement details. XmlSerializer leaves out every property marked
 * XmlIgnore, so XML output carries only the text fields and the two optional timestamps.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class ValidationResult
    {
        /// <summary>
        /// Both lists start empty, so callers can add control names and validated fields without a
        /// null check.
        /// </summary>
        public ValidationResult()
        {
            ControlNames = new List<string>();
            ValidatedFields = new List<string>();
        }

        public string AcceptanceReason { get; set; }

        public DateTime? AcceptedDateTime { get; set; }

        public DateTime? AcknowledgedDateTime { get; set; }

        public string BvrId { get; set; }

        public string Comments { get; set; }
        
        [XmlIgnore]
        public IEnumerable<string> ControlNames { get; set; }

        [XmlIgnore]
        public Guid ErrorItemId { get; set; }

        [XmlIgnore]
        public float? QualityAssuranceScore { get; set; }

        [XmlIgnore]
        public Guid SampleSiteVisitGuid { get; set; }

        [XmlIgnore]
        public ICollection<string> ValidatedFields { get; set; }

        public string ValidationMessage { get; set; }

        [XmlIgnore]
        public Guid ValidationResultGuid { get; set; }

        public string ValidationResultTypeCode { get; set; }

        public string ViewName { get; set; }
    }
}
