using System;
using System.Xml.Serialization;

namespace SYDAFEN.Common.ViewModel.Model.Report
{
    /// <summary>
    /// Contains Date ranges for Sampling Events
    /// </summary>
    public class DateRangeClass
    {
        /// <summary>
        /// Gets or sets the visit end date.
        /// </summary>
        /// <value>
        /// The end date.
        /// </value>
        [XmlIgnore]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Serializes the date as yyyy-MM-dd; a null date is written as an empty string and read
        /// back as null.
        /// </summary>
        [XmlElement("EndDate", IsNullable = true)]
        public string EndDateString
        {
            get
            {
                if (this.EndDate.HasValue)
                {
                    return this.EndDate.Value.ToString("yyyy-MM-dd");
                }
                else
                {
                    return "";
                }
            }
            set
            {
                // DateTime.Parse uses the current culture and throws FormatException on text it
                // cannot read.
                this.EndDate = string.IsNullOrEmpty(value) ? (DateTime?)null : DateTime.Parse(value);
            }
        }

        /// <summary>
        /// Gets or sets the visit start date.
        /// </summary>
        /// <value>
        /// The start date.
        /// </value>
        [XmlIgnore]
        public DateTime? StartDate { get; set; }

        [XmlElement("StartDate", IsNullable = true)]
        public string StartDateString
        {
            get
            {
                if (this.StartDate.HasValue)
                {
                    return this.StartDate.Value.ToString("yyyy-MM-dd");
                }
                else
                {
                    return "";
                }
            }
            set
            {
                this.StartDate = string.IsNullOrEmpty(value) ? (DateTime?)null : DateTime.Parse(value);
            }
        }
    }
}
