using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.Utility;
using SYDAFEN.Common.Grid.Core;
using SYDAFEN.Common.Grid.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.BaseStation.DataTransfer.Validation;
using SYDAFEN.BaseStation.Proxy.Mapping;
using SYDAFEN.BaseStation.UI.Metadata.Site;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.IO.Directory;

namespace SYDAFEN.BaseStation.UI.Dialogs.Site
{
    /// <summary>
    /// This class represents import ground call dialog.
    /// </summary>
    public class ImportGroundCallDlg : MetadataDialog
    {
        #region Fields.

        /// <summary>
        /// The ground call project repository.
        /// </summary>
        private readonly IGroundCallProjectRepository _groundCallProjectRepository;

        /// <summary>
        /// The selected ground call project.
        /// </summary>
        private GroundCallProject _groundCallProject;

        /// <summary>
        /// The domain metadata repository.
        /// </summary>
        private readonly IDomainMetadataRepository _domainMetadataRepository;

        /// <summary>
        /// The selected imports.
        /// </summary>
        private readonly List<string> _selectedImports;

        /// <summary>
        /// The settings.
        /// </summary>
        private readonly ISettings _settings;

        /// <summary>
        /// The ground call file transfer converter.
        /// </summary>
        private readonly IGroundCallFileTransferConverter _groundCallFileTransferConverter;

        /// <summary>
        /// The ground call projects data grid view.
        /// </summary>
        private GroundCallProjectsGrid _dgvGroundCallProjects;

        /// <summary>
        /// The import metadata button.
        /// </summary>
        private MetadataButton _btnImport;

        /// <summary>
        /// The cancel metadata button.
        /// </summary>
        private MetadataButton _btnCancel;

        /// <summary>
        /// The ground call projects label.
        /// </summary>
        private MetadataLabel _lblGroundCallProjects;

        /// <summary>
        /// The ground call imports label.
        /// </summary>
        private MetadataLabel _lblGroundCallImports;

        /// <summary>
        /// The ground call imports data grid view.
        /// </summary>
        private StringGrid _dgvGroundCallImports;

        #endregion

        #region Constructors.

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportGroundCallDlg"/> class.
        /// </summary>
        public ImportGroundCallDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportGroundCallDlg"/> class.
        /// </summary>
        /// <param name="domainProcessor">The domain processor.</param>
        /// <param name="dataGlobal">The data global.</param>
        /// <param name="global">The global.</param>
        /// <param name="waitCursor">The wait cursor.</param>
        /// <param name="toolTipChange">The tool tip change.</param>
        /// <param name="lookupCache">The lookup cache.</param>
        /// <param name="activeView">The active view.</param>
        /// <param name="viewMetadataProvider">The metadata provider.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="executableDirectoryInfo">The executable directory information.</param>
        /// <param name="domainMetadataRepository">The domain metadata repository.</param>
        /// <param name="groundCallProjectRepository">The ground call project repository.</param>
        public ImportGroundCallDlg(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTipChange,
            ILookupCache lookupCache,
            IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider,
            ISettings settings,
            IExecutableDirectoryInfo executableDirectoryInfo,
            IDomainMetadataRepository domainMetadataRepository,
            IGroundCallProjectRepository groundCallProjectRepository)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            _settings = settings;

            _groundCallProjectRepository = groundCallProjectRepository;
            // Both repositories are opened as soon as the dialog is built, not when it is shown.
            // Creating the dialog therefore needs both configured databases to be reachable.
            _groundCallProjectRepository.Open(settings.GroundCallProjectsDatabase);

            _domainMetadataRepository = domainMetadataRepository;

            // The converter is resolved with the executable directory bound to its "appDirectory"
            // parameter instead of being injected, so every dialog gets its own instance.
            _groundCallFileTransferConverter = Injector.Resolve<IGroundCallFileTransferConverter>(
                Injector.IsParameter(executableDirectoryInfo.Directory, "appDirectory"));

            _domainMetadataRepository.Open(settings.MetadataDatabase);

            _selectedImports = new List<string>();
        }

        #endregion

        #region Methods.

        /// <summary>
        /// Binds the source.
        /// </summary>
        private void BindSource()
        {
            var groundCallProjects = new NotifiableCollection<GroundCallProject>();
            // The projects are copied into a new collection, so later changes to the repository
            // list do not reach the grid.
            _groundCallProjectRepository.Projects.ForEach(gcp => groundCallProjects.Add(gcp));
            _dgvGroundCallProjects.BindSource(groundCallProjects);

            var groundCallImports = new Collection<StringObject>();
            // Only the file name is stored, with no directory. The grid lists top-level files
            // only, and an empty folder gives an empty grid. A missing or unreadable folder throws
            // here, during OnLoad.
            Directory.GetFiles(_settings.GroundCallImportDirectory).ForEach(path => groundCallImports.Add(new SelectableStringObject { Value = Path.GetFileName(path) }));
            _dgvGroundCallImports.BindSource(groundCallImports);
        }

        /// <summary>
        /// Enables or disables controls based on current state.
        /// </summary>
        private void EnableControls()
        {
            // Import needs both a project and at least one ticked file. This is the only guard
            // before OnBtnImportClick uses _groundCallProject.
            _btnImport.Enabled = _groundCallProject != null && _selectedImports.Any();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected override void Initialize()
        {
            // Designer controls are created here, before base.Initialize, because the base setup
            // applies metadata through SetMetadata, which uses these fields.
            InitializeComponent();

            base.Initialize();
        }

        /// <summary>
        /// Called on BtnCancel Click.
        /// </summary>
        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Called on BtnImport Click.
        /// </summary>
        private void OnBtnImportClick(object sender, EventArgs e)
        {
            // _groundCallProject is not null here, because EnableControls enables the button only
            // once a project has been entered.
            _ToolTip.Set(string.Format("Importing Ground Calls to project {0}", _groundCallProject.ProjectName));
            _WaitCursor.Wait();

            // Files import one at a time in tick order, all into the project selected at click
            // time. A file that fails the schema check skips the rest: the user reads why and the
            // dialog stays open.
            try
            {
                _selectedImports.ForEach(import =>
                    _groundCallFileTransferConverter.ImportGroundCalls(import, _groundCallProject));
            }
            catch (DtoJsonException exception)
            {
                _WaitCursor.Default();
                Msg.Error(exception.Message, Text);
                return;
            }

            // The dialog closes before the cursor and tip are reset. Both are shared services, so
            // they still update after the form is gone.
            Close();

            _WaitCursor.Default();
            _ToolTip.Set(string.Format("Ground Calls Imported to project {0}", _groundCallProject.ProjectName));
        }

        /// <summary>
        /// Called on DgvGroundCallImports Cell Content Click.
        /// </summary>
        private void OnDgvGroundCallImportsCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 1 is the checkbox column. The same index is read as a bool in
            // OnDgvGroundCallImportsCellValueChanged, so both must change together if the columns
            // move.
            if (e.ColumnIndex == 1)
            {
                // A checkbox click leaves the cell in edit mode, and CellValueChanged would fire
                // only when the user left the cell. Committing here raises it at once, so the
                // Import button follows each tick.
                _dgvGroundCallImports.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Called on DgvGroundCallImports Cell Value Changed.
        /// </summary>
        private void OnDgvGroundCallImportsCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Deferred with BeginInvoke so the rebuild runs after the grid has finished its own
            // value-change handling. The selection is rebuilt from every row rather than patched
            // from the changed cell, so it always matches the ticks on screen.
            BeginInvoke(new Action(() =>
            {
                _selectedImports.Clear();

                ((DataGridView)_dgvGroundCallImports).Rows.Cast<DataGridViewRow>()
                        .Where(row => (bool)row.Cells[1].Value)
                        .Select(row => ((SelectableStringObject)row.DataBoundItem).Value)
                        .ForEach(import => _selectedImports.Add(import));

                EnableControls();
            }));
        }

        /// <summary>
        /// Called on DgvGroundCallProjects Cell Enter.
        /// </summary>
        private void OnDgvGroundCallProjectsCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering any cell of a row makes that row the target project, so a single click
            // selects it. e.RowIndex comes from the grid and always refers to a bound row.
            _groundCallProject = (GroundCallProject)_dgvGroundCallProjects.Rows[e.RowIndex].DataBoundItem;
            EnableControls();
        }

        /// <summary>
        /// Called on Load.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            _dgvGroundCallProjects.OnLoad();
            _dgvGroundCallImports.OnLoad();

            // Data is bound before SetUpEvents. This keeps the initial binding from raising
            // CellEnter or CellValueChanged into handlers that expect a loaded grid.
            BindSource();
            SetUpEvents();

            // Set after binding so the project grid can only be used for selection, while the
            // imports grid stays editable for its checkboxes.
            _dgvGroundCallProjects.ReadOnly = true;

            // The row made current while binding counts, as CellEnter was not yet attached.
            _groundCallProject = _dgvGroundCallProjects.CurrentRow?.DataBoundItem as GroundCallProject;

            // Runs last so the Import button starts disabled until a project and a file are
            // chosen.
            EnableControls();
        }

        /// <summary>
        /// Sets up the metadata.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            // This cast assumes the view named by View resolves to ImportGroundCallViewMetadata. A
            // different metadata type throws InvalidCastException here.
            var metadata = (ImportGroundCallViewMetadata)_Metadata;

            // Each label shares its grid's metadata entry, so the caption and the grid are
            // configured from one source.
            _lblGroundCallProjects.SetMetadata(metadata.GroundCallProjectGrid);
            _dgvGroundCallProjects.SetMetadata(metadata.GroundCallProjectGrid);
            _btnImport.SetMetadata(metadata.BtnImport);
            _btnCancel.SetMetadata(metadata.BtnCancel);

            _lblGroundCallImports.SetMetadata(metadata.GroundCallImportsGrid);
            _dgvGroundCallImports.SetMetadata(metadata.GroundCallImportsGrid);
        }

        /// <summary>
        /// Sets up the events.
        /// </summary>
        private void SetUpEvents()
        {
            _btnCancel.Click += OnBtnCancelClick;
            _btnImport.Click += OnBtnImportClick;
            _dgvGroundCallProjects.CellEnter += OnDgvGroundCallProjectsCellEnter;
            _dgvGroundCallImports.CellValueChanged += OnDgvGroundCallImportsCellValueChanged;
            _dgvGroundCallImports.CellContentClick += OnDgvGroundCallImportsCellContentClick;
        }

        #endregion

        #region Properties.

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public override string View
        {
            get
            {
                // The metadata for this dialog is looked up by this name, and SetMetadata's cast
                // depends on it, so renaming it breaks that lookup.
                return "Import Ground Call";
            }
        }

        #endregion

        #region Windows Form Designer Code.

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            _dgvGroundCallProjects = new GroundCallProjectsGrid();
            _btnImport = new MetadataButton();
            _btnCancel = new MetadataButton();
            _lblGroundCallProjects = new MetadataLabel();
            _lblGroundCallImports = new MetadataLabel();
            _dgvGroundCallImports = new StringGrid();
            ((ISupportInitialize)(_dgvGroundCallProjects)).BeginInit();
            ((ISupportInitialize)(_dgvGroundCallImports)).BeginInit();
            SuspendLayout();
            // 
            // _dgvGroundCallProjects
            // 
            _dgvGroundCallProjects.Location = new System.Drawing.Point(10, 29);
            _dgvGroundCallProjects.Name = "_dgvGroundCallProjects";
            _dgvGroundCallProjects.Size = new System.Drawing.Size(100, 198);
            _dgvGroundCallProjects.TabIndex = 0;
            // 
            // _btnImport
            // 
            _btnImport.AllowFocus = true;
            _btnImport.Location = new System.Drawing.Point(169, 244);
            _btnImport.Name = "_btnImport";
            _btnImport.Size = new System.Drawing.Size(53, 23);
            _btnImport.TabIndex = 2;
            _btnImport.Text = @"Import";
            _btnImport.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            _btnCancel.AllowFocus = true;
            _btnCancel.Location = new System.Drawing.Point(250, 244);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(48, 23);
            _btnCancel.TabIndex = 3;
            _btnCancel.Text = @"Cancel";
            _btnCancel.UseVisualStyleBackColor = true;
            // 
            // _lblGroundCallProjects
            // 
            _lblGroundCallProjects.AutoSize = true;
            _lblGroundCallProjects.Location = new System.Drawing.Point(15, 13);
            _lblGroundCallProjects.Name = "_lblGroundCallProjects";
            _lblGroundCallProjects.Size = new System.Drawing.Size(103, 13);
            _lblGroundCallProjects.TabIndex = 5;
            _lblGroundCallProjects.Text = @"Ground Call Projects";
            // 
            // _lblGroundCallImports
            // 
            _lblGroundCallImports.AutoSize = true;
            _lblGroundCallImports.Location = new System.Drawing.Point(235, 13);
            _lblGroundCallImports.Name = "_lblGroundCallImports";
            _lblGroundCallImports.Size = new System.Drawing.Size(99, 13);
            _lblGroundCallImports.TabIndex = 7;
            _lblGroundCallImports.Text = @"Ground Call Imports";
            // 
            // _dgvGroundCallImports
            // 
            _dgvGroundCallImports.Location = new System.Drawing.Point(166, 29);
            _dgvGroundCallImports.Name = "_dgvGroundCallImports";
            _dgvGroundCallImports.Size = new System.Drawing.Size(350, 198);
            _dgvGroundCallImports.TabIndex = 1;
            // 
            // ImportGroundCallDlg
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(520, 277);
            ControlBox = false;
            Controls.Add(_lblGroundCallImports);
            Controls.Add(_dgvGroundCallImports);
            Controls.Add(_lblGroundCallProjects);
            Controls.Add(_btnCancel);
            Controls.Add(_btnImport);
            Controls.Add(_dgvGroundCallProjects);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = @"ImportGroundCallDlg";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = @"Import Ground Call";
            ((ISupportInitialize)(_dgvGroundCallProjects)).EndInit();
            ((ISupportInitialize)(_dgvGroundCallImports)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
