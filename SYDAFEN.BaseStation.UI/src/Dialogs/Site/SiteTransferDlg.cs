/*
 * Shows the sites one transfer type can act on, lets the user tick some and runs that transfer on
 * them through the handheld proxy, the host proxy or the domain processor. OnLoad fills Sites once
 * from SourceSites, which picks the source list by transfer type, and binds it to the grid. The
 * Transfer click reads the ticks back from the same list, asks to confirm deletes, and hands the
 * ticked sites to Transfer, which picks the proxy call by the same transfer type. A ground-call
 * import needs the contractor database to be picked while the dialog loads, and the import reads
 * it again later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Domain.Model;
using SYDAFEN.BaseStation.Proxy.GroundCallContractorLink;
using SYDAFEN.BaseStation.Proxy.Handheld;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.BaseStation.UI.Dialogs.Progress;
using SYDAFEN.BaseStation.ViewModel.Proxy;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.BaseStation.UI.Dialogs.Site
{
    /// <summary>
    /// Lists the sites one transfer can take (local, handheld or host sites, by transfer type),
    /// lets the user tick them and runs the transfer on the ticked ones. Handheld sites that must
    /// be merged go through the merge, the others through the plain upload.
    /// </summary>
    public class SiteTransferDlg : Form
    {
        private readonly TransferType _transferType;
        private readonly IDomainProcessor _domainProcessor;
        private readonly string _appDirectory;
        private readonly DataGridView _dgvSites = new DataGridView();
        /// <summary>
        /// Ticked by default and shown only for host and handheld uploads; its value is always
        /// passed to Transfer, but only the upload and merge calls read it.
        /// </summary>
        private readonly CheckBox _cbIncludeFiles = new CheckBox { Text = "Include files", AutoSize = true, Checked = true };
        private readonly Button _btnTransfer = new Button { Text = "Transfer" };
        // The contractor database whose sites a ground-call import lists and imports: the user picks it when the
        // dialog opens.
        private string _contractorDatabase;

        public SiteTransferDlg(TransferType transferType, IDomainProcessor domainProcessor, IExecutableDirectoryInfo executableDirectoryInfo)
        {
            _transferType = transferType;
            _domainProcessor = domainProcessor;
            _appDirectory = executableDirectoryInfo.Directory;
            InitializeComponent();
        }

        /// <summary>
        /// Starts as an empty list, so if loading fails the grid binds to no rows instead of null.
        /// </summary>
        public List<TransferableSiteVm> Sites { get; private set; } = new List<TransferableSiteVm>();

        /// <summary>
        /// Resolved through the injector on every read, with the executable directory passed as the
        /// appDirectory parameter.
        /// </summary>
        private IHostProxy HostProxy => Injector.Resolve<IHostProxy>(Injector.IsParameter((object)_appDirectory, "appDirectory"));

        private IHandheldProxy HandheldProxy => Injector.Resolve<IHandheldProxy>();

        private bool IsHandheld => _transferType == TransferType.HandheldUpload ||
                                   _transferType == TransferType.HandheldDownload ||
                                   _transferType == TransferType.HandheldDelete;

        /// <summary>
        /// AutoGenerateColumns is off, so only these columns show; each one binds by property name
        /// to the view models in Sites. The button panel flows right to left, so Cancel ends up
        /// rightmost and the Include files box leftmost. Select All sets the flags on the view
        /// models directly and then calls Refresh so the grid repaints the new ticks.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Site Transfer - " + _transferType;
            ClientSize = new Size(760, 480);
            StartPosition = FormStartPosition.CenterParent;

            _dgvSites.Dock = DockStyle.Fill;
            _dgvSites.AutoGenerateColumns = false;
            _dgvSites.AllowUserToAddRows = false;
            _dgvSites.AllowUserToDeleteRows = false;
            _dgvSites.RowHeadersVisible = false;
            _dgvSites.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _dgvSites.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = nameof(TransferableSiteVm.Transfer), HeaderText = "Transfer" });
            AddTextColumn(nameof(TransferableSite.Project), "Project");
            AddTextColumn(nameof(TransferableSite.SiteIdentifier), "Sample #");
            AddTextColumn(nameof(TransferableSite.SitePurposeName), "Purpose");
            AddTextColumn(nameof(TransferableSite.PspSitePurposeName), "PSP Purpose");
            AddTextColumn(nameof(TransferableSite.SiteVisitPurpose), "Visit Purpose");
            AddTextColumn(nameof(TransferableSite.SiteVisitStatus), "Status");

            var btnAll = new Button { Text = "Select All" };
            btnAll.Click += (s, e) => { Sites.ForEach(site => site.Transfer = true); _dgvSites.Refresh(); };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            _btnTransfer.Click += OnTransferClick;
            CancelButton = btnCancel;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, _btnTransfer, btnAll, _cbIncludeFiles });
            _cbIncludeFiles.Visible = _transferType == TransferType.HostUpload || _transferType == TransferType.HandheldUpload;

            Controls.Add(_dgvSites);
            Controls.Add(buttons);
        }

        private void AddTextColumn(string property, string header)
        {
            _dgvSites.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header, ReadOnly = true });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Cursor = Cursors.WaitCursor;
            try
            {
                // ToList runs inside the try, so a proxy failure is caught here as well; Sites
                // then keeps its empty list and Transfer stays disabled.
                Sites = SourceSites().Select(ToVm).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // Binding happens after the try, so the grid is bound even when loading failed or
            // returned nothing.
            _dgvSites.DataSource = Sites;
            _btnTransfer.Enabled = Sites.Any();
        }

        /// <summary>
        /// Uploads and deletes on the handheld offer the handheld's sites, the host download the
        /// staged host files, the ground-call import the contractor database's sites, and every other
        /// transfer the local site databases.
        /// </summary>
        private IEnumerable<TransferableSite> SourceSites()
        {
            // The default branch serves HostUpload, GroundCallExport and Delete, all of which act
            // on the local site databases.
            switch (_transferType)
            {
                case TransferType.HandheldUpload:
                case TransferType.HandheldDelete:
                    return HandheldProxy.External;
                case TransferType.HandheldDownload:
                    return HandheldProxy.Internal;
                case TransferType.HostDownload:
                    return HostProxy.External;
                case TransferType.GroundCallImport:
                    // If the picker is cancelled the list is empty, the Transfer button stays
                    // disabled, and the import can never run without _contractorDatabase being
                    // set.
                    return PickContractorDatabase() ? HostProxy.GroundCallImports(_contractorDatabase) : new TransferableSite[0];
                default:
                    return HostProxy.Internal;
            }
        }

        private bool PickContractorDatabase()
        {
            // CheckFileExists makes the open dialog reject a name that is not an existing file, so
            // the import always gets a real path.
            using (var dialog = GroundCallMdb.MdbOpenDialog("Import SYDAFEN Ground Call Database", null))
            {
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }

                _contractorDatabase = dialog.FileName;
                return true;
            }
        }

        private static TransferableSiteVm ToVm(TransferableSite site)
        {
            return new TransferableSiteVm
            {
                Path = site.Path,
                Project = site.Project,
                PspSitePurposeName = site.PspSitePurposeName,
                SiteIdentifier = site.SiteIdentifier,
                SitePurposeName = site.SitePurposeName,
                SitePurposeCategory = site.SitePurposeCategory,
                SiteVisitPurpose = site.SiteVisitPurpose,
                SiteVisitStatus = site.SiteVisitStatus
            };
        }

        private void OnTransferClick(object sender, EventArgs e)
        {
            // Commits a checkbox edit still in progress, so the last tick reaches its view model
            // before the flags are read.
            _dgvSites.EndEdit();
            // Each view model is cast back to TransferableSite, because the proxies take the model
            // type.
            var chosen = Sites.Where(site => site.Transfer).Cast<TransferableSite>().ToList();
            if (!chosen.Any())
            {
                MessageBox.Show("Please select at least one site.", Text);
                return;
            }

            // Only the two delete types ask for confirmation. For example, three ticked sites show
            // "Delete 3 site(s)?", and any answer but Yes leaves the dialog open with nothing
            // done.
            if ((_transferType == TransferType.Delete || _transferType == TransferType.HandheldDelete) &&
                DialogResult.Yes != MessageBox.Show($"Delete {chosen.Count} site(s)?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                return;
            }

            // The progress form is shown modelessly over this dialog and is disposed when the
            // transfer ends or fails.
            using (var progress = new TransferProgressForm())
            {
                progress.Show(this);
                Cursor = Cursors.WaitCursor;
                try
                {
                    Transfer(chosen, _cbIncludeFiles.Checked, progress.TransferProgress);
                    // The result is set to OK only after Transfer returns; on an exception the
                    // error is shown and the dialog stays open with the ticks kept.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void Transfer(List<TransferableSite> sites, bool includeFiles, Common.Processor.Transfer.TransferProgress progress)
        {
            switch (_transferType)
            {
                case TransferType.HandheldUpload:
                    // Merge runs before the plain upload. With three ticked sites of which one has
                    // MustMerge, Merge gets that one and Upload gets the other two.
                    var toMerge = sites.Where(site => site.MustMerge).ToList();
                    if (toMerge.Any())
                    {
                        HandheldProxy.Merge(toMerge, includeFiles, progress);
                    }

                    // Upload is called even when every ticked site was merged, and then it gets an
                    // empty list.
                    HandheldProxy.Upload(sites.Except(toMerge).ToList(), includeFiles, progress);
                    break;
                case TransferType.HandheldDownload:
                    HandheldProxy.Download(sites, progress);
                    break;
                case TransferType.HandheldDelete:
                    HandheldProxy.Delete(sites);
                    break;
                case TransferType.HostDownload:
                    HostProxy.Download(sites, progress);
                    break;
                case TransferType.HostUpload:
                    HostProxy.Upload(sites, includeFiles, progress);
                    break;
                case TransferType.GroundCallExport:
                    HostProxy.ExportGroundCall(sites);
                    break;
                case TransferType.GroundCallImport:
                    HostProxy.ImportGroundCallMdb(sites, _contractorDatabase, progress);
                    break;
                case TransferType.Delete:
                    // Deletes each site's database by its Path, one at a time, in the order the
                    // sites were ticked.
                    sites.ForEach(site => _domainProcessor.DeleteDatabase(site.Path, true));
                    break;
            }
        }
    }
}
