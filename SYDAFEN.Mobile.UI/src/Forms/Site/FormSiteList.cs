/*
 * Lists the site visits recorded in the metadata database in a grid that can be filtered, and then
 * does one of three things with the chosen visit, depending on the SiteListType given to the
 * constructor: it opens the visit, creates a QA visit from it, or copies it. Each grid row carries
 * a (SiteId, SiteVisitId) tag, and choosing a row sets these ids on the shared globals before any
 * work starts. The QA and copy paths run on a thread-pool worker. The worker copies the visit's
 * database file under a new name, creates the new visit in the copy through the domain processor,
 * and sends a result code back to the UI thread with Invoke. While a QA visit is being created,
 * the Enter, Esc and F2 handlers are held off until ProcessCreateQaResult clears the flag.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Mobile.UI.Main;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Utility.Lookup;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.UI.Grids.Core;


namespace SYDAFEN.Mobile.UI.Forms.Site
{
    // The handheld's own Tuple (First, Second), found before System.Tuple.
    using SYDAFEN.Common.Utility.Utility;

    /// <summary>
    /// F4 and F6 open the sample type and project filters, and Enter and F2 act like the main
    /// button.
    /// </summary>
    public class FormSiteList : MetadataForm
    {

        private readonly SYDAFEN.Common.Utility.IO.Directory.IDatabaseDirectoryWatcher _databaseDirectoryWatcher;
        /// <summary>
        /// Qa and Nsample turn the main button into create-QA and copy actions, and any other value
        /// opens the chosen visit.
        /// </summary>
        private readonly SiteListType _selectionType;

        /// <summary>
        /// Set in OnLoad from an OrderBy over the repository's metadata. The query is deferred, so
        /// each enumeration (in LoadGrid, in OnOpenClick and on the worker thread) re-reads the
        /// repository's current Metadata and sorts it again by FileName.
        /// </summary>
        private IEnumerable<SYDAFEN.Common.Domain.Metadata.Site.DomainMetadata> _domainMetadatas;
        private readonly SYDAFEN.Common.Data.Repository.IDomainMetadataRepository _metadataRepository;

        /// <summary>
        /// Set by OnCreateQa before the worker is queued and cleared by every branch of
        /// ProcessCreateQaResult. While it is true, Enter, Esc and F2 are swallowed.
        /// </summary>
        private bool _isCreatingQaSiteVisit;
        private bool _isCopyingNsample;
        private System.Threading.Thread _treeDetailLoadThread;

        private System.ComponentModel.IContainer components;
        private MetadataComboBox _cbSampleType;
        private MetadataComboBox _cbProject;
        private MetadataLabel _lblSampleType;
        private MetadataLabel _lblProject;
        private TaggedDataGrid _dgSamples;
        private Button _btnOpen;
        private DataGridTableStyle RuleId;
        private DataGridTableStyle Sample_No;
        private DataGridTableStyle Type;
        private DataGridTableStyle Ploy_No;
        private DataGridTableStyle Meas;
        private DataGridTableStyle Status;
        private ToolTipLabel _lblToolTip;
        private ContextMenu mnuCreate;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        private MenuItem menuItem5;
        private MenuItem menuItem8;
        private MenuItem menuItem7;
        private MenuItem menuItem6;

        public FormSiteList()
        {
            InitializeComponent();
        }

        public FormSiteList(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursorChangedEvent,
            IToolTipChange toolTip,
            ISettings settings,
            ILookupCache lookupCache,
            SYDAFEN.Common.Processor.EventAggregator.ActiveView.IActiveView activeView,
            SYDAFEN.Common.Processor.View.Metadata.Core.IViewMetadataProvider viewMetadataProvider,
            SYDAFEN.Common.Utility.IO.Directory.IDatabaseDirectoryWatcher databaseDirectoryWatcher,
            SYDAFEN.Common.Data.Repository.IDomainMetadataRepository metadataRepository,
            SiteListType selectionType)
            : base(domainProcessor, dataGlobal, global, waitCursorChangedEvent, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            _metadataRepository = metadataRepository;
            // The repository is opened here because OnLoad and InitCombos read its Metadata,
            // SitePurposeCodes and ProjectNames.
            _metadataRepository.Open(settings.MetadataDatabase);
            _selectionType = selectionType;
            _databaseDirectoryWatcher = databaseDirectoryWatcher;
        }

        public string OpenText
        {
            // The key hint is appended so callers pass only the action. For example, "Open" shows
            // as "Open (Enter/F2)".
            set { _btnOpen.Text = value + " (Enter/F2)"; }
        }

        private DataTable Table
        {
            // Only the schema is used. LoadGrid clones it, which copies the columns and the table
            // name but no rows.
            get { return Program._Data.Tables["Samples"]; }
        }

        /// <summary>
        /// In Nsample mode, only metadata whose site purpose is an N sample source is listed. In
        /// every other mode, every entry is shown.
        /// </summary>
        private bool CanShowSiteVisit(SYDAFEN.Common.Domain.Metadata.Site.DomainMetadata metadata, IEnumerable<SYDAFEN.Common.Domain.Metadata.Site.DomainMetadata> metadatas)
        {
            var canShow = true;
            if (_selectionType == SiteListType.Qa)
            {
                if (metadata.SiteVisitPurpose != SiteVisitPurpose.QualityAssurance)
                {
                    canShow = true;

                }
            }
            else if (_selectionType == SiteListType.Nsample)
            {
                canShow = metadata.SitePurpose.IsNsampleSource();
            }
            return canShow;
        }


        /// <summary>
        /// Runs on a thread-pool thread queued by OnCopyToNSample, so every UI change goes through
        /// Invoke to ProcessCreateQaResult: code 3 means no trees, 1 means created and 2 means
        /// failed.
        /// </summary>
        private void CopyToNsampleOnBackgroundThread(object stateInfo)
        {
            // The tag is (SiteId, SiteVisitId), as stored for each row by LoadGrid.
            var tag = (Tuple<Guid, Guid>)stateInfo;

            //store the loaded site
            var sites = _DomainProcessor.SiteVisits.ToList();
            // First throws InvalidOperationException if no visit is loaded.
            var siteVisitToBeCopied = sites.First();

            //get the tree details for the current site
            var cTrees = _Global.TreeDetails.Where(td => td.SiteVisitId == siteVisitToBeCopied.Id);
            _Global.PlotMeasurementsNoCreate(PlotMeasurementType.TM, SiteVisitSequence.Current);
            _Global.PlotMeasurementsNoCreate(PlotMeasurementType.TM, SiteVisitSequence.Current);
            _Global.PlotMeasurementsNoCreate(PlotMeasurementType.TM, SiteVisitSequence.Current);
            _Global.PlotMeasurementsNoCreate(PlotMeasurementType.TM, SiteVisitSequence.Current);

            // A visit with no tree details loaded for it is not copied. Code 3 lands in the
            // default branch of ProcessCreateQaResult.
            if (!cTrees.Any())
            {
                Invoke((Action)(() => ProcessCreateQaResult(3)));
                return;
            }

            // SiteVisits come without their children, so the visit is read again with its plot
            // measurements, which the loop below copies.
            var siteVisit = _DomainProcessor.SiteWithSiteVisitsAndPlotMeasurements.SiteVisits.First(sv => sv.Id == siteVisitToBeCopied.Id);

            // Repositories are disconnected before the database file is copied and a repository is
            // added for the copy.
            _DomainProcessor.DisconnectAllRepositories();

            // The new visit is numbered one past its source, so visit 2 yields visit 3. It starts
            // today as DRAFT and keeps the source's site and site purpose.
            var qaSiteVisit = new SiteVisit
                {
                    Id = Guid.Empty,
                    SiteId = siteVisit.SiteId,
                    Purpose = SiteVisitPurpose.QualityAssurance,
                    StartDate = DateTime.Today,
                    Number = siteVisit.Number + 1,
                    SitePurpose = siteVisit.SitePurpose,
                    Status = "DRAFT",
                    PlotMeasurements = new IdSelfTrackingCollection<PlotMeasurement>()
                };

            // The loop changes the loaded visit's own plot measurements and moves them onto the QA
            // visit. Their cleared ids are made anew when read, each is its own PlotMeasurementId as
            // a new measurement is, gets a new PlotDetailId, and SiteVisitId is qaSiteVisit.Id.
            foreach (var pm in siteVisit.PlotMeasurements)
            {
                pm.Id = Guid.Empty;
                pm.SiteVisitId = qaSiteVisit.Id;
                pm.PlotMeasurementId = pm.Id;
                pm.VriPlotMeasurementId = null;
                pm.PlotDetailId = Guid.NewGuid();
                qaSiteVisit.PlotMeasurements.Add(pm);
            }

            // Expects tag.Second to match a metadata entry and a database path to contain that
            // entry's FileName. Both lookups use FirstOrDefault, and their results are used
            // directly on the next lines.
            var domainMetadata = _metadataRepository.Metadata.FirstOrDefault(m => m.SiteVisitId == tag.Second);

            var repositoryPath = _DomainProcessor.DatabasePaths.FirstOrDefault(p => p.Contains(domainMetadata.FileName));

            // string.Replace swaps every occurrence of the visit purpose name in the path for
            // "QualityAssurance". If the name does not occur, qaPath equals repositoryPath.
            var qaPath = repositoryPath.Replace(domainMetadata.SiteVisitPurpose.ToString(), "QualityAssurance");

            // File.Copy without overwrite throws IOException if qaPath already exists.
            File.Copy(repositoryPath, qaPath);

            // The copy is made the active repository before CreateSiteVisit, and all repositories
            // are disconnected again afterwards whatever the result.
            _DomainProcessor.AddRepository(qaPath, qaSiteVisit, domainMetadata);
            _DomainProcessor.SetActiveRepository(qaPath);

            var result = _DomainProcessor.CreateSiteVisit(qaSiteVisit);

            _DomainProcessor.DisconnectAllRepositories();

            if (result)
            {
                Invoke((Action)(() => ProcessCreateQaResult(1)));
            }
            else
            {
                // On failure the copied file is removed, so only a successful copy leaves a new
                // database behind.
                File.Delete(qaPath);
                Invoke((Action)(() => ProcessCreateQaResult(2)));
            }
        }
        /// <summary>
        /// Worker queued by OnCreateQa. It follows the same copy-and-create steps as
        /// CopyToNsampleOnBackgroundThread, but first turns away sites that already have a QA visit
        /// and reports code 0 for them.
        /// </summary>
        private void CreateQaOnBackgroundThread(object stateInfo)
        {
            var tag = (Tuple<Guid, Guid>)stateInfo;

            //store the loaded site
            var sites = _DomainProcessor.SiteVisits.ToList();

            //if current site is already a qa site, or its qa site is in another file, stop
            if (sites.Any(s => s.Purpose == SiteVisitPurpose.QualityAssurance)
                || _domainMetadatas.Any(dm => dm.SiteVisitPurpose == SiteVisitPurpose.QualityAssurance && dm.SiteId == tag.First))
            {
                // ProcessCreateQaResult(0) re-enables the button and clears _isCreatingQaSiteVisit
                // on the UI thread. No file is copied and no repository is disconnected.
                Invoke((Action) (() => ProcessCreateQaResult(0)));
                return;
            }

            // First throws if no site visit is loaded. SiteVisits come without their children, so
            // the visit is read again with its plot measurements, which the loop below copies.
            var siteVisitToBeQaed = _DomainProcessor.SiteWithSiteVisitsAndPlotMeasurements.SiteVisits.First(sv => sv.Id == sites.First().Id);

            //get the tree details for the current site
            var cTrees = _Global.TreeDetails.Where(td => td.SiteVisitId == siteVisitToBeQaed.Id);

            // With no tree details for the visit, code 3 is reported before anything is
            // disconnected or copied.
            if (!cTrees.Any())
            {
                Invoke((Action) (() => ProcessCreateQaResult(3)));
                return;
            }

            _DomainProcessor.DisconnectAllRepositories();

            // A source visit numbered 1 gives a QA visit numbered 2, dated today, with status
            // DRAFT.
            var qaSiteVisit = new SiteVisit
                                  {
                                      Id = Guid.Empty,
                                      SiteId = siteVisitToBeQaed.SiteId,
                                      Purpose = SiteVisitPurpose.QualityAssurance,
                                      StartDate = DateTime.Today,
                                      Number = siteVisitToBeQaed.Number + 1,
                                      SitePurpose = siteVisitToBeQaed.SitePurpose,
                                      Status = "DRAFT",
                                      PlotMeasurements = new IdSelfTrackingCollection<PlotMeasurement>()
                                  };

            // The loop changes the loaded visit's own plot measurements and moves them onto the QA
            // visit. Their cleared ids are made anew when read, each is its own PlotMeasurementId as
            // a new measurement is, gets a new PlotDetailId, and SiteVisitId is qaSiteVisit.Id.
            foreach (var pm in siteVisitToBeQaed.PlotMeasurements)
            {
                pm.Id = Guid.Empty;
                pm.SiteVisitId = qaSiteVisit.Id;
                pm.PlotMeasurementId = pm.Id;
                pm.VriPlotMeasurementId = null;
                pm.PlotDetailId = Guid.NewGuid();
                qaSiteVisit.PlotMeasurements.Add(pm);
            }

            var domainMetadata = _metadataRepository.Metadata.FirstOrDefault(m => m.SiteVisitId == tag.Second);

            var repositoryPath = _DomainProcessor.DatabasePaths.FirstOrDefault(p => p.Contains(domainMetadata.FileName));

            // The QA database sits beside the source, its path differing only where the purpose
            // name appeared.
            var qaPath = repositoryPath.Replace(domainMetadata.SiteVisitPurpose.ToString(), "QualityAssurance");

            File.Copy(repositoryPath, qaPath);

            _DomainProcessor.AddRepository(qaPath, qaSiteVisit, domainMetadata);
            _DomainProcessor.SetActiveRepository(qaPath);

            var result = _DomainProcessor.CreateSiteVisit(qaSiteVisit);

            _DomainProcessor.DisconnectAllRepositories();

            if (result)
            {

                Invoke((Action) (() => ProcessCreateQaResult(1)));
            }
            else
            {
                // Only a failed create deletes the copied file. A successful one keeps the file as
                // the QA visit's database.
                File.Delete(qaPath);
                Invoke((Action) (() => ProcessCreateQaResult(2)));
            }

        }

        private void EnableButtons()
        {
            // Checked in OnLoad after the first LoadGrid. With no rows, Enter and F2 do nothing,
            // because OnOpenSample tests Enabled.
            _btnOpen.Enabled = ((DataTable)((DataGrid)_dgSamples).DataSource).Rows.Count > 0;
        }

        /// <summary>
        /// Index 0 of both combos is "All", which LoadGrid treats as no filter.
        /// </summary>
        private void InitCombos()
        {
            var sampleTypesOnEfr = new List<Code>();

            var sitePurposes = _metadataRepository.SitePurposeCodes;

            // Only site purpose codes that occur in the metadata database are offered, each shown
            // as its value, a dash and its description.
            _LookupCache.Codes("SitePurposeType")
                .Where(c => sitePurposes.Contains(c.Value)).ForEach(c => sampleTypesOnEfr.Add(new Code
                                                                                           {
                                                                                               Value = c.Value,
                                                                                               Description = c.Value + " - " + c.Description
                                                                                           }));

            var codes = new List<Code>
                            {
                                new Code
                                    {
                                        Value = "All",
                                        Description = "All"
                                    }
                            };

            codes.AddRange(sampleTypesOnEfr);

            _cbSampleType.DataSource = codes;
            _cbSampleType.DisplayMember = "Description";
            _cbSampleType.ValueMember = "Value";

            _cbProject.Items.Add("All");
            _metadataRepository.ProjectNames.ForEach(project => _cbProject.Items.Add(project));

            // The SelectedIndexChanged handlers reload the grid when these selections change.
            _cbSampleType.SelectedIndex = 0;
            _cbProject.SelectedIndex = 0;
        }

        private void InitGrid()
        {

            // A single style holds the six visible columns, with widths in pixels.
            var ts = new DataGridTableStyle();
            _dgSamples.AddTextCol(ts, "ProjectId", "Project Id", null, 70, false);
            _dgSamples.AddTextCol(ts, "Sample", "Sample #", null, 70, false);
            _dgSamples.AddTextCol(ts, "Type", "Type", null, 60, false);
            _dgSamples.AddTextCol(ts, "Measurement", "Msr.", null, 26, false);
            _dgSamples.AddTextCol(ts, "Status", "Status", null, 60, false);
            _dgSamples.AddTextCol(ts, "LastModifiedTimeString", "Last Modified", null, 100, false);

            // The mapping name must equal the bound table's name. LoadGrid binds a clone of the
            // Samples table, which keeps that name.
            ts.MappingName = "Samples";
            ((DataGrid)_dgSamples).TableStyles.Add(ts);
        }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();

        }

        private void LoadGrid()
        {
            // Tags are cleared and re-added one per row in row order, so a row and its (SiteId,
            // SiteVisitId) tag share an index.
            _dgSamples.Tags.Clear();
            // A copy holding only the schema is rebuilt on each call, so filtering never adds rows
            // to the shared Samples table.
            var dt = Table.Clone();

            var sampleTypeSelectedIndex = _cbSampleType.SelectedIndex;

            var projectSelectedIndex = _cbProject.SelectedIndex;

            _domainMetadatas.ForEach(
                dbMetadata =>
                    {

                        // Index 0 ("All") or -1 (an empty combo, as on the first call from OnLoad
                        // before InitCombos) applies no filter. Otherwise the sample type must
                        // match the selected Code.Value and the project must match the selected
                        // item's text.
                        if ((sampleTypeSelectedIndex > 0 && dbMetadata.SitePurposeCode != ((Code)_cbSampleType.SelectedItem).Value)
                            || (projectSelectedIndex > 0 && dbMetadata.ProjectName != _cbProject.Items[projectSelectedIndex].ToString()))
                            return;

                        if (CanShowSiteVisit(dbMetadata, _domainMetadatas))
                        {
                            _dgSamples.AddTag(new Tuple<Guid, Guid>(dbMetadata.SiteId, dbMetadata.SiteVisitId));
                            // Values are placed by position, so their order must match the column
                            // order of the Samples table. For a PSP site the Type cell holds three
                            // codes separated by spaces, otherwise two.
                            var dr = new object[]
                                         {
                                            dbMetadata.ProjectName,
                                             dbMetadata.SiteIdentifier,
                                             dbMetadata.SitePurpose == SitePurpose.PSP
                                                 ? string.Format("{0} {1} {2}", dbMetadata.SitePurposeCode,
                                                                 dbMetadata.SiteVisitPurpose.ToCode(),
                                                                 dbMetadata.PspSitePurposeCode)
                                                 : string.Format("{0} {1}", dbMetadata.SitePurposeCode,
                                                                 dbMetadata.SiteVisitPurpose.ToCode()),
                                             dbMetadata.SiteVisitPolygonNumber,
                                             dbMetadata.SiteVisitNumber,
                                             dbMetadata.MeasurementStatus,
                                             dbMetadata.LastModifiedTimeString
                                         };
                            dt.Rows.Add(dr);
                        
                        }
                    });

            ((DataGrid)_dgSamples).DataSource = dt;
            _dgSamples.SetColWidth(dt);
        }

        /// <summary>
        /// Asks the global for the current visit's tree plot clusters and only logs. When a TD plot
        /// exists, it reports how many tree details are loaded.
        /// </summary>
        private void LoadTreeDetails()
        {
            Log.Debug("Started Tree Details Load Thread");
            var plotClusters = _Global.GetTreePlotClusters(SiteVisitSequence.Current);

            if (plotClusters.Keys.Contains(PlotCategory.TD))
            {
                var firstTreeDetail = _Global.TreeDetails.FirstOrDefault();
                Log.Debug(string.Format("Tree Details Load Thread Completed, loaded {0} trees", _Global.TreeDetails.Count));
            }
            else
            {
                Log.Debug("Tree Details Load Thread Completed.  No TD plot found.");
            }
        }

        private void OnCreateQa(object sender, EventArgs e)
        {
            // Nothing happens when the bound table is empty.
            if (((DataTable)((DataGrid)_dgSamples).DataSource).Rows.Count <= 0) return;

            var tag = (Tuple<Guid, Guid>)_dgSamples.CurrentTag;

            // Declining the confirmation leaves the ids, the flag and the button untouched.
            if (Msg.OkCnx("Create QA for this sample? Future changes to this sample won't be applied to the QA sample."))
            {
                // Disabling Open makes OnOpenSample return false until ProcessCreateQaResult
                // enables it again.
                _btnOpen.Enabled = false;

                // The visit id is cleared first, as Open does: setting the id it already holds
                // would not connect its database again after an earlier copy disconnected it.
                _Global.SiteVisitId = null;
                _DataGlobal.SiteId = tag.First;
                _Global.SiteVisitId = tag.Second;

                _isCreatingQaSiteVisit = true;

                _ToolTip.Set("Creating Qa sitevisit ...");
                _WaitCursor.Wait();
                // The ids are set on the UI thread before queuing. The worker then reads the
                // loaded visits through _DomainProcessor and reports back with Invoke.
                System.Threading.ThreadPool.QueueUserWorkItem(CreateQaOnBackgroundThread, tag);
            }
        }


        private void OnCopyToNSample(object sender, EventArgs e)
        {
            if (((DataTable)((DataGrid)_dgSamples).DataSource).Rows.Count <= 0) return;

            // Unlike OnCreateQa, there is no confirmation here, and the button is disabled at
            // once.
            _btnOpen.Enabled = false;

            var tag = (Tuple<Guid, Guid>)_dgSamples.CurrentTag;

            _DataGlobal.SiteId = tag.First;
            _Global.SiteVisitId = tag.Second;
            _isCopyingNsample = true;
            _ToolTip.Set("Copying into N sample ...");
            _WaitCursor.Wait();
            // The result comes back through the same ProcessCreateQaResult codes as the QA path.
            System.Threading.ThreadPool.QueueUserWorkItem(CopyToNsampleOnBackgroundThread, tag);
        }

        protected override bool OnEnterKey()
        {
            // While a combo or the button has focus, Enter returns false and opens nothing. It
            // does the same during QA creation.
            if (_cbSampleType.Focused || _cbProject.Focused || _btnOpen.Focused || _isCreatingQaSiteVisit)
                return false;
            return OnOpenSample();
        }

        protected override bool OnEsc()
        {
            // Esc is consumed without leaving while a QA visit is being created.
            return _isCreatingQaSiteVisit || base.OnEsc();
        }

        protected override bool OnF2()
        {
            // F2 acts like Enter but also works while a combo or the button has focus.
            return _isCreatingQaSiteVisit || OnOpenSample();
        }

        protected override bool OnF4()
        {
            // The label text "Sample Type F4" names this key.
            _cbSampleType.Focus();
            _cbSampleType.ShowDropDown(true);
            return true;
        }

        protected override bool OnF6()
        {
            _cbProject.Focus();
            _cbProject.ShowDropDown(true);
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // PreOnLoad and PostOnLoad bracket the whole load.
            this.PreOnLoad();
            base.OnLoad(sender, e);

            // Must be set before LoadGrid, which enumerates it.
            _domainMetadatas = _metadataRepository.Metadata.OrderBy(x => x.FileName);

            _btnOpen.MakeMultiLine();
            // Styles are added before the first bind. The combos are still empty at this point, so
            // this first LoadGrid lists every entry that CanShowSiteVisit accepts.
            InitGrid();
            LoadGrid();
            
            InitCombos();
            EnableButtons();

            _dgSamples.Focus();

            if (_selectionType == SiteListType.Qa)
            {
                _ToolTip.Set("Select a sample");
                // For example, "Open (Enter/F2)" becomes "Create Qa (Enter/F2)", and the Nsample
                // branch gives "Copy (Enter/F2)".
                _btnOpen.Text = _btnOpen.Text.Replace("Open", "Create Qa");
            }
            else if (_selectionType == SiteListType.Nsample)
            {
                _ToolTip.Set("Select a sample");
                _btnOpen.Text = _btnOpen.Text.Replace("Open", "Copy");
            }

            this.PostOnLoad();
        }

        private void OnOpenClick(object sender, EventArgs e)
        {
            // Qa and Nsample modes return here, before the open path below clears and sets the
            // ids.
            if (_selectionType == SiteListType.Qa)
            {
                OnCreateQa(sender, e);
                return;
            }

            // Nsample lists copy the chosen sample on Open.
            if (_selectionType == SiteListType.Nsample)
            {
                OnCopyToNSample(sender, e);
                return;
            }

            // VisibleRowCount is zero when nothing is listed, and then only OnEsc below runs.
            if (_dgSamples.VisibleRowCount > 0)
            {
                _WaitCursor.Wait();
                _DataGlobal.SiteId = null;
                _Global.SiteVisitId = null;

                var tag = (Tuple<Guid, Guid>)_dgSamples.CurrentTag;

                // First throws if the tag's SiteVisitId is not in the metadata. Tags come from the
                // same sequence, so a listed row matches.
                var selectedSiteVisit = _domainMetadatas.First(dm => dm.SiteVisitId == tag.Second);

                // A non-QA visit whose site also has a QA visit gets only a warning, and it still
                // opens.
                if (selectedSiteVisit.SiteVisitPurpose != SiteVisitPurpose.QualityAssurance 
                    && _domainMetadatas.Any(dm => dm.SiteVisitPurpose == SiteVisitPurpose.QualityAssurance 
                        && dm.SiteId == tag.First)) 
                {
                    Msg.Bang("There's a QA file for this sample. Changes to this sample won't be applied to the QA sample.");
                }

                _DataGlobal.SiteId = tag.First;
                _Global.SiteVisitId = tag.Second;
                
                var selectedIndex = ((DataGrid)_dgSamples).CurrentRowIndex;

                // Logs the first three cells of the current row: project, sample and type.
                Log.Debug(string.Format("Opened Sample {0}-{1} {2}",
                    ((DataGrid)_dgSamples)[selectedIndex, 0],
                    ((DataGrid)_dgSamples)[selectedIndex, 1],
                    ((DataGrid)_dgSamples)[selectedIndex, 2]
                    ));

                StartTreeLoadTHread();

                // After the home view is shown, OnEsc below runs. It also runs when no row was
                // listed.
                ViewManager.ShowHomeView();
            }

            OnEsc();
        }

        private bool OnOpenSample()
        {
            // The return value tells the key handlers whether the key was used, and a disabled
            // Open means it was not.
            var enabled = _btnOpen.Enabled;
            if (enabled)
            {
                if (_selectionType == SiteListType.Qa)
                    OnCreateQa(null, null);
                else if (_selectionType == SiteListType.Nsample)
                    OnCopyToNSample(null, null);
                else
                    OnOpenClick(null, null);
            }
            return enabled;
        }

        private void ProcessCreateQaResult(int result)
        {
            // Runs on the UI thread through Invoke. Every branch restores the cursor, re-enables
            // Open and clears _isCreatingQaSiteVisit, and only code 1 (created) then leaves
            // through OnEsc.
            _WaitCursor.Default();
            switch (result)
            {
                // Code 0 means the site already has a QA visit.
                case (0):
                    _ToolTip.Set("Sample already has a QA sitevisit!");
                    Msg.Bang("Sample already has a QA sitevisit!");
                    _ToolTip.Set("Select a sample");
                    _btnOpen.Enabled = true;
                    _isCreatingQaSiteVisit = false;
                    break;

                case (1):
                    _ToolTip.Set("Qa site visit created.");
                    Msg.Bang("Qa site visit created.");
                    _btnOpen.Enabled = true;
                    _isCreatingQaSiteVisit = false;
                    OnEsc();
                    break;

                // Code 2 means CreateSiteVisit failed, and the worker has already deleted the
                // copied file.
                case (2):
                    _ToolTip.Set("Unable to create Qa site visit.");
                    Msg.Bang("Unable to create Qa site visit.");
                    _ToolTip.Set("Select a sample");
                    _btnOpen.Enabled = true;
                    _isCreatingQaSiteVisit = false;
                    break;

                // Code 3, or any other code, means the visit has no tree details.
                default:
                    _ToolTip.Set("Current sitevisit has no tree measurements");
                    Msg.Bang("No tree measurements.  Qa sitevisit not created.");
                    _ToolTip.Set("Select a sample");
                    _btnOpen.Enabled = true;
                    _isCreatingQaSiteVisit = false;
                    break;
            }
        }


        protected override void SetMetadata()
        {

            base.SetMetadata();
            // The metadata must be a FormSiteListMetadata, or the cast throws. Each combo gets the
            // same metadata as its label.
            var metadata = (Metadata.Site.FormSiteListMetadata)_Metadata;
            _cbProject.SetMetadata(metadata.Project);
            _lblProject.SetMetadata(metadata.Project);
            _cbSampleType.SetMetadata(metadata.SampleType);
            _lblSampleType.SetMetadata(metadata.SampleType);
        }

        private void StartTreeLoadTHread()
        {
        }

        private void _dgSamples_CurrentCellChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every filter change rebuilds the grid from _domainMetadatas.
        /// </summary>
        private void cboProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadGrid();
        }

        private void cboSampleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadGrid();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes and positions are in pixels for a 640 by 480 borderless client area, scaled by DPI
        /// from 192.
        /// </summary>
        private void InitializeComponent()
        {
            _cbSampleType = new MetadataComboBox();
            _cbProject = new MetadataComboBox();
            _lblSampleType = new MetadataLabel();
            _lblProject = new MetadataLabel();
            _dgSamples = new TaggedDataGrid();
            RuleId = new DataGridTableStyle();
            Sample_No = new DataGridTableStyle();
            Type = new DataGridTableStyle();
            Ploy_No = new DataGridTableStyle();
            Meas = new DataGridTableStyle();
            Status = new DataGridTableStyle();
            _btnOpen = new Button();
            _lblToolTip = new ToolTipLabel();
            mnuCreate = new ContextMenu();
            menuItem1 = new MenuItem();
            menuItem2 = new MenuItem();
            menuItem8 = new MenuItem();
            menuItem7 = new MenuItem();
            menuItem3 = new MenuItem();
            menuItem4 = new MenuItem();
            menuItem5 = new MenuItem();
            menuItem6 = new MenuItem();
            SuspendLayout();
            // 
            // _cbSampleType
            // 
            _cbSampleType.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _cbSampleType.Location = new Point(202, 439);
            _cbSampleType.Name = "_cbSampleType";
            _cbSampleType.Size = new Size(227, 38);
            _cbSampleType.TabIndex = 10;
            _cbSampleType.SelectedIndexChanged += new EventHandler(cboSampleType_SelectedIndexChanged);
            // 
            // _cbProject
            // 
            _cbProject.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _cbProject.Location = new Point(442, 439);
            _cbProject.Name = "_cbProject";
            _cbProject.Size = new Size(165, 38);
            _cbProject.TabIndex = 11;
            _cbProject.SelectedIndexChanged += new EventHandler(cboProject_SelectedIndexChanged);
            // 
            // _lblSampleType
            // 
            _lblSampleType.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _lblSampleType.Location = new Point(200, 411);
            _lblSampleType.Name = "_lblSampleType";
            _lblSampleType.Size = new Size(181, 25);
            _lblSampleType.Text = "Sample Type F4";
            // 
            // _lblProject
            // 
            _lblProject.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _lblProject.Location = new Point(441, 410);
            _lblProject.Name = "_lblProject";
            _lblProject.Size = new Size(143, 26);
            _lblProject.Text = "Project Id F6";
            // 
            // _dgSamples
            // 
            _dgSamples.BackgroundColor = Color.FromArgb(128, 128, 128);
            _dgSamples.Location = new Point(3, 35);
            _dgSamples.Name = "_dgSamples";
            _dgSamples.RowHeadersVisible = false;
            _dgSamples.Size = new Size(634, 371);
            _dgSamples.TabIndex = 52;
            _dgSamples.CurrentCellChanged += new EventHandler(_dgSamples_CurrentCellChanged);
            // 
            // _btnOpen
            // 
            _btnOpen.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _btnOpen.Location = new Point(3, 412);
            _btnOpen.Name = "_btnOpen";
            _btnOpen.Size = new Size(189, 65);
            _btnOpen.TabIndex = 71;
            _btnOpen.Text = "Open (Enter/F2)";
            _btnOpen.Click += new EventHandler(OnOpenClick);
            // 
            // _lblToolTip
            // 
            _lblToolTip.BackColor = Color.Black;
            _lblToolTip.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            _lblToolTip.ForeColor = Color.White;
            _lblToolTip.Location = new Point(2, 2);
            _lblToolTip.Name = "_lblToolTip";
            _lblToolTip.Size = new Size(637, 30);
            _lblToolTip.Text = "Open a Sample";
            // 
            // mnuCreate
            // 
            mnuCreate.MenuItems.Add(menuItem1);
            mnuCreate.MenuItems.Add(menuItem2);
            mnuCreate.MenuItems.Add(menuItem8);
            mnuCreate.MenuItems.Add(menuItem7);
            mnuCreate.MenuItems.Add(menuItem3);
            mnuCreate.MenuItems.Add(menuItem4);
            mnuCreate.MenuItems.Add(menuItem5);
            mnuCreate.MenuItems.Add(menuItem6);
            // 
            // menu items
            // 
            menuItem1.Text = "VRI Ground Call";
            menuItem2.Text = "VRI2";
            menuItem8.Text = "NVAF Cruise";
            menuItem7.Text = "NVAF From Selected VRI2";
            menuItem3.Text = "CMI";
            menuItem4.Text = "PSP";
            menuItem5.Text = "NVAF Destructive";
            menuItem6.Text = "QA From Selected Sample";
            // 
            // FormSiteList
            // 
            AutoScaleDimensions = new SizeF(192F, 192F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(640, 480);
            Controls.Add(_lblToolTip);
            Controls.Add(_dgSamples);
            Controls.Add(_btnOpen);
            Controls.Add(_lblProject);
            Controls.Add(_lblSampleType);
            Controls.Add(_cbProject);
            Controls.Add(_cbSampleType);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSiteList";
            ResumeLayout(false);
        }
    }
}
