/*
 * Holds an optional start and end date and writes each to XML as a yyyy-MM-dd string element,
 * while the DateTime? properties themselves are excluded from serialization.
 */
using System;
using System.Xml.Serialization;

namespace SYDAFEN.Common.ViewModel.Model.Report
{
  public class DateRangeClass
  {
    [XmlIgnore]
    public DateTime? EndDate { get; set; }

    [XmlElement("EndDate", IsNullable = true)]
    public string EndDateString
    {
      get { return EndDate != null ? EndDate.Value.ToString("yyyy-MM-dd") : ""; }
      // Empty or missing text maps back to null. Any other text goes through DateTime.Parse, which
      // follows the current culture and throws FormatException on text it cannot parse.
      set { EndDate = string.IsNullOrEmpty( value ) ? (DateTime?)null : DateTime.Parse( value ); }
    }

    [XmlIgnore]
    public DateTime? StartDate { get; set; }

    [XmlElement("StartDate", IsNullable = true)]
    public string StartDateString
    {
      get { return StartDate != null ? StartDate.Value.ToString("yyyy-MM-dd") : ""; }
      set { StartDate = string.IsNullOrEmpty( value ) ? (DateTime?)null : DateTime.Parse( value ); }
    }
  }
}
