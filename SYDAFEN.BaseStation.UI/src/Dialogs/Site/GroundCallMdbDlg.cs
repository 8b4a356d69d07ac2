/*
 * Lets the user tick ground call projects from a repository and export them into a new Access
 * database file at a chosen path. The constructor opens the repository, and on load the dialog
 * copies each project into a bound grid of checkable rows. Ticks in the grid and the file name
 * together decide, through EnableCreate, whether the create button is enabled. The browse button
 * opens a file picker whose FileOk handler confirms overwriting. The create button hands the
 * ticked projects to GroundCallMdb and deletes the file if the export throws.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.BaseStation.Proxy.GroundCallContractorLink;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.BaseStation.UI.Main;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Labels;

namespace SYDAFEN.BaseStation.UI.Dialogs.Site
{
    /// <summary>
    /// Modal dialog built on the shared Dialog base, from which it inherits the _ToolTip and
    /// _WaitCursor helpers used below.
    /// </summary>
    public class GroundCallMdbDlg : Dialog
    {
        /// <summary>
        /// Opened in the constructor and read once by LoadData; the grid holds copies, so later
        /// repository changes don't reach it.
        /// </summary>
        private readonly IGroundCallProjectRepository _groundCallProjectRepository;
        private readonly MainForm _mainForm;
        private readonly IHostProxy _hostProxy;
        /// <summary>
        /// Column 0 is the checkbox column bound by name to Select; SelectedProjects and the toggle
        /// button both index it as 0.
        /// </summary>
        private DataGridView _dgvGroundCallProjects;
        private MetadataButton _btnSelectMdb;
        private MetadataButton _btnCancel;
        private MetadataLabel _lblGroundCallProjects;
        private MetadataButton _btnCreateMdb;
        private MetadataLabel metadataLabel1;
        /// <summary>
        /// Read-only from the designer, so its text only changes through the file picker, and each
        /// change runs EnableCreate.
        /// </summary>
        private BaseTextBox _tbFileName;
        private DataGridViewCheckBoxColumn colSelect;
        private DataGridViewTextBoxColumn _colProject;
        private MetadataButton _btnSelectAll;
        private MetadataLabel metadataLabel2;
        private MetadataLabel metadataLabel3;
        /// <summary>
        /// When ticked, a successful export opens Explorer at the new file.
        /// </summary>
        private CheckBox _chkOpen;
        private CheckBox _chkExportAll;

        /// <summary>
        /// Used by the forms designer; the repository and proxy stay unset, so the dialog cannot
        /// load data this way.
        /// </summary>
        public GroundCallMdbDlg()
        {
            InitializeComponent();
        }

        public GroundCallMdbDlg(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTipChange,
            ILookupCache lookupCache,
            IGroundCallProjectRepository groundCallProjectRepository,
            ISettings settings,
            IExecutableDirectoryInfo executableDirectoryInfo,
            MainForm mainForm
        )
        : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache)
        {
            ControlBox = true; 
            InitializeComponent();
            _groundCallProjectRepository = groundCallProjectRepository;
            // The project repository is opened here, so LoadData can list its projects on load.
            _groundCallProjectRepository.Open(settings.GroundCallProjectsDatabase);
            // Uses the first open form as the main form, not the mainForm argument.
            _mainForm = (MainForm)Application.OpenForms[0];
            // Resolves the host proxy through the injector, passing the executable directory under
            // the parameter name appDirectory.
            _hostProxy = Injector.Resolve<IHostProxy>(Injector.IsParameter(executableDirectoryInfo.Directory, "appDirectory"));
        }


        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void OnDgvGroundCallProjectsCellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            // The export-all option is hidden and disabled, so CreateMdb normally gets false for
            // it.
            _chkExportAll.Visible = _chkExportAll.Enabled = false;
            // Sizes the browse button to the text box it sits beside.
            _btnSelectMdb.Height = _tbFileName.Height;            
            // EnableCreate runs after the grid is filled and the handlers are attached, so the
            // create button starts disabled while the file name is empty.
            LoadData();
            SetUpEvents();
            EnableCreate();
        }

        private void LoadData()
        {
            try
            {
                _ToolTip.Set("Loading sites...");
                _WaitCursor.Wait();
                // One row per repository project; an empty repository leaves the grid empty, so
                // SelectedProjects yields nothing and Create stays disabled.
                var gcs = new NotifiableCollection<GroundCallMdbProject>();
                _groundCallProjectRepository.Projects
                    .ForEach(gcp => 
                    {
                        // Only the project name and id are copied; the grid binds these wrapper
                        // items, not the repository items.
                        var gc = new GroundCallMdbProject { ProjectName = gcp.ProjectName, ProjectId = gcp.ProjectId };
                        gcs.Add(gc);
                    }
                );
                // Turned off so only the two designer columns show, bound by their
                // DataPropertyName.
                _dgvGroundCallProjects.AutoGenerateColumns = false;
                _dgvGroundCallProjects.DataSource = gcs;
            }
            catch (Exception ex)
            {
                // On a load failure the dialog closes, the error is logged, and the user is told.
                Close();
                Log.Warning("Error in listing ground call projects.", ex);
                MessageBox.Show(this, string.Empty, "Error in listing ground call projects.");
            }
            finally
            {
                // Reset on both paths, including after the dialog has closed on error.
                _WaitCursor.Default();
                _ToolTip.Set(string.Empty);
            }
        }

        /// <summary>
        /// Called once from OnLoad; each call adds another copy of every handler, so a second call
        /// would make each click run twice.
        /// </summary>
        private void SetUpEvents()
        {
            _btnSelectMdb.Click += _btnSelectMdb_Click;
            _btnCancel.Click += OnBtnCancelClick;
            _btnSelectAll.Click += _btnSelectAll_Click;
            _btnCreateMdb.Click += _btnCreateMdb_Click;
            _dgvGroundCallProjects.CellEnter += OnDgvGroundCallProjectsCellEnter;
            _dgvGroundCallProjects.CellContentClick += _dgvGroundCallProjects_CellContentClick;
            _tbFileName.TextChanged += _tbFileName_TextChanged;
        }

        private void _dgvGroundCallProjects_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A checkbox click only changes the cell's edit value; committing it here makes the
            // bound value current before SelectedProjects reads it.
            _dgvGroundCallProjects.CommitEdit(DataGridViewDataErrorContexts.Commit);
            EnableCreate();
        }

        private void _tbFileName_TextChanged(object sender, EventArgs e)
        {
            EnableCreate();
        }

        /// <summary>
        /// For example, a chosen path with no ticked rows gives true &amp;&amp; false, so the
        /// button stays disabled.
        /// </summary>
        private void EnableCreate()
        {
            // Create needs both a destination file and at least one ticked project; this runs
            // after every change to either.
            _btnCreateMdb.Enabled = !_tbFileName.Text.IsNullOrEmpty() && SelectedProjects.Any();
        }

        private void _btnCreateMdb_Click(object sender, EventArgs e)
        {
            _WaitCursor.Wait();
            try
            {
                // The lazy SelectedProjects is passed unevaluated, so the ticks are read when
                // CreateMdb enumerates it; the second constructor argument is null.
                new GroundCallMdb(_tbFileName.Text, null).CreateMdb(SelectedProjects, _chkExportAll.Checked);
            }
            catch (Exception)
            {
                // A failed export may leave a partly written file at the chosen path, so it is
                // removed before the error is rethrown.
                if (File.Exists(_tbFileName.Text))
                {
                    File.Delete(_tbFileName.Text);
                }
                // Rethrowing after the delete lets the failure reach the caller; the wait cursor
                // is still reset by the finally block.
                throw;
            }
            finally
            {
                _WaitCursor.Default();
            }

            if (_chkOpen.Checked)
            {
                // Explorer's /select opens the folder holding the file and highlights it. The path
                // is quoted so names with spaces still work.
                Process.Start(new ProcessStartInfo { Arguments = String.Format("/select, \"{0}\"", _tbFileName.Text), FileName = "explorer.exe" });
            }
            // Only reached after a successful export; a failure rethrows before this point.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Example: with three rows ticked true, false, true, this yields the first and third bound
        /// projects.
        /// </summary>
        private IEnumerable<GroundCallMdbProject> SelectedProjects
        {
            get
            {
                // Reads column 0 as a bool for every row, so each row must hold a non-null bool
                // there. The query is lazy and re-reads the grid each time it is enumerated.
                return _dgvGroundCallProjects.Rows.Cast<DataGridViewRow>()
                    .Where(row => (bool)row.Cells[0].Value)
                    .Select(r => r.DataBoundItem as GroundCallMdbProject);
            }
        }

        private void _btnSelectAll_Click(object sender, EventArgs e)
        {
            // Values are set on the cells directly rather than through an edit, so no CommitEdit
            // is needed before EnableCreate reads them.
            _dgvGroundCallProjects.Rows.Cast<DataGridViewRow>()
                .ForEach(row => 
                {
                    // Inverts each row's tick on its own rather than setting all rows to one
                    // state, so a mixed selection stays mixed in reverse.
                    row.Cells[0].Value = !((bool)row.Cells[0].Value);
                }
                );
            // For example, with every row ticked, the toggle clears them all and this disables
            // Create.
            EnableCreate();
        }

        private void _btnSelectMdb_Click(object sender, EventArgs e)
        {
            // MdbOpenDialog is given Selected_FileOk, which expects its sender to be an
            // OpenFileDialog; the picker is disposed when the using block ends.
            using (var dialog = GroundCallMdb.MdbOpenDialog("Create SYDAFEN Ground Call Database", Selected_FileOk))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Setting the text raises TextChanged, which runs EnableCreate; a cancelled
                    // picker leaves the previous path in place.
                    _tbFileName.Text = dialog.FileName;
                }
            }
        }

        private void Selected_FileOk(object sender, CancelEventArgs e)
        {
            // The existing-file prompt runs inside FileOk so that answering No keeps the picker
            // open for a new name instead of closing it.
            e.Cancel = false;
            var dialog = sender as OpenFileDialog;
            if (dialog.FileName.IsNullOrEmpty())
            {
                // An empty name is refused and the picker stays open.
                e.Cancel = true;
                return;
            }
            if (File.Exists(dialog.FileName))
            {
                // A Yes answer leaves Cancel false and the picker closes with this name; No sets
                // Cancel and keeps it open.
                e.Cancel = !SYDAFEN.Common.UI.Textboxes.Msg.YN("The file already exists.  Replace it?");
            }
        }

        /// <summary>
        /// Designer layout: the checkbox column is added first, which is why code elsewhere reads
        /// Cells[0]. CancelButton lets Escape close the dialog through the Close button, and
        /// AcceptButton maps Enter to the Create button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroundCallMdbDlg));
            _dgvGroundCallProjects = new System.Windows.Forms.DataGridView();
            colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            _colProject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            _btnSelectMdb = new MetadataButton();
            _btnCancel = new MetadataButton();
            _lblGroundCallProjects = new MetadataLabel();
            _btnCreateMdb = new MetadataButton();
            _chkOpen = new System.Windows.Forms.CheckBox();
            metadataLabel1 = new MetadataLabel();
            _tbFileName = new BaseTextBox();
            _btnSelectAll = new MetadataButton();
            metadataLabel2 = new MetadataLabel();
            metadataLabel3 = new MetadataLabel();
            _chkExportAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)_dgvGroundCallProjects).BeginInit();
            SuspendLayout();
            // 
            // _dgvGroundCallProjects
            // 
            _dgvGroundCallProjects.AllowUserToAddRows = false;
            _dgvGroundCallProjects.AllowUserToDeleteRows = false;
            _dgvGroundCallProjects.AllowUserToResizeColumns = false;
            _dgvGroundCallProjects.AllowUserToResizeRows = false;
            _dgvGroundCallProjects.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            _dgvGroundCallProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _dgvGroundCallProjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colSelect, _colProject });
            _dgvGroundCallProjects.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            _dgvGroundCallProjects.Location = new System.Drawing.Point(8, 36);
            _dgvGroundCallProjects.Margin = new System.Windows.Forms.Padding(4);
            _dgvGroundCallProjects.Name = "_dgvGroundCallProjects";
            _dgvGroundCallProjects.RowHeadersVisible = false;
            _dgvGroundCallProjects.Size = new System.Drawing.Size(186, 243);
            _dgvGroundCallProjects.TabIndex = 0;
            // 
            // colSelect
            // 
            colSelect.DataPropertyName = "Select";
            colSelect.Frozen = true;
            colSelect.HeaderText = "Sel";
            colSelect.MinimumWidth = 50;
            colSelect.Name = "colSelect";
            colSelect.ToolTipText = "Click to select the Project.";
            colSelect.Width = 50;
            // 
            // _colProject
            // 
            _colProject.DataPropertyName = "ProjectName";
            _colProject.Frozen = true;
            _colProject.HeaderText = "Project";
            _colProject.Name = "_colProject";
            _colProject.ReadOnly = true;
            // 
            // _btnSelectMdb
            // 
            _btnSelectMdb.AllowFocus = true;
            _btnSelectMdb.Location = new System.Drawing.Point(574, 35);
            _btnSelectMdb.Margin = new System.Windows.Forms.Padding(4);
            _btnSelectMdb.Name = "_btnSelectMdb";
            _btnSelectMdb.Size = new System.Drawing.Size(36, 24);
            _btnSelectMdb.TabIndex = 1;
            _btnSelectMdb.Text = "...";
            _btnSelectMdb.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            _btnCancel.AllowFocus = true;
            _btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _btnCancel.Location = new System.Drawing.Point(473, 296);
            _btnCancel.Margin = new System.Windows.Forms.Padding(4);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(133, 32);
            _btnCancel.TabIndex = 4;
            _btnCancel.Text = "Close";
            _btnCancel.UseVisualStyleBackColor = true;
            // 
            // _lblGroundCallProjects
            // 
            _lblGroundCallProjects.AutoSize = true;
            _lblGroundCallProjects.Location = new System.Drawing.Point(9, 16);
            _lblGroundCallProjects.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblGroundCallProjects.Name = "_lblGroundCallProjects";
            _lblGroundCallProjects.Size = new System.Drawing.Size(102, 17);
            _lblGroundCallProjects.TabIndex = 5;
            _lblGroundCallProjects.Text = "Select Projects";
            // 
            // _btnCreateMdb
            // 
            _btnCreateMdb.AllowFocus = true;
            _btnCreateMdb.Location = new System.Drawing.Point(208, 296);
            _btnCreateMdb.Margin = new System.Windows.Forms.Padding(4);
            _btnCreateMdb.Name = "_btnCreateMdb";
            _btnCreateMdb.Size = new System.Drawing.Size(250, 32);
            _btnCreateMdb.TabIndex = 3;
            _btnCreateMdb.Text = "Create Access Database";
            _btnCreateMdb.UseVisualStyleBackColor = true;
            // 
            // _chkOpen
            // 
            _chkOpen.AutoSize = true;
            _chkOpen.Location = new System.Drawing.Point(208, 74);
            _chkOpen.Name = "_chkOpen";
            _chkOpen.Size = new System.Drawing.Size(279, 21);
            _chkOpen.TabIndex = 2;
            _chkOpen.Text = "Open the MS Access folder when done.";
            _chkOpen.UseVisualStyleBackColor = true;
            // 
            // metadataLabel1
            // 
            metadataLabel1.AutoSize = true;
            metadataLabel1.Location = new System.Drawing.Point(205, 16);
            metadataLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            metadataLabel1.Name = "metadataLabel1";
            metadataLabel1.Size = new System.Drawing.Size(319, 17);
            metadataLabel1.TabIndex = 9;
            metadataLabel1.Text = "Select the destination MS Access database name";
            // 
            // _tbFileName
            // 
            _tbFileName.BackColor = System.Drawing.Color.Orange;
            _tbFileName.Location = new System.Drawing.Point(208, 36);
            _tbFileName.Name = "_tbFileName";
            _tbFileName.ReadOnly = true;
            _tbFileName.Size = new System.Drawing.Size(366, 22);
            _tbFileName.TabIndex = 10;
            _tbFileName.TabStop = false;
            // 
            // _btnSelectAll
            // 
            _btnSelectAll.AllowFocus = true;
            _btnSelectAll.Location = new System.Drawing.Point(8, 296);
            _btnSelectAll.Margin = new System.Windows.Forms.Padding(4);
            _btnSelectAll.Name = "_btnSelectAll";
            _btnSelectAll.Size = new System.Drawing.Size(186, 32);
            _btnSelectAll.TabIndex = 2;
            _btnSelectAll.TabStop = false;
            _btnSelectAll.Text = "Toggle Selection";
            _btnSelectAll.UseVisualStyleBackColor = true;
            // 
            // metadataLabel2
            // 
            metadataLabel2.Location = new System.Drawing.Point(205, 133);
            metadataLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            metadataLabel2.Name = "metadataLabel2";
            metadataLabel2.Size = new System.Drawing.Size(401, 115);
            metadataLabel2.TabIndex = 11;
            metadataLabel2.Text = resources.GetString("metadataLabel2.Text");
            // 
            // metadataLabel3
            // 
            metadataLabel3.AutoSize = true;
            metadataLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            metadataLabel3.Location = new System.Drawing.Point(205, 104);
            metadataLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            metadataLabel3.Name = "metadataLabel3";
            metadataLabel3.Size = new System.Drawing.Size(80, 17);
            metadataLabel3.TabIndex = 12;
            metadataLabel3.Text = "Instructions";
            // 
            // _chkExportAll
            // 
            _chkExportAll.AutoSize = true;
            _chkExportAll.Location = new System.Drawing.Point(208, 257);
            _chkExportAll.Name = "_chkExportAll";
            _chkExportAll.Size = new System.Drawing.Size(177, 21);
            _chkExportAll.TabIndex = 13;
            _chkExportAll.Text = "DEBUG Export all data.";
            _chkExportAll.UseVisualStyleBackColor = true;
            // 
            // GroundCallMdbDlg
            // 
            AcceptButton = _btnCreateMdb;
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            CancelButton = _btnCancel;
            ClientSize = new System.Drawing.Size(619, 345);
            Controls.Add(_chkExportAll);
            Controls.Add(_chkOpen);
            Controls.Add(metadataLabel3);
            Controls.Add(metadataLabel2);
            Controls.Add(_btnSelectAll);
            Controls.Add(_tbFileName);
            Controls.Add(metadataLabel1);
            Controls.Add(_btnCreateMdb);
            Controls.Add(_lblGroundCallProjects);
            Controls.Add(_btnCancel);
            Controls.Add(_btnSelectMdb);
            Controls.Add(_dgvGroundCallProjects);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new System.Windows.Forms.Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GroundCallMdbDlg";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Create Ground Call Access Database";
            ((System.ComponentModel.ISupportInitialize)_dgvGroundCallProjects).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }


    }
}
