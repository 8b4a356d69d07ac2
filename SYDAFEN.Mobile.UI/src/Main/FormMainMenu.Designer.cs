namespace SYDAFEN.Mobile.UI.Main
{
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.UI.Buttons;
    using SYDAFEN.Common.UI.Forms;
    using SYDAFEN.Common.UI.Labels;
    using SYDAFEN.Common.UI.Menus;
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using SYDAFEN.Common.Utility.EventAggregator.Core;
    using SYDAFEN.Common.UI.Undo;
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.UI.EventAggregator.ToolTip;
    using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
    using SYDAFEN.Common.UI.Textboxes;
    using SYDAFEN.Common.Utility.Configuration;
    using SYDAFEN.Common.UI.View;
    using SYDAFEN.Mobile.UI.Metadata.Core;
    using SYDAFEN.Common.UI.Dialogs.Tool;
    using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
    using SYDAFEN.Mobile.UI.Dialogs.Tool;
    using SYDAFEN.Common.Processor.View.Metadata.View.Site;
    using SYDAFEN.Mobile.UI.Dialogs.Site;
    using SYDAFEN.Mobile.UI.Forms.Site;
    using SYDAFEN.Common.UI.Dialogs.Core;
    using SYDAFEN.Mobile.Utility.PowerManagement;

    /// <summary>The main menu of the app.</summary>
    public class FormMainMenu : MetadataForm
    {
        #region Private Fields

        #region IContianer

        /// <summary>The container of the locally declared fields.</summary>
        private System.ComponentModel.IContainer components;
        #endregion

        private Utility.PowerManagement.PowerMonitor _powerMonitor;

        /// <summary>The viewManager instance.</summary>
        private IViewManager _viewManager;
        #endregion

        /// <summary>
        /// Gets the Title for this menu.
        /// </summary>
        private string Title { get { return Program.ReleaseTitle; } }

        /// <summary>Gets the view manager.</summary>
        /// <value>The view manager.</value>
        public override IViewManager ViewManager => _viewManager ?? (_viewManager = Injector.Resolve<IViewManager>());

        #region Explicit implementation

        /// <summary>Releases the unmanaged resources used by the <see cref="MetadataForm"/> and optionally releases the
        /// managed resources.</summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ((IPayloadEvent<WaitCursorChangedEvent, bool>)_WaitCursor).Unsubscribe();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods

        #region InitializeComponent()

        /// <summary>Required method for Designer support - do not modify the contents of this method with
        /// the code editor.</summary>
        private void InitializeComponent()
        {
            this._btnOpenSample = new SYDAFEN.Common.UI.Buttons.ActionButton();
            this._btnCreateQa = new SYDAFEN.Common.UI.Buttons.ActionButton();
            this._btnGroundCall = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnConfigure = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._lblTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._lblTitle = new System.Windows.Forms.Label();
            this._lblExitHint = new System.Windows.Forms.Label();
            this._mnuConfigure = new ContextMenu();
            this._menuItemKeyMaps = new MetadataMenuItem();
            this._menuItemTreeSpeciesKeymap = new ActionMenuItem();
            this._menuItemGradeKeymap = new ActionMenuItem();
            this._menuItemDamageAgentKeymap = new ActionMenuItem();
            this._menuItemLossKeyMap = new ActionMenuItem();
            this._menuItemDefaultConfiguration = new ActionMenuItem();
            this._menuQa = new ContextMenu();
            this._menuItemTreeQa = new ActionMenuItem();
            this._menuItemGradeQa = new ActionMenuItem();
            this._menuItemLossQa = new ActionMenuItem();
            this._menuItemDamageQa = new ActionMenuItem();
            this.SuspendLayout();
            // 
            // _btnOpenSample
            // 
            this._btnOpenSample.Location = new System.Drawing.Point(22, 50);
            this._btnOpenSample.Name = "_btnOpenSample";
            this._btnOpenSample.Size = new System.Drawing.Size(285, 119);
            this._btnOpenSample.TabIndex = 0;
            this._btnOpenSample.Text = "7 Open Sample";
            this._btnOpenSample.Click += OnOpenSampleClick;
            // 
            // _btnCreateQa
            // 
            this._btnCreateQa.Location = new System.Drawing.Point(22, 185);
            this._btnCreateQa.Name = "_btnCreateQa";
            this._btnCreateQa.Size = new System.Drawing.Size(285, 119);
            this._btnCreateQa.TabIndex = 1;
            this._btnCreateQa.Text = "4 Create QA Sample";
            this._btnCreateQa.Click += OnCreateQaSampleClick;
            this._btnCreateQa.Enabled = false;
            // 
            // _btnGroundCall
            // 
            this._btnGroundCall.Location = new System.Drawing.Point(22, 317);
            this._btnGroundCall.Name = "_btnGroundCall";
            this._btnGroundCall.Size = new System.Drawing.Size(285, 119);
            this._btnGroundCall.TabIndex = 2;
            this._btnGroundCall.Text = "1 Create Ground Call";
            this._btnGroundCall.Click += OnGroundCallClick;
            this._btnGroundCall.Enabled = false;
            // 
            // _btnConfigure
            // 
            this._btnConfigure.Location = new System.Drawing.Point(337, 317);
            this._btnConfigure.Name = "_btnConfigure";
            this._btnConfigure.Size = new System.Drawing.Size(285, 119);
            this._btnConfigure.TabIndex = 3;
            this._btnConfigure.Text = "2 Configure";
            this._btnConfigure.Click += OnConfigureClick;
            this._btnConfigure.Enabled = false;
            // 
            // _lblTooltip
            // 
            this._lblTooltip.BackColor = System.Drawing.Color.Black;
            this._lblTooltip.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this._lblTooltip.ForeColor = System.Drawing.Color.White;
            this._lblTooltip.Location = new System.Drawing.Point(0, 0);
            this._lblTooltip.Name = "_lblTooltip";
            this._lblTooltip.Size = new System.Drawing.Size(640, 34);
            this._lblTooltip.Text = "SYDAFEN Mobile";
            // 
            // _lblTitle
            // 
            this._lblTitle.BackColor = System.Drawing.Color.Yellow;
            this._lblTitle.Location = new System.Drawing.Point(337, 50);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(285, 254);
            this._lblTitle.Text = "\r\nSYDAFEN Mobile\r\n\r\nVersion 0.0.1\r\n";
            this._lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _menuItemTreeSpeciesKeymap
            // 
            this._menuItemTreeSpeciesKeymap.Text = "&7 Tree Species";
            this._menuItemTreeSpeciesKeymap.Click += OnTreeSpeciesKeymapClick;
            // 
            // _menuItemGradeKeymap
            // 
            this._menuItemGradeKeymap.Text = "&4 Grade";
            this._menuItemGradeKeymap.Click += OnGradeKeymapClick;
            // 
            // _menuItemDamageAgentKeymap
            // 
            this._menuItemDamageAgentKeymap.Text = "&1 Damage Agent";
            this._menuItemDamageAgentKeymap.Click += OnDamageAgentKeymapClick;
            // 
            // _menuItemLossKeyMap
            // 
            this._menuItemLossKeyMap.Text = "&0 Loss Indicator";
            this._menuItemLossKeyMap.Click += OnLossIndicatorKeymapClick;
            // 
            // _menuItemDefaultConfiguration
            // 
            this._menuItemDefaultConfiguration.Text = "&4 Defaults";
            // 
            // _mnuConfigure
            // 
            this._mnuConfigure.MenuItems.Add(this._menuItemKeyMaps);
            this._mnuConfigure.MenuItems.Add(this._menuItemDefaultConfiguration);
            // 
            // _menuItemKeyMaps
            // 
            this._menuItemKeyMaps.Text = "&7 Keymaps";
            this._menuItemKeyMaps.MenuItems.Add(this._menuItemTreeSpeciesKeymap);
            this._menuItemKeyMaps.MenuItems.Add(this._menuItemGradeKeymap);
            this._menuItemKeyMaps.MenuItems.Add(this._menuItemDamageAgentKeymap);
            this._menuItemKeyMaps.MenuItems.Add(this._menuItemLossKeyMap);
            // 
            // _menuQa
            // 
            this._menuQa.MenuItems.Add(this._menuItemTreeQa);
            this._menuQa.MenuItems.Add(this._menuItemGradeQa);
            this._menuQa.MenuItems.Add(this._menuItemLossQa);
            this._menuQa.MenuItems.Add(this._menuItemDamageQa);
            // 
            // _lblExitHint
            // 
            this._lblExitHint.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblExitHint.Location = new System.Drawing.Point(439, 449);
            this._lblExitHint.Name = "_lblExitHint";
            this._lblExitHint.Size = new System.Drawing.Size(200, 21);
            this._lblExitHint.Text = "Press ESC to exit.";
            this._lblExitHint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _menuItemTreeQa
            // 
            this._menuItemTreeQa.Text = "Tree QA List";
            this._menuItemTreeQa.Click += OnTreeQaListClick;
            // 
            // _menuItemGradeQa
            // 
            this._menuItemGradeQa.Text = "Grade QA List";
            this._menuItemGradeQa.Click += OnGradeQaListClick;
            // 
            // _menuItemLossQa
            // 
            this._menuItemLossQa.Text = "Loss QA List";
            this._menuItemLossQa.Click += OnLossQaListClick;
            // 
            // _menuItemDamageQa
            // 
            this._menuItemDamageQa.Text = "Damage QA List";
            this._menuItemDamageQa.Click += OnDamageQaListClick;
            // 
            // MainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._lblExitHint);
            this.Controls.Add(this._lblTitle);
            this.Controls.Add(this._lblTooltip);
            this.Controls.Add(this._btnConfigure);
            this.Controls.Add(this._btnGroundCall);
            this.Controls.Add(this._btnCreateQa);
            this.Controls.Add(this._btnOpenSample);
            this.Location = new System.Drawing.Point(0, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "FormMainMenu";
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
        public FormMainMenu ()
        {
            InitializeComponent();
        }
        
        /// <summary>Initializes a new instance of the <see cref="FormMainMenu"/> class.</summary>
        public FormMainMenu(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursorChangedEvent,
            IToolTipChange toolTip,
            WaitCursorController waitCursorController,
            ILookupCache lookupCache,
            IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider,
            IUndoManager undoManager,
            ISettings settings,
            SavePowerMonitor powerMonitor,
            TownCrier townCrier)
            : base(
                  domainProcessor,
                  dataGlobal,
                  global,
                  waitCursorChangedEvent,
                  toolTip,
                  lookupCache,
                  activeView,
                  viewMetadataProvider)
        {

            _settings = settings;
            _waitCursorController = waitCursorController;
            _undoManager = undoManager;
            _Global.PowerMonitor = _powerMonitor = powerMonitor;
            _lblTitle.Text = Title;
            _MainForm = this;
            _townCrier = townCrier;
        }

        #region IViewInitializable

        /// <summary>Initializes this instance.</summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }
        #endregion

        /// <summary>Shows the configure menu.</summary>
        private void OnConfigureClick(object sender, EventArgs e) { _mnuConfigure.Show(_btnConfigure, new Point(0, 0)); }

        /// <summary> Bring up the create QA sample menu.</summary>
        private void OnCreateQaSampleClick(object sender, EventArgs e)
        {
            _btnCreateQa.ShowState();
            ViewManager.ShowCreateQaProjectView();
        }

        private void OnDamageAgentKeymapClick(object sender, EventArgs e)
        {
        }

        private void OnDamageQaListClick(object sender, EventArgs e)
        {
        }

        protected override bool OnEsc()
        {
            _WaitCursor.Default();
            if(Msg.YN("Exit SYDAFEN Mobile?"))
                base.OnEsc();
            return true;
        }
        
        private void OnGradeKeymapClick(object sender, EventArgs e)

        {
        }

        private void OnGradeQaListClick(object sender, EventArgs e)
        {
        }

        /// <summary>Bring up the new Ground call menu.</summary>
        private void OnGroundCallClick(object sender, EventArgs e)
        {
            Show<DlgCreateGroundCall>(); }

        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            switch (e.KeyChar)
            {
                case '7':
                    OnOpenSampleClick(null, null);
                    break;
                case '4':
                    OnCreateQaSampleClick(null, null);
                    break;
                case '1':
                    OnGroundCallClick(null, null);
                    break;
                case '2':
                    OnConfigureClick(null, null);
                    break;
                default:
                    e.Handled = false;
                    break;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            KeyPress += OnKeyPress;
        }

        private void OnLossIndicatorKeymapClick(object sender, EventArgs e)
        {
        }

        private void OnLossQaListClick(object sender, EventArgs e)
        {
        }

        /// <summary> Open the Sample menu</summary>
        private void OnOpenSampleClick(object sender, EventArgs e)
        {
            _btnOpenSample.ShowState();
            ViewManager.ShowProjectView();
        }

        private void OnTreeQaListClick(object sender, EventArgs e)
        {
        }

        private void OnTreeSpeciesKeymapClick(object sender, EventArgs e)
        {

        }

        protected override void OnClosed(object sender, EventArgs e)
        {
            _powerMonitor.Dispose();
            _powerMonitor = null;
        }

        /// <summary>Applies the metadata to the controls.</summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            var md = (FormMainMenuMetadata)_Metadata;

            _btnOpenSample.SetMetadata(md.OpenSample);
            _btnCreateQa.SetMetadata(md.CreateQaSample);
            _btnGroundCall.SetMetadata(md.GroundCall);
            _btnConfigure.SetMetadata(md.Configure);

            _menuItemKeyMaps.SetMetadata(md.KeyMaps);
            _menuItemDamageQa.SetMetadata(md.DamageQaList);
            _menuItemGradeQa.SetMetadata(md.GradeQaList);
            _menuItemLossQa.SetMetadata(md.LossQaList);
            _menuItemTreeQa.SetMetadata(md.TreeQaList);
            _menuItemLossKeyMap.SetMetadata(md.LossKeymap);
            _menuItemDamageAgentKeymap.SetMetadata(md.DamageAgentKeymap);
            _menuItemGradeKeymap.SetMetadata(md.GradeKeymap);
            _menuItemTreeSpeciesKeymap.SetMetadata(md.TreeSpeciesKeymap);
        }

        #region Private Fields

        private readonly ISettings _settings;
        private readonly WaitCursorController _waitCursorController;
        private readonly IUndoManager _undoManager;

        #endregion
        #region Explicit implementation



        public static FormMainMenu _MainForm;
        private readonly TownCrier _townCrier;
        #endregion


        private ActionButton _btnOpenSample;
        private ActionButton _btnCreateQa;
        private MetadataButton _btnGroundCall;
        private MetadataButton _btnConfigure;
        private ToolTipLabel _lblTooltip;
        private Label _lblTitle;
        private Label _lblExitHint;
        private ContextMenu _mnuConfigure;
        private MetadataMenuItem _menuItemKeyMaps;
        private ActionMenuItem _menuItemDefaultConfiguration;
        private ActionMenuItem _menuItemTreeSpeciesKeymap;
        private ActionMenuItem _menuItemGradeKeymap;
        private ActionMenuItem _menuItemDamageAgentKeymap;
        private ActionMenuItem _menuItemLossKeyMap;
        private ContextMenu _menuQa;
        private ActionMenuItem _menuItemTreeQa;
        private ActionMenuItem _menuItemGradeQa;
        private ActionMenuItem _menuItemLossQa;
        private ActionMenuItem _menuItemDamageQa;





    }
}
