// Stands in for Crystal Reports' CrystalDecisions.Shared export types: where and in which format
// ReportDocument.Export writes the report (the engine stand-in reads these).
namespace CrystalDecisions.Shared
{
    public enum ExportDestinationType { NoDestination, DiskFile }

    public enum ExportFormatType { NoFormat, PortableDocFormat, ExcelRecord }

    public class ExportOptions
    {
        public ExportDestinationType ExportDestinationType { get; set; }

        public ExportFormatType ExportFormatType { get; set; }

        public object FormatOptions { get; set; }

        public object DestinationOptions { get; set; }
    }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class PdfRtfWordFormatOptions
    {
    }

    /// <summary>Column width in the stand-in's CSV is not fixed; the options are kept as given.</summary>
    public class ExcelFormatOptions
    {
        public bool ExcelUseConstantColumnWidth { get; set; }

        public double ExcelConstantColumnWidth { get; set; }
    }
}
