/*
 * Lets the user narrow the samples read from every site database, pick samples and reports, and
 * run them as a batch. LoadSamples fills Samples and the filter combo boxes, and every filter
 * change runs FilterSamples. FilterSamples keeps a sample only when its program and project match
 * and Visits lets at least one of its visits through. Add buttons copy samples and reports into
 * the selected and batch lists, and remove buttons delete them. RunBatch runs each batch report
 * for each matching visit through Run, which dispatches to ReportManager by report number. Reading
 * databases and running reports both switch the active repository, so both put back the visit that
 * was open before.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.BaseStation.UI.Metadata.Report;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.ViewModel.Model.Report;

namespace SYDAFEN.BaseStation.UI.Report
{
    /// <summary>
    /// The reporting screen (ReportsDlgViewMetadata): 1. filter the site databases and pick the
    /// samples, 2. put reports of ReportManager's catalogue into a batch, 3. choose the output
    /// (viewer, printer, one file per sample or one file for all) and run the batch.
    /// </summary>
    public class CtrlReportsDlg : MetadataControl
    {
        /// <summary>
        /// This is the first entry of every filter combo box; Matches lets everything through while
        /// it, or nothing, is selected.
        /// </summary>
        private const string AllItems = "All";

        /// <summary>
        /// These report numbers run once for the whole selection, with an empty visit id and no
        /// sample, and receive the full sample list instead.
        /// </summary>
        private static readonly string[] MultiSampleReports = { "19E", "20E", "21E", "22E" };

        private readonly ReportManager _reportManager = new ReportManager();
        /// <summary>
        /// One ToolTip component is shared by all controls, and Apply sets each control's tip on
        /// it.
        /// </summary>
        private readonly ToolTip _tips = new ToolTip();

        private readonly Label _lblDefineCriteria = new Label(), _lblFilterSamples = new Label(), _lblSelectYourProgram = new Label(),
            _lblSelectProject = new Label(), _lblSampleType = new Label(), _lblSiteEventPurpose = new Label(), _lblMeasurementNo = new Label(),
            _lblMultipleValues = new Label(), _lblDates = new Label(), _lblDateFrom = new Label(), _lblDateTo = new Label(),
            _lblSelectYourSamples = new Label(), _lblSelectReports = new Label(), _lblToRemoveAReport = new Label(),
            _lblSelectOutputMethod = new Label(), _lblOutputFolder = new Label(), _lblFilename = new Label(), _lblEscape = new Label();

        private readonly ComboBox _cbProgram = new ComboBox(), _cbProjects = new ComboBox(), _cbSampleType = new ComboBox(), _cbSiteEventPurpose = new ComboBox();
        private readonly TextBox _tbMeasurementNo = new TextBox(), _tbOutputFolder = new TextBox(), _tbFilename = new TextBox();
        /// <summary>
        /// All dates starts checked, so the date pickers start disabled and the date filter starts
        /// off.
        /// </summary>
        private readonly CheckBox _chkAllDates = new CheckBox { Checked = true };
        private readonly DateTimePicker _dpDateFrom = new DateTimePicker(), _dpDateTo = new DateTimePicker();
        private readonly ListBox _lbSamplesAll = new ListBox(), _lbSamplesSelected = new ListBox(), _lbReports = new ListBox(), _lbBatch = new ListBox();

        private readonly Button _btnAddSample = new Button(), _btnAddSamplesAll = new Button(), _btnRemoveSample = new Button(), _btnRemoveSamplesAll = new Button(),
            _btnAddToBatch = new Button(), _btnRemoveFromBatch = new Button(), _btnRemoveAllFromBatch = new Button(), _btnRunBatch = new Button(), _btnOpenFolder = new Button();

        private readonly RadioButton _rbIndividualReports = new RadioButton { Checked = true }, _rbAllReportsBySampleType = new RadioButton(), _rbExcelReports = new RadioButton(),
            _rbCurrentVisit = new RadioButton { Checked = true }, _rbPreviousVisit = new RadioButton(), _rbBothVisits = new RadioButton(),
            _rbSequentialByTreeNumber = new RadioButton { Checked = true }, _rbSequenceTreeNoWithinTaggingSector = new RadioButton(),
            _rbReportViewer = new RadioButton { Checked = true }, _rbPrintToDefaultPrinter = new RadioButton(),
            _rbSingleFilePerSample = new RadioButton(), _rbSingleFileContainingAllSamples = new RadioButton();

        public CtrlReportsDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
            IToolTipChange toolTip, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, viewMetadataProvider)
        {
        }

        /// <summary>Every sample found in the site databases.</summary>
        public List<ReportSelectVm> Samples { get; private set; } = new List<ReportSelectVm>();

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Combo boxes are drop-down lists, so only listed values can be picked, and each change
        /// refilters the samples. The measurement-number box refilters only on leaving it, not on
        /// each keystroke. Remove buttons pass a null target so MoveItems deletes instead of
        /// copying. The report list is filled once, in SortOrder, from ReportManager's catalogue.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "CtrlReportsDlg";
            Dock = DockStyle.Fill;
            AutoScroll = true;
            foreach (var cb in new[] { _cbProgram, _cbProjects, _cbSampleType, _cbSiteEventPurpose })
            {
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                cb.Width = 160;
                cb.SelectedIndexChanged += (s, e) => FilterSamples();
            }

            _tbMeasurementNo.Leave += (s, e) => FilterSamples();
            _chkAllDates.CheckedChanged += (s, e) => { _dpDateFrom.Enabled = _dpDateTo.Enabled = !_chkAllDates.Checked; FilterSamples(); };
            _dpDateFrom.ValueChanged += (s, e) => FilterSamples();
            _dpDateTo.ValueChanged += (s, e) => FilterSamples();
            _dpDateFrom.Enabled = _dpDateTo.Enabled = false;
            foreach (var lb in new[] { _lbSamplesAll, _lbSamplesSelected, _lbReports, _lbBatch })
            {
                lb.SelectionMode = SelectionMode.MultiExtended;
                lb.Size = new Size(300, 150);
            }

            _lbSamplesAll.DisplayMember = _lbSamplesSelected.DisplayMember = nameof(ReportSelectVm.ProjectSampleNames);
            _lbReports.DisplayMember = _lbBatch.DisplayMember = nameof(ReportManager.ReportsList.ReportTitle);
            _lbReports.Items.AddRange(_reportManager.REPORTS_LIST.OrderBy(r => r.SortOrder).Cast<object>().ToArray());
            _tbOutputFolder.Width = 300;
            _tbFilename.Width = 200;
            _tbFilename.Text = "Reports";

            _btnAddSample.Click += (s, e) => MoveItems(_lbSamplesAll, _lbSamplesSelected, false);
            _btnAddSamplesAll.Click += (s, e) => MoveItems(_lbSamplesAll, _lbSamplesSelected, true);
            _btnRemoveSample.Click += (s, e) => MoveItems(_lbSamplesSelected, null, false);
            _btnRemoveSamplesAll.Click += (s, e) => MoveItems(_lbSamplesSelected, null, true);
            _btnAddToBatch.Click += (s, e) => AddToBatch();
            _btnRemoveFromBatch.Click += (s, e) => MoveItems(_lbBatch, null, false);
            _btnRemoveAllFromBatch.Click += (s, e) => MoveItems(_lbBatch, null, true);
            _btnRunBatch.Click += (s, e) => RunBatch();
            _btnOpenFolder.Click += (s, e) => OpenFolder();

            foreach (var label in new[] { _lblDefineCriteria, _lblSelectYourSamples, _lblSelectReports, _lblSelectOutputMethod, _lblEscape })
            {
                label.AutoSize = true;
            }

            var page = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            page.Controls.Add(_lblDefineCriteria);
            page.Controls.Add(Row(_lblFilterSamples, _lblSelectYourProgram, _cbProgram, _lblSelectProject, _cbProjects, _lblSampleType, _cbSampleType));
            page.Controls.Add(Row(_lblSiteEventPurpose, _cbSiteEventPurpose, _lblMeasurementNo, _tbMeasurementNo, _lblMultipleValues));
            page.Controls.Add(Row(_lblDates, _chkAllDates, _lblDateFrom, _dpDateFrom, _lblDateTo, _dpDateTo));
            page.Controls.Add(_lblSelectYourSamples);
            page.Controls.Add(Row(_lbSamplesAll, Column(_btnAddSample, _btnAddSamplesAll, _btnRemoveSample, _btnRemoveSamplesAll), _lbSamplesSelected));
            page.Controls.Add(_lblSelectReports);
            page.Controls.Add(Row(Column(_rbIndividualReports, _rbAllReportsBySampleType, _rbExcelReports), Column(_rbCurrentVisit, _rbPreviousVisit, _rbBothVisits),
                Column(_rbSequentialByTreeNumber, _rbSequenceTreeNoWithinTaggingSector)));
            page.Controls.Add(Row(_lbReports, Column(_btnAddToBatch, _lblToRemoveAReport, _btnRemoveFromBatch, _btnRemoveAllFromBatch), _lbBatch));
            page.Controls.Add(_lblSelectOutputMethod);
            page.Controls.Add(Row(_rbReportViewer, _rbPrintToDefaultPrinter, _rbSingleFilePerSample, _rbSingleFileContainingAllSamples));
            page.Controls.Add(Row(_lblOutputFolder, _tbOutputFolder, _lblFilename, _tbFilename, _btnOpenFolder, _btnRunBatch));
            page.Controls.Add(_lblEscape);
            Controls.Add(page);
            ResumeLayout(false);
        }

        /// <summary>Each group of radio buttons sits in its own panel, so each group is checked on its own.</summary>
        private static Control Row(params Control[] controls) => Panel(FlowDirection.LeftToRight, controls);

        private static Control Column(params Control[] controls) => Panel(FlowDirection.TopDown, controls);

        /// <summary>
        /// Labels, radio buttons, check boxes and buttons autosize to their text, while list boxes,
        /// combo boxes and text boxes keep the widths set in InitializeComponent.
        /// </summary>
        private static Control Panel(FlowDirection direction, Control[] controls)
        {
            var panel = new FlowLayoutPanel { FlowDirection = direction, AutoSize = true, WrapContents = false };
            foreach (var c in controls)
            {
                if (c is Label || c is RadioButton || c is CheckBox || c is Button) c.AutoSize = true;
                panel.Controls.Add(c);
            }

            return panel;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // Without a ReportsDlgViewMetadata the controls keep their defaults, so the labels
            // stay empty.
            if (!(_Metadata is ReportsDlgViewMetadata m))
            {
                return;
            }

            Apply(_lblDefineCriteria, m.LblDefineCriteria);
            Apply(_lblFilterSamples, m.LblFilterSamples);
            Apply(_lblSelectYourProgram, m.LblSelectYourProgram);
            Apply(_cbProgram, m.CbProgram);
            Apply(_lblSelectProject, m.LblSelectProject);
            Apply(_cbProjects, m.CbProjects);
            Apply(_lblSampleType, m.LblSampleType);
            Apply(_cbSampleType, m.CbSampleType);
            Apply(_lblSiteEventPurpose, m.LblSiteEventPurpose);
            Apply(_cbSiteEventPurpose, m.CbSiteEventPurpose);
            Apply(_lblMeasurementNo, m.LblMeasurementNo);
            Apply(_tbMeasurementNo, m.TbMeasurmentNo);
            Apply(_lblMultipleValues, m.LblMultipleValues);
            Apply(_lblDates, m.LblDates);
            Apply(_chkAllDates, m.ChkAllDates);
            Apply(_lblDateFrom, m.LblDateFrom);
            Apply(_dpDateFrom, m.DpDateFrom);
            Apply(_lblDateTo, m.LblDateTo);
            Apply(_dpDateTo, m.DpDateTo);
            Apply(_lblSelectYourSamples, m.LblSelectYourSamples);
            Apply(_lbSamplesAll, m.LbSamplesAll);
            Apply(_lbSamplesSelected, m.LbSamplesSelected);
            Apply(_btnAddSample, m.BtnAddSample);
            Apply(_btnAddSamplesAll, m.BtnAddSamplesAll);
            Apply(_btnRemoveSample, m.BtnRemoveSample);
            Apply(_btnRemoveSamplesAll, m.BtnRemoveSamplesAll);
            Apply(_lblSelectReports, m.LblSelectReports);
            Apply(_rbIndividualReports, m.RbIndividualReports);
            Apply(_rbAllReportsBySampleType, m.RbAllReportsBySampleType);
            Apply(_rbExcelReports, m.RbExcelReports);
            Apply(_rbCurrentVisit, m.RbCurrentVisit);
            Apply(_rbPreviousVisit, m.RbPreviousVisit);
            Apply(_rbBothVisits, m.RbBothVisits);
            Apply(_rbSequentialByTreeNumber, m.RbSequentialByTreeNumber);
            Apply(_rbSequenceTreeNoWithinTaggingSector, m.RbSequenctialTreeNoWithinTaggingSector);
            Apply(_btnAddToBatch, m.BtnAddToBatch);
            Apply(_lblToRemoveAReport, m.LblToRemoveAReport);
            Apply(_btnRemoveFromBatch, m.BtnRemoveFromBatch);
            Apply(_btnRemoveAllFromBatch, m.BtnRemoveAllFromBatch);
            Apply(_lblSelectOutputMethod, m.LblSelectOutputMethod);
            Apply(_rbReportViewer, m.RbReportViewer);
            Apply(_rbPrintToDefaultPrinter, m.RbPrintToDefaultPrinter);
            Apply(_rbSingleFilePerSample, m.RbSingleFilePerSample);
            Apply(_rbSingleFileContainingAllSamples, m.RbSingleFileContainingAllSamples);
            Apply(_lblOutputFolder, m.LblOutputFolder);
            Apply(_lblFilename, m.LblFilename);
            Apply(_btnOpenFolder, m.BtnOpenFolder);
            Apply(_btnRunBatch, m.BtnRunBatch);
            Apply(_lblEscape, m.LblEscape);
        }

        /// <summary>Label, name, font, colour, visibility, length and tooltip of one control from its metadata.</summary>
        private void Apply(Control control, ControlMetadata metadata)
        {
            // Text comes from metadata only for labels and ButtonBase controls, which include
            // check boxes and radio buttons, so combo boxes and text boxes keep their content.
            if (metadata.Label != null && (control is Label || control is ButtonBase)) control.Text = metadata.Label;
            if (!string.IsNullOrEmpty(metadata.Name)) control.Name = metadata.Name;
            if (metadata.Font != null) control.Font = metadata.Font;
            if (metadata is ButtonMetadata && !metadata.BackColor.IsEmpty) control.BackColor = metadata.BackColor;
            if (metadata.IsVisible.HasValue) control.Visible = metadata.IsVisible.Value;
            // A null MaxLen compares false with 0, so the length is left unchanged.
            if (control is TextBox textBox && metadata.MaxLen > 0) textBox.MaxLength = metadata.MaxLen.Value;
            // This runs last, so the tip text is built from the label applied above.
            if (metadata.ToolTip != null) _tips.SetToolTip(control, metadata.ToolTip.Text(control.Text, control));
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();
            base.OnLoad(sender, e);
            LoadSamples();
            PostOnLoad();
        }

        /// <summary>
        /// Reads the site and its visits from every site database the processor holds, then makes
        /// the site visit that was open before current again.
        /// </summary>
        internal void LoadSamples()
        {
            // The loop switches the active repository to each database in turn, so the open visit
            // is saved here and restored afterwards.
            var openVisit = _Global.SiteVisitId;
            Samples = new List<ReportSelectVm>();
            foreach (var path in _DomainProcessor.DatabasePaths.ToList())
            {
                try
                {
                    _DomainProcessor.SetActiveRepository(path, false);
                    var site = _DomainProcessor.SiteWithSiteVisits;
                    // Every per-visit list below comes from this one ordered list, so index i
                    // means the same visit in each of them; Visits relies on this to pair
                    // SiteVisitIdMap with SampleVisitDates.
                    var visits = site.SiteVisits.OrderBy(v => v.Number).ToList();
                    Samples.Add(new ReportSelectVm
                    {
                        DatabasePath = path,
                        Program = site.ProjectBusinessProgram,
                        ProjectId = site.ProjectId,
                        ProjectName = site.ProjectName,
                        SiteIdentifier = site.SiteIdentifier,
                        SampleSiteId = site.Id,
                        SiteVisitIdMap = visits.Select(v => new SiteVisitMap(v.Number, v.Id, v.SitePurpose, v.Purpose)).ToList(),
                        SampleEventPurposes = visits.Select(v => v.Purpose.ToCode()).ToList(),
                        SampleSitePurposes = visits.Select(v => v.SitePurpose.ToString()).ToList(),
                        SampleMeasurementNumbers = visits.Select(v => v.Number).ToList(),
                        SampleVisitDates = visits.Select(v => new DateRangeClass { StartDate = v.StartDate, EndDate = v.EndDate }).ToList(),
                        SampleEndDate = visits.Max(v => v.EndDate)
                    });
                }
                catch (Exception ex)
                {
                    // A database that can't be read is logged and left out, and the other
                    // databases still load.
                    Log.Error("Reports: cannot read the sample in " + path, ex);
                }
            }

            // If no visit was open, the active repository stays on the last database read.
            RestoreOpenVisit(openVisit);
            Fill(_cbProgram, Samples.Select(s => s.Program));
            Fill(_cbProjects, Samples.Select(s => s.ProjectName));
            Fill(_cbSampleType, Samples.SelectMany(s => s.SampleSitePurposes));
            // Sample-type and purpose choices come from every visit of every sample.
            Fill(_cbSiteEventPurpose, Samples.SelectMany(s => s.SampleEventPurposes));
            FilterSamples();
            _ToolTip.Set(Samples.Any() ? "Select samples and reports, then Run Batch" : "There are no samples in the databases folder.");
        }

        private void RestoreOpenVisit(Guid? openVisit)
        {
            if (openVisit != null)
            {
                _DomainProcessor.SetActiveRepository(openVisit);
                _Global.SiteVisitId = openVisit;
            }
        }

        private static void Fill(ComboBox comboBox, IEnumerable<string> values)
        {
            comboBox.Items.Clear();
            comboBox.Items.Add(AllItems);
            // Blank values are dropped and the rest appear once each, sorted, after All, which is
            // selected.
            comboBox.Items.AddRange(values.Where(v => !string.IsNullOrEmpty(v)).Distinct().OrderBy(v => v).Cast<object>().ToArray());
            comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Passes when nothing or All is selected; otherwise the selected text must be among the
        /// values.
        /// </summary>
        private static bool Matches(ComboBox comboBox, IEnumerable<string> values) =>
            comboBox.SelectedItem == null || (string)comboBox.SelectedItem == AllItems || values.Contains((string)comboBox.SelectedItem);

        /// <summary>The visits of a sample that the sample-type, purpose, measurement-number and date filters let through.</summary>
        internal IEnumerable<SiteVisitMap> Visits(ReportSelectVm sample)
        {
            // An empty result from ReportManager.Numbers means measurement numbers don't filter.
            var numbers = _reportManager.Numbers(_tbMeasurementNo.Text);
            var dates = sample.SampleVisitDates.ToList();
            // With dates from day D to day E, a visit passes if it starts between midnight of D
            // and midnight after E, both ends included. The index i pairs each map entry with its
            // date range.
            return sample.SiteVisitIdMap.Where((v, i) =>
                Matches(_cbSampleType, new[] { v.SitePurpose.ToString() })
                && Matches(_cbSiteEventPurpose, new[] { v.Intent.ToCode() })
                && (!numbers.Any() || numbers.Contains(v.MeasurementNo))
                && (_chkAllDates.Checked || (dates[i].StartDate >= _dpDateFrom.Value.Date && dates[i].StartDate <= _dpDateTo.Value.Date.AddDays(1))));
        }

        private void FilterSamples()
        {
            _lbSamplesAll.Items.Clear();
            // Samples already moved to the selected list stay there when filters change, but
            // RunBatch still applies the filters to their visits through Visits.
            _lbSamplesAll.Items.AddRange(Samples.Where(s => Matches(_cbProgram, new[] { s.Program }) && Matches(_cbProjects, new[] { s.ProjectName }) && Visits(s).Any())
                .OrderBy(s => s.ProjectName).ThenBy(s => s.SiteIdentifier).Cast<object>().ToArray());
        }

        /// <summary>Moves the selected (or all) items of a list into another; a null target just removes them.</summary>
        private static void MoveItems(ListBox source, ListBox target, bool all)
        {
            // The items are copied to a list first, because removing them below changes the
            // collection being walked.
            var items = (all ? source.Items.Cast<object>() : source.SelectedItems.Cast<object>()).ToList();
            foreach (var item in items)
            {
                // Adding copies without removing from the source and skips items already in the
                // target.
                if (target != null && !target.Items.Contains(item)) target.Items.Add(item);
                if (target == null) source.Items.Remove(item);
            }
        }

        /// <summary>
        /// Individual: the reports picked in the list. By sample type: every report made for a sample
        /// type of the chosen samples. Excel: every Excel report.
        /// </summary>
        private void AddToBatch()
        {
            // Types come from all visits of the selected samples, not only the visits the filters
            // let through.
            var types = _lbSamplesSelected.Items.Cast<ReportSelectVm>().SelectMany(s => s.SiteVisitIdMap.Select(v => v.SitePurpose.ToString())).ToList();
            var reports = _rbIndividualReports.Checked ? _lbReports.SelectedItems.Cast<ReportManager.ReportsList>()
                : _rbExcelReports.Checked ? _lbReports.Items.Cast<ReportManager.ReportsList>().Where(r => r.ReportFileType == ReportManager.FileType.xls)
                : _lbReports.Items.Cast<ReportManager.ReportsList>().Where(r => r.SampleTypes.Intersect(types).Any());
            foreach (var report in reports.ToList())
            {
                // A report already in the batch is not added again.
                if (!_lbBatch.Items.Contains(report)) _lbBatch.Items.Add(report);
            }
        }

        private void OpenFolder()
        {
            try
            {
                // Nothing happens if the folder doesn't exist; otherwise the folder path is
                // started, which opens it in the shell.
                if (Directory.Exists(OutputFolder)) Process.Start(OutputFolder);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                _ToolTip.Set("Cannot open " + OutputFolder + ": " + ex.Message, ErrorType.Warning);
            }
        }

        /// <summary>
        /// A blank folder box falls back to ReportManager._ReportPath.
        /// </summary>
        private string OutputFolder => _tbOutputFolder.Text.Trim() == string.Empty ? ReportManager._ReportPath : _tbOutputFolder.Text.Trim();

        private ReportManager.PrintOptions PrintOption =>
            _rbPrintToDefaultPrinter.Checked ? ReportManager.PrintOptions.Print
            : _rbSingleFilePerSample.Checked ? ReportManager.PrintOptions.SaveSeperateFiles
            : _rbSingleFileContainingAllSamples.Checked ? ReportManager.PrintOptions.SaveSingleFile
            : ReportManager.PrintOptions.ShowInViewer;

        private void RunBatch()
        {
            var samples = _lbSamplesSelected.Items.Cast<ReportSelectVm>().ToList();
            var reports = _lbBatch.Items.Cast<ReportManager.ReportsList>().ToList();
            if (!samples.Any() || !reports.Any())
            {
                _ToolTip.Set(!samples.Any() ? "Please select at least one sample" : "Please add at least one report to the batch", ErrorType.Warning);
                return;
            }

            // Running reports switches the active repository, so finally restores the open visit
            // and the cursor even if the batch throws.
            var openVisit = _Global.SiteVisitId;
            _WaitCursor.Wait();
            try
            {
                var statuses = RunBatch(samples, reports, PrintOption, _tbOutputFolder.Text, _tbFilename.Text);
                // Equal statuses are grouped and each is shown with its count; for example, one
                // failed run reads "1 PrintError".
                _ToolTip.Set(statuses.Count + " report(s) run: " + string.Join(", ", statuses.GroupBy(s => s).Select(g => g.Count() + " " + g.Key)));
            }
            finally
            {
                RestoreOpenVisit(openVisit);
                _WaitCursor.Default();
            }
        }

        /// <summary>
        /// Runs each report of the batch for each visit of each sample it is made for (the
        /// multi-sample Excel reports once for all samples), PDF reports first and Excel reports
        /// after, then shows, or exports the run reports as the option says (printing happens as
        /// each report runs).
        /// </summary>
        internal List<ReportManager.PrintStatus> RunBatch(List<ReportSelectVm> samples, List<ReportManager.ReportsList> reports,
            ReportManager.PrintOptions option, string outputFolder, string filename)
        {
            // Single File per Sample (the reports metadata: each sample's report in a file of its own): the batch runs
            // sample by sample, each sample's reports put into one file named after the sample.
            if (option == ReportManager.PrintOptions.SaveSeperateFiles)
            {
                // Each per-sample run returns its own statuses, and these are joined in sample
                // order.
                return samples.SelectMany(sample => RunBatch(new List<ReportSelectVm> { sample }, reports, ReportManager.PrintOptions.SaveSingleFile,
                    outputFolder, $"{filename}_{sample.ProjectName}_{sample.SiteIdentifier}")).ToList();
            }

            var statuses = new List<ReportManager.PrintStatus>();
            foreach (var group in reports.GroupBy(r => r.ReportFileType).OrderBy(g => g.Key))
            {
                // The report cache is cleared before each file-type group, and the output step
                // below runs once per group.
                _reportManager.ClearReportsCache();
                foreach (var report in group)
                {
                    if (MultiSampleReports.Contains(report.ReportNumber))
                    {
                        // This runs once per batch whatever the visit filters, so it is added even
                        // if no selected visit passes them.
                        statuses.Add(Run(report, Guid.Empty, null, Parameters(report, option, Guid.Empty), samples));
                        continue;
                    }

                    foreach (var sample in samples)
                    {
                        // A report runs only for visits that pass the filters and whose site
                        // purpose is in its SampleTypes; for example, two samples with three such
                        // visits between them give three runs.
                        foreach (var visit in Visits(sample).Where(v => report.SampleTypes.Contains(v.SitePurpose.ToString())))
                        {
                            statuses.Add(Run(report, visit.SiteVisitId, sample, Parameters(report, option, visit.SiteVisitId), samples));
                        }
                    }
                }

                // Print has no case here, and SaveSeperateFiles never reaches this point because
                // it became SaveSingleFile above; SaveSingleFile differs from the folder options
                // only in the first argument.
                switch (option)
                {
                    case ReportManager.PrintOptions.ShowInViewer:
                        _reportManager.DisplayReports(Guid.Empty);
                        break;
                    case ReportManager.PrintOptions.SaveToFolder:
                    case ReportManager.PrintOptions.ExcelExport:
                        _reportManager.ExportToFile(false, outputFolder, filename, group.Key, false);
                        break;
                    case ReportManager.PrintOptions.SaveSingleFile:
                        _reportManager.ExportToFile(true, outputFolder, filename, group.Key, false);
                        break;
                }
            }

            return statuses;
        }

        /// <summary>
        /// Parameters are built fresh for every run from the current state of the controls. 03E and
        /// 03E2 set their own Excel flags, because Run sends them to the same method as 03.
        /// </summary>
        private ReportManager.ReportParameters Parameters(ReportManager.ReportsList report, ReportManager.PrintOptions option, Guid siteVisitId) =>
            new ReportManager.ReportParameters
            {
                PrintOptions = option,
                ReportName = report.ReportTitle,
                SiteVisitId = siteVisitId,
                IsExcelReport = report.ReportNumber == "03E",
                IsExcelReport2 = report.ReportNumber == "03E2",
                CurrPrevBothSelect = ((char)(_rbPreviousVisit.Checked ? ReportManager.CurrPrevBothOptions.Previous
                    : _rbBothVisits.Checked ? ReportManager.CurrPrevBothOptions.Both : ReportManager.CurrPrevBothOptions.Current)).ToString(),
                SortOption = _rbSequenceTreeNoWithinTaggingSector.Checked ? "BYTAGGINGSEC" : "BYTREENO",
                AllDates = _chkAllDates.Checked,
                StartDate = _dpDateFrom.Value.Date,
                EndDate = _dpDateTo.Value.Date,
                MeasurementNumbers = _reportManager.Numbers(_tbMeasurementNo.Text)
            };

        /// <summary>
        /// Any exception is logged and returned as PrintError, as is a report number with no case
        /// below, so one failing report does not stop the batch.
        /// </summary>
        private ReportManager.PrintStatus Run(ReportManager.ReportsList report, Guid siteVisitId, ReportSelectVm sample,
            ReportManager.ReportParameters parms, List<ReportSelectVm> samples)
        {
            try
            {
                switch (report.ReportNumber)
                {
                    case "02": return _reportManager.RunSiteNavigationReport(siteVisitId, sample, parms);
                    case "03":
                    case "03E":
                    case "03E2": return _reportManager.RunTreeDetailsReport(siteVisitId, sample, parms, false);
                    case "04": return _reportManager.RunSmallTreeAndStumpReport(siteVisitId, sample, parms);
                    case "05": return _reportManager.RunValidationErrorsReport(siteVisitId, sample, parms);
                    case "05Q": return _reportManager.RunQualityAssuranceReport(siteVisitId, sample, parms);
                    case "06": return _reportManager.RunSuccessionInterpretationReport(siteVisitId, sample, parms);
                    case "07": return _reportManager.RunSuccessionAdditionalReport(siteVisitId, sample, parms);
                    case "08": return _reportManager.RunSuccessionAdditionalNatDistReport(siteVisitId, sample, parms);
                    case "09": return _reportManager.RunCwdTransectReport(siteVisitId, sample, parms);
                    case "11": return _reportManager.RunRangeMicroPlotReport(siteVisitId, sample, parms);
                    case "12": return _reportManager.RunTreeAndShrubReport(siteVisitId, sample, parms);
                    case "13": return _reportManager.RunHerbAndMossReport(siteVisitId, sample, parms);
                    case "14": return _reportManager.RunShrubsReport(siteVisitId, sample, parms);
                    case "15": return _reportManager.RunSiteClassificationReport(siteVisitId, sample, parms);
                    case "16": return _reportManager.RunSiteFeaturesReport(siteVisitId, sample, parms);
                    case "17": return _reportManager.RunSoilFeaturesReport(siteVisitId, sample, parms);
                    case "18": return _reportManager.RunGroundCallQaReport(siteVisitId, sample, parms);
                    case "19E": return _reportManager.RunReport19CoreLog(siteVisitId, sample, parms, samples);
                    case "20E": return _reportManager.RunReport20SampleCompletionLog(siteVisitId, sample, parms, samples);
                    case "21E": return _reportManager.RunReport21DamageAgentCodeSummary(siteVisitId, sample, parms, samples);
                    case "22E": return _reportManager.RunReport22CoordinateComparison(siteVisitId, sample, parms, samples);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Reports: " + report.ReportTitle + " failed", ex);
            }

            return ReportManager.PrintStatus.PrintError;
        }
    }
}
