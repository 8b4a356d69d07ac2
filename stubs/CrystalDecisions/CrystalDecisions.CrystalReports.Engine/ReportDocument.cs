// Stands in for Crystal Reports' CrystalDecisions.CrystalReports.Engine.ReportDocument. The .rpt
// layout is not read (the repo ships blank placeholders): the report takes its title from the file
// name, keeps the DataSet and parameter values it is given, and exports or prints them as plain
// tables (ReportWriter).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        private readonly ExportOptions _exportOptions = new ExportOptions();
        private readonly PrintOptions _printOptions = new PrintOptions();
        private readonly ReportDefinition _reportDefinition = new ReportDefinition();
        private readonly DataDefinition _dataDefinition = new DataDefinition();

        internal string FileName { get; private set; }

        internal string Title { get; private set; }

        internal DataSet Data { get; private set; }

        internal IList<ParameterFieldDefinition> Parameters => _dataDefinition.ParameterFields.Items;

        public ExportOptions ExportOptions => _exportOptions;

        public PrintOptions PrintOptions => _printOptions;

        public ReportDefinition ReportDefinition => _reportDefinition;

        public DataDefinition DataDefinition => _dataDefinition;

        public void Load(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException("Load report failed.", filename);
            }

            FileName = filename;
            Title = Path.GetFileNameWithoutExtension(filename);
        }

        public void SetDataSource(DataSet dataSet)
        {
            Data = dataSet;
        }

        /// <summary>Adds the parameter when the report does not have it yet; the layout declares none.</summary>
        public void SetParameterValue(string name, object val)
        {
            var fields = _dataDefinition.ParameterFields;
            var field = fields[name];
            if (field == null)
            {
                field = new ParameterFieldDefinition(name);
                fields.Items.Add(field);
            }

            field.Value = val;
        }

        public void Export()
        {
            if (FileName == null)
            {
                throw new InvalidOperationException("Load report failed: no report is loaded.");
            }

            if (_exportOptions.ExportDestinationType != ExportDestinationType.DiskFile
                || !(_exportOptions.DestinationOptions is DiskFileDestinationOptions disk)
                || string.IsNullOrEmpty(disk.DiskFileName))
            {
                throw new InvalidOperationException("Missing export destination: a disk file name is needed.");
            }

            switch (_exportOptions.ExportFormatType)
            {
                case ExportFormatType.PortableDocFormat:
                    ReportWriter.WritePdf(this, disk.DiskFileName);
                    break;
                case ExportFormatType.ExcelRecord:
                    ReportWriter.WriteCsv(this, disk.DiskFileName);
                    break;
                default:
                    throw new InvalidOperationException("Export format not supported: " + _exportOptions.ExportFormatType);
            }
        }

        /// <summary>
        /// Prints on the named printer. When no such printer is installed (as under Mono without CUPS),
        /// the report goes to a PDF file instead, in the folder of the app setting
        /// CrystalPrintToFileFolder or else the temp folder.
        /// </summary>
        public void PrintToPrinter(PrinterSettings printerSettings, PageSettings pageSettings, bool reformatReportPageSettings, PrintLayoutSettings layoutSettings)
        {
            if (FileName == null)
            {
                throw new InvalidOperationException("Load report failed: no report is loaded.");
            }

            if (printerSettings.IsValid)
            {
                ReportWriter.Print(this, printerSettings, pageSettings);
                return;
            }

            var folder = System.Configuration.ConfigurationManager.AppSettings["CrystalPrintToFileFolder"];
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.GetTempPath();
            }

            // Each print keeps a file of its own: a report printed again within the same second gets a numbered name.
            Directory.CreateDirectory(folder);
            var name = Title + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            var file = Path.Combine(folder, name + ".pdf");
            for (var copy = 2; File.Exists(file); copy++)
            {
                file = Path.Combine(folder, name + "_" + copy + ".pdf");
            }

            ReportWriter.WritePdf(this, file);
        }

        public void Close()
        {
            Data = null;
            FileName = null;
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        public virtual string FullResourceName { get; set; }
    }

    public class PrintOptions
    {
        public bool DissociatePageSizeAndPrinterPaperSize { get; set; }

        public PrinterDuplex PrinterDuplex { get; set; }
    }
}
