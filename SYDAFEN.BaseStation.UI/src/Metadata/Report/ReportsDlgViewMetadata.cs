/*
 * Supplies display settings for the reporting dialog. Static fonts are shared by every instance.
 * The constructor sets the dialog's title, tag and tooltip. A property per control returns a
 * ButtonMetadata, ControlMetadata or RadioButtonMetadata with its label, tooltip, name, font,
 * colour, visibility and input limits. Every property is expression-bodied, so each read builds a
 * new object, and changes a caller makes to a returned instance are not seen by the next read. The
 * labels number the workflow as criteria, report selection and output method.
 */
using System.Drawing;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.BaseStation.UI.Metadata.Report
{
    public class ReportsDlgViewMetadata : ViewMetadata
    {
        /// <summary>
        /// Declared before the three fonts because static initializers run in textual order; placed
        /// below them, it would still be null when the Font constructors run and type
        /// initialization would fail.
        /// </summary>
        private static readonly FontFamily fontFamily = new FontFamily("Segoe UI Semibold");
        /// <summary>
        /// fontHeader (16pt) marks numbered headings, fontAction (12pt) section labels, and
        /// fontText (9.75pt) field labels and check boxes, all bold in points; the fields are not
        /// readonly, so reassigning one changes the font of every later property read.
        /// </summary>
        protected static Font fontAction = new Font(fontFamily, 12f, FontStyle.Bold, GraphicsUnit.Point);
        protected static Font fontHeader = new Font(fontFamily, 16f, FontStyle.Bold, GraphicsUnit.Point);
        protected static Font fontText = new Font(fontFamily, 9.75f, FontStyle.Bold, GraphicsUnit.Point);

        /// <summary>
        /// Sets only the dialog-level title; the control entries below are built on demand when
        /// read, not here.
        /// </summary>
        public ReportsDlgViewMetadata()
        {
            Label = "SYDAFEN Reporting System";
            // Label must be assigned first because Tag and the tooltip copy it; moving these lines
            // above would capture Label's earlier value.
            Tag = Label;
            ToolTip = new TextToolTip(Label);
        }

        /// <summary>
        /// This button and BtnAddSamplesAll move samples toward the selected list, as their arrow
        /// labels show, and are mirrored by the remove buttons further down.
        /// </summary>
        public ButtonMetadata BtnAddSample => new ButtonMetadata
        {
            BackColor = Color.LightGray,
            Label = "Add ->",
            ToolTip = new TextToolTip("Click to add selected samples from list"),
            Name = "btnAddSample"
        };

        public ButtonMetadata BtnAddSamplesAll => new ButtonMetadata
        {
            BackColor = Color.LightGray,
            Label = "Add All ->>",
            ToolTip = new TextToolTip("Click to add all samples"),
            Name = "btnAddSamplesAll"
        };

        public ButtonMetadata BtnAddToBatch => new ButtonMetadata
        {
            BackColor = Color.LightGray,
            Label = "Add to Batch",
            ToolTip = new TextToolTip("Add selected report(s) from batch"),
            Name = "btnAddToBatch"
        };

        /// <summary>
        /// The only button created with ReadOnly set to true.
        /// </summary>
        public ButtonMetadata BtnOpenFolder => new ButtonMetadata
        {
            BackColor = Color.LightGray,
            Label = "Open Output Folder",
            ToolTip = new TextToolTip("Click to open the output folder containing the exported report files"),
            Name = "btnOpenFolder",
            ReadOnly=true
        };

        /// <summary>
        /// Created hidden through IsVisible false, as is BtnRefreshSamples below; the other buttons
        /// here do not set IsVisible.
        /// </summary>
        public ButtonMetadata BtnPreprocessData => new ButtonMetadata
        {
            Label = "Reload Selection Data",
            BackColor = Color.LightGray,
            ToolTip = new TextToolTip("Pre-Process all databases for report selection"),
            Name = "btnPreprocessData",
            IsVisible = false
        };

        public ButtonMetadata BtnRefreshSamples => new ButtonMetadata
        {
            BackColor = Color.LightGray,
            Label = "Refresh Available Samples",
            ToolTip = new TextToolTip("Click to refresh the available sample list using update parameters"),
            Name = "btnRefreshSamples",
            IsVisible = false
        };

        public ButtonMetadata BtnRemoveAllFromBatch => new ButtonMetadata
        {
            BackColor = Color.LightGray,
            Label = "Remove All from Batch",
            ToolTip = new TextToolTip("Remove All report(s) from batch"),
            Name = "btnRemoveAllFromBatch"
        };

        public ButtonMetadata BtnRemoveFromBatch => new ButtonMetadata
        {
            BackColor = Color.LightGray,
            Label = "Remove from Batch",
            ToolTip = new TextToolTip("Remove selected report(s) from batch"),
            Name = "btnRemoveFromBatch"
        };

        public ButtonMetadata BtnRemoveSample => new ButtonMetadata
        {
            BackColor = Color.LightGray,
            Label = "<- Remove",
            ToolTip = new TextToolTip("Click to remove selected samples from list"),
            Name = "btnRemoveSample"
        };

        /// <summary>
        /// The Name string is btnRemoveSampleAll, spelled differently from the property, so code
        /// matching on Name needs that exact text.
        /// </summary>
        public ButtonMetadata BtnRemoveSamplesAll => new ButtonMetadata
        {
            BackColor = Color.LightGray,
            Label = "<<- Remove All",
            ToolTip = new TextToolTip("Click to remove all samples from list"),
            Name = "btnRemoveSampleAll"
        };

        public ButtonMetadata BtnRunBatch => new ButtonMetadata
        {
            Label = "Run Batch",
            BackColor = Color.LightGray,
            ToolTip = new TextToolTip("Run all reports in batch"),
            Name = "btnRunBatch"
        };

        /// <summary>
        /// This picker and LblContractor both start hidden and read-only, so they are configured as
        /// a pair.
        /// </summary>
        public ControlMetadata CbContractor => new ControlMetadata
        {
            ToolTip = new TextToolTip("Select Contractor"),
            Name = "cbContractor",
            ReadOnly=true,
            IsVisible=false
        };

        /// <summary>
        /// Sets only a tooltip, so Name, Label and Font keep ControlMetadata's defaults.
        /// </summary>
        public ControlMetadata CbProgram => new ControlMetadata
        {
            ToolTip = new TextToolTip("Select Select Your Program:")
        };

        public ControlMetadata CbProjects => new ControlMetadata
        {
            ToolTip = new TextToolTip("Select ProjectId Id"),
            Name = "cbProjects"
        };

        public ControlMetadata CbSampleType => new ControlMetadata
        {
            ToolTip = new TextToolTip("Select Sample Type"),
            Name = "cbSampleType"
        };

        public ControlMetadata CbSiteEventPurpose => new ControlMetadata
        {
            ToolTip = new TextToolTip("Select Sample Event Purpose"),
            Name = "cbSiteEventPurpose"
        };

        /// <summary>
        /// Check box entries use fontText; the tooltip says checking it widens drop-down lists from
        /// codes present in the data to all codes.
        /// </summary>
        public ControlMetadata ChkAllCodes => new ControlMetadata
        {
            Label = "All Codes",
            ToolTip = new TextToolTip("Wwen checked all codes are shown in drop downs otherwise only those in the data"),
            Font=fontText
        };

        /// <summary>
        /// Works with DpDateFrom and DpDateTo; the tooltip says checking it includes all dates for
        /// reporting.
        /// </summary>
        public ControlMetadata ChkAllDates => new ControlMetadata
        {
            Label = "All Dates",
            ToolTip = new TextToolTip("All dates are included for reporting"),
            Font = fontText
        };

        /// <summary>
        /// The date pickers carry only a tooltip and Name; their captions come from LblDateFrom and
        /// LblDateTo.
        /// </summary>
        public ControlMetadata DpDateFrom=> new ControlMetadata
        {
            ToolTip = new TextToolTip("Select Date From"),
            Name = "dpDateFrom"
        };

        public ControlMetadata DpDateTo => new ControlMetadata
        {
            ToolTip = new TextToolTip("Select Date To"),
            Name = "dpDateTo"
        };

        public ControlMetadata LblContractor => new ControlMetadata
        {
            Label = "Contractor:",
            Font = fontText,
            ReadOnly = true,
            IsVisible = false
        };

        public ControlMetadata LblDateFrom => new ControlMetadata
        {
            Label = "From:",
            Font = fontText
        };

        public ControlMetadata LblDates => new ControlMetadata
        {
            Label = "Dates:",
            Font = fontAction
        };

        public ControlMetadata LblDateTo => new ControlMetadata
        {
            Label = "To:",
            Font = fontText
        };

        /// <summary>
        /// Numbered headings 1 and 3 use the 16pt fontHeader, while heading 2 at LblSelectReports
        /// uses the 12pt fontAction.
        /// </summary>
        public ControlMetadata LblDefineCriteria => new ControlMetadata
        {
            Label = "1. Define Criteria for Reports",
            Font = fontHeader
        };

        public ControlMetadata LblEscape => new ControlMetadata
        {
            Label = "Press ESC key to Exit.",
            MaxLen=10,
            Font=fontAction
        };

        public ControlMetadata LblFilename => new ControlMetadata
        {
            Label = "Filename:",
            Font=fontAction
        };

        public ControlMetadata LblFilterSamples => new ControlMetadata
        {
            Label = "Filter the Samples:",
            Font = fontAction
        };

        public ControlMetadata LblMeasurementNo => new ControlMetadata
        {
            Label = "Measurement No.:",
            Font = fontText,
            IsVisible=true
        };

        /// <summary>
        /// Starts hidden; its text gives the input format, where 4-7 is written as a range instead
        /// of listing 4, 5, 6 and 7.
        /// </summary>
        public ControlMetadata LblMultipleValues => new ControlMetadata
        {
            Label = "MULTIPLE VALUES: Enter values separated by commas, and ranges using a hyphen: 1, 2, 3, 4-7",
            IsVisible=false
        };
        public ControlMetadata LblOr => new ControlMetadata
        {
            Label = "Or",
            Font = fontText
        };


        public ControlMetadata LblOutputFolder => new ControlMetadata
        {
            Label = "Output Folder:",
            Font = fontAction
        };

        /// <summary>
        /// Shares the text Select ProjectId: with LblSelectProject but uses the 9.75pt fontText
        /// rather than the 12pt fontAction.
        /// </summary>
        public ControlMetadata LblProjectId => new ControlMetadata
        {
            Label = "Select ProjectId:",
            Font = fontText
        };

        public ControlMetadata LblSample => new ControlMetadata
        {
            Label = "Sample:",
            Font = fontAction
        };

        public ControlMetadata LblSampleType => new ControlMetadata
        {
            Label = "Sample Type:",
            Font = fontText
        };

        public ControlMetadata LblSelectOutputMethod => new ControlMetadata
        {
            Label = "3.Select Output Method",
            Font = fontHeader
        };

        public ControlMetadata LblSelectProject => new ControlMetadata
        {
            Label = "Select ProjectId:",
            Font = fontAction
        };

        public ControlMetadata LblSelectReports => new ControlMetadata
        {
            Label = "2. Select Reports",
            Font = fontAction
        };

        public ControlMetadata LblSelectYourProgram => new ControlMetadata
        {
            Label = "Select your Program:",
            Font = fontAction
        };

        public ControlMetadata LblSelectYourSamples => new ControlMetadata
        {
            Label = "Select Your Samples:",
            Font = fontAction
        };

        public ControlMetadata LblSiteEventPurpose => new ControlMetadata
        {
            Label = "Sample Event Purpose:",
            Font = fontText
        };

        public ControlMetadata LblToRemoveAReport => new ControlMetadata
        {
            Label = "To remove a report, select report and click:"
        };

        /// <summary>
        /// Both sample lists are typed as ButtonMetadata, so they take the same BackColor and Name
        /// members as the buttons; neither sets a Label.
        /// </summary>
        public ButtonMetadata LbSamplesAll => new ButtonMetadata
        {
            BackColor = Color.LightGray,
            ToolTip = new TextToolTip("List of all samples"),
            Name = "lbSamplesAll"
        };

        public ButtonMetadata LbSamplesSelected => new ButtonMetadata
        {
            BackColor = Color.LightGray,
            ToolTip = new TextToolTip("List of all samples selected"),
            Name = "lbSamplesSelected"
        };

        public RadioButtonMetadata RbAllReportsBySampleType => new RadioButtonMetadata
        {
            Label = "All Reports by Sample Type",
            ToolTip = new TextToolTip("Select All Reports by Sample Type"),
            Name = "rbAllReportsBySampleType"
        };

        /// <summary>
        /// Current, Previous and Both choose which visit data Excel reports use, per their
        /// tooltips; none of the three is marked as a default here.
        /// </summary>
        public RadioButtonMetadata RbCurrentVisit => new RadioButtonMetadata
        {
            Label = "Current",
            ToolTip = new TextToolTip("For excel reports use current visit data"),
            Name = "rbCurrentVisit"
        };

        public RadioButtonMetadata RbPreviousVisit => new RadioButtonMetadata
        {
            Label = "Previous",
            ToolTip = new TextToolTip("For excel reports use previous visit data"),
            Name = "rbPreviousVisit"
        };

        public RadioButtonMetadata RbBothVisits => new RadioButtonMetadata
        {
            Label = "Both",
            ToolTip = new TextToolTip("For excel reports use both visits data"),
            Name = "rbBothVisits"
        };

        public RadioButtonMetadata RbExcelReports => new RadioButtonMetadata
        {
            Label = "All Excel Reports",
            ToolTip = new TextToolTip("Select All Excel Reports"),
            Name = "rbExcelReports"
        };

        public RadioButtonMetadata RbIndividualReports => new RadioButtonMetadata
        {
            Label = "Individual Reports",
            ToolTip = new TextToolTip("Select Individual Reports"),
            Name = "rbIndividualReports"
        };

        /// <summary>
        /// The output choices are the default printer or the report viewer; the single-file entries
        /// further down split exported files instead.
        /// </summary>
        public RadioButtonMetadata RbPrintToDefaultPrinter => new RadioButtonMetadata
        {
            Label = "Print to Default Printer",
            ToolTip = new TextToolTip("All reports will print on the default printer"),
            Name = "rbPrintToDefaultPrinter"
        };

        public RadioButtonMetadata RbReportViewer => new RadioButtonMetadata
        {
            Label = "View in Report Viewer",
            ToolTip = new TextToolTip("View all batch generated reports in the Report Viewer"),
            Name = "rbReportViewer"
        };

        /// <summary>
        /// Tree numbering choice; the Name rbSequenceTreeNoWithinTaggingSector is spelled
        /// differently from the property, so matches on Name need that exact text.
        /// </summary>
        public RadioButtonMetadata RbSequenctialTreeNoWithinTaggingSector => new RadioButtonMetadata
        {
            Label = "Sequential Tree No. within Tagging Sector",
            ToolTip = new TextToolTip("Sequential Tree No. within Tagging Sector"),
            Name = "rbSequenceTreeNoWithinTaggingSector"
        };

        public RadioButtonMetadata RbSequentialByTreeNumber => new RadioButtonMetadata
        {
            Label = "Sequenctial by Tree No.",
            ToolTip = new TextToolTip("Sequenctial by Tree No."),
            Name = "rbSequentialByTreeNumber"
        };

        /// <summary>
        /// Single File for All Samples and Single File per Sample are opposite ways of splitting
        /// exported reports, per their tooltips.
        /// </summary>
        public RadioButtonMetadata RbSingleFileContainingAllSamples=> new RadioButtonMetadata
        {
            Label = "Single File for All Samples",
            ToolTip = new TextToolTip("All Sample Reports are put into single file"),
            Name = "rbSingleFileContainingAllSamples"
        };

        public RadioButtonMetadata RbSingleFilePerSample => new RadioButtonMetadata
        {
            Label = "Single File per Sample",
            ToolTip = new TextToolTip("Each Sample Report is put into seperate file"),
            Name = "rbSingleFilePerSample"
        };

        /// <summary>
        /// Starts with DefaultValue none and allows up to 50 characters; the property name is lower
        /// camel case, unlike its neighbours, and C# references must match that casing.
        /// </summary>
        public ControlMetadata cbIntent => new ControlMetadata
        {
            Label = "Intent",
            Font = fontText,
            ToolTip = new TextToolTip("Enter Intent"),
            MaxLen = 50,
            IsVisible = true,
            DefaultValue="none"
        };

        /// <summary>
        /// Input is limited to 50 characters of CharType.AlphaNumeric; this is the only entry here
        /// that sets a character type.
        /// </summary>
        public ControlMetadata TbMeasurmentNo => new ControlMetadata
        {
            Label = "Measurement Number",
            Font = fontText,
            ToolTip = new TextToolTip("Enter Measurement Number"),
            MaxLen = 50,
            IsVisible = true,
            CharType=Common.Utility.Strings.CharType.AlphaNumeric
        };
    }
}
