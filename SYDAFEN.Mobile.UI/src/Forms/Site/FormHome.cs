/*
 * Serves as the home screen of a survey: a grid of buttons and popup menus that send the user to
 * the data-entry forms for the current site visit, and that also provide validation and the exit
 * path. Initialize builds the designer controls and attaches every click handler. SetMetadata
 * applies per-control metadata and then enables the tree menu items from the plot clusters held in
 * _Global. OnLoad installs the key handler, enables the tree buttons and rearranges the layout for
 * ground-call sites. The digit, period and space keys call the same click handlers as the buttons,
 * and most navigation handlers switch view and then call base.OnEsc. Behaviour branches throughout
 * on _DataGlobal.SitePurpose, which also fixes the tree menu lookup table the first time that
 * table is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.ViewModel.Model.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.UI.Dialogs.Domain;
using SYDAFEN.Mobile.UI.Forms.Ecology;
using SYDAFEN.Mobile.UI.Forms.GroundCall;
using SYDAFEN.Mobile.UI.Forms.TreeDetail;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.DependencyInjection;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Mobile.UI.Main;
using SYDAFEN.Common.UI.Menus;
using SYDAFEN.Common.UI.Validation.View.Home;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    /// <summary>
    /// Shared survey state comes from inherited members such as _Global, _DataGlobal,
    /// _DomainProcessor, _WaitCursor, _ToolTip and _Metadata. None of these are declared here, and
    /// this class reads and writes them directly.
    /// </summary>
    public class FormHome : MetadataForm
    {
        /// <summary>
        /// A handler returns true when it consumed the key, and OnKeyPress copies that value into
        /// KeyPressEventArgs.Handled.
        /// </summary>
        private delegate bool KeypressHandler(KeyPressEventArgs e);

        /// <summary>
        /// Nothing in this class assigns this container, so the null check in Dispose skips it.
        /// </summary>
        private IContainer components;

        private ToolTipLabel _lblTooltip;
        private ActionButton _btnAccessNotes;
        private MetadataButton _btnSuccession;
        private MetadataButton _btnHeader;
        private ActionButton _btnGroundCallNvaf;
        private ActionButton _btnViewComments;
        private ActionButton _btnSiteTree;
        private ActionButton _btnNestedPlots;
        private ActionButton _btnVegCover;
        private ActionButton _btnSiteSoil;
        private ActionButton _btnTreeDetails;
        private ActionButton _btnValidate;
        private ActionButton _btnTransectPlots;
        private ActionButton _btnNvafData;
        private ActionMenuItem _menuItemCoarseWoodyDebris;
        private ActionMenuItem _menuItemHerbMoss;
        private ActionMenuItem _menuItemNavigation;
        private ActionMenuItem _menuItemPlotCluster;
        private ActionMenuItem _menuItemSmallTreePlot;
        private ActionMenuItem _menuItemStumpPlot;
        private ActionMenuItem _menuItemTreeShrub;
        private ActionMenuItem _menuItemVriHeader;
        private ActionMenuItem _menuItemSuccession;
        private ActionMenuItem _menuItemSuccessionHistory;
        private ActionMenuItem _menuItemSuccessionHistoryNaturalDisturbance;
        private ContextMenu _mnuSuccession;
        private ContextMenu _mnuHeader;
        private ContextMenu _mnuNestedPlots;
        private ContextMenu _mnuVegCover;
        private ContextMenu _menuTrees;
        private ActionMenuItem _menuItemTreesIpcPlot;
        private ActionMenuItem _menuItemTreesEastPlot;
        private ActionMenuItem _menuItemTreesNorthPlot;
        private ActionMenuItem _menuItemTreesSouthPlot;
        private ActionMenuItem _menuItemTreesWestPlot;
        private ActionMenuItem _menuItemSurfaceSubstrates;
        private ContextMenu _mnuTransects;
        private ContextMenu _menuGroundCallNvaf;
        private ActionMenuItem _menuItemGroundCall;
        private ActionMenuItem _menuItemGroundCallSummary;
        private ActionMenuItem _menuItemTreesAllPlots;
        private ActionMenuItem _menuItemWalkthrough;
        private ActionMenuItem _menuItemShrubs;
        private ActionMenuItem _menuItemRangeMeasurement;
        private ActionMenuItem _menuItemSoilSamples;
        private ContextMenu _menuSiteSoil;
        private ActionMenuItem _menuItemSiteClassification;
        private ActionMenuItem _menuItemSiteFeatures;
        private ActionMenuItem _menuItemSoilFeatures;

        /// <summary>
        /// Runs the full validation pass behind F1. Only the injecting constructor fills it, so a
        /// form built with the parameterless constructor has it null.
        /// </summary>
        private readonly PlotClusterAndTreeDetailsValidator _plotClusterAndTreeDetailsValidator;

        /// <summary>
        /// Keeps the device awake for the length of the F1 validation. Like the validator, only the
        /// injecting constructor sets it.
        /// </summary>
        private readonly SavePowerMonitor _savePowerMonitor;

        /// <summary>
        /// Stays null until OnLoad assigns FormKeypressHandler. While it is null, OnKeyPress shows
        /// a message box instead of routing the key.
        /// </summary>
        private KeypressHandler _activeKeyHandler;

        /// <summary>
        /// Maps each plot category to the single menu item whose Enabled state it drives.
        /// PlotCategoryTreeMenuItems fills it lazily and then keeps it.
        /// </summary>
        private Dictionary<PlotCategory, ActionMenuItem> _plotMeasurementTypeTreeMenuItems;


        /// <summary>
        /// Releases the component container only when called with disposing true, then lets the
        /// base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates every button, context menu and menu item and gives each its position and text.
        /// The digits in the button texts and the &amp;-prefixed menu texts match the keys in
        /// FormKeypressHandler and the menu access keys. Only the buttons and the tooltip label are
        /// added to Controls, while the context menus are shown on demand by the click handlers.
        /// _btnGroundCallNvaf and _btnNvafData share the same point (8,128).
        /// </summary>
        private void InitializeComponent()
        {
            _lblTooltip = new ToolTipLabel();
            _btnGroundCallNvaf = new ActionButton();
            _btnNvafData = new ActionButton();
            _btnViewComments = new ActionButton();
            _btnNestedPlots = new ActionButton();
            _btnValidate = new ActionButton();
            _btnTransectPlots = new ActionButton();
            _btnSiteSoil = new ActionButton();
            _btnAccessNotes = new ActionButton();
            _btnSiteTree = new ActionButton();
            _btnVegCover = new ActionButton();
            _btnSuccession = new MetadataButton();
            _btnTreeDetails = new ActionButton();
            _btnHeader = new MetadataButton();
            _mnuHeader = new ContextMenu();
            _menuItemVriHeader = new ActionMenuItem();
            _menuItemNavigation = new ActionMenuItem();
            _menuItemPlotCluster = new ActionMenuItem();
            _menuItemWalkthrough = new ActionMenuItem();
            _mnuSuccession = new ContextMenu();
            _menuItemSuccession = new ActionMenuItem();
            _menuItemSuccessionHistory = new ActionMenuItem();
            _menuItemSuccessionHistoryNaturalDisturbance = new ActionMenuItem();
            _mnuVegCover = new ContextMenu();
            _menuItemTreeShrub = new ActionMenuItem();
            _menuItemHerbMoss = new ActionMenuItem();
            _menuItemCoarseWoodyDebris = new ActionMenuItem();
            _menuItemSmallTreePlot = new ActionMenuItem();
            _menuItemStumpPlot = new ActionMenuItem();
            _mnuNestedPlots = new ContextMenu();
            _menuItemShrubs = new ActionMenuItem();
            _menuTrees = new ContextMenu();
            _menuItemTreesIpcPlot = new ActionMenuItem();
            _menuItemTreesNorthPlot = new ActionMenuItem();
            _menuItemTreesEastPlot = new ActionMenuItem();
            _menuItemTreesSouthPlot = new ActionMenuItem();
            _menuItemTreesWestPlot = new ActionMenuItem();
            _menuItemTreesAllPlots = new ActionMenuItem();
            _menuItemSurfaceSubstrates = new ActionMenuItem();
            _mnuTransects = new ContextMenu();
            _menuItemRangeMeasurement = new ActionMenuItem();
            _menuItemSoilSamples = new ActionMenuItem();
            _menuGroundCallNvaf = new ContextMenu();
            _menuItemGroundCall = new ActionMenuItem();
            _menuItemGroundCallSummary = new ActionMenuItem();
            _menuSiteSoil = new ContextMenu();
            _menuItemSiteClassification = new ActionMenuItem();
            _menuItemSiteFeatures = new ActionMenuItem();
            _menuItemSoilFeatures = new ActionMenuItem();
            SuspendLayout();
            // 
            // _lblTooltip
            // 
            _lblTooltip.BackColor = Color.Black;
            _lblTooltip.Dock = DockStyle.Top;
            _lblTooltip.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            _lblTooltip.ForeColor = Color.White;
            _lblTooltip.Location = new Point(0, 0);
            _lblTooltip.Name = "_lblTooltip";
            _lblTooltip.Size = new Size(640, 17);
            _lblTooltip.Text = "CMI HOME";
            _lblTooltip.TextAlign = ContentAlignment.TopCenter;
            // 
            // _btnGroundCallNvaf
            // 
            _btnGroundCallNvaf.AllowFocus = true;
            _btnGroundCallNvaf.Location = new Point(8, 128);
            _btnGroundCallNvaf.Name = "_btnGroundCallNvaf";
            _btnGroundCallNvaf.Size = new Size(94, 50);
            _btnGroundCallNvaf.TabIndex = 14;
            _btnGroundCallNvaf.Text = "Ground Call\r\nNVAF\r\n(\" \")" + " - Space";
            // 
            // _btnNvafData
            // 
            _btnNvafData.AllowFocus = true;
            _btnNvafData.Location = new Point(8, 128);
            _btnNvafData.Name = "_btnNvafData";
            _btnNvafData.Size = new Size(94, 50);
            _btnNvafData.TabIndex = 7;
            _btnNvafData.Tag = "";
            _btnNvafData.Text = "NVAF Data\r\n 1";
            // 
            // _btnViewComments
            // 
            _btnViewComments.AllowFocus = true;
            _btnViewComments.Enabled = false;
            _btnViewComments.Location = new Point(8, 184);
            _btnViewComments.Name = "_btnViewComments";
            _btnViewComments.Size = new Size(94, 50);
            _btnViewComments.TabIndex = 10;
            _btnViewComments.Text = "View\r\nComments\r\n 0";
            // 
            // _btnNestedPlots
            // 
            _btnNestedPlots.AllowFocus = true;
            _btnNestedPlots.Enabled = false;
            _btnNestedPlots.Location = new Point(216, 74);
            _btnNestedPlots.Name = "_btnNestedPlots";
            _btnNestedPlots.Size = new Size(94, 50);
            _btnNestedPlots.TabIndex = 6;
            _btnNestedPlots.Text = "Nested Plots 6";
            // 
            // _btnValidate
            // 
            _btnValidate.AllowFocus = true;
            _btnValidate.Location = new Point(216, 184);
            _btnValidate.Name = "_btnValidate";
            _btnValidate.Size = new Size(94, 50);
            _btnValidate.TabIndex = 12;
            _btnValidate.Text = "Validate\r\n" + "F1";
            // 
            // _btnTransectPlots
            // 
            _btnTransectPlots.AllowFocus = true;
            _btnTransectPlots.Enabled = false;
            _btnTransectPlots.Location = new Point(216, 18);
            _btnTransectPlots.Name = "_btnTransectPlots";
            _btnTransectPlots.Size = new Size(94, 50);
            _btnTransectPlots.TabIndex = 3;
            _btnTransectPlots.Text = "Transect Plots";
            // 
            // _btnSiteSoil
            // 
            _btnSiteSoil.AllowFocus = true;
            _btnSiteSoil.Enabled = false;
            _btnSiteSoil.Location = new Point(110, 128);
            _btnSiteSoil.Name = "_btnSiteSoil";
            _btnSiteSoil.Size = new Size(94, 50);
            _btnSiteSoil.TabIndex = 8;
            _btnSiteSoil.Text = "Site && Soil 2";
            // 
            // _btnAccessNotes
            // 
            _btnAccessNotes.AllowFocus = true;
            _btnAccessNotes.Enabled = false;
            _btnAccessNotes.Location = new Point(110, 184);
            _btnAccessNotes.Name = "_btnAccessNotes";
            _btnAccessNotes.Size = new Size(94, 50);
            _btnAccessNotes.TabIndex = 11;
            _btnAccessNotes.Text = "Access Notes\r\n(.)";
            // 
            // _btnSiteTree
            // 
            _btnSiteTree.AllowFocus = true;
            _btnSiteTree.Enabled = false;
            _btnSiteTree.Location = new Point(110, 74);
            _btnSiteTree.Name = "_btnSiteTree";
            _btnSiteTree.Size = new Size(94, 50);
            _btnSiteTree.TabIndex = 5;
            _btnSiteTree.Text = "Sample Trees\r\n 5";
            // 
            // _btnVegCover
            // 
            _btnVegCover.AllowFocus = true;
            _btnVegCover.Enabled = false;
            _btnVegCover.Location = new Point(110, 18);
            _btnVegCover.Name = "_btnVegCover";
            _btnVegCover.Size = new Size(94, 50);
            _btnVegCover.TabIndex = 2;
            _btnVegCover.Text = "Vegetation Cover\r\n 8";
            // 
            // _btnSuccession
            // 
            _btnSuccession.AllowFocus = true;
            _btnSuccession.Enabled = false;
            _btnSuccession.Location = new Point(216, 128);
            _btnSuccession.Name = "_btnSuccession";
            _btnSuccession.Size = new Size(94, 50);
            _btnSuccession.TabIndex = 9;
            _btnSuccession.Text = "Succession 3";
            // 
            // _btnTreeDetails
            // 
            _btnTreeDetails.AllowFocus = true;
            _btnTreeDetails.Location = new Point(8, 74);
            _btnTreeDetails.Name = "_btnTreeDetails";
            _btnTreeDetails.Size = new Size(94, 50);
            _btnTreeDetails.TabIndex = 4;
            _btnTreeDetails.Text = "Trees Details\r\n 4";
            // 
            // _btnHeader
            // 
            _btnHeader.AllowFocus = true;
            _btnHeader.Location = new Point(8, 18);
            _btnHeader.Name = "_btnHeader";
            _btnHeader.Size = new Size(94, 50);
            _btnHeader.TabIndex = 1;
            _btnHeader.Text = "Header Forms 7";
            // 
            // _mnuHeader
            // 
            _mnuHeader.MenuItems.Add(_menuItemVriHeader);
            _mnuHeader.MenuItems.Add(_menuItemNavigation);
            _mnuHeader.MenuItems.Add(_menuItemPlotCluster);
            _mnuHeader.MenuItems.Add(_menuItemWalkthrough);
            // 
            // _menuItemVriHeader
            // 
            _menuItemVriHeader.Text = "&7 Header";
            // 
            // _menuItemNavigation
            // 
            _menuItemNavigation.Text = "&4 Navigation";
            // 
            // _menuItemPlotCluster
            // 
            _menuItemPlotCluster.Text = "&1 Plot Cluster";
            // 
            // _menuItemWalkthrough
            // 
            _menuItemWalkthrough.Text = "&0 Walkthrough";
            // 
            // _mnuSuccession
            // 
            _mnuSuccession.MenuItems.Add(_menuItemSuccession);
            _mnuSuccession.MenuItems.Add(_menuItemSuccessionHistory);
            _mnuSuccession.MenuItems.Add(_menuItemSuccessionHistoryNaturalDisturbance);
            // 
            // _menuItemSuccession
            // 
            _menuItemSuccession.Text = "&7 Succession";
            // 
            // _menuItemSuccessionHistory
            // 
            _menuItemSuccessionHistory.Text = "&4 Additional";
            // 
            // _menuItemSuccessionHistoryNaturalDisturbance
            // 
            _menuItemSuccessionHistoryNaturalDisturbance.Text = "&1 Natural Disturb";
            // 
            // _mnuVegCover
            // 
            _mnuVegCover.MenuItems.Add(_menuItemTreeShrub);
            _mnuVegCover.MenuItems.Add(_menuItemHerbMoss);
            // 
            // _menuItemTreeShrub
            // 
            _menuItemTreeShrub.Text = "&7 Tree and Shrub";
            // 
            // _menuItemHerbMoss
            // 
            _menuItemHerbMoss.Text = "&4 Herb and Moss";
            // 
            // _menuItemCoarseWoodyDebris
            // 
            _menuItemCoarseWoodyDebris.Text = "&7 Woody Debris";
            // 
            // _menuItemSmallTreePlot
            // 
            _menuItemSmallTreePlot.Text = "&7 Small Tree Dot Tally";
            // 
            // _menuItemStumpPlot
            // 
            _menuItemStumpPlot.Text = "&1 Stump Plot";
            // 
            // _mnuNestedPlots
            // 
            _mnuNestedPlots.MenuItems.Add(_menuItemSmallTreePlot);
            _mnuNestedPlots.MenuItems.Add(_menuItemShrubs);
            _mnuNestedPlots.MenuItems.Add(_menuItemStumpPlot);
            // 
            // _menuItemShrubs
            // 
            _menuItemShrubs.Text = "&4 Shrubs";
            // 
            // _menuTrees
            // 
            _menuTrees.MenuItems.Add(_menuItemTreesIpcPlot);
            _menuTrees.MenuItems.Add(_menuItemTreesNorthPlot);
            _menuTrees.MenuItems.Add(_menuItemTreesEastPlot);
            _menuTrees.MenuItems.Add(_menuItemTreesSouthPlot);
            _menuTrees.MenuItems.Add(_menuItemTreesWestPlot);
            _menuTrees.MenuItems.Add(_menuItemTreesAllPlots);
            // 
            // _menuItemTreesIpcPlot
            // 
            _menuItemTreesIpcPlot.Text = "";
            // 
            // _menuItemTreesNorthPlot
            // 
            _menuItemTreesNorthPlot.Text = "";
            // 
            // _menuItemTreesEastPlot
            // 
            _menuItemTreesEastPlot.Text = "";
            // 
            // _menuItemTreesSouthPlot
            // 
            _menuItemTreesSouthPlot.Text = "";
            // 
            // _menuItemTreesWestPlot
            // 
            _menuItemTreesWestPlot.Text = "";
            // 
            // _menuItemTreesAllPlots
            // 
            _menuItemTreesAllPlots.Text = "";
            // 
            // _menuItemSurfaceSubstrates
            // 
            _menuItemSurfaceSubstrates.Text = "&4 SurfaceSubstrates";
            // 
            // _mnuTransects
            // 
            _mnuTransects.MenuItems.Add(_menuItemCoarseWoodyDebris);
            _mnuTransects.MenuItems.Add(_menuItemSurfaceSubstrates);
            _mnuTransects.MenuItems.Add(_menuItemRangeMeasurement);
            _mnuTransects.MenuItems.Add(_menuItemSoilSamples);
            // 
            // _menuItemRangeMeasurement
            // 
            _menuItemRangeMeasurement.Text = "&1 Microplot Clipping";
            // 
            // _menuItemSoilSamples
            // 
            _menuItemSoilSamples.Text = "&0 Microplot Samples";
            // 
            // _menuGroundCallNvaf
            // 
            _menuGroundCallNvaf.MenuItems.Add(_menuItemGroundCall);
            _menuGroundCallNvaf.MenuItems.Add(_menuItemGroundCallSummary);
            // 
            // _menuItemGroundCall
            // 
            _menuItemGroundCall.Text = "";
            // 
            // _menuItemGroundCallSummary
            // 
            _menuItemGroundCallSummary.Text = "&4 Layers";
            // 
            // _menuSiteSoil
            // 
            _menuSiteSoil.MenuItems.Add(_menuItemSiteClassification);
            _menuSiteSoil.MenuItems.Add(_menuItemSiteFeatures);
            _menuSiteSoil.MenuItems.Add(_menuItemSoilFeatures);
            // 
            // _menuItemSiteClassification
            // 
            _menuItemSiteClassification.Text = "&7 Site Classification";
            // 
            // _menuItemSiteFeatures
            // 
            _menuItemSiteFeatures.Text = "&4 Site Features";
            // 
            // _menuItemSoilFeatures
            // 
            _menuItemSoilFeatures.Text = "&1 Soil Features";
            // 
            // FormHome
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(640, 480);
            Controls.Add(_btnNvafData);
            Controls.Add(_btnViewComments);
            Controls.Add(_btnNestedPlots);
            Controls.Add(_btnTransectPlots);
            Controls.Add(_btnSiteSoil);
            Controls.Add(_btnGroundCallNvaf);
            Controls.Add(_btnAccessNotes);
            Controls.Add(_btnSiteTree);
            Controls.Add(_btnVegCover);
            Controls.Add(_btnSuccession);
            Controls.Add(_btnTreeDetails);
            Controls.Add(_btnHeader);
            Controls.Add(_btnValidate);
            Controls.Add(_lblTooltip);
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            Name = "FormHome";
            Text = "Home";
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// This constructor is used by dependency injection. The parameterless constructor builds
        /// the designer layout directly.
        /// </summary>
        public FormHome(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
                        IToolTipChange toolTip, ILookupCache lookupCache,
                        IActiveView activeView, IViewMetadataProvider viewMetadataProvider,
                         PlotClusterAndTreeDetailsValidator plotClusterAndTreeDetailsValidator
            , SavePowerMonitor savePowerMonitor)

            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            // The other eight services go to MetadataForm. Controls are not created here; they are
            // created in Initialize.
            _plotClusterAndTreeDetailsValidator = plotClusterAndTreeDetailsValidator;
            _savePowerMonitor = savePowerMonitor;
        }

        /// <summary>
        /// Builds the controls straight away but stores neither the validator nor the power
        /// monitor, so F1 cannot use them on a form made this way.
        /// </summary>
        public FormHome()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the Enabled state of the one menu item that is mapped to plotCategory. For example,
        /// TD with one cluster whose MeasurementStatus is COL, on a site whose purpose is not R,
        /// enables the IPC tree item; the same clusters on an R site disable it.
        /// </summary>
        private void EnableMenuItemsBasedOnPlotCluster(PlotCategory plotCategory)
        {
            // PlotClusters is keyed by PlotCategory, and the ContainsKey test keeps a missing
            // category from reaching the indexer.
            var pc = _Global.PlotClusters;
            var plot = pc.ContainsKey(plotCategory) ? pc[plotCategory] : null;
            // An item is enabled only when the plot category has at least one plot cluster whose
            // MeasurementStatus equals "COL". A category with no entry in PlotClusters, or an
            // empty list, leaves the item disabled.
            var enabled = plot != null && plot.Any(vm => vm.MeasurementStatus == "COL");

            // Psp is the one category with an extra rule: even with a qualifying cluster, the item
            // stays disabled when the site purpose is RAVALUATION.
            if (enabled && plotCategory == PlotCategory.TD)
            {
                // Only TD is tested against purpose R here. Every other category keeps the result
                // of the status test.
                enabled = _DataGlobal.SitePurpose != SitePurpose.R;
            }

            // The first call from here fixes the lookup table to the site purpose current at that
            // moment.
            PlotCategoryTreeMenuItems(plotCategory).Enabled = enabled;
        }

        /// <summary>
        /// Ground-call sites enable GC alone. All other sites enable TD, and VRI sites also enable
        /// the four auxiliary directions, matching the keys PlotCategoryTreeMenuItems builds.
        /// </summary>
        private void EnableTreeDetailsMenuItemsForPlotCluster()
        {
            // The categories checked here must match the keys that PlotCategoryTreeMenuItems
            // builds for the same site purpose. Otherwise the lookup would throw.
            if (_DataGlobal.SitePurpose.IsGroundCall())
                EnableMenuItemsBasedOnPlotCluster(PlotCategory.GC);
            else
            {
                EnableMenuItemsBasedOnPlotCluster(PlotCategory.TD);

                // On a VRI site the table holds AuxE, AuxN, AuxS and AuxW, so these four lookups
                // find an entry.
                if (_DataGlobal.SitePurpose.IsVri())
                {
                    EnableMenuItemsBasedOnPlotCluster(PlotCategory.AuxN);
                    EnableMenuItemsBasedOnPlotCluster(PlotCategory.AuxS);
                    EnableMenuItemsBasedOnPlotCluster(PlotCategory.AuxE);
                    EnableMenuItemsBasedOnPlotCluster(PlotCategory.AuxW);
                }
            }
        }

        /// <summary>
        /// The digit keys mirror the numbers printed on the buttons and menus. Every shortcut goes
        /// through the same click handler as the button. Most handlers check OkToActivate, so a
        /// hidden or disabled button ignores its key.
        /// </summary>
        private bool FormKeypressHandler(KeyPressEventArgs e)
        {
            // This becomes false only in the default branch, so every listed key is consumed even
            // when its target button declines to act.
            var handled = true;
            switch (e.KeyChar)
            {
                case '1':
                    // Key '1' opens the ground-call menu on ground-call sites and NVAF data on all
                    // other sites. Space always targets the ground-call button.
                    if (_DataGlobal.SitePurpose.IsGroundCall())
                        OnBtnGroundCallNvafClick(null, null);
                    else
                        OnBtnNvafDataClick(null, null);
                    break;

                case '2':
                    OnBtnSiteSoilClick(null, null);
                    break;

                case '3':
                    OnBtnSuccessionClick(null, null);
                    break;

                // Keys 4 and 5 both end in ShowTrees. Key 4 clears OnlyShowSiteTrees and fetches
                // the first tree page, while key 5 sets the flag and fetches nothing.
                case '4':
                    OnBtnTreesClick(null, null);
                    break;

                case '5':
                    OnBtnSiteTreeClick(null, null);
                    break;

                case '6':
                    OnBtnNestedPlots(null, null);
                    break;

                case '7':
                    OnBtnHeaderClick(null, null);
                    break;

                case '8':
                    OnBtnVegCoverClick(null, null);
                    break;
                // Key 9 opens the transect menu even though the Transect Plots button text shows
                // no digit.
                case '9':
                    OnBtnTransectsClick(null, null);
                    break;

                case '0':
                    OnBtnViewCommentsClick(null, null);
                    break;

                case '.':
                    OnBtnAccessNotesClick(null, null);
                    break;

                case ' ':
                    OnBtnGroundCallNvafClick(null, null);
                    break;

                default:
                    handled = false;
                    break;
            }

            return handled;
        }

        /// <summary>
        /// Builds the controls, lets the base class initialize, then subscribes the key handler and
        /// one click handler for each button and each menu item.
        /// </summary>
        protected override void Initialize()
        {
            // The designer controls must exist before base.Initialize runs, and before any handler
            // is attached below.
            InitializeComponent();
            base.Initialize();
            // The form sees keys before the focused button does because InitializeComponent sets
            // KeyPreview. Routing still waits until OnLoad sets _activeKeyHandler.
            KeyPress += OnKeyPress;

            _btnGroundCallNvaf.Click += OnBtnGroundCallNvafClick;
            _btnHeader.Click += OnBtnHeaderClick;
            _btnTreeDetails.Click += OnBtnTreesClick;
            _btnNestedPlots.Click += OnBtnNestedPlots;
            _btnSuccession.Click += OnBtnSuccessionClick;
            _btnTransectPlots.Click += OnBtnTransectsClick;
            _btnAccessNotes.Click += OnBtnAccessNotesClick;
            _btnViewComments.Click += OnBtnViewCommentsClick;
            _btnSiteTree.Click += OnBtnSiteTreeClick;
            _btnVegCover.Click += OnBtnVegCoverClick;
            _btnSiteSoil.Click += OnBtnSiteSoilClick;
            _btnNvafData.Click += OnBtnNvafDataClick;
            // The Validate button goes through OnF1, so a tap and the F1 key share the wait
            // cursor, the sleep prevention and the elapsed-time tooltip.
            _btnValidate.Click += OnBtnValidateClick;
            _menuItemNavigation.Click += OnNavigationClick;
            _menuItemPlotCluster.Click += OnPlotClusterClick;
            _menuItemStumpPlot.Click += OnStumpPlotClick;
            _menuItemSmallTreePlot.Click += OnSmallTreePlotClick;
            _menuItemCoarseWoodyDebris.Click += OnCoarseWoodyDebrisClick;
            _menuItemSurfaceSubstrates.Click += OnSurfaceSubstratesClick;
            _menuItemVriHeader.Click += OnVriHeaderClick;
            _menuItemSiteClassification.Click += OnSiteClassificationClick;
            _menuItemSoilFeatures.Click += OnSoilFeaturesClick;
            _menuItemSoilSamples.Click += OnSoilSamplesClick;
            _menuItemSiteFeatures.Click += OnSiteFeaturesClick;
            _menuItemTreeShrub.Click += OnTreeShrubClick;
            _menuItemHerbMoss.Click += OnHerbMossClick;
            _menuItemShrubs.Click += OnShrubsClick;
            _menuItemSuccession.Click += OnSuccessionClick;
            _menuItemSuccessionHistory.Click += OnSuccessionAdditionalClick;
            _menuItemSuccessionHistoryNaturalDisturbance.Click += OnSuccessionAdditionalNaturalDisturbanceClick;
            _menuItemRangeMeasurement.Click += OnMenuItemRangeMeasurementClick;
            _menuItemTreesIpcPlot.Click += OnMenuItemTreesIpcPlotClick;
            _menuItemTreesNorthPlot.Click += OnMenuItemTreesNorthPlotClick;
            _menuItemTreesEastPlot.Click += OnMenuItemTreesEastPlotClick;
            _menuItemTreesSouthPlot.Click += OnMenuItemTreesSouthPlotClick;
            _menuItemTreesWestPlot.Click += OnMenuItemTreesWestPlotClick;
            _menuItemTreesAllPlots.Click += OnMenuItemTreesAllPlotsClick;
            _menuItemGroundCall.Click += OnMenuItemGroundCallClick;
            _menuItemGroundCallSummary.Click += OnMenuItemGroundCallSummaryClick;
            _menuItemWalkthrough.Click += OnWalkthroughMenuItemClick;
        }

        /// <summary>
        /// A button counts as usable only when it is both visible and enabled. This guard lets
        /// keyboard shortcuts respect the same state as a tap.
        /// </summary>
        private bool OkToActivate(Button b)
        {
            return b.Visible && b.Enabled;
        }

        private void OnBtnAccessNotesClick(object sender, EventArgs e)
        {
            if (OkToActivate(_btnAccessNotes))
            {
                ViewManager.SwitchToView<FormAccessNotes>();
                // base.OnEsc calls MetadataForm's OnEsc directly, not this form's override, so the
                // exit path to the validation list or close-survey form does not run when
                // navigating away.
                base.OnEsc();
            }
        }

        private void OnBtnGroundCallNvafClick(object sender, EventArgs e)
        {
            if (OkToActivate(_btnGroundCallNvaf))
            {
                _btnGroundCallNvaf.ShowState();
                // The menu is positioned at Theme.ZeroPoint in the button's own client
                // coordinates.
                _menuGroundCallNvaf.Show(_btnGroundCallNvaf, Theme.ZeroPoint);
            }
        }

        private void OnBtnHeaderClick(object sender, EventArgs e)
        {
            // There is no OkToActivate check here, so both a tap and key 7 open the header menu
            // whatever the button's visible or enabled state.
            _mnuHeader.Show(_btnHeader, Theme.ZeroPoint);
        }

        private void OnBtnSiteTreeClick(object sender, EventArgs e)
        {
            if (OkToActivate(_btnSiteTree))
            {
                _btnSiteTree.ShowState();
                // This flag selects site trees only. OnBtnTreesClick clears it, so the two buttons
                // share the same tree views with different filters.
                _Global.OnlyShowSiteTrees = true;
                // ShowTrees picks a dialog, the directional menu or a direct switch according to
                // the site purpose.
                ShowTrees(_btnSiteTree);
            }
        }

        private void OnBtnNestedPlots(object sender, EventArgs e)
        {
            if (OkToActivate(_btnNestedPlots))
            {
                // Only sites with a stump plot get the choice menu. Other sites go directly to
                // small-tree tally.
                if (_DataGlobal.SitePurpose.HasStumpPlot())
                {
                    _mnuNestedPlots.Show(_btnNestedPlots, Theme.ZeroPoint);
                }
                else
                {
                    // Without a stump plot there is no choice to make, so FormSmallTreeTally is
                    // the only view these sites reach from this button.
                    ViewManager.SwitchToView<FormSmallTreeTally>();
                    base.OnEsc();
                }
            }
        }

        private void OnBtnSuccessionClick(object sender, EventArgs e)
        {
            if (OkToActivate(_btnSuccession))
            {
                _mnuSuccession.Show(_btnSuccession, Theme.ZeroPoint);
            }
        }

        private void OnBtnTransectsClick(object sender, EventArgs e)
        {
            if (OkToActivate(_btnTransectPlots))
            {
                _btnTransectPlots.ShowState();
                _mnuTransects.Show(_btnTransectPlots, Theme.ZeroPoint);
            }
        }

        private void OnBtnSiteSoilClick(object sender, EventArgs e)
        {
            if (OkToActivate(_btnSiteSoil))
            {
                _btnSiteSoil.ShowState();
                _menuSiteSoil.Show(_btnSiteSoil, Theme.ZeroPoint);
            }
        }

        private void OnBtnTreeHerbClick(object sender, EventArgs e)
        {
            if (OkToActivate(_btnTransectPlots))
            {
                _mnuVegCover.Show(_btnTransectPlots, Theme.ZeroPoint);
            }
        }

        private void OnBtnTreesClick(object sender, EventArgs e)
        {
            if (OkToActivate(_btnTreeDetails))
            {
                _btnTreeDetails.ShowState();
                _Global.OnlyShowSiteTrees = false;
                // The first page of trees is loaded under a wait cursor before the plot is chosen,
                // so the tree list opens with data already present.
                _WaitCursor.Wait();
                // The tree page is fetched only on this path. The Sample Trees path goes to
                // ShowTrees without fetching.
                _DomainProcessor.FetchFirstTreePage();
                _WaitCursor.Default();
                ShowTrees(_btnTreeDetails);
            }
        }

        private void OnBtnValidateClick(object sender, EventArgs e)
        {
            OnF1();
        }

        private void OnBtnVegCoverClick(object sender, EventArgs e)
        {
            // This menu opens regardless of _btnVegCover's state, because no OkToActivate test is
            // made.
            _mnuVegCover.Show(_btnVegCover, Theme.ZeroPoint);
        }

        private void OnBtnViewCommentsClick(object sender, EventArgs e)
        {
            // Opens the comments dialog on top of Home. No view switch or base.OnEsc follows.
            Show<AllCommentsDlg>();
        }

        private void OnBtnNvafDataClick(object sender, EventArgs e)
        {
            if (OkToActivate(_btnNvafData))
            {
                SYDAFEN.Common.UI.Textboxes.Msg.Bang("NVAF Data goes here.");
            }
        }

        private void OnCoarseWoodyDebrisClick(object sender, EventArgs e)
        {
            _menuItemCoarseWoodyDebris.ShowState();
            ViewManager.SwitchToView<FormCoarseWoodyDebris>();
            base.OnEsc();
        }

        protected override bool OnEsc()
        {
            // Esc on Home is the exit path. Any outstanding validation results are shown first,
            // with closingApp set to true. Only a survey with no results goes straight to closing.
            if (_Global.ValidationResults.Any())
            {
                // The value true is passed under the name closingApp, which is the reverse of the
                // F1 path, and no nextViewType is given.
                ViewManager.SwitchToView<FormValidationList>(Injector.IsParameter(true, "closingApp"));
            }
            else
            {
                ViewManager.SwitchToView<FormCloseSurvey>();
            }

            base.OnEsc();
            // Esc is always reported as handled, so the key does not propagate further.
            return true;
        }

        protected override bool OnF1()
        {
            _WaitCursor.Wait();
            // Elapsed time is taken from wall-clock DateTime.Now. The elapsed figure therefore
            // includes the time the user spends dismissing the info message box.
            var startTime = DateTime.Now;
            // Sleep prevention is kept on for the whole validation. It is released in the finally
            // block, so an exception from ValidateAll does not leave the device unable to sleep.
            _savePowerMonitor.StartPreventSleep("Home.OnF1");
            try
            {
                // The call's result is not used. Whether the list is shown is read afterwards from
                // _Global.ValidationResults.
                _plotClusterAndTreeDetailsValidator.ValidateAll();
                if (_Global.ValidationResults.Any())
                {
                    // The base Esc handling runs before the switch here. The view-switch helpers
                    // elsewhere in this form run it after.
                    base.OnEsc();
                    // nextViewType names this form, so the validation list can return to Home.
                    // closingApp is false, which tells that list this is an ordinary validation
                    // and not the exit path.
                    ViewManager.SwitchToView<FormValidationList>(Injector.IsParameter(typeof(FormHome).AssemblyQualifiedName, "nextViewType"), Injector.IsParameter(false, "closingApp"));
                }
                else
                {

                    // With no results the user stays on Home and only the info box appears.
                    SYDAFEN.Common.UI.Textboxes.Msg.Info("There are no validation results to display.");
                }
            }
            finally
            {
                _savePowerMonitor.StopPreventSleep("Home.OnF1");
            }
            _WaitCursor.Default();
            // The TimeSpan prints in its constant format. For example, two and a half seconds
            // appears as 00:00:02.5000000.
            var message = "Validation completed in " + (DateTime.Now - startTime);
            _ToolTip.Set(message);
            Log.Debug(message);
            // F1 is reported as handled whether or not any results were found.
            return true;
        }

        private void OnHerbMossClick(object sender, EventArgs e)
        {
            _menuItemHerbMoss.ShowState();
            ViewManager.SwitchToView<FormHerbAndMoss>();
            base.OnEsc();
        }

        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Key presses are routed through a delegate that is set in OnLoad. Until then, every
            // key shows a "no handler" message instead of being handled.
            if (_activeKeyHandler != null)
            {
                // Handled is false only for keys that FormKeypressHandler does not map. Those keys
                // keep their default processing.
                e.Handled = _activeKeyHandler(e);
            }
            else
            {
                SYDAFEN.Common.UI.Textboxes.Msg.Bang("no handler");
            }
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            this.PreOnLoad();
            base.OnLoad(sender, e);

            // This is assigned after base.OnLoad, so a key pressed while the base is loading still
            // reaches the no-handler branch.
            _activeKeyHandler = FormKeypressHandler;

            // The tree buttons need at least one plot cluster. A null or empty PlotClusters
            // collection disables both.
            _btnSiteTree.Enabled = _btnTreeDetails.Enabled =
                _Global.PlotClusters != null && _Global.PlotClusters.Any();

            // Ground-call sites use a shorter tab order. They also move Validate into the Access
            // Notes slot, so the two buttons share one location. Invalidate repaints the form
            // after the move.
            if (_DataGlobal.SitePurpose.IsGroundCall())
            {
                _btnHeader.TabIndex = 1;
                _btnTreeDetails.TabIndex = 2;
                _btnGroundCallNvaf.TabIndex = 3;
                _btnViewComments.TabIndex = 4;
                _btnValidate.TabIndex = 5;
                _btnValidate.Location = _btnAccessNotes.Location;
                Invalidate();
            }

            // Focus starts on the header button in both the standard and the ground-call layouts.
            _btnHeader.Focus();
            this.PostOnLoad();
        }

        private void OnMenuItemGroundCallClick(object sender, EventArgs e)
        {
            _menuItemGroundCall.ShowState();
            ViewManager.SwitchToView<FormCalibrationCall>();
            base.OnEsc();
        }

        private void OnMenuItemGroundCallSummaryClick(object sender, EventArgs e)
        {
            _menuItemGroundCallSummary.ShowState();
            ViewManager.SwitchToView<FormCalibrationCallSummary>();
            base.OnEsc();
        }

        private void OnMenuItemRangeMeasurementClick(object sender, EventArgs e)
        {
            // The menu item's state is shown before either form is chosen, so both branches share
            // it.
            _menuItemRangeMeasurement.ShowState();

            // Sites with range microplots use the NFI form. Every other site uses the VRI form.
            if (_DataGlobal.SitePurpose.HasRangeMicroPlots())
            {
                ViewManager.SwitchToView<FormRangeMeasurementNfi>();
            }
            else
            {
                ViewManager.SwitchToView<FormRangeMeasurementVri>();
            }

            base.OnEsc();
        }

        private void OnMenuItemTreesAllPlotsClick(object sender, EventArgs e)
        {
            // A null plot measurement type together with this flag set to true asks the tree list
            // for every plot. The directional handlers clear the flag.
            _Global.ShowTreesForAllPlots = true;
            // The cast gives the null the type PlotMeasurementType?, so the parameter is supplied
            // as a typed null for plotMeasurementType.
            ViewManager.SwitchToView<FormTreeDetailsList>(Injector.IsParameter((PlotMeasurementType?)null, "plotMeasurementType"));
            base.OnEsc();
        }

        private void OnMenuItemTreesEastPlotClick(object sender, EventArgs e)
        {
            // This check is needed because the keyboard or a direct call can reach the handler
            // even when the menu item is disabled by the plot-cluster rules.
            if (!_menuItemTreesEastPlot.Enabled)
                return;
            _Global.ShowTreesForAllPlots = false;
            // PlotNumber runs its query on every click, so the number passed reflects the database
            // at the moment of the click.
            ViewManager.SwitchToView<FormTreeDetailsList>(Injector.IsParameter(PlotMeasurementType.AuxE, "plotMeasurementType"),
                Injector.IsParameter(PlotNumber(PlotMeasurementType.AuxE), "plotNumber")
                );
            base.OnEsc();
        }

        private void OnMenuItemTreesIpcPlotClick(object sender, EventArgs e)
        {
            // The IPC item is enabled by the PlotCategory.TD rule but opens the list for
            // PlotMeasurementType.TM.
            if (!_menuItemTreesIpcPlot.Enabled)
                return;
            _Global.ShowTreesForAllPlots = false;

            ViewManager.SwitchToView<FormTreeDetailsList>(Injector.IsParameter(PlotMeasurementType.TM, "plotMeasurementType"),
                Injector.IsParameter(PlotNumber(PlotMeasurementType.TM), "plotNumber"));
            base.OnEsc();
        }

        private void OnMenuItemTreesNorthPlotClick(object sender, EventArgs e)
        {
            if (!_menuItemTreesNorthPlot.Enabled)
                return;

            _Global.ShowTreesForAllPlots = false;


            // The North, South and West handlers follow the East pattern exactly and differ only
            // in the measurement type they pass.
            ViewManager.SwitchToView<FormTreeDetailsList>(
            Injector.IsParameter(PlotMeasurementType.AuxN, "plotMeasurementType"),
            Injector.IsParameter(PlotNumber(PlotMeasurementType.AuxN), "plotNumber")
            );
            base.OnEsc();
        }

        private void OnMenuItemTreesSouthPlotClick(object sender, EventArgs e)
        {
            if (!_menuItemTreesSouthPlot.Enabled)
                return;
            _Global.ShowTreesForAllPlots = false;

            ViewManager.SwitchToView<FormTreeDetailsList>(
            Injector.IsParameter(PlotMeasurementType.AuxS, "plotMeasurementType"),
            Injector.IsParameter(PlotNumber(PlotMeasurementType.AuxS), "plotNumber"));
            base.OnEsc();
        }

        private void OnMenuItemTreesWestPlotClick(object sender, EventArgs e)
        {
            if (!_menuItemTreesWestPlot.Enabled)
                return;
            _Global.ShowTreesForAllPlots = false;
            ViewManager.SwitchToView<FormTreeDetailsList>(
            Injector.IsParameter(PlotMeasurementType.AuxW, "plotMeasurementType"),
            Injector.IsParameter(PlotNumber(PlotMeasurementType.AuxW), "plotNumber")
            );
            base.OnEsc();
        }

        private void OnNavigationClick(object sender, EventArgs e)
        {
            ViewManager.SwitchToView<FormSiteNavigation>();
            base.OnEsc();
        }

        private void OnPlotClusterClick(object sender, EventArgs e)
        {
            // The checks run in order, so a purpose that matches more than one test opens the
            // first matching form. That means Psp first, then VRI, then ground call.
            if (_DataGlobal.SitePurpose.IsPsp())
            {
                ViewManager.SwitchToView<FormPlotClusterPsp>();
            }
            else if (_DataGlobal.SitePurpose.IsVri())
            {
                ViewManager.SwitchToView<FormPlotClusterVri>();
            }
            else if (_DataGlobal.SitePurpose.IsGroundCall())
            {
                ViewManager.SwitchToView<FormPlotClusterGroundCall>();
            }
            else
            {
                // Purposes that match none of the three tests get the generic FormPlotCluster.
                ViewManager.SwitchToView<FormPlotCluster>();
            }

            base.OnEsc();
        }

        private void OnShrubsClick(object sender, EventArgs e)
        {
            ViewManager.SwitchToView<FormShrubs>();
            base.OnEsc();
        }

        private void OnSiteClassificationClick(object sender, EventArgs e)
        {
            ViewManager.SwitchToView<FormSiteClassification>();
            base.OnEsc();
        }

        private void OnSiteFeaturesClick(object sender, EventArgs e)
        {
            ViewManager.SwitchToView<FormSiteFeature>();
            base.OnEsc();
        }

        private void OnSmallTreePlotClick(object sender, EventArgs e)
        {
            ViewManager.SwitchToView<FormSmallTreeTally>();
            base.OnEsc();
        }

        private void OnSoilFeaturesClick(object sender, EventArgs e)
        {
            // The measurement location is passed as the fixed code "P".
            ViewManager.SwitchToView<FormSoilFeatureAssessment>(Injector.IsParameter("P", "measurementLocation"));
            base.OnEsc();
        }

        private void OnSoilSamplesClick(object sender, EventArgs e)
        {
            ViewManager.SwitchToView<FormSoilSample>();
            base.OnEsc();
        }

        private void OnStumpPlotClick(object sender, EventArgs e)
        {
            ViewManager.SwitchToView<FormStumpTally>();
            base.OnEsc();
        }

        private void OnSuccessionAdditionalClick(object sender, EventArgs e)
        {
            ViewManager.SwitchToView<FormSuccessionHistory>();
            base.OnEsc();
        }

        private void OnSuccessionAdditionalNaturalDisturbanceClick(object sender, EventArgs e)
        {
            ViewManager.SwitchToView<FormSuccessionHistoryNaturalDisturbance>();
            base.OnEsc();
        }

        private void OnSuccessionClick(object sender, EventArgs e)
        {
            ViewManager.SwitchToView<FormSuccession>();
            base.OnEsc();
        }

        private void OnSurfaceSubstratesClick(object sender, EventArgs e)
        {
            _menuItemSurfaceSubstrates.ShowState();
            ViewManager.SwitchToView<FormSurfaceSubstrates>();
            base.OnEsc();
        }

        private void OnTreeShrubClick(object sender, EventArgs e)
        {
            ViewManager.SwitchToView<FormTreeAndShrub>();
            base.OnEsc();
        }

        private void OnVriHeaderClick(object sender, EventArgs e)
        {
            // Ground-call sites get the GC header navigation form, and every other purpose gets
            // FormVriHeader.
            if (_DataGlobal.SitePurpose.IsGroundCall())
            {
                ViewManager.SwitchToView<FormGcHeaderNav>();
            }
            else
            {
                ViewManager.SwitchToView<FormVriHeader>();
            }
            base.OnEsc();
        }

        private void OnWalkthroughMenuItemClick(object sender, EventArgs e)
        {
            _menuItemWalkthrough.ShowState();
            ViewManager.SwitchToView<FormWalkThruList>();
            base.OnEsc();
        }

        private ActionMenuItem PlotCategoryTreeMenuItems(PlotCategory plotCategory)
        {
            // For VRI sites, the four cardinal categories map to their own tree menu items, and
            // Psp maps to the IPC item. For ground-call sites, only GroundCall is mapped, and it
            // maps to the ground-call summary item rather than to a tree item. Every other site
            // maps only Psp.
            if (_plotMeasurementTypeTreeMenuItems == null)
                _plotMeasurementTypeTreeMenuItems =
                    _DataGlobal.SitePurpose.IsVri() ? new Dictionary<PlotCategory, ActionMenuItem>
                    {
                        {PlotCategory.AuxE, _menuItemTreesEastPlot},
                        {PlotCategory.AuxN, _menuItemTreesNorthPlot},
                        {PlotCategory.AuxS, _menuItemTreesSouthPlot},
                        {PlotCategory.AuxW, _menuItemTreesWestPlot},
                        {PlotCategory.TD, _menuItemTreesIpcPlot},
                    }
                  : (_DataGlobal.SitePurpose.IsGroundCall() ? new Dictionary<PlotCategory, ActionMenuItem>
                    {
                        {PlotCategory.GC, _menuItemGroundCallSummary},
                    } : new Dictionary<PlotCategory, ActionMenuItem>
                    {
                        {PlotCategory.TD, _menuItemTreesIpcPlot},
                    });

            // The lookup table is built once, on first use, from the site purpose at that moment,
            // and is then cached for the life of the form. A later change of site purpose will not
            // rebuild it. The indexer throws KeyNotFoundException for a category outside the
            // current table. For example, asking for North on a site that is not VRI has no entry,
            // so callers must only ask for the categories that
            // EnableTreeDetailsMenuItemsForPlotCluster pairs with the same purpose checks.
            return _plotMeasurementTypeTreeMenuItems[plotCategory];
        }

        private int? PlotNumber(PlotMeasurementType plotMeasurementType)
        {
            // The site visit id is quoted as a string literal with embedded single quotes doubled.
            // The measurement type is written as its integer enum value. For example, id O'Hara
            // becomes 'O''Hara'.
            var sql = string.Format("SELECT PlotNumber FROM PlotMeasurement WHERE SiteVisitId = '{0}' AND MeasurementType = {1}",
                                    Convert.ToString(_DataGlobal.SiteVisitId).Replace("'", "''"),
                                    (int)plotMeasurementType);
            // Rows and columns are read by position, so result[0][0] is the PlotNumber column of
            // the first returned row.
            var result = _DomainProcessor.SelectQueryPassThrough(sql);
            // An empty result makes the measurement in the global cache, where the tree list looks
            // it up. When there are several rows, only the first row's first column is used. A
            // database null in that cell becomes null through DbNullable.
            if (result.Any())
                return (int?)result[0][0].DbNullable();
            // When no row matches, the number is taken from the measurement that
            // _Global.PlotMeasurement returns for the current visit sequence.
            return _Global.PlotMeasurement(plotMeasurementType, SiteVisitSequence.Current, null, true).PlotNumber;
        }

        protected override void SetMetadata()
        {
            // Base metadata is applied first, and the cast below then reads _Metadata.
            base.SetMetadata();
            // The cast requires the metadata supplied for this form to be HomeViewMetadata. Any
            // other type throws InvalidCastException.
            var viewMetadata = (HomeViewMetadata)_Metadata;
            // Each control takes the matching HomeViewMetadata property. The names differ in
            // places: the woody debris item reads MenuItemCoarseWoodyDebrisTransect, and the tree
            // items read MenuItemIpcPlot, MenuItemNorthPlot, MenuItemEastPlot, MenuItemSouthPlot,
            // MenuItemWestPlot and MenuItemAllPlots.
            _btnHeader.SetMetadata(viewMetadata.BtnHeader);
            _btnTreeDetails.SetMetadata(viewMetadata.BtnTreeDetails);
            _btnSuccession.SetMetadata(viewMetadata.BtnSuccession);
            _btnVegCover.SetMetadata(viewMetadata.BtnVegCover);
            _btnSiteTree.SetMetadata(viewMetadata.BtnSiteTree);
            _btnAccessNotes.SetMetadata(viewMetadata.BtnAccessNotes);
            _btnGroundCallNvaf.SetMetadata(viewMetadata.BtnGroundCallNvaf);
            _btnSiteSoil.SetMetadata(viewMetadata.BtnSiteSoil);
            _btnNvafData.SetMetadata(viewMetadata.BtnNvafData);
            _btnViewComments.SetMetadata(viewMetadata.BtnViewComments);
            _btnNestedPlots.SetMetadata(viewMetadata.BtnNestedPlots);
            _btnValidate.SetMetadata(viewMetadata.BtnValidate);
            _btnTransectPlots.SetMetadata(viewMetadata.BtnTransectPlots);
            _menuItemVriHeader.SetMetadata(viewMetadata.MenuItemVriHeader);
            _menuItemNavigation.SetMetadata(viewMetadata.MenuItemNavigation);
            _menuItemPlotCluster.SetMetadata(viewMetadata.MenuItemPlotCluster);
            _menuItemSiteClassification.SetMetadata(viewMetadata.MenuItemSiteClassification);
            _menuItemSiteFeatures.SetMetadata(viewMetadata.MenuItemSiteFeatures);
            _menuItemSoilFeatures.SetMetadata(viewMetadata.MenuItemSoilFeatures);
            _menuItemSoilSamples.SetMetadata(viewMetadata.MenuItemSoilSamples);
            _menuItemSurfaceSubstrates.SetMetadata(viewMetadata.MenuItemSurfaceSubstrates);
            _menuItemRangeMeasurement.SetMetadata(viewMetadata.MenuItemRangeMeasurement);
            _menuItemTreeShrub.SetMetadata(viewMetadata.MenuItemTreeShrub);
            _menuItemHerbMoss.SetMetadata(viewMetadata.MenuItemHerbMoss);
            _menuItemShrubs.SetMetadata(viewMetadata.MenuItemShrubs);
            _menuItemCoarseWoodyDebris.SetMetadata(viewMetadata.MenuItemCoarseWoodyDebrisTransect);
            _menuItemSmallTreePlot.SetMetadata(viewMetadata.MenuItemSmallTreePlot);
            _menuItemStumpPlot.SetMetadata(viewMetadata.MenuItemStumpPlot);
            _menuItemSuccession.SetMetadata(viewMetadata.MenuItemSuccession);
            _menuItemSuccessionHistory.SetMetadata(viewMetadata.MenuItemSuccessionHistory);
            _menuItemSuccessionHistoryNaturalDisturbance.SetMetadata(viewMetadata.MenuItemSuccessionHistoryNaturalDisturbance);
            _menuItemTreesIpcPlot.SetMetadata(viewMetadata.MenuItemIpcPlot);
            _menuItemTreesNorthPlot.SetMetadata(viewMetadata.MenuItemNorthPlot);
            _menuItemTreesEastPlot.SetMetadata(viewMetadata.MenuItemEastPlot);
            _menuItemTreesSouthPlot.SetMetadata(viewMetadata.MenuItemSouthPlot);
            _menuItemTreesWestPlot.SetMetadata(viewMetadata.MenuItemWestPlot);
            _menuItemTreesAllPlots.SetMetadata(viewMetadata.MenuItemAllPlots);
            _menuItemGroundCall.SetMetadata(viewMetadata.MenuItemGroundCall);
            _menuItemGroundCallSummary.SetMetadata(viewMetadata.MenuItemGroundCallSummary);
            _menuItemWalkthrough.SetMetadata(viewMetadata.MenuItemWalkthrough);

            // This must run after the tree menu items have received their metadata, because
            // metadata may set their state and the enabling rules here are applied last.
            EnableTreeDetailsMenuItemsForPlotCluster();
        }

        private void ShowTrees(Control @control)
        {
            // Ground-call sites choose the plot through a dialog. Sites with auxiliary plots
            // choose it from the directional menu. All other sites go straight to the IPC plot,
            // whose number is looked up and may be null.
            if (_DataGlobal.SitePurpose.IsGroundCall())
            {
                // The plot-number dialog opens over Home, and base.OnEsc below still runs
                // afterwards.
                Show<DlgPlotNumber>();
            }
            else if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
            {
                _menuTrees.Show(@control, Theme.ZeroPoint);
            }
            else
            {
                // On these sites the number may be null, and it is passed to the tree list
                // unchanged.
                var plotNumber = PlotNumber(PlotMeasurementType.TM);
                ViewManager.SwitchToView<FormTreeDetailsList>
                  (
                  Injector.IsParameter(PlotMeasurementType.TM, "plotMeasurementType"),
                  Injector.IsParameter(plotNumber, "plotNumber")
                  );
            }

            // This runs in all three branches, including the two that only open a dialog or a menu
            // and switch no view.
            base.OnEsc();
        }
    }
}
