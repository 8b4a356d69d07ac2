/*
 * Shows one site visit's herb-and-moss data as a grid of plot items above four cover-layer
 * columns, each with an estimated and a calculated percentage box. Every data property asks
 * _Global for the HAM record of the current SiteVisitSequence on each read, so the control keeps
 * no copy of its own. OnLoad passes the grid its plot measurement and loads it, binds the boxes to
 * the layer summary and the grid to the plot items, fills the calculated totals and registers a
 * comment source. Grid handlers are attached later, and from then on each cell edit or row removal
 * re-sums the coverage percentages per layer. F5 moves to the tree-and-shrub screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Grid.Ecology;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
  /// <summary>
  /// A ToggleControl for the herb-and-moss plot measurement. Both service constructors hand
  /// everything to the base, and the view-specific work starts in Initialize and OnLoad.
  /// </summary>
  public class CtrlHerbAndMoss: ToggleControl
  {
    #region PrivateMemberVariables

    /// <summary>
    /// SetupComments passes this text as both of the first two CommentSource arguments.
    /// </summary>
    private const string _COMMENTS_LABEL = "Herb and Moss";
    
    #endregion

    #region DesignerVariables

    /// <summary>
    /// InitializeComponent never assigns this field, so the check in Dispose skips the call while
    /// it stays null.
    /// </summary>
    private readonly IContainer components = null;
    /// <summary>
    /// Rows come from GridVms. Its CellValueChanged and RowsRemoved events drive the total
    /// recalculation only after OnLoad's posted action has attached the handlers.
    /// </summary>
    private VegetativePlotItemVmGrid _dgvVegetativePlotItemVm;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLayerEstimatePercent;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblOverallCoverLayer;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblC;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDh;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDw;
    /// <summary>
    /// Each layer has an estimate box and a calculated box. Calculated boxes are bound to SummaryVm
    /// and are also overwritten by SetTotalMeasurePercent.
    /// </summary>
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerCEstimatePercent;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerCCalculatedPercent;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerDhEstimatePercent;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLayerCalculatedPercent;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerDhCalculatedPercent;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerDwEstimatePercent;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerDwCalculatedPercent;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblC_2;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDh_2;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDw_2;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblF5HerbAndMoss;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerDrEstimatePercent;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLayerDrCalculatedPercent;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDr;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDr_2;

    #endregion

    #region PublicConstructors

    /// <summary>
    /// Builds only the designer controls. No services reach the base through this constructor.
    /// </summary>
    public CtrlHerbAndMoss()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The visit sequence given here is what SiteVisitSequence returns to every HAM lookup in this
    /// class.
    /// </summary>
    public CtrlHerbAndMoss(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, SiteVisitSequence siteVisitSequence) :
      base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence)
    {
    }

    /// <summary>
    /// Gives the base an instance id and type in place of a visit sequence.
    /// </summary>
    public CtrlHerbAndMoss(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, Guid? instanceId, string instanceType) :
      base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
    {
    }

    #endregion

    #region PublicProperties

    /// <summary>
    /// Enables the comments support whose single source SetupComments registers.
    /// </summary>
    public override bool CanShowComments => true;

    public override string CommentsTitleText => "Herb and Moss Comments";

    /// <summary>
    /// The collection is looked up on every access rather than cached, so callers always see the
    /// collection for the current SiteVisitSequence.
    /// </summary>
    private VegetativePlotItemVmCollection GridVms => _Global.VegetativePlotItemVms(PlotMeasurementType.HAM, SiteVisitSequence);

    /// <summary>
    /// Gathers the ids of the summary and of every plot item shown here. A null summary or grid
    /// collection contributes nothing, and an empty list is returned when both are absent.
    /// </summary>
    public override IEnumerable<Guid> InstanceIds
    {
      get
      {
        List<Guid> list = new List<Guid>();
        if (SummaryVm != null)
        {
          list.AddRange(SummaryVm.InstanceIds);
        }

        // GridVms is a lookup, so this null check and the loop below each fetch the collection
        // from _Global again.
        if (GridVms != null)
        {
          foreach (var item in GridVms)
          {
            list.AddRange(item.InstanceIds);
          }
        }

        return list;
      }
    }

    /// <summary>
    /// Read from _Global on each access. OnLoad assigns it to the grid before the grid's own load.
    /// </summary>
    private PlotMeasurement PlotMeasurement => _Global.PlotMeasurement(PlotMeasurementType.HAM, SiteVisitSequence);

    /// <summary>
    /// SetBindings captures the instance returned at bind time in its BindingSource.
    /// </summary>
    private VegetativeLayerSummaryVm SummaryVm => _Global.VegetativeLayerSummaryVm(PlotMeasurementType.HAM, SiteVisitSequence);

    #endregion

    public override string View => "Herb And Moss";

    #region PrivateMethods

    /// <summary>
    /// Two plot items with C coverages of 10 and 15 plus one DH coverage of 5 give "C" a sum of 25
    /// and "DH" a sum of 5. FloatToCodedString turns the float sum into the text shown in the box.
    /// </summary>
    private string GetTotalMeasuredPercent(string forestCoverLayer)
    {
      
      // Sums every coverage whose layer code matches across all plot items, so a layer with no
      // rows yields a zero total rather than an error. Each call re-reads GridVms from _Global, so
      // the totals always reflect the current collection.
      return GridVms.SelectMany(vm => vm.Coverages).Where(coverage => coverage.ForestCoverLayer == forestCoverLayer).Sum(coverage => coverage.Percentage).FloatToCodedString();
    }

    #endregion

    #region ProtectedMethods

    /// <summary>
    /// InitializeComponent must run before base.Initialize, since the base may call SetMetadata,
    /// which touches the designer controls.
    /// </summary>
    protected override void Initialize()
    {
      InitializeComponent();
      base.Initialize();
    }

    /// <summary>
    /// Attached only after OnLoad's posted action runs, so edits made during loading do not reach
    /// here.
    /// </summary>
    private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      SetTotalMeasurePercent();
    }

    
    /// <summary>
    /// Returning true marks F5 as handled after switching to the tree-and-shrub screen.
    /// </summary>
    protected override bool OnF5()
    {
      // The F5 label placed under the grid names this target.
      ViewManager.SwitchToView<CtrlTreeAndShrub>();
      return true;
    }

    protected override void OnLoad(object sender, EventArgs e)
    {
      base.OnLoad(sender, e);
      // The grid needs its PlotMeasurement before its own OnLoad runs, and it must be loaded
      // before the totals and bindings below read from it.
      _dgvVegetativePlotItemVm.PlotMeasurement = PlotMeasurement;
      _dgvVegetativePlotItemVm.OnLoad();
      // Turning AutoSize off keeps the designer size so the grid does not grow over the F5 label
      // placed beneath it.
      _dgvVegetativePlotItemVm.AutoSize = false;
      SetBindings();
      // The totals follow the bindings, which fill the calculated boxes with the summary's stored
      // values.
      SetTotalMeasurePercent();
      // Runs on every load. The Clear inside SetupComments keeps exactly one source registered.
      SetupComments();

      // Attaching the handlers after the posted message keeps grid events raised during load and
      // binding from recalculating early. The totals are computed once directly above, so they are
      // already correct when the handlers start listening.
      BeginInvoke(new Action(() =>
      {
        _dgvVegetativePlotItemVm.CellValueChanged += OnCellValueChanged;
        // Deleting a row removes its coverages from the sums, so a removal triggers the same
        // recalculation as an edit.
        _dgvVegetativePlotItemVm.RowsRemoved += OnRowRemoved;
      }));
    }

    /// <summary>
    /// Fires once per removal batch, and each call recomputes all four layers from the whole
    /// collection.
    /// </summary>
    private void OnRowRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
    {
      SetTotalMeasurePercent();
    }

    private void SetBindings()
    {
      // One BindingSource is shared by all eight textboxes, so they all track the same SummaryVm
      // instance.
      BindingSource bindingManager = new BindingSource
      {
        DataSource = SummaryVm
      };

      _tbLayerCEstimatePercent.Bind(bindingManager);
      _tbLayerCCalculatedPercent.Bind(bindingManager);
      _tbLayerDhEstimatePercent.Bind(bindingManager);
      _tbLayerDhCalculatedPercent.Bind(bindingManager);
      _tbLayerDwEstimatePercent.Bind(bindingManager);
      _tbLayerDwCalculatedPercent.Bind(bindingManager);
      _tbLayerDrEstimatePercent.Bind(bindingManager);
      _tbLayerDrCalculatedPercent.Bind(bindingManager);

      // Binds the grid to the collection GridVms returns at this moment.
      _dgvVegetativePlotItemVm.BindSource(GridVms);
    }

    protected override void SetMetadata()
    {
      base.SetMetadata();

      // The cast assumes the metadata provider returns HamTasViewMetadata for this view. Any other
      // type throws InvalidCastException here.
      HamTasViewMetadata metadata = (HamTasViewMetadata)_Metadata;
      _dgvVegetativePlotItemVm.SetMetadata(metadata.HamGridMetadata);
      _lblLayerEstimatePercent.SetMetadata(metadata.LblEstimatedTotalPercent);
      // Layer codes pair with metadata names, matching the underlined captions set in
      // InitializeComponent: C with Herbs, Dh with Soil, Dw with Wood and Dr with Rock.
      _tbLayerCEstimatePercent.SetMetadata(metadata.HerbsEstimatedPercentage);
      _lblLayerCalculatedPercent.SetMetadata(metadata.LblMeasuredTotalPercent);
      _tbLayerCCalculatedPercent.SetMetadata(metadata.HerbsMeasuredPercentage);
      _tbLayerDhEstimatePercent.SetMetadata(metadata.SoilEstimatedPercentage);
      _tbLayerDhCalculatedPercent.SetMetadata(metadata.SoilMeasuredPercentage);
      _tbLayerDwEstimatePercent.SetMetadata(metadata.WoodEstimatedPercentage);
      _tbLayerDwCalculatedPercent.SetMetadata(metadata.WoodMeasuredPercentage);
      _tbLayerDrEstimatePercent.SetMetadata(metadata.RockEstimatedPercentage);
      _tbLayerDrCalculatedPercent.SetMetadata(metadata.RockMeasuredPercentage);
      _lblOverallCoverLayer.SetMetadata(metadata.LblOverallCoverLayer);
      _lblC.SetMetadata(metadata.LblC);
      _lblC_2.SetMetadata(metadata.LblC_2);
      _lblDh.SetMetadata(metadata.LblDh);
      _lblDh_2.SetMetadata(metadata.LblDh_2);
      _lblDw.SetMetadata(metadata.LblDw);
      _lblDw_2.SetMetadata(metadata.LblDw_2);
      _lblDr.SetMetadata(metadata.LblDr);
      _lblDr_2.SetMetadata(metadata.LblDr_2);
      _lblF5HerbAndMoss.SetMetadata(metadata.LblF5HerbAndMoss);
    }

    /// <summary>
    /// This overwrites the calculated textboxes on every cell change and row removal. Those
    /// textboxes are also bound to SummaryVm, so the written text can flow back into the summary
    /// through the binding.
    /// </summary>
    private void SetTotalMeasurePercent()
    {
      // The codes passed here must match the ForestCoverLayer values stored on coverages exactly,
      // because the comparison is ordinal and case-sensitive. A mismatched code silently shows
      // zero.
      _tbLayerCCalculatedPercent.Text = GetTotalMeasuredPercent("C");
      // The Dh, Dr and Dw boxes use upper-case codes and the C box uses "C". The text assigned
      // here replaces whatever the binding last displayed.
      _tbLayerDhCalculatedPercent.Text = GetTotalMeasuredPercent("DH");
      _tbLayerDrCalculatedPercent.Text = GetTotalMeasuredPercent("DR");
      _tbLayerDwCalculatedPercent.Text = GetTotalMeasuredPercent("DW");
    }

    private void SetupComments()
    {
      // Both visits are fetched regardless of the current SiteVisitSequence, so the comments form
      // can show visit one and visit two side by side. The current sequence is passed separately
      // below to mark which visit is active.
      ICommented currentPlotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.HAM, SiteVisitSequence.Current);
      ICommented previousPlotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.HAM, SiteVisitSequence.Previous);

      // Arguments in order: the label twice, both visits' measurements, an empty string, zero and
      // the active sequence.
      var source = new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, currentPlotMeasurement, previousPlotMeasurement, string.Empty, 0, SiteVisitSequence);

      // The list is cleared first so that reloading the control replaces the source instead of
      // adding a duplicate.
      CommentSources.Clear();
      // The source passes both visits' measurements, so the comments form can read either one.
      CommentSources.Add(source);
    }

    #endregion

    #region ComponentDesigner

    /// <summary>
    /// Releases components only when disposing is true, then always lets the base dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The grid's BeginInit and SuspendLayout bracket the property setup, and EndInit, ResumeLayout
    /// and PerformLayout follow after all controls are added. Tab order runs across the estimate
    /// row (C, Dh, Dw, Dr at indexes 0 to 3), then the calculated row (4 to 7), then the grid (8).
    /// The layer columns sit at x 196, 283, 373 and 463. The grid spans y 148 to 391, just above
    /// the F5 label at y 403.
    /// </summary>
    private void InitializeComponent()
    {
      _lblF5HerbAndMoss = new SYDAFEN.Common.UI.Labels.MetadataLabel();
      _lblDw_2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
      _lblDh_2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
      _lblC_2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
      _tbLayerDwCalculatedPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
      _tbLayerDwEstimatePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
      _tbLayerDhCalculatedPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
      _lblLayerCalculatedPercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
      _tbLayerDhEstimatePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
      _tbLayerCCalculatedPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
      _tbLayerCEstimatePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
      _lblDw = new SYDAFEN.Common.UI.Labels.MetadataLabel();
      _lblDh = new SYDAFEN.Common.UI.Labels.MetadataLabel();
      _lblC = new SYDAFEN.Common.UI.Labels.MetadataLabel();
      _lblOverallCoverLayer = new SYDAFEN.Common.UI.Labels.MetadataLabel();
      _lblLayerEstimatePercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
      _dgvVegetativePlotItemVm = new VegetativePlotItemVmGrid();
      _tbLayerDrEstimatePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
      _tbLayerDrCalculatedPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
      _lblDr = new SYDAFEN.Common.UI.Labels.MetadataLabel();
      _lblDr_2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
      ((System.ComponentModel.ISupportInitialize)_dgvVegetativePlotItemVm).BeginInit();
      SuspendLayout();
      // 
      // _lblF5HerbAndMoss
      // 
      _lblF5HerbAndMoss.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
      _lblF5HerbAndMoss.Location = new System.Drawing.Point(60, 403);
      _lblF5HerbAndMoss.Name = "_lblF5HerbAndMoss";
      _lblF5HerbAndMoss.Size = new System.Drawing.Size(480, 26);
      _lblF5HerbAndMoss.TabIndex = 9;
      _lblF5HerbAndMoss.Text = "F5 - Tree and Shrub";
      _lblF5HerbAndMoss.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // _lblDw_2
      // 
      _lblDw_2.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
      _lblDw_2.Location = new System.Drawing.Point(366, 108);
      _lblDw_2.Name = "_lblDw_2";
      _lblDw_2.Size = new System.Drawing.Size(70, 25);
      _lblDw_2.TabIndex = 19;
      _lblDw_2.Text = "Wood";
      _lblDw_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // _lblDh_2
      // 
      _lblDh_2.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
      _lblDh_2.Location = new System.Drawing.Point(274, 108);
      _lblDh_2.Name = "_lblDh_2";
      _lblDh_2.Size = new System.Drawing.Size(70, 25);
      _lblDh_2.TabIndex = 18;
      _lblDh_2.Text = "Soil";
      _lblDh_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // _lblC_2
      // 
      _lblC_2.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
      _lblC_2.Location = new System.Drawing.Point(188, 108);
      _lblC_2.Name = "_lblC_2";
      _lblC_2.Size = new System.Drawing.Size(70, 25);
      _lblC_2.TabIndex = 17;
      _lblC_2.Text = "Herb";
      _lblC_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // _tbLayerDwCalculatedPercent
      // 
      _tbLayerDwCalculatedPercent.AllowFocus = true;
      _tbLayerDwCalculatedPercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      _tbLayerDwCalculatedPercent.Location = new System.Drawing.Point(373, 74);
      _tbLayerDwCalculatedPercent.Name = "_tbLayerDwCalculatedPercent";
      _tbLayerDwCalculatedPercent.Size = new System.Drawing.Size(51, 23);
      _tbLayerDwCalculatedPercent.TabIndex = 6;
      _tbLayerDwCalculatedPercent.Tag = "_tbLayerDwCalculatedPercent";
      // 
      // _tbLayerDwEstimatePercent
      // 
      _tbLayerDwEstimatePercent.AllowFocus = true;
      _tbLayerDwEstimatePercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      _tbLayerDwEstimatePercent.Location = new System.Drawing.Point(373, 44);
      _tbLayerDwEstimatePercent.Name = "_tbLayerDwEstimatePercent";
      _tbLayerDwEstimatePercent.Size = new System.Drawing.Size(51, 23);
      _tbLayerDwEstimatePercent.TabIndex = 2;
      _tbLayerDwEstimatePercent.Tag = "_tbLayerDwEstimatedPercent";
      // 
      // _tbLayerDhCalculatedPercent
      // 
      _tbLayerDhCalculatedPercent.AllowFocus = true;
      _tbLayerDhCalculatedPercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      _tbLayerDhCalculatedPercent.Location = new System.Drawing.Point(283, 74);
      _tbLayerDhCalculatedPercent.Name = "_tbLayerDhCalculatedPercent";
      _tbLayerDhCalculatedPercent.Size = new System.Drawing.Size(51, 23);
      _tbLayerDhCalculatedPercent.TabIndex = 5;
      _tbLayerDhCalculatedPercent.Tag = "_tbLayerDhCalculatedPercent";
      // 
      // _lblLayerCalculatedPercent
      // 
      _lblLayerCalculatedPercent.CausesValidation = false;
      _lblLayerCalculatedPercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
      _lblLayerCalculatedPercent.Location = new System.Drawing.Point(18, 78);
      _lblLayerCalculatedPercent.Name = "_lblLayerCalculatedPercent";
      _lblLayerCalculatedPercent.Size = new System.Drawing.Size(154, 18);
      _lblLayerCalculatedPercent.TabIndex = 12;
      _lblLayerCalculatedPercent.Text = "Layer Calculated%:";
      _lblLayerCalculatedPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // _tbLayerDhEstimatePercent
      // 
      _tbLayerDhEstimatePercent.AllowFocus = true;
      _tbLayerDhEstimatePercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      _tbLayerDhEstimatePercent.Location = new System.Drawing.Point(283, 44);
      _tbLayerDhEstimatePercent.Name = "_tbLayerDhEstimatePercent";
      _tbLayerDhEstimatePercent.Size = new System.Drawing.Size(51, 23);
      _tbLayerDhEstimatePercent.TabIndex = 1;
      _tbLayerDhEstimatePercent.Tag = "_tbLayerDhEstimatedPercent";
      // 
      // _tbLayerCCalculatedPercent
      // 
      _tbLayerCCalculatedPercent.AllowFocus = true;
      _tbLayerCCalculatedPercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      _tbLayerCCalculatedPercent.Location = new System.Drawing.Point(196, 74);
      _tbLayerCCalculatedPercent.Name = "_tbLayerCCalculatedPercent";
      _tbLayerCCalculatedPercent.Size = new System.Drawing.Size(51, 23);
      _tbLayerCCalculatedPercent.TabIndex = 4;
      _tbLayerCCalculatedPercent.Tag = "_tbLayerCCalculatedPercent";
      // 
      // _tbLayerCEstimatePercent
      // 
      _tbLayerCEstimatePercent.AllowFocus = true;
      _tbLayerCEstimatePercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      _tbLayerCEstimatePercent.Location = new System.Drawing.Point(196, 44);
      _tbLayerCEstimatePercent.Name = "_tbLayerCEstimatePercent";
      _tbLayerCEstimatePercent.Size = new System.Drawing.Size(51, 23);
      _tbLayerCEstimatePercent.TabIndex = 0;
      _tbLayerCEstimatePercent.Tag = "_tbLayerCEstimatedPercent";
      // 
      // _lblDw
      // 
      _lblDw.CausesValidation = false;
      _lblDw.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
      _lblDw.Location = new System.Drawing.Point(366, 14);
      _lblDw.Name = "_lblDw";
      _lblDw.Size = new System.Drawing.Size(66, 16);
      _lblDw.TabIndex = 15;
      _lblDw.Text = "Dw layer";
      _lblDw.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // _lblDh
      // 
      _lblDh.CausesValidation = false;
      _lblDh.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
      _lblDh.Location = new System.Drawing.Point(274, 14);
      _lblDh.Name = "_lblDh";
      _lblDh.Size = new System.Drawing.Size(70, 16);
      _lblDh.TabIndex = 14;
      _lblDh.Text = "Dh layer";
      _lblDh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // _lblC
      // 
      _lblC.CausesValidation = false;
      _lblC.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
      _lblC.Location = new System.Drawing.Point(188, 14);
      _lblC.Name = "_lblC";
      _lblC.Size = new System.Drawing.Size(70, 18);
      _lblC.TabIndex = 13;
      _lblC.Text = "C layer";
      _lblC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // _lblOverallCoverLayer
      // 
      _lblOverallCoverLayer.CausesValidation = false;
      _lblOverallCoverLayer.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
      _lblOverallCoverLayer.Location = new System.Drawing.Point(18, 10);
      _lblOverallCoverLayer.Name = "_lblOverallCoverLayer";
      _lblOverallCoverLayer.Size = new System.Drawing.Size(154, 22);
      _lblOverallCoverLayer.TabIndex = 10;
      _lblOverallCoverLayer.Text = "Overall Cover 10m plot:";
      _lblOverallCoverLayer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // _lblLayerEstimatePercent
      // 
      _lblLayerEstimatePercent.CausesValidation = false;
      _lblLayerEstimatePercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
      _lblLayerEstimatePercent.Location = new System.Drawing.Point(18, 48);
      _lblLayerEstimatePercent.Name = "_lblLayerEstimatePercent";
      _lblLayerEstimatePercent.Size = new System.Drawing.Size(154, 18);
      _lblLayerEstimatePercent.TabIndex = 11;
      _lblLayerEstimatePercent.Text = "Layer Estimate%:";
      _lblLayerEstimatePercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // _dgvVegetativePlotItemVm
      // 
      _dgvVegetativePlotItemVm.AllowUserToResizeColumns = false;
      _dgvVegetativePlotItemVm.AllowUserToResizeRows = false;
      _dgvVegetativePlotItemVm.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
      _dgvVegetativePlotItemVm.CodeContextMenuShowing = false;
      _dgvVegetativePlotItemVm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      _dgvVegetativePlotItemVm.CurrentSection = null;
      _dgvVegetativePlotItemVm.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
      _dgvVegetativePlotItemVm.Location = new System.Drawing.Point(60, 148);
      _dgvVegetativePlotItemVm.Name = "_dgvVegetativePlotItemVm";
      _dgvVegetativePlotItemVm.Size = new System.Drawing.Size(540, 243);
      _dgvVegetativePlotItemVm.TabIndex = 8;
      // 
      // _tbLayerDrEstimatePercent
      // 
      _tbLayerDrEstimatePercent.AllowFocus = true;
      _tbLayerDrEstimatePercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      _tbLayerDrEstimatePercent.Location = new System.Drawing.Point(463, 44);
      _tbLayerDrEstimatePercent.Name = "_tbLayerDrEstimatePercent";
      _tbLayerDrEstimatePercent.Size = new System.Drawing.Size(51, 23);
      _tbLayerDrEstimatePercent.TabIndex = 3;
      _tbLayerDrEstimatePercent.Tag = "_tbLayerDrEstimatedPercent";
      // 
      // _tbLayerDrCalculatedPercent
      // 
      _tbLayerDrCalculatedPercent.AllowFocus = true;
      _tbLayerDrCalculatedPercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      _tbLayerDrCalculatedPercent.Location = new System.Drawing.Point(463, 74);
      _tbLayerDrCalculatedPercent.Name = "_tbLayerDrCalculatedPercent";
      _tbLayerDrCalculatedPercent.Size = new System.Drawing.Size(51, 23);
      _tbLayerDrCalculatedPercent.TabIndex = 7;
      _tbLayerDrCalculatedPercent.Tag = "_tbLayerDrCalculatedPercent";
      // 
      // _lblDr
      // 
      _lblDr.CausesValidation = false;
      _lblDr.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
      _lblDr.Location = new System.Drawing.Point(458, 16);
      _lblDr.Name = "_lblDr";
      _lblDr.Size = new System.Drawing.Size(66, 16);
      _lblDr.TabIndex = 16;
      _lblDr.Text = "Dr layer";
      _lblDr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // _lblDr_2
      // 
      _lblDr_2.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
      _lblDr_2.Location = new System.Drawing.Point(456, 108);
      _lblDr_2.Name = "_lblDr_2";
      _lblDr_2.Size = new System.Drawing.Size(70, 25);
      _lblDr_2.TabIndex = 20;
      _lblDr_2.Text = "Rock";
      _lblDr_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // CtrlHerbAndMoss
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(_lblDr_2);
      Controls.Add(_lblDr);
      Controls.Add(_tbLayerDrCalculatedPercent);
      Controls.Add(_tbLayerDrEstimatePercent);
      Controls.Add(_lblF5HerbAndMoss);
      Controls.Add(_lblDw_2);
      Controls.Add(_lblDh_2);
      Controls.Add(_lblC_2);
      Controls.Add(_tbLayerDwCalculatedPercent);
      Controls.Add(_tbLayerDwEstimatePercent);
      Controls.Add(_tbLayerDhCalculatedPercent);
      Controls.Add(_lblLayerCalculatedPercent);
      Controls.Add(_tbLayerDhEstimatePercent);
      Controls.Add(_tbLayerCCalculatedPercent);
      Controls.Add(_tbLayerCEstimatePercent);
      Controls.Add(_lblDw);
      Controls.Add(_lblDh);
      Controls.Add(_lblC);
      Controls.Add(_lblOverallCoverLayer);
      Controls.Add(_lblLayerEstimatePercent);
      Controls.Add(_dgvVegetativePlotItemVm);
      Name = "CtrlHerbAndMoss";
      Size = new System.Drawing.Size(640, 480);
      ((System.ComponentModel.ISupportInitialize)_dgvVegetativePlotItemVm).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion
  }
}
