/*
 * Keeps a catalogue of Crystal Reports templates, runs each report through its own report class,
 * and then shows, prints or exports the results. Each Run method resolves a report class from the
 * injector and passes it the shared _reportDatasets list. DisplayReports and ExportToFile later
 * read only the entries in that list whose IsGenerated flag is set, and ClearReportsCache empties
 * it for the next batch. The constructor reads folder paths from settings into static fields, and
 * ReportDataset's constructor reads those fields, so a ReportManager must exist before any dataset
 * is built. Nested classes hold report parameters, dataset metadata and XML-serializable site
 * records.
 */
namespace SYDAFEN.BaseStation.UI.Report
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    using SYDAFEN.BaseStation.UI.Main;

    using global::SYDAFEN.Common.Domain.Data;
    using global::SYDAFEN.Common.Domain.Enum;
    using global::SYDAFEN.Common.Domain.LookUp;
    using global::SYDAFEN.Common.Processor.Core;
    using global::SYDAFEN.Common.Processor.Data;
    using global::SYDAFEN.Common.Utility.Configuration;
    using global::SYDAFEN.Common.Utility.DependencyInjection;
    using global::SYDAFEN.Common.Utility.IO.Files;
    using global::SYDAFEN.Common.Utility.Logging;
    using global::SYDAFEN.Common.Utility.Windows;
    using global::SYDAFEN.Common.ViewModel.Model.Lookup;
    using global::SYDAFEN.Common.ViewModel.Model.Report;
    using global::SYDAFEN.Common.ViewModel.Model.Site;

    /// <summary>
    /// Instance state is the report catalogue and the dataset cache. Folder paths and the resolved
    /// services are static, so every instance shares them and the last constructed instance sets
    /// the paths.
    /// </summary>
    public class ReportManager
    {
        /// <summary>
        /// Each path gets a trailing separator, so file names can be appended by plain
        /// concatenation. The graphics path reuses the asset folder, and the data path reuses the
        /// reports folder.
        /// </summary>
        public ReportManager()
        {
            _ReportPath = PathExtension.AddPathEndSeparator(Settings.ReportsDirectory);
            _ReportAssetPath = PathExtension.AddPathEndSeparator(Settings.ReportAssetsDirectory);
            _GraphicsPath = _ReportAssetPath;
            _DataPath = PathExtension.AddPathEndSeparator(Settings.ReportsDirectory);
        }

        /// <summary>
        /// The member names are lower case because ExportToFile passes fileType.ToString() as the
        /// file extension, for example "pdf". Renaming a member would change the extension of
        /// exported files.
        /// </summary>
        public enum FileType { pdf, xls }

        public enum SingleReportGroup { Group1, Group2, Group3, Group4, GroupGeneral }

        /// <summary>
        /// ConvertToReportSitePurpose produces these values from text codes. Any code it does not
        /// recognise becomes None.
        /// </summary>
        public enum ProgramType { Ep, Nvaf, Psp, VriFc, VriGs, Nfi, None, All }

        /// <summary>
        /// ReportParameters carries one of these options but excludes it from XML, so the chosen
        /// action is never saved.
        /// </summary>
        public enum PrintOptions { ShowInViewer, Print, SaveSeperateFiles, SaveSingleFile, ExcelExport, SaveToFolder }

        /// <summary>
        /// Every Run method returns this status from its report class.
        /// </summary>
        public enum PrintStatus { NotPrinted, PrintError, Cached, Printed }

        /// <summary>
        /// These members have explicit numeric values rather than 0, 1 and 2. Any code that casts
        /// stored numbers to this enum depends on these exact values, so they must not be
        /// renumbered.
        /// </summary>
        public enum CurrPrevBothOptions { Current = 0x43, Previous = 80, Both = 0x42 }

        /// <summary>
        /// This is set to the same folder as _ReportPath in the constructor.
        /// </summary>
        public static string _DataPath;

        /// <summary>
        /// The three static service fields start null and are filled on first use by the matching
        /// properties below.
        /// </summary>
        private static IDomainProcessor _domainProcessor;
        private static IGlobal _global;
        private static ILookupCache _lookupCache;

        /// <summary>
        /// This holds the same folder as _ReportAssetPath. Each new ReportDataset copies it into
        /// GraphicsFolderName, which ExportToFile passes to the template's GraphicsPath parameter.
        /// </summary>
        public static string _GraphicsPath;

        /// <summary>
        /// Each report has a pair of constants: an EXPORT name that begins output file names and
        /// identifies a dataset, and a REPORT name that is the .rpt template file. ExportToFile
        /// compares dataset export names against the REP19 to REP22 constants exactly, so those
        /// values must stay identical to the strings in REPORTS_LIST.
        /// </summary>
        public const string REP02_SITE_NAVIGATION_EXPORT_FILENAME = "SITENAV";

        public const string REP02_SITE_NAVIGATION_REPORT_FILENAME = "rpt02SiteNavigation.rpt";

        public const string REP03_TREE_DETAIL_EXPORT_FILENAME = "CMITD";

        public const string REP03_TREE_DETAIL_EXPORT_FILENAME2 = "CMITDL";

        /// <summary>
        /// The PDF and the two Excel variants of the tree detail report use different templates and
        /// export names. A dataset's export name therefore tells which variant produced it.
        /// </summary>
        public const string REP03_TREE_DETAIL_REPORT_FILENAME = "rpt03TreeDetail.rpt";

        public const string REP03_TREE_DETAIL_EXPORT_FILENAME_EXCEL = "CMITDXS";

        public const string REP03_TREE_DETAIL_EXPORT_FILENAME_EXCEL2 = "CMITDXL";

        public const string REP03_TREE_DETAIL_REPORT_FILENAME_EXCEL = "rpt03TreeDetailExcel.rpt";

        public const string REP03_TREE_DETAIL_REPORT_FILENAME_EXCEL2 = "rpt03TreeDetailExcel2.rpt";

        public const string REP04_SMALL_TREE_EXPORT_FILENAME = "SMTRSTMP";

        public const string REP04_SMALL_TREE_REPORT_FILENAME = "rpt04SmallTree.rpt";

        public const string REP05_QA_EXPORT_FILENAME = "QAVAL";

        /// <summary>
        /// The QA report and the validation errors report share one template. The export name and
        /// the flag passed to Report05Validations are the only things that tell them apart.
        /// </summary>
        public const string REP05_QA_REPORT_FILENAME = "rpt05Validations.rpt";

        public const string REP05_VALIDATION_EXPORT_FILENAME = "ERRORVAL";

        public const string REP05_VALIDATION_REPORT_FILENAME = "rpt05Validations.rpt";

        public const string REP06_SUCCESSION_EXPORT_FILENAME = "SUCCESSINT";

        public const string REP06_SUCCESSION_REPORT_FILENAME = "rpt06SuccessionInterpretation.rpt";

        public const string REP07_SUCCESSION_ADDITIONAL_EXPORT_FILENAME = "SUCCESSADD";

        public const string REP07_SUCCESSION_ADDITIONAL_REPORT_FILENAME = "rpt07SuccessionAdditional.rpt";

        public const string REP08_SUCCESSION_NATDIST_EXPORT_FILENAME = "SUCCESSNATDIST";

        public const string REP08_SUCCESSION_NATDIST_REPORT_FILENAME = "rpt08SuccessionNatDist.rpt";

        public const string REP09_CWD_TRANSECT_EXPORT_FILENAME = "CWDTRANSECT";

        public const string REP09_CWD_TRANSECT_REPORT_FILENAME = "rpt09CwdTransect.rpt";

        public const string REP11_RANGE_MICRO_PLOTS_EXPORT_FILENAME = "RANGEMICROPLOT";

        public const string REP11_RANGE_MICRO_PLOTS_REPORT_FILENAME = "rpt11RangeMicroplot.rpt";

        public const string REP12_TREE_AND_SHRUB_EXPORT_FILENAME = "TREEANDSHRUB";

        public const string REP12_TREE_AND_SHRUB_REPORT_FILENAME = "rpt12TreeAndShrub.rpt";

        public const string REP13_HERB_AND_MOSS_EXPORT_FILENAME = "HERBANDMOSS";

        public const string REP13_HERB_AND_MOSS_REPORT_FILENAME = "rpt13HerbAndMoss.rpt";

        public const string REP14_SHRUBS_EXPORT_FILENAME = "SHRUBS";

        public const string REP14_SHRUBS_REPORT_FILENAME = "rpt14Shrubs.rpt";

        public const string REP15_SITE_CLASSIFICATION_EXPORT_FILENAME = "SITECLASS";

        public const string REP15_SITE_CLASSIFICATION_REPORT_FILENAME = "rpt15SiteClassification.rpt";

        public const string REP16_SITE_FEATURES_EXPORT_FILENAME = "SITEFEAT";

        public const string REP16_SITE_FEATURES_REPORT_FILENAME = "rpt16SiteFeature.rpt";

        public const string REP17_SOILS_EXPORT_FILENAME = "SOILS";

        public const string REP17_SOILS_REPORT_FILENAME = "rpt17SoilFeature.rpt";

        public const string REP18_GRCALLQA_EXPORT_FILENAME = "GROUNDCALLQA";

        public const string REP18_GRCALLQA_REPORT_FILENAME = "rpt18GroundCallQa.rpt";

        public const string REP19_CORE_LOG_EXPORT_FILENAME_EXCEL = "CORELOG";

        public const string REP19_CORE_LOG_REPORT_FILENAME_EXCEL = "rpt19CoreLogExcel.rpt";

        public const string REP20_SAMPLE_COMPLETION_LOG_EXPORT_FILENAME_EXCEL = "SAMPLECOMPLETION";

        public const string REP20_SAMPLE_COMPLETION_LOG_REPORT_FILENAME_EXCEL = "rpt20SampleCompLogExcel.rpt";

        public const string REP21_DAMAGEAGENT_EXPORT_FILENAME_EXCEL = "DAMAGEAGENTCODE";

        public const string REP21_DAMAGEAGENT_REPORT_FILENAME_EXCEL = "rpt21DamageAgentExcel.rpt";

        public const string REP22_COORDINATES_EXPORT_FILENAME_EXCEL = "COORDINATES";

        public const string REP22_COORDINATES_REPORT_FILENAME_EXCEL = "rpt22CoordinateComparisonExcel.rpt";

        /// <summary>
        /// This is the default export folder. ExportToFile uses it when the caller passes a blank
        /// output folder.
        /// </summary>
        public static string _ReportPath;

        public static string _ReportAssetPath;

        /// <summary>
        /// This backs the lazy Settings property, which resolves it on first use.
        /// </summary>
        private ISettings _settings;

        /// <summary>
        /// Catalogue of selectable reports. SortOrder is zero-padded text, so ordinal string order
        /// matches numeric order, for example "0055" sorts between "0050" and "0060". In this list
        /// every xls entry has a ReportNumber ending in E or E2, and every entry names only Group2.
        /// ExportFilename and ReportFilename repeat the constant values as literals, so a change to
        /// either side must be made on both.
        /// </summary>
        public readonly List<ReportsList> REPORTS_LIST = new List<ReportsList>
        {
            new ReportsList
            {
                // These are the sample type codes for which the report applies. Matching is by
                // exact string, and a code that appears twice matches the same way as one that
                // appears once.
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "A",
                    "F",
                    "NB",
                    "ND",
                    "NV",
                    "PSP",
                    "G",
                    "I",
                    "P",
                    "R",
                    "S",
                    "T"
                },
                ReportTitle = "Site Navigation Report",
                SortOrder = "0020",
                ExportFilename = "SITENAV",
                ReportFilename = "rpt02SiteNavigation.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "02"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "A",
                    "F",
                    "XGV",
                    "XGO",
                    "PSP",
                    "G",
                    "I",
                    "P",
                    "R",
                    "S",
                    "T"
                },
                ReportTitle = "Tree Details Report",
                SortOrder = "0030",
                ExportFilename = "CMITD",
                ReportFilename = "rpt03TreeDetail.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "03"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "A",
                    "F",
                    "PSP",
                    "G",
                    "I",
                    "P",
                    "R",
                    "S",
                    "T"
                },
                ReportTitle = "Tree Details Report (Excel Small)",
                SortOrder = "0033",
                ExportFilename = "CMITDXS",
                ReportFilename = "rpt03TreeDetailExcel.rpt",
                ReportFileType = FileType.xls,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "03E"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "A",
                    "F",
                    "PSP",
                    "G",
                    "I",
                    "P",
                    "R",
                    "S",
                    "T"
                },
                ReportTitle = "Tree Details Report (Excel Large)",
                SortOrder = "0035",
                ExportFilename = "CMITDXL",
                ReportFilename = "rpt03TreeDetailExcel2.rpt",
                ReportFileType = FileType.xls,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "03E2"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "A",
                    "F",
                    "PSP",
                    "G",
                    "I",
                    "P",
                    "R",
                    "S",
                    "T"
                },
                ReportTitle = "Small Trees Report",
                SortOrder = "0040",
                ExportFilename = "SMTRSTMP",
                ReportFilename = "rpt04SmallTree.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "04"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "A",
                    "F",
                    "XGV",
                    "XGO",
                    "PSP",
                    "G",
                    "I",
                    "P",
                    "R",
                    "S",
                    "T"
                },
                ReportTitle = "Validation Errors Report",
                SortOrder = "0050",
                ExportFilename = "ERRORVAL",
                ReportFilename = "rpt05Validations.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "05"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "A",
                    "F",
                    "PSP",
                    "G",
                    "I",
                    "P",
                    "R",
                    "S",
                    "T"
                },
                ReportTitle = "Quality Assurance Report",
                SortOrder = "0055",
                ExportFilename = "QAVAL",
                ReportFilename = "rpt05Validations.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "05Q"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "F"
                },
                ReportTitle = "Succession Interpretation Report",
                SortOrder = "0060",
                ExportFilename = "SUCCESSINT",
                ReportFilename = "rpt06SuccessionInterpretation.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "06"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "F"
                },
                ReportTitle = "Succession Additional Report",
                SortOrder = "0070",
                ExportFilename = "SUCCESSADD",
                ReportFilename = "rpt07SuccessionAdditional.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "07"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "F"
                },
                ReportTitle = "Succession Additional Natural Disturbance Report",
                SortOrder = "0080",
                ExportFilename = "SUCCESSNATDIST",
                ReportFilename = "rpt08SuccessionNatDist.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "08"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "F"
                },
                ReportTitle = "Course Woody Debris Transect Report",
                SortOrder = "0090",
                ExportFilename = "CWDTRANSECT",
                ReportFilename = "rpt09CwdTransect.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "09"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "F"
                },
                ReportTitle = "Range Measurement Report",
                SortOrder = "0110",
                ExportFilename = "RANGEMICROPLOT",
                ReportFilename = "rpt11RangeMicroplot.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "11"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "F"
                },
                ReportTitle = "Tree and Shrub Report",
                SortOrder = "0120",
                ExportFilename = "TREEANDSHRUB",
                ReportFilename = "rpt12TreeAndShrub.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "12"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "F"
                },
                ReportTitle = "Herb and Moss Report",
                SortOrder = "0130",
                ExportFilename = "HERBANDMOSS",
                ReportFilename = "rpt13HerbAndMoss.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "13"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "F"
                },
                ReportTitle = "Shrubs Report",
                SortOrder = "0140",
                ExportFilename = "SHRUBS",
                ReportFilename = "rpt14Shrubs.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "14"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "F"
                },
                ReportTitle = "Site Classification Report",
                SortOrder = "0150",
                ExportFilename = "SITECLASS",
                ReportFilename = "rpt15SiteClassification.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "15"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "F"
                },
                ReportTitle = "Site Features Assessment Report",
                SortOrder = "0160",
                ExportFilename = "SITEFEAT",
                ReportFilename = "rpt16SiteFeature.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "16"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "F"
                },
                ReportTitle = "Soils Features Assessment Report",
                SortOrder = "0170",
                ExportFilename = "SOILS",
                ReportFilename = "rpt17SoilFeature.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "17"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "XGV",
                    "XGO"
                },
                ReportTitle = "Ground Call QA Report",
                SortOrder = "0180",
                ExportFilename = "GROUNDCALLQA",
                ReportFilename = "rpt18GroundCallQa.rpt",
                ReportFileType = FileType.pdf,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "18"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "F",
                    "PSP",
                    "G",
                    "I",
                    "M",
                    "P",
                    "R",
                    "S",
                    "T"
                },
                ReportTitle = "Core Log Report (Excel)",
                SortOrder = "0190",
                ExportFilename = "CORELOG",
                ReportFilename = "rpt19CoreLogExcel.rpt",
                ReportFileType = FileType.xls,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "19E"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "A",
                    "F",
                    "PSP",
                    "G",
                    "I",
                    "P",
                    "R",
                    "S",
                    "T"
                },
                ReportTitle = "Sample Completion Log Report (Excel)",
                SortOrder = "0200",
                ExportFilename = "SAMPLECOMPLETION",
                ReportFilename = "rpt20SampleCompLogExcel.rpt",
                ReportFileType = FileType.xls,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "20E"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "A",
                    "F",
                    "PSP",
                    "G",
                    "I",
                    "P",
                    "R",
                    "S",
                    "T"
                },
                ReportTitle = "2-Letter Damage Agent Code Summary Report",
                SortOrder = "0210",
                ExportFilename = "DAMAGEAGENTCODE",
                ReportFilename = "rpt21DamageAgentExcel.rpt",
                ReportFileType = FileType.xls,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "21E"
            },
            new ReportsList
            {
                SampleTypes = new List<string>
                {
                    "B",
                    "L",
                    "D",
                    "E",
                    "N",
                    "O",
                    "OTH",
                    "Q",
                    "R",
                    "T",
                    "W",
                    "Z",
                    "L",
                    "M",
                    "Y",
                    "A",
                    "F",
                    "PSP",
                    "G",
                    "I",
                    "P",
                    "R",
                    "S",
                    "T"
                },
                ReportTitle = "Coordinate Comparison Report",
                SortOrder = "0220",
                ExportFilename = "COORDINATES",
                ReportFilename = "rpt22CoordinateComparisonExcel.rpt",
                ReportFileType = FileType.xls,
                SingleReportsGroups = new List<SingleReportGroup> { SingleReportGroup.Group2 },
                ReportNumber = "22E"
            }
        };

        /// <summary>
        /// This is the dataset cache shared by every Run method. It keeps growing across runs until
        /// ClearReportsCache is called. Display and export only use entries whose IsGenerated flag
        /// is true.
        /// </summary>
        private readonly IList<ReportDataset> _reportDatasets = new List<ReportDataset>();

        /// <summary>
        /// Settings are resolved on every read instead of through the cached property. Because of
        /// this the property is static and works without an instance. A version of 2.1 yields
        /// "v2.1".
        /// </summary>
        public static string BaseStationVersion
        {
            get
            {
                var ver = Injector.Resolve<ISettings>().SoftwareVersion;
                return $"v{ver}";
            }
        }

        /// <summary>
        /// Each service is resolved once from the injector, then the stored instance is reused by
        /// all ReportManager instances and by nested ReportDataset.
        /// </summary>
        private static IDomainProcessor DomainProcessor => _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());

        private static IGlobal Global => _global ?? (_global = Injector.Resolve<IGlobal>());

        private static ILookupCache LookupCache => _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>());

        /// <summary>
        /// This is instance-cached, unlike the static service properties, so each ReportManager
        /// resolves its own settings.
        /// </summary>
        private ISettings Settings => _settings ?? (_settings = Injector.Resolve<ISettings>());

        /// <summary>
        /// Call this between report batches. Without it, earlier generated datasets would appear
        /// again in the viewer and in later exports.
        /// </summary>
        public void ClearReportsCache()
        {
            _reportDatasets.Clear();
        }

        /// <summary>
        /// The code is compared upper-cased, so "vri fc" and "VRI FC" both give VriFc. The VRI
        /// codes need the single space. A null code throws on ToUpper, and any code not listed
        /// returns None.
        /// </summary>
        public ProgramType ConvertToReportSitePurpose(string code)
        {
            switch (code.ToUpper())
            {
                case "EP":
                    return ProgramType.Ep;
                case "NVAF":
                    return ProgramType.Nvaf;
                case "VRI FC":
                    return ProgramType.VriFc;
                case "VRI GS":
                    return ProgramType.VriGs;
                case "PSP":
                    return ProgramType.Psp;
                case "NFI":
                    return ProgramType.Nfi;
                case "ALL":
                    return ProgramType.All;
                default:
                    return ProgramType.None;
            }
        }

        /// <summary>
        /// The viewer only gets datasets whose IsGenerated flag is set, so display must follow the
        /// Run calls that produced them. Datasets are not shown in the order of the catalogue.
        /// </summary>
        public void DisplayReports(Guid siteVisitId)
        {
            //close existing report windows only (not every window opened )
            // Mono's user32 has no FindWindow: there the viewers already open stay open.
            try { WinApi.CloseWindowByCaption("SYDAFEN Report Viewer"); } catch (EntryPointNotFoundException) { }
            // A fresh viewer is resolved from the injector each time, after any open viewers have
            // been closed by caption.
            var r = Injector.Resolve<ReportViewer>();
            r.DisplayReportViewer(_reportDatasets.Where(x => x.IsGenerated).ToList());
        }

        /// <summary>
        /// Exports every generated dataset through its Crystal template into folder, then
        /// optionally merges or zips the results and opens the folder. outputFolder must be
        /// non-null because it is trimmed. A blank value uses the default reports folder. filename
        /// only names the merged PDF.
        /// </summary>
        public void ExportToFile(bool exportSingleFile, string outputFolder, string filename, FileType fileType,
            bool createZip)
        {
            var fileList = new List<string>();
            // If nothing has been generated, the method returns without writing any file or
            // opening any folder.
            var datasets = _reportDatasets.Where(x => x.IsGenerated).ToList();

            if (datasets.Count > 0)
            {
                var selectedFolder = outputFolder.Trim();

                // Whitespace-only input counts as blank, so "  " also falls back to _ReportPath.
                var folder = selectedFolder == string.Empty ? _ReportPath.Trim() : selectedFolder;

                // This is the target of the merged PDF. Separate files get their own names inside
                // the loop.
                var newFile = PathExtension.CreateFilename(folder, filename, fileType.ToString());
                string fileToSave = newFile;
                // One date is taken before the loop, so all files from a single export share the
                // same yyyyMMdd part even if the export runs past midnight.
                var today = DateTime.Today;
               
                foreach (var d in datasets)
                {
                    var exportFilename = d.ExportFilename;
                 
                    // This is the constant Excel column width. It is widened only for the
                    // multi-sample spreadsheets below, and it is ignored for PDF output.
                    var excelWidth = 75;

                    // These four reports use datasets from MakeMultiSampleXls, which carry no
                    // sample name, type or project id. They are named by export name, date and
                    // time instead.
                    if (exportFilename == REP19_CORE_LOG_EXPORT_FILENAME_EXCEL.ToUpper() || 
                        exportFilename == REP20_SAMPLE_COMPLETION_LOG_EXPORT_FILENAME_EXCEL.ToUpper() ||
                        exportFilename == REP21_DAMAGEAGENT_EXPORT_FILENAME_EXCEL.ToUpper() || 
                        exportFilename == REP22_COORDINATES_EXPORT_FILENAME_EXCEL.ToUpper())
                    {
                        // For example, "CORELOG_<yyyyMMdd>_<HHmmss>". The seconds keep repeated
                        // exports on the same day from reusing a name.
                        fileToSave = exportFilename + "_"
                                      + today.ToString("yyyyMMdd") + "_"
                                      + DateTime.Now.ToString("HHmmss");
                        excelWidth = 150;
                    }
                    else
                    {
                        // Single-sample names chain the sample fields. For example, ExportFilename
                        // "SITENAV", SampleName "4021", SampleType "B", Intent "EST",
                        // MeasurementNumber 2 and ProjectId "17" give
                        // "SITENAV_4021_B_EST_m2_17_<yyyyMMdd>".
                        fileToSave = d.ExportFilename
                                      + "_" + d.SampleName
                                      + "_" + d.SampleType
                                      + "_" + d.Intent
                                      + "_m" + d.MeasurementNumber
                                      + "_" + d.ProjectId
                                      + "_" + today.ToString("yyyyMMdd");
                    }

                    // The extension comes from the requested fileType, not from the dataset's own
                    // ReportFileType.
                    fileToSave = PathExtension.CreateFilename(folder, fileToSave, fileType.ToString());

                    // The path is listed before any export is attempted, so it stays in the list
                    // even if the template is missing or the export throws. Later merge and delete
                    // steps therefore see it too.
                    fileList.Add(fileToSave);

                    // If the template file is absent, the export is skipped without any log entry.
                    if (File.Exists(d.ReportFilename))
                    {
                        try
                        {
                            // The report document is disposed at the end of each iteration, so
                            // each template load is released before the next dataset is exported.
                            using var cReportDocument = new ReportDocument();
                            cReportDocument.Load(d.ReportFilename);
                            cReportDocument.SetDataSource(d.Dataset);
                            // Every template exported here must declare a GraphicsPath parameter.
                            // If one does not, this call throws and the catch below logs the
                            // failure for that dataset.
                            cReportDocument.SetParameterValue("GraphicsPath", d.GraphicsFolderName);

                            var diskFileDestinationOptions = new DiskFileDestinationOptions { DiskFileName = fileToSave };
                            var pdfRtfWordFormatOptions = new PdfRtfWordFormatOptions();

                            // The destination is a disk file. Its path comes from
                            // diskFileDestinationOptions, which is attached just before Export.
                            cReportDocument.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                            
                            // Excel output uses the record format with one constant column width
                            // for all columns, taken from excelWidth.
                            if (fileType == FileType.xls)
                            {
                                var excelOptions = new ExcelFormatOptions
                                                       {
                                                           ExcelUseConstantColumnWidth = true,
                                                           ExcelConstantColumnWidth = excelWidth
                                                       };
                                cReportDocument.ExportOptions.ExportFormatType = ExportFormatType.ExcelRecord;
                                cReportDocument.ExportOptions.FormatOptions = excelOptions;
                            }
                            else
                            {
                                // Any fileType other than xls is exported as PDF.
                                cReportDocument.ExportOptions.ExportFormatType = ExportFormatType.PortableDocFormat;
                                cReportDocument.ExportOptions.FormatOptions = pdfRtfWordFormatOptions;
                            }

                            cReportDocument.ExportOptions.DestinationOptions = diskFileDestinationOptions;

                            // This writes the file at fileToSave. If a file already exists at that
                            // path, Crystal's disk export handles it, not this code.
                            cReportDocument.Export();
                        }
                        catch (Exception ex)
                        {
                            // A failure affects only this dataset. The loop continues with the
                            // rest.
                            Log.Error("ReportManager: Crystal Report Export Error", ex);
                        }
                    }
                }

                // A merge happens only for PDF. A single-file request for xls falls through both
                // branches, so the separate files stay in place and the folder is not opened.
                if (exportSingleFile && fileType == FileType.pdf && fileList.Count > 0)
                {
                    // The merged PDF is written to the name built from the filename argument,
                    // using all listed parts.
                    PdfUtils.MergePdfs(newFile, fileList.ToArray());

                    // The separate parts are deleted after the merge. The existence check skips
                    // parts that were never written.
                    foreach (var fn in fileList)
                    {
                        if (File.Exists(fn))
                        {
                            File.Delete(fn);
                        }
                    }

                    // The zip takes the merged file's name with a .zip extension, for example
                    // "batch.pdf" becomes "batch.zip".
                    var newFileZipped = Path.ChangeExtension(newFile, ".zip");

                    var fileToArchive = Path.GetFileName(newFile);

                    // Update mode opens the zip if it already exists and creates it if not. An
                    // existing archive with the same name therefore gains another entry instead of
                    // being replaced.
                    using (var archive = ZipFile.Open(newFileZipped, ZipArchiveMode.Update))
                    {
                        archive.CreateEntryFromFile(newFile, fileToArchive);
                    }

                    // Once archived, the merged PDF is removed, so only the zip is left from a
                    // single-file export.
                    if (File.Exists(newFile))
                    {
                        File.Delete(newFile);
                    }

                    // The folder opens only after all files have been written, merged and zipped.
                    OpenFolder(folder);
                }
                else if (!exportSingleFile && fileList.Count > 0)
                {
                    // Separate export: each file is zipped on its own and then deleted when
                    // createZip is set. Otherwise the exported files are left as they are.
                    foreach (var fn in fileList)
                    {
                        if (createZip)
                        {
                            var newFileZipped = Path.ChangeExtension(fn, ".zip");

                            var fileToArchive = Path.GetFileName(fn);

                            using (var archive = ZipFile.Open(newFileZipped, ZipArchiveMode.Update))
                            {
                                archive.CreateEntryFromFile(fn, fileToArchive);
                            }

                            if (File.Exists(fn))
                            {
                                File.Delete(fn);
                            }
                        }
                    }

                    // The folder opens even when createZip is false and no file was zipped.
                    OpenFolder(folder);
                }
            }
        }

        /// <summary>
        /// Parses a list such as "1, 3-5, 9" into distinct positive integers. The result is single
        /// values first, in input order, then range members: [1, 9, 3, 4, 5]. Null or empty input
        /// returns an empty list.
        /// </summary>
        public List<int> Numbers(string values)
        {
            var ret = new List<int>();

            if (!string.IsNullOrEmpty(values))
            {
                var items = values.Split(',');

                // Any item containing a dash is handled by the range pass below. A negative single
                // value such as "-3" is therefore never treated as a single value.
                var singles = items.Where(x => !x.Contains('-'));

                var number = 0;

                foreach (var item in singles)
                {
                    // Spaces are removed before parsing, so "1 2" becomes 12. Text that does not
                    // parse, or overflows an int, is silently skipped.
                    if (int.TryParse(item.Replace(" ", string.Empty), out number))
                    {
                        // Zero and negative values are dropped, and duplicates are dropped by a
                        // linear search of the list built so far.
                        if (number > 0 && !ret.Contains(number))
                        {
                            ret.Add(number);
                        }
                    }
                }

                // Range pass: only the first dash splits an item, so in "1-2-3" the end text "2-3"
                // fails to parse and the whole item is ignored.
                foreach (var item in items.Where(x => x.Contains('-')))
                {
                    var check = item.Replace(" ", string.Empty);

                    var dashPosition = check.IndexOf('-');

                    // A dash at position 0, as in "-5" or "-2-4", skips the item entirely.
                    if (dashPosition > 0)
                    {
                        var startText = check.Substring(0, dashPosition);
                        var endText = check.Substring(dashPosition + 1);

                        var startNumber = 0;
                        var endNumber = 0;

                        var startParsed = int.TryParse(startText, out startNumber);
                        var endParsed = int.TryParse(endText, out endNumber);

                        if (startParsed && endParsed)
                        {
                            // Reversed ranges are swapped, so "5-2" yields 2, 3, 4, 5.
                            if (startNumber > endNumber)
                            {
                                var tmpNumber = startNumber;
                                startNumber = endNumber;
                                endNumber = tmpNumber;
                            }

                            // Range members are added one by one and filtered as single values
                            // are: 0 from "0-2" is dropped and values already present are not
                            // repeated.
                            for (var i = startNumber; i <= endNumber; i++)
                            {
                                if (i > 0 && !ret.Contains(i))
                                {
                                    ret.Add(i);
                                }
                            }
                        }
                    }
                }
            }

            // The result is not sorted. Callers that need ascending order must sort it themselves.
            return ret;
        }

        /// <summary>
        /// Shows the export folder in the desktop shell. Nothing happens when the path is empty or
        /// the folder no longer exists.
        /// </summary>
        private void OpenFolder(string folder)
        {
            // Only a Win32Exception from starting the shell is caught and logged as a warning.
            // Other exceptions reach the caller.
            if (!string.IsNullOrEmpty(folder)
                && Directory.Exists(folder))
            {
                // Under Mono without a desktop opener (xdg-open) the folder cannot be shown; the files are written.
                try { Process.Start(folder); } catch (System.ComponentModel.Win32Exception ex) { Log.Warning("ReportManager: cannot open folder " + folder, ex); }
            }
        }

        /// <summary>
        /// Prints one loaded report to the printer configured on MainForm. It returns true only
        /// when PrintToPrinter completes without throwing. It returns false when no printer is set,
        /// after telling the user, or when printing fails, after logging a warning.
        /// </summary>
        public static bool PrintCrystalReport(ReportDocument rpt, string reportName)
        {
            //get rid of this bug: "Dissociate Page Size and Printer Paper Size" option is checked in CrystalReports

            var pdoc = new PrintDocument();
            var layoutSettings = new PrintLayoutSettings();
            var printerSettings = new PrinterSettings();
            var pageSettings = new PageSettings(printerSettings);

            // Page size is detached from the printer paper size before printing, so the report's
            // own page layout is kept. Printing is forced to one-sided.
            rpt.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
            rpt.PrintOptions.PrinterDuplex = PrinterDuplex.Simplex;

            // The name is trimmed, so a printer name made only of spaces counts as unset.
            string printerName = MainForm.PrinterName.Trim();
            bool printed = false;
            try
            {
                // Both the pageSettings and printerSettings objects were created before the name
                // is assigned here.
                if (printerName != string.Empty)
                {
                    // Mono throws on naming a printer it does not have (no CUPS queue of that name): the
                    // settings then name none, and the report stand-in prints to a PDF file.
                    try { printerSettings.PrinterName = printerName; } catch (NullReferenceException) { }
                    // This call must come after the printer name is set. Otherwise the settings
                    // refer to whatever printer they were created with.
                    rpt.PrintToPrinter(printerSettings, pageSettings, false, layoutSettings);
                    printed = true;
                }
                else
                {
                    // A missing printer is both logged and shown to the user in a dialog, so this
                    // path needs a UI thread.
                    Log.Warning(reportName + " - Not printed as printer is not selected");
                    MessageBox.Show("Please select a printer before printing" + Environment.NewLine + "See Mainmenu Configuration", "Printer not selected");
                    printed = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from naming the printer or printing becomes a false result with a
                // warning. The log text says the printer was not selected even when printing
                // itself failed.
                printed = false;
                Log.Warning("ReportManager: Printer not selected", ex);
            }

            return printed;
        }

        /// <summary>
        /// The single-sample Run methods below follow this pattern: resolve the report class from
        /// the injector and forward the visit id, sample, parameters and the shared dataset cache.
        /// The caller receives the class's PrintStatus unchanged.
        /// </summary>
        public PrintStatus RunCwdTransectReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report09CwdTransect>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        public PrintStatus RunGroundCallQaReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report18GroundCallQa>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        public PrintStatus RunHerbAndMossReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report13HerbAndMoss>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }
        
        /// <summary>
        /// The multi-sample Run methods give the report class the full sample list. Their single
        /// sample argument is not forwarded: null is passed in its place.
        /// </summary>
        public PrintStatus RunReport19CoreLog(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms, List<ReportSelectVm> samples)
        {
            var r = Injector.Resolve<Report19CoreLog>();
            // Passing a typed local rather than a bare null keeps the same RunReport overload that
            // the other multi-sample runners use.
            ReportSelectVm sampleIdentifier = null;
            return r.RunReport(siteVisitId, sampleIdentifier, parms, _reportDatasets, samples);
        }

        /// <summary>
        /// This follows the same multi-sample pattern as RunReport19CoreLog: the sample list is
        /// forwarded and the single sample is replaced by null.
        /// </summary>
        public PrintStatus RunReport20SampleCompletionLog(Guid siteVisitId, ReportSelectVm sample,
                                                            ReportParameters parms, List<ReportSelectVm> samples)
        {
            var r = Injector.Resolve<Report20SampleComplete>();
            ReportSelectVm sampleIdentifier = null;
            return r.RunReport(siteVisitId, sampleIdentifier, parms, _reportDatasets, samples);
        }

        public PrintStatus RunReport21DamageAgentCodeSummary(Guid siteVisitId, ReportSelectVm sample,
                                                            ReportParameters parms, List<ReportSelectVm> samples)
        {
            var r = Injector.Resolve<Report21DamageAgentCodeSummary>();
            ReportSelectVm sampleIdentifier = null;
            return r.RunReport(siteVisitId, sampleIdentifier, parms, _reportDatasets, samples);
        }

        public PrintStatus RunReport22CoordinateComparison(Guid siteVisitId, ReportSelectVm sample,
                                                           ReportParameters parms, List<ReportSelectVm> samples)
        {
            var r = Injector.Resolve<Report22CoordinateComparison>();
            ReportSelectVm sampleIdentifier = null;
            return r.RunReport(siteVisitId, sampleIdentifier, parms, _reportDatasets, samples);
        }

        /// <summary>
        /// This resolves the same class as RunValidationErrorsReport. The trailing true is the only
        /// difference in the call.
        /// </summary>
        public PrintStatus RunQualityAssuranceReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report05Validations>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets, true);
        }

        public PrintStatus RunRangeMicroPlotReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report11MicroPlots>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        public PrintStatus RunShrubsReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report14Shrubs>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        public PrintStatus RunSiteClassificationReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report15SiteClassification>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        public PrintStatus RunSiteFeaturesReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report16SiteFeatures>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        public PrintStatus RunSiteNavigationReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report02SiteNavigation>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        public PrintStatus RunSmallTreeAndStumpReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report04SmallTree>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        public PrintStatus RunSoilFeaturesReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report17Soils>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        public PrintStatus RunSuccessionAdditionalNatDistReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report08SuccessionNatDist>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        public PrintStatus RunSuccessionAdditionalReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report07SuccessionHistory>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        public PrintStatus RunSuccessionInterpretationReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report06SuccessionInterpretation>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        public PrintStatus RunTreeAndShrubReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report12TreeAndShrub>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets);
        }

        /// <summary>
        /// includeBlank is forwarded as the last argument to the tree detail report class.
        /// </summary>
        public PrintStatus RunTreeDetailsReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms, bool includeBlank)
        {
            var r = Injector.Resolve<Report03TreeDetail>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets, includeBlank);
        }

        /// <summary>
        /// This resolves the same Report05Validations class as the QA runner, but passes false.
        /// </summary>
        public PrintStatus RunValidationErrorsReport(Guid siteVisitId, ReportSelectVm sample, ReportParameters parms)
        {
            var r = Injector.Resolve<Report05Validations>();
            return r.RunReport(siteVisitId, sample, parms, _reportDatasets, false);
        }

        /// <summary>
        /// Fills the crew name fields for the current site visit. It is shorthand for
        /// SetCrewNameSequence with SiteVisitSequence.Current.
        /// </summary>
        public static void SetCrewNames(ReportParameters parms)
        {
            SetCrewNameSequence(parms, SiteVisitSequence.Current);
        }

        /// <summary>
        /// Copies up to four crew names for the chosen visit into Crew1 to Crew4, in the order of
        /// the header's responsibilities. Entries with no name, or whose responsibility contains
        /// HELPER, are skipped. At most the first ten responsibilities are examined. Slots that are
        /// not filled keep their previous value, which defaults to a single space.
        /// </summary>
        public static void SetCrewNameSequence(ReportParameters parms, SiteVisitSequence seq)
        {
            // The header for the given sequence supplies the responsibility list. Crew names come
            // from the domain processor's lookup, matched by crew member id.
            var header = Global.VriHeaderVm(seq);

            // A fixed en-US culture makes title-casing the same on every machine, whatever the
            // user's regional settings are.
            var culture = new CultureInfo("en-US", false);
            var txtInfo = culture.TextInfo;

            var crewList = DomainProcessor.CrewMemberLookup;

            // i counts responsibilities examined, and crewNumber counts the names assigned so far.
            var i = 0;
            var crewNumber = 0;
            foreach (var crew in header.CrewMemberResponsibilities)
            {
                i++;
                // Scanning stops after ten responsibilities even if fewer than four names were
                // found.
                if (i > 10)
                {
                    break;
                }
                // This check runs before the next name is assigned. Once four names are set, the
                // next iteration exits the method.
                if (crewNumber > 3)
                {
                    return;
                }

                var resp = crew.Responsibility.ToUpper();
                // SingleOrDefault throws if two lookup entries share the same id. An unknown id
                // gives null, which leads to an empty name and a skipped entry.
                var crewMatch = crewList.SingleOrDefault(x => x.Id == crew.CrewMemberId);
                // A missing member or a null FullName becomes an empty string. Other names are
                // title-cased, for example "JANE DOE" becomes "Jane Doe", since ToTitleCase
                // changes all-caps words.
                var crewName = txtInfo.ToTitleCase(crewMatch != null ? crewMatch.FullName ?? "" : "");
                // HELPER is checked on the upper-cased responsibility, so "Helper" or "helper" is
                // excluded as well.
                if (crewName.Trim() != string.Empty && !resp.Contains("HELPER"))
                {
                    // The counter is increased before the switch, so the first accepted name fills
                    // Crew1.
                    crewNumber++;
                    switch (crewNumber)
                    {
                        case 1:
                            parms.Crew1 = crewName;
                            break;
                        case 2:
                            parms.Crew2 = crewName;
                            break;
                        case 3:
                            parms.Crew3 = crewName;
                            break;
                        case 4:
                            parms.Crew4 = crewName;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// An XML-serializable note record keyed by site visit id. Its string fields are written as
        /// nil elements when null, not left out.
        /// </summary>
        public class AccessNote
        {
            public Guid SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)]
            public string Comments { get; set; }

            [XmlElement(IsNullable = true)]
            public string Cum { get; set; }

            [XmlElement(IsNullable = true)]
            public string Inter { get; set; }
        }

        /// <summary>
        /// Lets lists of code and description pairs be compared by content.
        /// EqualityComparer&lt;ComboCodes&gt;.Default uses the Equals and GetHashCode defined here,
        /// for example in Distinct or HashSet.
        /// </summary>
        public class ComboCodes : IEquatable<ComboCodes>
        {
            public string Description { get; set; }
            public string Value { get; set; }

            /// <summary>
            /// Two items are equal only when both Value and Description match with ordinal,
            /// case-sensitive string equality. Value must be non-null because Equals is called on
            /// it.
            /// </summary>
            public bool Equals(ComboCodes other)
            {
                if (other == null) return false;
                if (ReferenceEquals(this, other)) return true;
                return Value.Equals(other.Value) && Description.Equals(other.Description);
            }

            /// <summary>
            /// Combines the two string hashes with XOR. A null Description contributes 0, and a
            /// null Value throws.
            /// </summary>
            public override int GetHashCode()
            {
                var hashDescription = Description == null ? 0 : Description.GetHashCode();
                var hashDescricaoCurso = Value.GetHashCode();
                return hashDescription ^ hashDescricaoCurso;
            }
        }

        /// <summary>
        /// An XML-serializable coordinate record keyed by site visit id. Every value is held as
        /// text, so values are not checked on serialization.
        /// </summary>
        public class Coordinate
        {
            public Guid SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)]
            public string Easting { get; set; }

            [XmlElement(IsNullable = true)]
            public string Elevation { get; set; }

            [XmlElement(IsNullable = true)]
            public string GpsSource { get; set; }

            [XmlElement(IsNullable = true)]
            public string Name { get; set; }

            [XmlElement(IsNullable = true)]
            public string Northing { get; set; }

            [XmlElement(IsNullable = true)]
            public string OffsetBearing { get; set; }

            [XmlElement(IsNullable = true)]
            public string OffsetDistance { get; set; }

            [XmlElement(IsNullable = true)]
            public string Zone { get; set; }
        }

        /// <summary>
        /// An XML-serializable reference point record keyed by site visit id. Apart from the
        /// azimuth, every value is held as text.
        /// </summary>
        public class ReferencePointDetail
        {
            public Guid SiteVisitId { get; set; }

            /// <summary>
            /// A nullable int with IsNullable set writes a nil element when no azimuth is recorded,
            /// not a 0.
            /// </summary>
            [XmlElement(IsNullable = true)]
            public int? AzimuthToTreePin { get; set; }

            [XmlElement(IsNullable = true)]
            public string Diameter { get; set; }

            [XmlElement(IsNullable = true)]
            public string Distance { get; set; }

            [XmlElement(IsNullable = true)]
            public string Name { get; set; }

            [XmlElement(IsNullable = true)]
            public string Species { get; set; }

            [XmlElement(IsNullable = true)]
            public string TagNo { get; set; }
        }

        /// <summary>
        /// One generated report together with its data and the fields ExportToFile uses to build
        /// file names. Instances are built through Make or MakeMultiSampleXls, which set
        /// IsGenerated.
        /// </summary>
        public class ReportDataset
        {
            /// <summary>
            /// This constructor runs before the object initializers in Make and MakeMultiSampleXls.
            /// Their assignments therefore override these defaults.
            /// </summary>
            public ReportDataset()
            {                
                // This value stays in place only for multi-sample datasets, since Make always
                // assigns an intent.
                Intent = "UKN";//unknown
                // These values are copied from ReportManager's static paths. They are null if no
                // ReportManager has been constructed yet.
                ReportFolderName = _ReportAssetPath;
                GraphicsFolderName = _GraphicsPath;
                // This is read from the domain processor when the dataset is created, so it
                // reflects the site current at that moment.
                SiteIdentifier = DomainProcessor.SiteIdentifier;
            }

             /// <summary>
             /// Builds a single-sample dataset. Intent maps QualityAssurance to "QA", Remeasurement
             /// to "REM", and every other purpose to "EST". sample, site and svMap must be
             /// non-null. SampleName and ProjectId are taken as text so ExportToFile can put them
             /// into file names.
             /// </summary>
             public static ReportDataset Make(ReportParameters parms, ReportSelectVm sample, Site site, System.Data.DataSet ds, SiteVisitMap svMap, FileType reportType, string reportFile, string exportFile, Guid siteVisitId, string sampleType)
            {
                return new ReportDataset
                {
                    Title = parms.ReportName,
                    ReportFilename = reportFile,
                    ExportFilename = exportFile,
                    ReportFileType = reportType,
                    Dataset = ds,
                    SiteVisitId = siteVisitId,
                    SampleType = sampleType,
                    Program = site.ProjectBusinessProgram,
                    MeasurementNumber = svMap.MeasurementNo,
                    Intent = svMap.Intent == SiteVisitPurpose.QualityAssurance ? "QA" : svMap.Intent == SiteVisitPurpose.Remeasurement ? "REM" : "EST",
                    IsGenerated = true,
                    ProgramName = LookupCache.Description("BusinessProgram", sample.Program),
                    SampleName = sample.SiteIdentifier.ToString(),
                    ProjectName = sample.ProjectName,
                    ProjectId = sample.ProjectId.ToString(),
                };
            }

            /// <summary>
            /// Builds a dataset that spans many samples. It sets only the fields those spreadsheets
            /// need. Intent keeps "UKN", and the sample and project fields stay null, which
            /// ExportToFile handles by naming these files by date and time.
            /// </summary>
            public static ReportDataset MakeMultiSampleXls(ReportParameters parms, System.Data.DataSet ds, string reportFile, string exportFile, Guid siteVisitId)
            {
                return new ReportDataset
                {
                    Title = parms.ReportName,
                    ReportFilename = reportFile,
                    ExportFilename = exportFile,
                    ReportFileType = FileType.xls,
                    Dataset = ds,
                    SiteVisitId = siteVisitId,
                    IsGenerated = true,                    
                };
            }

            /// <summary>
            /// This is passed to the template's SetDataSource on export.
            /// </summary>
            public System.Data.DataSet Dataset { get; set; }

            /// <summary>
            /// This begins the export file name and identifies the multi-sample reports in
            /// ExportToFile.
            /// </summary>
            public string ExportFilename { get; set; }

            public string GraphicsFolderName { get; set; }

            public string Intent { get; set; }

            /// <summary>
            /// Only datasets with this flag set are displayed or exported.
            /// </summary>
            public bool IsGenerated { get; set; }

            public int MeasurementNumber { get; set; }

            public string Program { get; set; }

            public string ProgramName { get; set; }

            public string ProjectId { get; set; }

            public string ProjectName { get; set; }

            /// <summary>
            /// This is the path of the .rpt template. ExportToFile skips the dataset if no file
            /// exists at this path.
            /// </summary>
            public string ReportFilename { get; set; }

            public FileType ReportFileType { get; set; }

            public string ReportFolderName { get; set; }

            public string SampleName { get; set; }

            public string SampleType { get; set; }

            public int SiteIdentifier { get; set; }

            public Guid SiteVisitId { get; set; }

            public string Title { get; set; }
        }

        /// <summary>
        /// Report header values passed to templates and serialized to XML. Most strings default to
        /// a single space or "N", so a field nobody sets still has a value. DateTime fields are
        /// excluded from XML and exposed through formatted string properties instead.
        /// </summary>
        public class ReportParameters
        {
            public bool AllDates { get; set; }

            /// <summary>
            /// EndDate is written twice: EndDateString as yyyy-MM-dd and SelectionEndDate as
            /// MM/dd/yyyy. Both setters assign EndDate, so on reading, whichever element comes last
            /// decides the value.
            /// </summary>
            [XmlIgnore]
            public DateTime EndDate { get; set; }

            /// <summary>
            /// This parses with the current culture, unlike the Selection properties, which use the
            /// invariant culture.
            /// </summary>
            [XmlElement("EndDate")]
            public string EndDateString
            {
                get { return EndDate.ToString("yyyy-MM-dd"); }
                set { EndDate = DateTime.Parse(value); }
            }

            /// <summary>
            /// The invariant culture fixes month-first order. For example, "03/04/2021" always
            /// reads as March 4.
            /// </summary>
            [XmlElement(IsNullable = true)]
            public string SelectionEndDate
            {
                get { return EndDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); }
                set { EndDate = DateTime.Parse(value, CultureInfo.InvariantCulture); }
            }

            /// <summary>
            /// This mirrors SelectionEndDate for StartDate and shares the same last-writer rule
            /// with StartDateString.
            /// </summary>
            [XmlElement(IsNullable = true)]
            public string SelectionStartDate
            {
                get { return StartDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); }
                set { StartDate = DateTime.Parse(value, CultureInfo.InvariantCulture); }
            }

            public bool IsExcelReport { get; set; }

            public bool IsExcelReport2 { get; set; }

            [XmlElement(IsNullable = true)]
            public string MeasurementDate { get; set; }

            [XmlElement(IsNullable = true)]
            public string MeasurementDatePrevious { get; set; }

            public int MeasurementNo { get; set; }

            /// <summary>
            /// This list is not serialized. A parsed list from Numbers, for example, would be lost
            /// on a round trip through XML.
            /// </summary>
            [XmlIgnore]
            public List<int> MeasurementNumbers { get; set; }

            public string CurrPrevBothSelect { get; set; }

            public string ReportJoinId { get; set; }

            /// <summary>
            /// This is excluded from XML, so a deserialized instance gets the enum default,
            /// ShowInViewer.
            /// </summary>
            [XmlIgnore]
            public PrintOptions PrintOptions { get; set; }

            public Guid SiteVisitId { get; set; }

            [XmlIgnore]
            public DateTime StartDate { get; set; }

            [XmlElement("StartDate")]
            public string StartDateString
            {
                get { return StartDate.ToString("yyyy-MM-dd"); }
                set { StartDate = DateTime.Parse(value); }
            }

            /// <summary>
            /// Unlike StartDate and EndDate, the visit dates have only one string form each, so
            /// there is no second element to conflict with.
            /// </summary>
            [XmlIgnore]
            public DateTime VisitStartDate { get; set; }

            [XmlElement("VisitStartDate")]
            public string VisitStartDateString
            {
                // Visit dates are written MM/dd/yyyy, as the selection and measurement dates the
                // reports print beside them.
                get { return VisitStartDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); }
                set { VisitStartDate = DateTime.Parse(value, CultureInfo.InvariantCulture); }
            }

            [XmlIgnore]
            public DateTime VisitEndDate { get; set; }

            [XmlElement("VisitEndDate")]
            public string VisitEndDateString
            {
                get { return VisitEndDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); }
                set { VisitEndDate = DateTime.Parse(value, CultureInfo.InvariantCulture); }
            }

            /// <summary>
            /// Defaults are applied at construction. An XML element holding nil replaces them with
            /// null when read.
            /// </summary>
            [XmlElement(IsNullable = true)]
            public string CreateUser { get; set; } = "N/A";

            /// <summary>
            /// The four crew fields start as a single space. SetCrewNameSequence fills them in
            /// order, so unused slots stay blank, not null.
            /// </summary>
            [XmlElement(IsNullable = true)]
            public string Crew1 { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string Crew2 { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string Crew3 { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string Crew4 { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string DataSource { get; set; } = "N/A";

            /// <summary>
            /// The flag fields hold "N" until set. Their values are text, not bool, as the
            /// templates receive them.
            /// </summary>
            [XmlElement(IsNullable = true)]
            public string HasData { get; set; } = "N";

            [XmlElement(IsNullable = true)]
            public string IsPsp { get; set; } = "N";

            [XmlElement(IsNullable = true)]
            public string IsVri { get; set; } = "N";

            [XmlElement(IsNullable = true)]
            public string IsCmi { get; set; } = "N";

            [XmlElement(IsNullable = true)]
            public string IsNvaf { get; set; } = "N";

            [XmlElement(IsNullable = true)]
            public string IsNfi { get; set; } = "N";

            [XmlElement(IsNullable = true)]
            public string PlotSampleNo { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string Program { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string ProgramName { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string ProjectId { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string ProjectName { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string ProjectNo { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string PspComp { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string PspCompLet { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string PspMeasurementNo { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string PspSampleNumber { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string PspSampleType { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string PspRegion { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string ReportName { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string SampleEvent { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string SampleEventName { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string SampleNumber { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string SampleType { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string SampleTypeName { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string SiteVisitComments { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string SoftwareVersion { get; set; } = " ";            

            [XmlElement(IsNullable = true)]
            public string TreeCount1Label { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string TreeCount2Label { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string TreeCount3Label { get; set; } = " ";
            
            [XmlElement(IsNullable = true)]
            public string SitePurpose { get; set; } = " ";

            [XmlElement(IsNullable = true)]
            public string SortOption { get; set; } = " ";
        }

        /// <summary>
        /// One row of the report catalogue in REPORTS_LIST, which ties a title to its template,
        /// export name, output format and the sample types it applies to.
        /// </summary>
        public class ReportsList
        {
            public string ExportFilename { get; set; }

            public string ReportFilename { get; set; }
            public FileType ReportFileType { get; set; }
            public string ReportNumber { get; set; }
            public string ReportTitle { get; set; }

            /// <summary>
            /// The lists are excluded from XML, so a serialized catalogue row carries only its
            /// scalar fields.
            /// </summary>
            [XmlIgnore]
            public IEnumerable<string> SampleTypes { get; set; }

            [XmlIgnore]
            public IEnumerable<SingleReportGroup> SingleReportsGroups { get; set; }

            /// <summary>
            /// Zero-padded text, so ordinary string sorting puts the rows in report number order.
            /// </summary>
            public string SortOrder { get; set; }
        }
    }
}
