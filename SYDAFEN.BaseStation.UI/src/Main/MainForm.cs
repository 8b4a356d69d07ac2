/*
 * Keeps the main window's menu, validation list and content area in step with the open site visit,
 * the handheld connection and the watched folders. Controls are built in code during Initialize,
 * and the view manager is created later, in OnLoad, inside the content panel. Menu actions first
 * have the view manager save and close the open site, then run a dialog or a view. Validation
 * results reach the list in two ways: one at a time from validation payloads, or rebuilt whole
 * from _Global.ValidationResults. Both paths leave out ids named in the BVR exclusion filter.
 * Handheld and folder events are passed to the window's thread and turn menu items on or off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Proxy.Handheld;
using SYDAFEN.BaseStation.Proxy.Handheld.Rapi;
using SYDAFEN.BaseStation.Proxy.Handheld.Rapi.Event;
using SYDAFEN.BaseStation.UI.Dialogs.Configuration;
using SYDAFEN.BaseStation.UI.Dialogs.Install;
using SYDAFEN.BaseStation.UI.Dialogs.Site;
using SYDAFEN.BaseStation.UI.DownloadDirectory;
using SYDAFEN.BaseStation.UI.Labels;
using SYDAFEN.BaseStation.UI.Properties;
using SYDAFEN.BaseStation.UI.Report;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.IO.Directory.Events;

namespace SYDAFEN.BaseStation.UI.Main
{
    /// <summary>
    /// The first form of the program. It hosts the content panel the view manager shows its
    /// screens in, the validation results of the open site visit, and the main menu that starts
    /// the transfers, imports, reports and configuration.
    /// </summary>
    public class MainForm : MetadataForm
    {
        /// <summary>
        /// Supplies the printer name, the cab paths used by the handheld install, and the object
        /// that ConfigurationDlg edits.
        /// </summary>
        private readonly IUserSettings _settings;
        private readonly IDynamicViewProvider _dynamicViewProvider;
        private readonly IValidationChange _validationChange;
        private readonly IHandheldChangedEvent _handheldChangedEvent;
        private readonly IDirectoryHasFilesChangeEvent _directoryHasFilesChangeEvent;
        // Constructing a watcher starts it; the fields keep the three alive with the form.
        private readonly IJsonStagingDirectoryWatcher _jsonStagingDirectoryWatcher;
        private readonly IGroundCallImportDirectoryWatcher _groundCallImportDirectoryWatcher;
        private readonly IDownloadZipDirectoryWatcher _downloadZipDirectoryWatcher;
        /// <summary>
        /// Stays null until OnLoad resolves it; OnClosing and OnEsc allow for that null.
        /// </summary>
        private IViewManager _viewManager;

        private MenuStrip _menu;
        private ToolStripMenuItem _miHandheld;
        private ToolStripMenuItem _miHostDownload;
        private ToolStripMenuItem _miImportGroundCall;
        private Panel _pnlContent;
        private ListView _lvValidations;
        private ValidationTimeLabel _lblValidationTime;
        private ToolTipLabel _lblToolTip;
        private Label _lblVersion;

        /// <summary>
        /// The printer the reports are sent to, taken from the user settings.
        /// </summary>
        public static string PrinterName { get; set; } = string.Empty;

        /// <summary>
        /// Set while the home screen's F1 validation of all plots runs.
        /// </summary>
        public bool F1Validating { get; set; }

        /// <summary>
        /// Builds the controls directly, without any services; the injected constructor leaves
        /// control creation to Initialize.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        public MainForm(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            ILookupCache lookupCache,
            IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider,
            IUserSettings settings,
            IDynamicViewProvider dynamicViewProvider,
            IValidationChange validationChange,
            IHandheldChangedEvent handheldChangedEvent,
            IDirectoryHasFilesChangeEvent directoryHasFilesChangeEvent,
            IJsonStagingDirectoryWatcher jsonStagingDirectoryWatcher,
            IGroundCallImportDirectoryWatcher groundCallImportDirectoryWatcher,
            IDownloadZipDirectoryWatcher downloadZipDirectoryWatcher)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            _settings = settings;
            _dynamicViewProvider = dynamicViewProvider;
            _validationChange = validationChange;
            _handheldChangedEvent = handheldChangedEvent;
            _directoryHasFilesChangeEvent = directoryHasFilesChangeEvent;
            _jsonStagingDirectoryWatcher = jsonStagingDirectoryWatcher;
            _groundCallImportDirectoryWatcher = groundCallImportDirectoryWatcher;
            _downloadZipDirectoryWatcher = downloadZipDirectoryWatcher;
            // A missing printer setting becomes an empty string, so reports never see a null
            // printer name from here.
            PrinterName = settings.PrinterName ?? string.Empty;
        }

        /// <summary>
        /// The controls are made before base.Initialize, which sets the caption from the metadata.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// WinForms docks controls from the last one added to the first, so the menu takes the top
        /// edge first. The version label and then the tooltip label take the bottom, the validation
        /// panel takes the right, and the content panel fills what is left. Each list row's Tag
        /// holds its ValidationResult, which the update and activate handlers rely on.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            _menu = new MenuStrip();
            var miSite = new ToolStripMenuItem("&Sites");
            miSite.DropDownItems.Add("Site &List", null, (s, e) => ShowSiteList());
            miSite.DropDownItems.Add("&Delete Local Site...", null, (s, e) => Transfer(TransferType.Delete));
            miSite.DropDownItems.Add(new ToolStripSeparator());
            miSite.DropDownItems.Add("E&xit", null, (s, e) => Close());

            _miHandheld = new ToolStripMenuItem("&Handheld");
            _miHandheld.DropDownItems.Add("&Upload Sites from Handheld...", null, (s, e) => Transfer(TransferType.HandheldUpload));
            _miHandheld.DropDownItems.Add("&Download Sites to Handheld...", null, (s, e) => Transfer(TransferType.HandheldDownload));
            _miHandheld.DropDownItems.Add("D&elete Sites on Handheld...", null, (s, e) => Transfer(TransferType.HandheldDelete));
            _miHandheld.DropDownItems.Add("&Install on Handheld...", null, (s, e) => InstallOnHandheld());

            var miHost = new ToolStripMenuItem("H&ost");
            _miHostDownload = new ToolStripMenuItem("&Download Sites from Host...", null, (s, e) => Transfer(TransferType.HostDownload));
            miHost.DropDownItems.Add(_miHostDownload);
            miHost.DropDownItems.Add("&Upload Sites to Host...", null, (s, e) => Transfer(TransferType.HostUpload));

            var miGroundCall = new ToolStripMenuItem("&Ground Call");
            _miImportGroundCall = new ToolStripMenuItem("&Import Ground Call...", null, (s, e) => ShowDialog<ImportGroundCallDlg>());
            miGroundCall.DropDownItems.Add(_miImportGroundCall);
            miGroundCall.DropDownItems.Add("&Contractor Database...", null, (s, e) => ShowDialog<GroundCallMdbDlg>());
            miGroundCall.DropDownItems.Add("I&mport Contractor Database...", null, (s, e) => Transfer(TransferType.GroundCallImport));
            miGroundCall.DropDownItems.Add("C&reate Ground Call...", null, (s, e) => ShowDialog<CreateGroundCallDlg>());
            miGroundCall.DropDownItems.Add("&Export Ground Call...", null, (s, e) => Transfer(TransferType.GroundCallExport));

            var miReports = new ToolStripMenuItem("&Reports", null, (s, e) => ShowReports());

            var miConfiguration = new ToolStripMenuItem("&Configuration", null, (s, e) => ShowConfiguration());

            _menu.Items.AddRange(new ToolStripItem[] { miSite, _miHandheld, miHost, miGroundCall, miReports, miConfiguration });

            _pnlContent = new Panel { Dock = DockStyle.Fill, Name = "_pnlContent" };

            var pnlValidations = new Panel { Dock = DockStyle.Right, Width = 320 };
            _lblValidationTime = new ValidationTimeLabel { Dock = DockStyle.Top };
            _lvValidations = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            _lvValidations.Columns.Add("Type", 60);
            _lvValidations.Columns.Add("Validation", 250);
            _lvValidations.ItemActivate += OnValidationActivate;
            pnlValidations.Controls.Add(_lvValidations);
            pnlValidations.Controls.Add(_lblValidationTime);

            _lblToolTip = new ToolTipLabel { Dock = DockStyle.Bottom };
            _lblVersion = new Label { Dock = DockStyle.Bottom, Height = 18, TextAlign = ContentAlignment.MiddleRight };

            Controls.Add(_pnlContent);
            Controls.Add(pnlValidations);
            Controls.Add(_lblToolTip);
            Controls.Add(_lblVersion);
            Controls.Add(_menu);
            MainMenuStrip = _menu;

            ClientSize = new Size(1200, 800);
            KeyPreview = true;
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;

            ResumeLayout(false);
            PerformLayout();
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            // Program.Version throws when the configured software version has fewer than four
            // dot-separated parts, and the load fails with it.
            _lblVersion.Text = Program.Version;

            // The view manager shows the site list in the content panel as soon as it is made.
            _viewManager = Injector.Resolve<IViewManager>(_pnlContent.IsParameter("parent"));
            // Each resize of the content panel has the view manager lay out the current view
            // again.
            _pnlContent.Resize += (s, args) => _viewManager.SetViewInfo();

            // The device and the folder watchers publish from their own threads, so their changes are
            // handed to the window's thread.
            _validationChange.Subscribe(OnValidationChange);
            // BeginInvoke needs the window handle, which exists by the time OnLoad runs, so these
            // subscriptions are made here and not in the constructor.
            _handheldChangedEvent.Subscribe(info => BeginInvoke((Action)(() => OnHandheldChanged(info))));
            _directoryHasFilesChangeEvent.Subscribe(payload => BeginInvoke((Action)(() => OnDirectoryHasFilesChange(payload))));
            // On a change of visit the validation manager announces no removal of the closed visit's results: the list is
            // made afresh from the results it has loaded for the new visit (its own subscription runs first, at the same priority).
            Injector.Resolve<ISiteVisitChanged>().Subscribe(siteVisitId => RefreshValidations(), int.MaxValue);

            // The handheld is looked for from here on; its connection enables the handheld menu.
            _miHandheld.Enabled = Injector.Resolve<IHandheld>().IsConnected;
            // The menus start from the watchers' current file lists; later changes come through
            // OnDirectoryHasFilesChange.
            _miHostDownload.Enabled = _downloadZipDirectoryWatcher.CurrentFiles.Any() || _jsonStagingDirectoryWatcher.CurrentFiles.Any();
            _miImportGroundCall.Enabled = _groundCallImportDirectoryWatcher.CurrentFiles.Any();
            // The label is marked as filtered whenever an exclusion filter is set, so the user
            // knows some results are hidden.
            _lblValidationTime.Filtered = !string.IsNullOrEmpty(Properties.Settings.Default.BvrExclusionfilter);
        }

        protected override void OnClosing(object sender, CancelEventArgs e)
        {
            // Edits still open are saved, after asking, before the program ends; a failed save
            // keeps the window open.
            if (_viewManager != null && !_viewManager.SaveData(true))
            {
                e.Cancel = true;
            }

            base.OnClosing(sender, e);
        }

        /// <summary>
        /// Returns false when there is no view manager yet or the current view has no Esc handler,
        /// which leaves the key to the base form.
        /// </summary>
        protected override bool OnEsc()
        {
            return _viewManager?.CurrentViewEscHandler?.HandleEscapeKey() ?? false;
        }

        private void ShowSiteList()
        {
            // If the user cancels or the save fails, the open site stays open.
            if (_viewManager.SaveData(true))
            {
                CloseSite();
            }
        }

        private void Transfer(TransferType transferType)
        {
            // A transfer changes the site databases, so the open site is saved and closed first.
            if (!_viewManager.SaveData(true))
            {
                return;
            }

            CloseSite();

            // The transfer type is passed by the constructor parameter name "transferType", so
            // renaming that parameter breaks this resolve.
            using (var dlg = Injector.Resolve<SiteTransferDlg>(transferType.IsParameter("transferType")))
            {
                dlg.ShowDialog(this);
            }

            // The site list is made again, so it shows the databases as the transfer left them.
            _viewManager.Reset();
        }

        private void CloseSite()
        {
            // The open view is left while its site is still open: hiding it validates it and saves
            // the results, as the views' own save paths do before a site is closed.
            _viewManager.Reset();
            // The visit id is cleared only after the reset, because the reset validates and saves
            // while the site is still open.
            _Global.SiteVisitId = null;
        }

        private void InstallOnHandheld()
        {
            using (var dlg = new EfrInstallDialog())
            {
                dlg.ShowDialog(this);
                if (!dlg.Install)
                {
                    return;
                }

                var handheldProxy = Injector.Resolve<IHandheldProxy>();
                _WaitCursor.Wait();
                try
                {
                    // SqlCe is installed before the program cab, and a failure in it does not stop
                    // the second install.
                    if (dlg.InstallSqlCe)
                    {
                        Install(handheldProxy, _settings.LocalMobileSqlCeCabPath, _settings.HandheldSqlCeCabPath);
                    }

                    // The lookup database is copied only when the program cab installs without an
                    // exception; the && skips Install entirely when that package was not chosen.
                    if (dlg.InstallSydafen && Install(handheldProxy, _settings.LocalMobileSydafenCab, _settings.HandheldSydafenCabPath))
                    {
                        handheldProxy.CopyLookupDatabaseToDevice();
                    }
                }
                finally
                {
                    // The cursor is restored even if the lookup copy throws.
                    _WaitCursor.Default();
                }
            }
        }

        /// <summary>
        /// A package that the handheld cannot install (its cab is missing here or fails on the device) gives its
        /// message, and the install goes on with the next package.
        /// </summary>
        private bool Install(IHandheldProxy handheldProxy, string localCabFilePath, string remoteCabFilePath)
        {
            try
            {
                handheldProxy.Install(localCabFilePath, remoteCabFilePath);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        private void ShowDialog<TDialog>() where TDialog : Form
        {
            // The dialog comes from the container so its dependencies are injected, and the using
            // disposes it after it closes.
            using (var dlg = Injector.Resolve<TDialog>())
            {
                dlg.ShowDialog(this);
            }
        }

        private void ShowReports()
        {
            // Reports need an open visit, and nothing is switched in the content panel without
            // one.
            if (_Global.SiteVisitId == null)
            {
                MessageBox.Show("Please select a sample site visit.");
                return;
            }

            // Reports open as a view in the content panel, not as a modal dialog.
            _viewManager.SwitchToView<CtrlReportsDlg>();
        }

        private void ShowConfiguration()
        {
            using (var dlg = new ConfigurationDlg(_settings))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // After OK, the printer and the filter flag are read again, and the list is
                    // rebuilt so a changed exclusion filter takes effect at once.
                    PrinterName = _settings.PrinterName ?? string.Empty;
                    _lblValidationTime.Filtered = !string.IsNullOrEmpty(Properties.Settings.Default.BvrExclusionfilter);
                    RefreshValidations();
                }
            }
        }

        private void OnHandheldChanged(HandheldChangeInfo info)
        {
            _miHandheld.Enabled = info.Connected;
        }

        private void OnDirectoryHasFilesChange(DirectoryHasFilesChangePayload payload)
        {
            // The ground call folder is checked first, so a path that matches it is never used for
            // the host download item.
            if (SameDirectory(payload.DirectoryPath, _groundCallImportDirectoryWatcher.Directory))
            {
                _miImportGroundCall.Enabled = payload.HasFiles;
            }
            else if (SameDirectory(payload.DirectoryPath, _downloadZipDirectoryWatcher.Directory) ||
                     SameDirectory(payload.DirectoryPath, _jsonStagingDirectoryWatcher.Directory))
            {
                // The download item stays on while either folder still has files. For example,
                // when the zip folder empties (HasFiles false) but the staging folder still holds
                // json, the item stays enabled.
                _miHostDownload.Enabled = payload.HasFiles || _downloadZipDirectoryWatcher.CurrentFiles.Any() || _jsonStagingDirectoryWatcher.CurrentFiles.Any();
            }
        }

        private static bool SameDirectory(string a, string b)
        {
            // Both paths are made absolute, lose any trailing separator, and are compared without
            // case. "C:\Data\" and "c:\data" therefore match, and a relative path is resolved
            // against the current directory.
            return string.Equals(Path.GetFullPath(a).TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(b).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);
        }

        private void OnValidationChange(ValidationChangePayload payload)
        {
            // A null payload (published after the F1 validation of all plots and after each screen
            // switch) lists the results afresh.
            if (payload == null || F1Validating)
            {
                if (!F1Validating)
                {
                    RefreshValidations();
                }

                return;
            }

            // The row is found by comparing its Tag with the payload's result, so an update
            // replaces the row rather than adding a second one. A changed result moves to the end
            // of the list.
            var existing = _lvValidations.Items.Cast<ListViewItem>().FirstOrDefault(item => (ValidationResult)item.Tag == payload.ValidationResult);
            if (existing != null)
            {
                _lvValidations.Items.Remove(existing);
            }

            // A removal (Added false) only deletes the row, and an excluded result is never added.
            if (payload.Added && !IsExcluded(payload.ValidationResult))
            {
                _lvValidations.Items.Add(ValidationItem(payload.ValidationResult));
            }
        }

        private void RefreshValidations()
        {
            // BeginUpdate stops the list repainting after each row while it is rebuilt.
            _lvValidations.BeginUpdate();
            _lvValidations.Items.Clear();
            // With no open visit, the list is left empty.
            if (_Global.SiteVisitId != null)
            {
                _Global.ValidationResults.Where(result => !IsExcluded(result)).ToList()
                    .ForEach(result => _lvValidations.Items.Add(ValidationItem(result)));
            }

            _lvValidations.EndUpdate();
        }

        /// <summary>
        /// The BVR exclusion filter lists validation ids, separated by commas, that are not shown.
        /// </summary>
        private static bool IsExcluded(ValidationResult result)
        {
            var filter = Properties.Settings.Default.BvrExclusionfilter;
            // The setting is read on every call, so a change takes effect on the next refresh. For
            // example, the filter "V1, V2" splits into "V1" and " V2", trims to "V1" and "V2", and
            // hides both ids; ids are compared with case.
            return !string.IsNullOrEmpty(filter) &&
                   filter.Split(',').Select(id => id.Trim()).Contains(result.ValidationId);
        }

        private static ListViewItem ValidationItem(ValidationResult result)
        {
            // The first text fills the Type column and the second fills the Validation column.
            return new ListViewItem(new[] { result.ErrorType.ToString(), result.Message }) { Tag = result };
        }

        private void OnValidationActivate(object sender, EventArgs e)
        {
            var result = _lvValidations.SelectedItems.Cast<ListViewItem>().Select(item => (ValidationResult)item.Tag).FirstOrDefault();
            // Only the first selected row is used, and nothing happens when its view name is
            // missing or not registered with the dynamic view provider.
            if (result != null && result.ViewName != null && _dynamicViewProvider.IsRegistered(result.ViewName))
            {
                _viewManager.ShowValidationError(_dynamicViewProvider[result.ViewName], result);
            }
        }
    }
}
