/*
 * Builds the home screen of a site visit: a grid of large buttons that either switch the main view
 * to a data-entry control or pop up a context menu of such controls. Which targets are offered
 * depends on the site purpose in _DataGlobal, such as ground call, VRI, PSP, stump plot or
 * auxiliary plots. Buttons and menu items receive view metadata in SetMetadata, while OnLoad turns
 * the tree buttons on or off from the plot clusters held in _Global. Digit, numpad and period keys
 * mirror the caption numbers by focusing and clicking the matching button. F1 or the Validate
 * button runs full plot-cluster and tree-detail validation and then publishes a validation-change
 * event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.Menus;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.Validation.View.Home;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.BaseStation.UI.Main;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.BaseStation.UI.Controls.GroundCall;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;
using SYDAFEN.BaseStation.UI.Dialogs.Domain;
using Buttons = SYDAFEN.Common.UI.Buttons;
using Menus = SYDAFEN.Common.UI.Menus;
using PlotMeasurementType = SYDAFEN.Common.Domain.Enum.PlotMeasurementType;

namespace SYDAFEN.BaseStation.UI.Controls.Site
{
  /// <summary>
  /// Home view that routes the user to every data-entry screen of the current site, built on
  /// MetadataControl so that button and menu state comes from HomeViewMetadata.
  /// </summary>
  public class CtrlHomeNfi : MetadataControl
  {
    #region Fields

    /// <summary>
    /// Designer container; Dispose releases it only when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Buttons.ActionButton _btnAccessNotes;
    private Buttons.ActionButton _btnGroundCallNvaf;
    private Buttons.MetadataButton _btnSuccession;
    private Buttons.MetadataButton _btnHeader;
    private Buttons.ActionButton _btnViewComments;
    private Buttons.ActionButton _btnSiteTree;
    private Buttons.ActionButton _btnNestedPlots;
    private Buttons.ActionButton _btnVegCover;
    private Buttons.ActionButton _btnSiteSoil;
    private Buttons.ActionButton _btnTreeDetails;
    private Buttons.ActionButton _btnTransectPlots;
    private Buttons.ActionButton _btnValidate;
    private Buttons.ActionButton _btnNvafData;
    private Menus.ActionMenuItem _menuItemCoarseWoodyDebris;
    private Menus.ActionMenuItem _menuItemHerbMoss;
    private Menus.ActionMenuItem _menuItemShrubs;
    private Menus.ActionMenuItem _menuItemNavigation;
    private Menus.ActionMenuItem _menuItemPlotCluster;
    private Menus.ActionMenuItem _menuItemGroundCall;
    private Menus.ActionMenuItem _menuItemGroundCallSummary;
    private Menus.ActionMenuItem _menuItemSiteFeatures;
    private Menus.ActionMenuItem _menuItemSmallTreePlot;
    private Menus.ActionMenuItem _menuItemSoilFeatures;
    private Menus.ActionMenuItem _menuItemSoilSamples;
    private Menus.ActionMenuItem _menuItemSurfaceSubstrates;
    private Menus.ActionMenuItem _menuItemRangeMeasurement;
    private Menus.ActionMenuItem _menuItemStumpPlot;
    private Menus.ActionMenuItem _menuItemTreeShrub;
    private Menus.ActionMenuItem _menuItemVriHeader;
    private Menus.ActionMenuItem _menuItemSuccession;
    private Menus.ActionMenuItem _menuItemSuccessionHistory;
    private Menus.ActionMenuItem _menuItemSuccessionHistoryNaturalDisturbance;
    private ContextMenu _menuSuccession;
    private ContextMenu _menuSiteSoil;
    private ContextMenu _menuGroundCallNvaf;
    private ContextMenu _menuHeader;
    private ContextMenu _menuNestedPlots;
    private ContextMenu _menuVegCover;
    private ContextMenu _menuTransects;
    private ContextMenu _menuTrees;
    private Menus.ActionMenuItem _menuItemTreesIpcPlot;
    private Menus.ActionMenuItem _menuItemTreesEastPlot;
    private Menus.ActionMenuItem _menuItemTreesNorthPlot;
    private Menus.ActionMenuItem _menuItemTreesSouthPlot;
    private Menus.ActionMenuItem _menuItemTreesWestPlot;
    private Menus.ActionMenuItem _menuItemTreesAllPlots;
    private Menus.ActionMenuItem _menuItemWalkthrough;
    private Menus.ActionMenuItem _menuItemSiteClassification;
    /// <summary>
    /// Lazy map from plot category to the tree menu item that category enables;
    /// PlotCategoryTreeMenuItems builds it on first use and keeps it afterward.
    /// </summary>
    private Dictionary<PlotCategory, ActionMenuItem> _plotMeasurementTypeTreeMenuItems;

    /// <summary>
    /// Runs the full validation pass for OnF1; set only by the dependency-taking constructor.
    /// </summary>
    private readonly PlotClusterAndTreeDetailsValidator _plotClusterAndTreeDetailsValidator;

    #endregion

    #region Constructors and Destructor

    public CtrlHomeNfi()
    {
    }

    /// <summary>
    /// All services go to the base class except the validator, which this control keeps for F1
    /// validation.
    /// </summary>
    public CtrlHomeNfi(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
      IToolTipChange toolTip, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, PlotClusterAndTreeDetailsValidator plotClusterAndTreeDetailsValidator)
      : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, viewMetadataProvider)
    {
      _plotClusterAndTreeDetailsValidator = plotClusterAndTreeDetailsValidator;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Moving focus to the button before PerformClick lets the previously focused control give up
    /// focus before the click handler runs, which is the same order a real mouse click produces.
    /// </summary>
    private void ClickButton(Button b)
    {
      b.Focus();
      b.PerformClick();
    }

    /// <summary>
    /// A plot category's tree menu item is enabled only when that category has a cluster collection
    /// that holds at least one entry with MeasurementStatus "COL". For TD there is one more
    /// condition: the site purpose must not be XGO. Example: TD with one "COL" cluster on an XGO
    /// site gives false, so the item is disabled. AuxE with the same data gives true. A null
    /// dictionary or a missing key also disables the item.
    /// </summary>
    private void EnableMenuItemsBasedOnPlotCluster(PlotCategory plotCategory)
    {
      IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> dataPlotClusters = _Global.PlotClusters;
      IdSelfTrackingCollection<PlotClusterVm> dataPlotCluster = dataPlotClusters != null && dataPlotClusters.ContainsKey(plotCategory) ? dataPlotClusters[plotCategory] : null;
      bool isTreeScanning = dataPlotCluster != null && dataPlotCluster.Any(vm => vm.MeasurementStatus == "COL");
      isTreeScanning = isTreeScanning && (plotCategory != PlotCategory.TD || _DataGlobal.SitePurpose != SitePurpose.XGO);
      PlotCategoryTreeMenuItems(plotCategory).Enabled = isTreeScanning;
    }

    /// <summary>
    /// The categories checked here must match the keys that PlotCategoryTreeMenuItems puts in its
    /// map. Ground call uses only GC. Every other purpose uses TD, and VRI adds the four auxiliary
    /// plots. A category missing from the map would make the dictionary lookup throw.
    /// </summary>
    private void EnableTreeDetailsMenuItemsForPlotCluster()
    {
      if (_DataGlobal.SitePurpose.IsGroundCall())
        EnableMenuItemsBasedOnPlotCluster(PlotCategory.GC);
      else
      {
        EnableMenuItemsBasedOnPlotCluster(PlotCategory.TD);
        if (_DataGlobal.SitePurpose.IsVri())
        {
          EnableMenuItemsBasedOnPlotCluster(PlotCategory.AuxE);
          EnableMenuItemsBasedOnPlotCluster(PlotCategory.AuxN);
          EnableMenuItemsBasedOnPlotCluster(PlotCategory.AuxS);
          EnableMenuItemsBasedOnPlotCluster(PlotCategory.AuxW);
        }
      }
    }

    /// <summary>
    /// InitializeComponent has to run first so that every button and menu item exists before base
    /// initialization and before the handlers below are attached.
    /// </summary>
    protected override void Initialize()
    {
      InitializeComponent();
      base.Initialize();

      _btnHeader.Click += OnBtnHeaderClick;
      _btnVegCover.Click += OnBtnVegCoverClick;
      _btnTransectPlots.Click += OnBtnTransectsClick;
      _btnTreeDetails.Click += OnBtnTreesClick;
      _btnSiteTree.Click += OnBtnSiteTreeClick;
      _btnNestedPlots.Click += OnBtnNestedPlots;
      _btnNvafData.Click += OnBtnNvafDataClick;
      _btnSiteSoil.Click += OnBtnSiteSoilClick;
      _btnSuccession.Click += OnBtnSuccessionClick;
      _btnAccessNotes.Click += OnBtnAccessNotesClick;
      _btnViewComments.Click += OnBtnViewCommentsClick;
      _btnValidate.Click += OnBtnValidateClick;
      _btnGroundCallNvaf.Click += OnBtnGroundCallNvafClick;

      // _menuItemSoilSamples is wired here, but the designer code places it in the transect menu,
      // not the site and soil menu.
      _menuItemNavigation.Click += OnNavigationClick;
      _menuItemPlotCluster.Click += OnMenuItemPlotClusterClick;
      _menuItemWalkthrough.Click += OnMenuItemWalkthroughClick;
      _menuItemStumpPlot.Click += OnStumpPlotClick;
      _menuItemSmallTreePlot.Click += OnSmallTreePlotClick;
      _menuItemCoarseWoodyDebris.Click += OnMenuItemCoarseWoodyDebrisClick;
      _menuItemSurfaceSubstrates.Click += OnMenuItemSurfaceSubstratesClick;
      _menuItemRangeMeasurement.Click += OnMenuItemRangeMeasurementClick;
      _menuItemVriHeader.Click += OnVriHeaderClick;
      _menuItemSiteClassification.Click += OnSiteClassificationClick;
      _menuItemSoilFeatures.Click += OnSoilFeaturesClick;
      _menuItemSoilSamples.Click += OnSoilSamplesClick;
      _menuItemSiteFeatures.Click += OnSiteFeaturesClick;
      _menuItemTreeShrub.Click += OnTreeShrubClick;
      _menuItemHerbMoss.Click += OnHerbMossClick;
      _menuItemShrubs.Click += OnShrubsClick;
      _menuItemSuccession.Click += OnSuccessionClick;
      _menuItemSuccessionHistory.Click += OnSuccessionHistoryClick;
      _menuItemSuccessionHistoryNaturalDisturbance.Click += OnSuccessionHistoryNaturalDisturbanceClick;
      _menuItemTreesIpcPlot.Click += OnMenuItemTreesIpcPlotClick;
      _menuItemTreesNorthPlot.Click += OnMenuItemTreesNorthPlotClick;
      _menuItemTreesEastPlot.Click += OnMenuItemTreesEastPlotClick;
      _menuItemTreesSouthPlot.Click += OnMenuItemTreesSouthPlotClick;
      _menuItemTreesWestPlot.Click += OnMenuItemTreesWestPlotClick;
      _menuItemTreesAllPlots.Click += OnMenuItemTreesAllPlotsClick;
      _menuItemGroundCall.Click += OnMenuItemGroundCallClick;
      _menuItemGroundCallSummary.Click += OnMenuItemGroundCallSummaryClick;
    }

    private void OnBtnAccessNotesClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlAccessNotes>();
    }

    /// <summary>
    /// The ground-call button takes the same designer position as the NVAF Data button and opens
    /// the ground call menu at the button's origin.
    /// </summary>
    private void OnBtnGroundCallNvafClick(object sender, EventArgs e)
    {
      _btnGroundCallNvaf.ShowState();
      _menuGroundCallNvaf.Show(_btnGroundCallNvaf, Theme.ZeroPoint);
    }

    private void OnBtnHeaderClick(object sender, EventArgs e)
    {
      _menuHeader.Show(_btnHeader, Theme.ZeroPoint);
    }

    /// <summary>
    /// OnlyShowSiteTrees is shared state on _Global. It must be set before ShowTrees so that the
    /// tree screen opened next sees it. OnBtnTreesClick sets it back to false.
    /// </summary>
    private void OnBtnSiteTreeClick(object sender, EventArgs e)
    {
      _btnSiteTree.ShowState();
      _Global.OnlyShowSiteTrees = true;
      ShowTrees(_btnSiteTree);
    }

    /// <summary>
    /// Sites with a stump plot get the full nested-plot menu. Other sites skip the menu and go
    /// straight to the small tree tally, the menu's first entry.
    /// </summary>
    private void OnBtnNestedPlots(object sender, EventArgs e)
    {
      if (_DataGlobal.SitePurpose.HasStumpPlot())
        _menuNestedPlots.Show(_btnNestedPlots, Theme.ZeroPoint);
      else
        ViewManager.SwitchToView<CtrlSmallTreeTally>();
    }

    private void OnBtnVegCoverClick(object sender, EventArgs e)
    {
      _menuVegCover.Show(_btnVegCover, Theme.ZeroPoint);
    }

    private void OnBtnTransectsClick(object sender, EventArgs e)
    {
      _menuTransects.Show(_btnTransectPlots, Theme.ZeroPoint);
    }

    private void OnBtnSiteSoilClick(object sender, EventArgs e)
    {
      _menuSiteSoil.Show(_btnSiteSoil, Theme.ZeroPoint);
    }

    private void OnBtnSuccessionClick(object sender, EventArgs e)
    {
      _menuSuccession.Show(_btnSuccession, Theme.ZeroPoint);
    }

    private void OnBtnTreesClick(object sender, EventArgs e)
    {
      _btnTreeDetails.ShowState();
      _Global.OnlyShowSiteTrees = false;
      ShowTrees(_btnTreeDetails);
    }

    private void OnBtnValidateClick(object sender, EventArgs e)
    {
      OnF1();
    }

    private void OnBtnViewCommentsClick(object sender, EventArgs e)
    {
      Show<AllCommentsDlg>();
    }

    private void OnBtnNvafDataClick(object sender, EventArgs e)
    {
      Msg.Bang("NVAF data will go here...");
    }

    /// <summary>
    /// OnD1 through OnD9 and OnDecimal map keys to buttons by the number in each caption: 1 NVAF
    /// Data, 2 Site &amp; Soil, 3 Succession, 4 Trees Details, 5 Sample Trees, 6 Nested Plots, 7
    /// Header, 8 Vegetation Cover, 9 Transect Plots, period Access Notes. Each returns true even
    /// when the button is disabled and nothing is clicked.
    /// </summary>
    protected override bool OnD1()
    {
      if (_btnNvafData.Enabled)
        ClickButton(_btnNvafData);
      return true;
    }

    protected override bool OnD2()
    {
      if (_btnSiteSoil.Enabled)
        ClickButton(_btnSiteSoil);
      return true;
    }

    protected override bool OnD3()
    {
      if (_btnSuccession.Enabled)
        ClickButton(_btnSuccession);
      return true;
    }

    protected override bool OnD4()
    {
      if (_btnTreeDetails.Enabled)
        ClickButton(_btnTreeDetails);
      return true;
    }

    protected override bool OnD5()
    {
      if (_btnSiteTree.Enabled)
        ClickButton(_btnSiteTree);
      return true;
    }

    protected override bool OnD6()
    {
      if (_btnNestedPlots.Enabled)
        ClickButton(_btnNestedPlots);
      return true;
    }

    protected override bool OnD7()
    {
      if (_btnHeader.Enabled)
        ClickButton(_btnHeader);
      return true;
    }

    protected override bool OnD8()
    {
      if (_btnVegCover.Enabled)
        ClickButton(_btnVegCover);
      return true;
    }

    protected override bool OnD9()
    {
      if (_btnTransectPlots.Enabled)
        ClickButton(_btnTransectPlots);
      return true;
    }

    protected override bool OnDecimal()
    {
      if (_btnAccessNotes.Enabled)
        ClickButton(_btnAccessNotes);
      return true;
    }

    /// <summary>
    /// Times a full validation pass while the wait cursor is shown. The pass runs between setting
    /// and clearing MainForm.F1Validating. Afterward the method publishes a validation change with
    /// a null payload and reports the elapsed time as a tooltip and a debug log line.
    /// </summary>
    protected override bool OnF1()
    {
      var start = DateTime.Now;

      _WaitCursor.Wait();
      // Assumes the first open form is the MainForm; if another form comes first, the cast throws
      // InvalidCastException.
      var mainForm = (MainForm)Application.OpenForms[0];
      mainForm.F1Validating = true;
      _plotClusterAndTreeDetailsValidator.ValidateAll();
      mainForm.F1Validating = false;
      _ToolTip.Set("Data Validation Complete.");

      Injector.Resolve<IValidationChange>().Publish(null);

      // The TimeSpan prints in its default format, so a 2.5 second run reads "Validation completed
      // in 00:00:02.5000000".
      var message = $@"Validation completed in {(DateTime.Now - start)}";
      _ToolTip.Set(message);
      Log.Debug(message);
      _WaitCursor.Default();
      return true;
    }

    private void OnHerbMossClick(object sender, EventArgs e)
    {
      _menuItemHerbMoss.ShowState();
      ViewManager.SwitchToView<CtrlHerbAndMoss>();
    }

    /// <summary>
    /// The order matters: PreOnLoad, then the base load, then this control's adjustments, and
    /// PostOnLoad last.
    /// </summary>
    protected override void OnLoad(object sender, EventArgs e)
    {
      PreOnLoad();
      base.OnLoad(sender, e);

      IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> dataPlotClusters = _Global.PlotClusters;

      // Both tree buttons depend only on whether any plot category exists at all. A category whose
      // collection is empty still enables them. Their menu items are handled separately, per
      // category, in SetMetadata.
      _btnSiteTree.Enabled = _btnTreeDetails.Enabled = dataPlotClusters != null && dataPlotClusters.Any();

      // Ground-call sites use a shorter tab order over the buttons that apply to them. Validate
      // moves into the Access Notes slot at (307, 372), and Invalidate repaints the changed
      // layout.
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

      // Focus starts on the Header button, whatever the site purpose.
      _btnHeader.Focus();
      PostOnLoad();
    }

    private void OnMenuItemCoarseWoodyDebrisClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlCoarseWoodyDebris>();
    }

    private void OnMenuItemGroundCallClick(object sender, EventArgs e)
    {
      _menuItemGroundCall.ShowState();
      ViewManager.SwitchToView<CtrlCalibrationCall>();
    }
    
    private void OnMenuItemGroundCallSummaryClick(object sender, EventArgs e)
    {
      _menuItemGroundCallSummary.ShowState();
      ViewManager.SwitchToView<CtrlCalibrationCallSummary>();
    }

    /// <summary>
    /// PSP is tested first, then VRI, then ground call, so a purpose matching more than one test
    /// gets the first matching plot-cluster view. All other purposes get the generic view.
    /// </summary>
    private void OnMenuItemPlotClusterClick(object sender, EventArgs e)
    {
      if (_DataGlobal.SitePurpose.IsPsp())
        ViewManager.SwitchToView<CtrlPlotClusterPsp>();
      else if (_DataGlobal.SitePurpose.IsVri())
      {
        ViewManager.SwitchToView<CtrlPlotClusterVri>();
      }
      else if (_DataGlobal.SitePurpose.IsGroundCall())
      {
        ViewManager.SwitchToView<CtrlPlotClusterGroundCall>();
      }
      else
        ViewManager.SwitchToView<CtrlPlotCluster>();
    }

    private void OnMenuItemWalkthroughClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlWalkThruList>();
    }

    /// <summary>
    /// Sites with range microplots get the NFI measurement view; every other site gets the VRI
    /// view.
    /// </summary>
    private void OnMenuItemRangeMeasurementClick(object sender, EventArgs e)
    {
      _menuItemRangeMeasurement.ShowState();
      if (_DataGlobal.SitePurpose.HasRangeMicroPlots())
        ViewManager.SwitchToView<CtrlRangeMeasurementNfi>();
      else
        ViewManager.SwitchToView<CtrlRangeMeasurementVri>();
    }

    private void OnMenuItemSurfaceSubstratesClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlSurfaceSubstrates>();
    }

    /// <summary>
    /// All Plots sets the shared ShowTreesForAllPlots flag and passes a null plot measurement type
    /// with no plot number. The single-plot handlers below clear the flag and pass both a type and
    /// its plot number.
    /// </summary>
    private void OnMenuItemTreesAllPlotsClick(object sender, EventArgs e)
    {
      _Global.ShowTreesForAllPlots = true;
      ViewManager.SwitchToView<CtrlTreeDetailsList>(
        Injector.IsParameter(null, "plotMeasurementType")
        );
    }

    private void OnMenuItemTreesEastPlotClick(object sender, EventArgs e)
    {
      _Global.ShowTreesForAllPlots = false;
      ViewManager.SwitchToView<CtrlTreeDetailsList>(
        Injector.IsParameter(PlotMeasurementType.AuxE, "plotMeasurementType"),
        Injector.IsParameter(PlotNumber(PlotMeasurementType.AuxE), "plotNumber")
        );
    }

    /// <summary>
    /// The IPC menu item uses measurement type TM. The direct path in ShowTrees uses the same type.
    /// </summary>
    private void OnMenuItemTreesIpcPlotClick(object sender, EventArgs e)
    {
      _Global.ShowTreesForAllPlots = false;
      ViewManager.SwitchToView<CtrlTreeDetailsList>(
        Injector.IsParameter(PlotMeasurementType.TM, "plotMeasurementType"),
        Injector.IsParameter(PlotNumber(PlotMeasurementType.TM), "plotNumber")
        );
    }

    private void OnMenuItemTreesNorthPlotClick(object sender, EventArgs e)
    {
      _Global.ShowTreesForAllPlots = false;
      ViewManager.SwitchToView<CtrlTreeDetailsList>(
        Injector.IsParameter(PlotMeasurementType.AuxN, "plotMeasurementType"),
        Injector.IsParameter(PlotNumber(PlotMeasurementType.AuxN), "plotNumber")
        );
    }

    private void OnMenuItemTreesSouthPlotClick(object sender, EventArgs e)
    {
      _Global.ShowTreesForAllPlots = false;
      ViewManager.SwitchToView<CtrlTreeDetailsList>(
        Injector.IsParameter(PlotMeasurementType.AuxS, "plotMeasurementType"),
        Injector.IsParameter(PlotNumber(PlotMeasurementType.AuxS), "plotNumber")
        );
    }

    private void OnMenuItemTreesWestPlotClick(object sender, EventArgs e)
    {
      _Global.ShowTreesForAllPlots = false;
      ViewManager.SwitchToView<CtrlTreeDetailsList>(
        Injector.IsParameter(PlotMeasurementType.AuxW, "plotMeasurementType"),
        Injector.IsParameter(PlotNumber(PlotMeasurementType.AuxW), "plotNumber")
        );
    }

    private void OnNavigationClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlSiteNavigation>();
    }

    /// <summary>
    /// Only the numpad 0 key opens View Comments; the other numpad keys and OemPeriod forward to
    /// the matching digit or decimal handlers.
    /// </summary>
    protected override bool OnNumPad0()
    {
      if (_btnViewComments.Enabled)
        ClickButton(_btnViewComments);
      return true;
    }

    protected override bool OnNumPad1()
    {
      return OnD1();
    }

    protected override bool OnNumPad2()
    {
      return OnD2();
    }

    protected override bool OnNumPad3()
    {
      return OnD3();
    }

    protected override bool OnNumPad4()
    {
      return OnD4();
    }

    protected override bool OnNumPad5()
    {
      return OnD5();
    }

    protected override bool OnNumPad6()
    {
      return OnD6();
    }

    protected override bool OnNumPad7()
    {
      return OnD7();
    }

    protected override bool OnNumPad8()
    {
      return OnD8();
    }

    protected override bool OnNumPad9()
    {
      return OnD9();
    }

    protected override bool OnOemPeriod()
    {
      return OnDecimal();
    }

    private void OnShrubsClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlShrubs>();
    }

    private void OnSiteClassificationClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlSiteClassification>();
    }

    private void OnSiteFeaturesClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlSiteFeatures>();
    }

    private void OnSmallTreePlotClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlSmallTreeTally>();
    }

    /// <summary>
    /// The soil feature view receives the literal measurementLocation value "P".
    /// </summary>
    private void OnSoilFeaturesClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlSoilFeatureAssessment>(
        Injector.IsParameter("P", "measurementLocation"));
    }

    private void OnSoilSamplesClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlSoilSample>();
    }

    private void OnStumpPlotClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlStumpTally>();
    }

    private void OnSuccessionClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlSuccession>();
    }

    private void OnSuccessionHistoryClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlSuccessionHistory>();
    }

    private void OnSuccessionHistoryNaturalDisturbanceClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlSuccessionHistoryNaturalDisturbance>();
    }

    private void OnTreeShrubClick(object sender, EventArgs e)
    {
      ViewManager.SwitchToView<CtrlTreeAndShrub>();
    }

    /// <summary>
    /// The header menu item opens the ground-call header navigation on ground-call sites and the
    /// VRI header everywhere else.
    /// </summary>
    private void OnVriHeaderClick(object sender, EventArgs e)
    {
      if (_DataGlobal.SitePurpose.IsGroundCall())
        ViewManager.SwitchToView<CtrlGcHeaderNav>();
      else
        ViewManager.SwitchToView<CtrlVriHeader>();
    }

    /// <summary>
    /// The map is built once, from the site purpose at the time of the first call. VRI maps the
    /// four auxiliary categories plus TD. Ground call maps only GC, to the ground call summary
    /// item. Everything else maps only TD. A category not in the map throws KeyNotFoundException.
    /// </summary>
    private ActionMenuItem PlotCategoryTreeMenuItems(PlotCategory plotCategory)
    {
      if (_plotMeasurementTypeTreeMenuItems == null)
      {
        _plotMeasurementTypeTreeMenuItems = _DataGlobal.SitePurpose.IsVri() ?
          new Dictionary<PlotCategory, ActionMenuItem>
          {
            {PlotCategory.AuxE, _menuItemTreesEastPlot},
            {PlotCategory.AuxN, _menuItemTreesNorthPlot},
            {PlotCategory.AuxS, _menuItemTreesSouthPlot},
            {PlotCategory.AuxW, _menuItemTreesWestPlot},
            {PlotCategory.TD, _menuItemTreesIpcPlot}
          } : _DataGlobal.SitePurpose.IsGroundCall() ?
          new Dictionary<PlotCategory, ActionMenuItem>
          {
            {PlotCategory.GC, _menuItemGroundCallSummary}
          } :
          new Dictionary<PlotCategory, ActionMenuItem> { { PlotCategory.TD, _menuItemTreesIpcPlot } };
      }
      return _plotMeasurementTypeTreeMenuItems[plotCategory];
    }

    /// <summary>
    /// Looks up the current visit's plot measurement of the given type and returns its plot number.
    /// The number is nullable, so the tree list can receive an empty plot number.
    /// </summary>
    private int? PlotNumber(PlotMeasurementType plotMeasurementType)
    {
      return _Global.PlotMeasurement(plotMeasurementType, SiteVisitSequence.Current, null, true).PlotNumber;
    }

    /// <summary>
    /// Casts _Metadata to HomeViewMetadata, which throws if the base supplied another metadata
    /// type, and gives each button and menu item its own entry.
    /// </summary>
    protected override void SetMetadata()
    {
      base.SetMetadata();
      var metadata = (HomeViewMetadata)_Metadata;
      _btnHeader.SetMetadata(metadata.BtnHeader);
      _btnTreeDetails.SetMetadata(metadata.BtnTreeDetails);
      _btnSuccession.SetMetadata(metadata.BtnSuccession);
      _btnVegCover.SetMetadata(metadata.BtnVegCover);
      _btnSiteTree.SetMetadata(metadata.BtnSiteTree);
      _btnAccessNotes.SetMetadata(metadata.BtnAccessNotes);
      _btnGroundCallNvaf.SetMetadata(metadata.BtnGroundCallNvaf);
      _btnSiteSoil.SetMetadata(metadata.BtnSiteSoil);
      _btnNvafData.SetMetadata(metadata.BtnNvafData);
      _btnViewComments.SetMetadata(metadata.BtnViewComments);
      _btnNestedPlots.SetMetadata(metadata.BtnNestedPlots);
      _btnTransectPlots.SetMetadata(metadata.BtnTransectPlots);
      _btnValidate.SetMetadata(metadata.BtnValidate);

      _menuItemVriHeader.SetMetadata(metadata.MenuItemVriHeader);
      _menuItemNavigation.SetMetadata(metadata.MenuItemNavigation);
      _menuItemPlotCluster.SetMetadata(metadata.MenuItemPlotCluster);
      _menuItemSiteClassification.SetMetadata(metadata.MenuItemSiteClassification);
      _menuItemSiteFeatures.SetMetadata(metadata.MenuItemSiteFeatures);
      _menuItemSoilFeatures.SetMetadata(metadata.MenuItemSoilFeatures);
      _menuItemSoilSamples.SetMetadata(metadata.MenuItemSoilSamples);
      _menuItemSurfaceSubstrates.SetMetadata(metadata.MenuItemSurfaceSubstrates);
      _menuItemRangeMeasurement.SetMetadata(metadata.MenuItemRangeMeasurement);
      _menuItemTreeShrub.SetMetadata(metadata.MenuItemTreeShrub);
      _menuItemHerbMoss.SetMetadata(metadata.MenuItemHerbMoss);
      _menuItemShrubs.SetMetadata(metadata.MenuItemShrubs);
      _menuItemCoarseWoodyDebris.SetMetadata(metadata.MenuItemCoarseWoodyDebrisTransect);
      _menuItemSmallTreePlot.SetMetadata(metadata.MenuItemSmallTreePlot);
      _menuItemStumpPlot.SetMetadata(metadata.MenuItemStumpPlot);
      _menuItemSuccession.SetMetadata(metadata.MenuItemSuccession);
      _menuItemSuccessionHistory.SetMetadata(metadata.MenuItemSuccessionHistory);
      _menuItemSuccessionHistoryNaturalDisturbance.SetMetadata(metadata.MenuItemSuccessionHistoryNaturalDisturbance);
      _menuItemTreesIpcPlot.SetMetadata(metadata.MenuItemIpcPlot);
      _menuItemTreesNorthPlot.SetMetadata(metadata.MenuItemNorthPlot);
      _menuItemTreesEastPlot.SetMetadata(metadata.MenuItemEastPlot);
      _menuItemTreesSouthPlot.SetMetadata(metadata.MenuItemSouthPlot);
      _menuItemTreesWestPlot.SetMetadata(metadata.MenuItemWestPlot);
      _menuItemTreesAllPlots.SetMetadata(metadata.MenuItemAllPlots);
      _menuItemGroundCall.SetMetadata(metadata.MenuItemGroundCall);
      _menuItemGroundCallSummary.SetMetadata(metadata.MenuItemGroundCallSummary);
      _menuItemWalkthrough.SetMetadata(metadata.MenuItemWalkthrough);

      // Runs after every SetMetadata call, so the plot-cluster rule decides the tree menu items'
      // final Enabled state.
      EnableTreeDetailsMenuItemsForPlotCluster();
    }

    /// <summary>
    /// Both tree buttons come here. Ground-call sites get a plot number dialog at the button's
    /// screen position; PointToScreen turns the button's location in this control into screen
    /// coordinates. Sites with auxiliary plots get the per-plot tree menu. All other sites open the
    /// IPC (TM) plot list directly.
    /// </summary>
    private void ShowTrees(Button button)
    {
      if (_DataGlobal.SitePurpose.IsGroundCall())
        Show<PlotNumberDlg>(Injector.IsParameter(PointToScreen(button.Location), "location"));
      else if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
        _menuTrees.Show(button, Theme.ZeroPoint);
      else
        ViewManager.SwitchToView<CtrlTreeDetailsList>(
          Injector.IsParameter(PlotMeasurementType.TM, "plotMeasurementType"), 
          Injector.IsParameter(PlotNumber(PlotMeasurementType.TM), "plotNumber"));
    }

    #endregion

    #region Dispose

    /// <summary>
    /// The container is disposed only on an explicit dispose and only when it exists; base disposal
    /// always runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Creates the buttons and context menus and lays them out on a 187 by 102 grid. Menu captions
    /// use "&amp;" mnemonics for the same digits as the buttons. Sample Trees starts disabled until
    /// OnLoad decides. NVAF Data and Ground Call share position (112, 262). The tree and ground
    /// call menu items start with empty text.
    /// </summary>
    private void InitializeComponent()
    {
      _menuHeader = new System.Windows.Forms.ContextMenu();
      _menuItemVriHeader = new Menus.ActionMenuItem();
      _menuItemNavigation = new Menus.ActionMenuItem();
      _menuItemPlotCluster = new Menus.ActionMenuItem();
      _menuItemWalkthrough = new Menus.ActionMenuItem();
      _menuSiteSoil = new System.Windows.Forms.ContextMenu();
      _menuItemSiteClassification = new Menus.ActionMenuItem();
      _menuItemSiteFeatures = new Menus.ActionMenuItem();
      _menuItemSoilFeatures = new Menus.ActionMenuItem();
      _menuItemSoilSamples = new Menus.ActionMenuItem();
      _menuGroundCallNvaf = new System.Windows.Forms.ContextMenu();
      _menuItemGroundCall = new Menus.ActionMenuItem();
      _menuItemGroundCallSummary = new Menus.ActionMenuItem();
      _menuSuccession = new System.Windows.Forms.ContextMenu();
      _menuItemSuccession = new Menus.ActionMenuItem();
      _menuItemSuccessionHistory = new Menus.ActionMenuItem();
      _menuItemSuccessionHistoryNaturalDisturbance = new Menus.ActionMenuItem();
      _menuTransects = new System.Windows.Forms.ContextMenu();
      _menuItemCoarseWoodyDebris = new Menus.ActionMenuItem();
      _menuItemSurfaceSubstrates = new Menus.ActionMenuItem();
      _menuItemRangeMeasurement = new Menus.ActionMenuItem();
      _menuVegCover = new System.Windows.Forms.ContextMenu();
      _menuItemTreeShrub = new Menus.ActionMenuItem();
      _menuItemHerbMoss = new Menus.ActionMenuItem();
      _menuNestedPlots = new System.Windows.Forms.ContextMenu();
      _menuItemSmallTreePlot = new Menus.ActionMenuItem();
      _menuItemShrubs = new Menus.ActionMenuItem();
      _menuItemStumpPlot = new Menus.ActionMenuItem();
      _menuTrees = new System.Windows.Forms.ContextMenu();
      _menuItemTreesIpcPlot = new Menus.ActionMenuItem();
      _menuItemTreesNorthPlot = new Menus.ActionMenuItem();
      _menuItemTreesEastPlot = new Menus.ActionMenuItem();
      _menuItemTreesSouthPlot = new Menus.ActionMenuItem();
      _menuItemTreesWestPlot = new Menus.ActionMenuItem();
      _menuItemTreesAllPlots = new Menus.ActionMenuItem();
      _btnNvafData = new Buttons.ActionButton();
      _btnViewComments = new Buttons.ActionButton();
      _btnNestedPlots = new Buttons.ActionButton();
      _btnTransectPlots = new Buttons.ActionButton();
      _btnSiteSoil = new Buttons.ActionButton();
      _btnAccessNotes = new Buttons.ActionButton();
      _btnSiteTree = new Buttons.ActionButton();
      _btnVegCover = new Buttons.ActionButton();
      _btnSuccession = new Buttons.MetadataButton();
      _btnTreeDetails = new Buttons.ActionButton();
      _btnHeader = new Buttons.MetadataButton();
      _btnGroundCallNvaf = new Buttons.ActionButton();
      _btnValidate = new Buttons.ActionButton();
      this.SuspendLayout();
      // 
      // _menuHeader
      // 
      _menuHeader.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            _menuItemVriHeader,
            _menuItemNavigation,
            _menuItemPlotCluster,
            _menuItemWalkthrough});
      // 
      // _menuItemVriHeader
      // 
      _menuItemVriHeader.Index = 0;
      _menuItemVriHeader.Text = "&7 Header";
      // 
      // _menuItemNavigation
      // 
      _menuItemNavigation.Index = 1;
      _menuItemNavigation.Text = "&4 Navigation";
      // 
      // _menuItemPlotCluster
      // 
      _menuItemPlotCluster.Index = 2;
      _menuItemPlotCluster.Text = "&1 Plot Cluster";
      // 
      // _menuItemWalkthrough
      // 
      _menuItemWalkthrough.Index = 3;
      _menuItemWalkthrough.Text = "&0 Walkthrough";
      // 
      // _menuSiteSoil
      // 
      _menuSiteSoil.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            _menuItemSiteClassification,
            _menuItemSiteFeatures,
            _menuItemSoilFeatures});
      // 
      // _menuItemSiteClassification
      // 
      _menuItemSiteClassification.Index = 0;
      _menuItemSiteClassification.Text = "&7 Site Classification";
      // 
      // _menuItemSiteFeatures
      // 
      _menuItemSiteFeatures.Index = 1;
      _menuItemSiteFeatures.Text = "&4 Site Features";
      // 
      // _menuItemSoilFeatures
      // 
      _menuItemSoilFeatures.Index = 2;
      _menuItemSoilFeatures.Text = "&1 Soil Features";
      // 
      // _menuItemSoilSamples
      // 
      _menuItemSoilSamples.Index = 3;
      _menuItemSoilSamples.Text = "&0 Microplot Samples";
      // 
      // _menuGroundCallNvaf
      // 
      _menuGroundCallNvaf.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            _menuItemGroundCall,
            _menuItemGroundCallSummary});
      // 
      // _menuItemGroundCall
      // 
      _menuItemGroundCall.Index = 0;
      _menuItemGroundCall.Text = "";
      // 
      // _menuItemGroundCallSummary
      // 
      _menuItemGroundCallSummary.Index = 1;
      _menuItemGroundCallSummary.Text = "&4 Layers";
      // 
      // _menuSuccession
      // 
      _menuSuccession.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            _menuItemSuccession,
            _menuItemSuccessionHistory,
            _menuItemSuccessionHistoryNaturalDisturbance});
      // 
      // _menuItemSuccession
      // 
      _menuItemSuccession.Index = 0;
      _menuItemSuccession.Text = "&7 Succession";
      // 
      // _menuItemSuccessionHistory
      // 
      _menuItemSuccessionHistory.Index = 1;
      _menuItemSuccessionHistory.Text = "&4 Additional";
      // 
      // _menuItemSuccessionHistoryNaturalDisturbance
      // 
      _menuItemSuccessionHistoryNaturalDisturbance.Index = 2;
      _menuItemSuccessionHistoryNaturalDisturbance.Text = "&1 Natural Disturb";
      // 
      // _menuTransects
      // 
      _menuTransects.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            _menuItemCoarseWoodyDebris,
            _menuItemSurfaceSubstrates,
            _menuItemRangeMeasurement,
            _menuItemSoilSamples});
      // 
      // _menuItemCoarseWoodyDebris
      // 
      _menuItemCoarseWoodyDebris.Index = 0;
      _menuItemCoarseWoodyDebris.Text = "&7 Woody Debris";
      // 
      // _menuItemSurfaceSubstrates
      // 
      _menuItemSurfaceSubstrates.Index = 1;
      _menuItemSurfaceSubstrates.Text = "&4 Surface Substrates";
      // 
      // _menuItemRangeMeasurement
      // 
      _menuItemRangeMeasurement.Index = 2;
      _menuItemRangeMeasurement.Text = "&1 Microplot Clipping";
      // 
      // _menuVegCover
      // 
      _menuVegCover.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            _menuItemTreeShrub,
            _menuItemHerbMoss});
      // 
      // _menuItemTreeShrub
      // 
      _menuItemTreeShrub.Index = 0;
      _menuItemTreeShrub.Text = "&7 Tree and Shrub";
      // 
      // _menuItemHerbMoss
      // 
      _menuItemHerbMoss.Index = 1;
      _menuItemHerbMoss.Text = "&4 Herb and Moss";
      // 
      // _menuNestedPlots
      // 
      _menuNestedPlots.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            _menuItemSmallTreePlot,
            _menuItemShrubs,
            _menuItemStumpPlot});
      // 
      // _menuItemSmallTreePlot
      // 
      _menuItemSmallTreePlot.Index = 0;
      _menuItemSmallTreePlot.Text = "&7 Small Tree Dot Tally";
      // 
      // _menuItemShrubs
      // 
      _menuItemShrubs.Index = 1;
      _menuItemShrubs.Text = "&4 Shrubs";
      // 
      // _menuItemStumpPlot
      // 
      _menuItemStumpPlot.Index = 2;
      _menuItemStumpPlot.Text = "&1 Stump Plot";
      // 
      // _menuTrees
      // 
      _menuTrees.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            _menuItemTreesIpcPlot,
            _menuItemTreesNorthPlot,
            _menuItemTreesEastPlot,
            _menuItemTreesSouthPlot,
            _menuItemTreesWestPlot,
            _menuItemTreesAllPlots});
      // 
      // _menuItemTreesIpcPlot
      // 
      _menuItemTreesIpcPlot.Index = 0;
      _menuItemTreesIpcPlot.Text = "";
      // 
      // _menuItemTreesNorthPlot
      // 
      _menuItemTreesNorthPlot.Index = 1;
      _menuItemTreesNorthPlot.Text = "";
      // 
      // _menuItemTreesEastPlot
      // 
      _menuItemTreesEastPlot.Index = 2;
      _menuItemTreesEastPlot.Text = "";
      // 
      // _menuItemTreesSouthPlot
      // 
      _menuItemTreesSouthPlot.Index = 3;
      _menuItemTreesSouthPlot.Text = "";
      // 
      // _menuItemTreesWestPlot
      // 
      _menuItemTreesWestPlot.Index = 4;
      _menuItemTreesWestPlot.Text = "";
      // 
      // _menuItemTreesAllPlots
      // 
      _menuItemTreesAllPlots.Index = 5;
      _menuItemTreesAllPlots.Text = "";
      // 
      // _btnNvafData
      // 
      _btnNvafData.AllowFocus = true;
      _btnNvafData.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnNvafData.Location = new System.Drawing.Point(112, 262);
      _btnNvafData.Margin = new System.Windows.Forms.Padding(4);
      _btnNvafData.Name = "_btnNvafData";
      _btnNvafData.Size = new System.Drawing.Size(187, 102);
      _btnNvafData.TabIndex = 7;
      _btnNvafData.Tag = "";
      _btnNvafData.Text = "NVAF Data\r\n1";
      // 
      // _btnViewComments
      // 
      _btnViewComments.AllowFocus = true;
      _btnViewComments.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnViewComments.Location = new System.Drawing.Point(112, 372);
      _btnViewComments.Margin = new System.Windows.Forms.Padding(4);
      _btnViewComments.Name = "_btnViewComments";
      _btnViewComments.Size = new System.Drawing.Size(187, 102);
      _btnViewComments.TabIndex = 10;
      _btnViewComments.Text = "View\r\nComments\r\n0";
      // 
      // _btnNestedPlots
      // 
      _btnNestedPlots.AllowFocus = true;
      _btnNestedPlots.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnNestedPlots.Location = new System.Drawing.Point(501, 154);
      _btnNestedPlots.Margin = new System.Windows.Forms.Padding(4);
      _btnNestedPlots.Name = "_btnNestedPlots";
      _btnNestedPlots.Size = new System.Drawing.Size(187, 102);
      _btnNestedPlots.TabIndex = 6;
      _btnNestedPlots.Text = "Nested Plots\r\n6";
      // 
      // _btnTransectPlots
      // 
      _btnTransectPlots.AllowFocus = true;
      _btnTransectPlots.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnTransectPlots.Location = new System.Drawing.Point(501, 43);
      _btnTransectPlots.Margin = new System.Windows.Forms.Padding(4);
      _btnTransectPlots.Name = "_btnTransectPlots";
      _btnTransectPlots.Size = new System.Drawing.Size(187, 102);
      _btnTransectPlots.TabIndex = 3;
      _btnTransectPlots.Text = "Transect Plots\r\n9";
      // 
      // _btnSiteSoil
      // 
      _btnSiteSoil.AllowFocus = true;
      _btnSiteSoil.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnSiteSoil.Location = new System.Drawing.Point(307, 262);
      _btnSiteSoil.Margin = new System.Windows.Forms.Padding(4);
      _btnSiteSoil.Name = "_btnSiteSoil";
      _btnSiteSoil.Size = new System.Drawing.Size(187, 102);
      _btnSiteSoil.TabIndex = 8;
      _btnSiteSoil.Text = "Site && Soil\r\n2";
      // 
      // _btnAccessNotes
      // 
      _btnAccessNotes.AllowFocus = true;
      _btnAccessNotes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnAccessNotes.Location = new System.Drawing.Point(307, 372);
      _btnAccessNotes.Margin = new System.Windows.Forms.Padding(4);
      _btnAccessNotes.Name = "_btnAccessNotes";
      _btnAccessNotes.Size = new System.Drawing.Size(187, 102);
      _btnAccessNotes.TabIndex = 11;
      _btnAccessNotes.Text = "Access Notes\r\n(.)";
      // 
      // _btnSiteTree
      // 
      _btnSiteTree.AllowFocus = true;
      _btnSiteTree.Enabled = false;
      _btnSiteTree.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnSiteTree.Location = new System.Drawing.Point(307, 153);
      _btnSiteTree.Margin = new System.Windows.Forms.Padding(4);
      _btnSiteTree.Name = "_btnSiteTree";
      _btnSiteTree.Size = new System.Drawing.Size(187, 102);
      _btnSiteTree.TabIndex = 5;
      _btnSiteTree.Text = "Sample Trees\r\n5";
      // 
      // _btnVegCover
      // 
      _btnVegCover.AllowFocus = true;
      _btnVegCover.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnVegCover.Location = new System.Drawing.Point(307, 43);
      _btnVegCover.Margin = new System.Windows.Forms.Padding(4);
      _btnVegCover.Name = "_btnVegCover";
      _btnVegCover.Size = new System.Drawing.Size(187, 102);
      _btnVegCover.TabIndex = 2;
      _btnVegCover.Text = "Vegetation Cover\r\n8";
      // 
      // _btnSuccession
      // 
      _btnSuccession.AllowFocus = true;
      _btnSuccession.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnSuccession.Location = new System.Drawing.Point(501, 262);
      _btnSuccession.Margin = new System.Windows.Forms.Padding(4);
      _btnSuccession.Name = "_btnSuccession";
      _btnSuccession.Size = new System.Drawing.Size(187, 102);
      _btnSuccession.TabIndex = 9;
      _btnSuccession.Text = "Succession\r\n3";
      // 
      // _btnTreeDetails
      // 
      _btnTreeDetails.AllowFocus = true;
      _btnTreeDetails.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnTreeDetails.Location = new System.Drawing.Point(112, 153);
      _btnTreeDetails.Margin = new System.Windows.Forms.Padding(4);
      _btnTreeDetails.Name = "_btnTreeDetails";
      _btnTreeDetails.Size = new System.Drawing.Size(187, 102);
      _btnTreeDetails.TabIndex = 4;
      _btnTreeDetails.Text = "Trees Details\r\n4";
      // 
      // _btnHeader
      // 
      _btnHeader.AllowFocus = true;
      _btnHeader.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnHeader.Location = new System.Drawing.Point(112, 43);
      _btnHeader.Margin = new System.Windows.Forms.Padding(4);
      _btnHeader.Name = "_btnHeader";
      _btnHeader.Size = new System.Drawing.Size(187, 102);
      _btnHeader.TabIndex = 1;
      _btnHeader.Text = "Header Forms \r\n7";
      // 
      // _btnGroundCallNvaf
      // 
      _btnGroundCallNvaf.AllowFocus = true;
      _btnGroundCallNvaf.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnGroundCallNvaf.Location = new System.Drawing.Point(112, 262);
      _btnGroundCallNvaf.Margin = new System.Windows.Forms.Padding(4);
      _btnGroundCallNvaf.Name = "_btnGroundCallNvaf";
      _btnGroundCallNvaf.Size = new System.Drawing.Size(187, 102);
      _btnGroundCallNvaf.TabIndex = 12;
      _btnGroundCallNvaf.Text = "Ground Call\r\n1";
      // 
      // _btnValidate
      // 
      _btnValidate.AllowFocus = true;
      _btnValidate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      _btnValidate.Location = new System.Drawing.Point(501, 372);
      _btnValidate.Margin = new System.Windows.Forms.Padding(4);
      _btnValidate.Name = "_btnValidate";
      _btnValidate.Size = new System.Drawing.Size(187, 102);
      _btnValidate.TabIndex = 13;
      _btnValidate.Text = "Validate\r\n(F1)";
      // 
      // CtrlHomeNfi
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(_btnNvafData);
      this.Controls.Add(_btnViewComments);
      this.Controls.Add(_btnNestedPlots);
      this.Controls.Add(_btnTransectPlots);
      this.Controls.Add(_btnSiteSoil);
      this.Controls.Add(_btnAccessNotes);
      this.Controls.Add(_btnSiteTree);
      this.Controls.Add(_btnVegCover);
      this.Controls.Add(_btnSuccession);
      this.Controls.Add(_btnTreeDetails);
      this.Controls.Add(_btnHeader);
      this.Controls.Add(_btnGroundCallNvaf);
      this.Controls.Add(_btnValidate);
      this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
      this.Name = "CtrlHomeNfi";
      this.Size = new System.Drawing.Size(800, 518);
      this.ResumeLayout(false);

    }

    #endregion

    #endregion
  }
}
