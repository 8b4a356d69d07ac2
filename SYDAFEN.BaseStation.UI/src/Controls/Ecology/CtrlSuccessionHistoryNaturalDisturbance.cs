/*
 * Shows the natural disturbances of the current plot measurement's succession history in a grid,
 * with a comments box bound to whichever disturbance the grid reports. The plot measurement is
 * looked up once and cached, and every other property reads the succession history through it. On
 * load, change tracking on the succession history is switched off while the grid is loaded, wired
 * to its events, given its parent id and bound to the disturbance collection, and comment sources
 * are registered. Tracking is switched back on at the end. Grid events then move the comments box
 * between rows, and disable it when a row is deleted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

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
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Grid.Events;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

using Ninject;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
   public class CtrlSuccessionHistoryNaturalDisturbance : Core.ToggleControl
   {
      #region Constants

      /// <summary>
      /// Used as both arguments naming the succession-history comment source in SetupComments.
      /// </summary>
      private const string _COMMENTS_LABEL = "Succession Natural Disturbances";

      #endregion

      #region Fields

      /// <summary>
      /// Filled lazily by the PlotMeasurement property and reused for the life of the control.
      /// </summary>
      private PlotMeasurement _plotMeasurement;

      #endregion

      #region Constructors

      /// <summary>
      /// Only builds the designer controls; the dependency constructors below rely on Initialize
      /// instead.
      /// </summary>
      public CtrlSuccessionHistoryNaturalDisturbance()
      {
         InitializeComponent();
      }

      public CtrlSuccessionHistoryNaturalDisturbance(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
         IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider,
         SiteVisitSequence siteVisitSequence)
          : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence)
      { }

      public CtrlSuccessionHistoryNaturalDisturbance(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
         IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider,
         Guid? instanceId, string instanceType)
          : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
      { }

      #endregion

      #region Properties

      public override bool CanShowComments
      {
         get { return true; }
      }

      public override string CommentsTitleText
      {
         get { return "Succession Natural Disturbances Comments"; }
      }

      public override IEnumerable<Guid> InstanceIds
      {
         // A new list is built on every read, holding the Id of each disturbance in collection
         // order, for example three Ids for three rows; it is empty when the collection is null.
         get
         {
            var ids = new List<Guid>();

            var source = NaturalDisturbances;
            if (source == null) return ids;

            source.ForEach(item => ids.Add(item.Id));

            return ids;
         }
      }

      /// <summary>
      /// Reading this goes through SuccessionHistory and PlotMeasurement, so the first access
      /// triggers the plot measurement lookup.
      /// </summary>
      private IIdSelfTrackingCollection<NaturalDisturbance> NaturalDisturbances
      {
         get { return SuccessionHistory.NaturalDisturbances; }
      }

      private PlotMeasurement PlotMeasurement
      {
         get
         {
            // The ?? assignment caches only a non-null result, so a null lookup is repeated on the
            // next read.
            return _plotMeasurement ??
               (_plotMeasurement = _Global.CurrentPlotMeasurement(PlotMeasurementType.SH, null));
         }
      }

      private SuccessionHistory SuccessionHistory
      {
         get { return PlotMeasurement.SuccessionHistory; }
      }

      public override string View
      {
         get { return "Succession Additional Natural Disturbance"; }
      }

      #endregion

      #region Methods

      private void BindSource()
      {
         // The grid's BindSource takes the concrete collection type, so the interface is cast down
         // here.
         _dgvNaturalDisturbance.BindSource((IdSelfTrackingCollection<NaturalDisturbance>)NaturalDisturbances);
      }

      protected override void Initialize()
      {
         // The dependency constructors never call InitializeComponent, so the child controls are
         // created here before the base initialization runs.
         InitializeComponent();

         base.Initialize();
      }

      private void OnBindExternalControls(object sender, BindExternalControlsArgs<NaturalDisturbance> e)
      {
         // A fresh BindingSource over the reported disturbance makes the comments box read and
         // write that item. This handler also serves ItemAdded, so a new row takes over the box at
         // once.
         _tbComments.Bind(new BindingSource { DataSource = e.Item });
         _tbComments.Enabled = true;
      }

      private void OnItemDeleted(object sender, RowEventArgs e)
      {
         // Unbinding first keeps the cleared text from being written back, and disabling stops
         // typing until another row is bound.
         _tbComments.UnBind();
         _tbComments.Text = null;
         _tbComments.Enabled = false;
      }

      protected override void OnLoad(object sender, EventArgs e)
      {
         // Tracking stays off through the grid load, binding and parent-id assignment so that this
         // setup is not recorded as user changes; it is switched on again at the end.
         SuccessionHistory.TrackingOff();
         PreOnLoad();

         _dgvNaturalDisturbance.OnLoad();
         base.OnLoad(sender, e);

         _dgvNaturalDisturbance.BindExternalControls += OnBindExternalControls;
         _dgvNaturalDisturbance.ItemAdded += OnBindExternalControls;
         _dgvNaturalDisturbance.ItemDeleted += OnItemDeleted;

         // Gives the grid the owning succession history's id in place of the value set by the
         // designer.
         _dgvNaturalDisturbance.SuccessionHistoryId = SuccessionHistory.Id;

         BindSource();
         SetupComments();

         PostOnLoad();
         SuccessionHistory.TrackingOn();
      }

      protected override void SetMetadata()
      {
         base.SetMetadata();

         // The label and the textbox both take the same Comments metadata entry.
         var metadata = (SuccessionHistoryNaturalDisturbanceViewMetadata)_Metadata;

         _dgvNaturalDisturbance.SetMetadata(metadata.GridMetadata);

         _lblComments.SetMetadata(metadata.Comments);
         _tbComments.SetMetadata(metadata.Comments);
      }

      private void SetupComments()
      {
         var plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SH, SiteVisitSequence.Previous);
         var thisPlotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SH, SiteVisitSequence.Current);

         // Each source pairs the current visit's record with the previous visit's: first at plot
         // level, then at succession-history level.
         CommentSources.Add(new CommentSource("Plot", "Plot", thisPlotMeasurement, plotMeasurement, string.Empty, -1, SiteVisitSequence));
         CommentSources.Add(new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, thisPlotMeasurement.SuccessionHistory, plotMeasurement != null ? plotMeasurement.SuccessionHistory : null, string.Empty, 0, SiteVisitSequence));
      }

      #endregion

      #region Windows Form Designer

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // The standard designer disposal of the component container, which is then passed on to
         // the base class.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
            this.components = new System.ComponentModel.Container();
            this._dgvNaturalDisturbance = new SYDAFEN.Common.Grid.Ecology.SuccessionNaturalDisturbanceGrid();
            this._lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            ((System.ComponentModel.ISupportInitialize)(this._dgvNaturalDisturbance)).BeginInit();
            this.SuspendLayout();
            this._dgvNaturalDisturbance.AllowUserToResizeColumns = false;
            this._dgvNaturalDisturbance.AllowUserToResizeRows = false;
            this._dgvNaturalDisturbance.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvNaturalDisturbance.CodeContextMenuShowing = false;
            this._dgvNaturalDisturbance.CurrentSection = null;
            this._dgvNaturalDisturbance.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvNaturalDisturbance.Location = new System.Drawing.Point(20, 39);
            this._dgvNaturalDisturbance.Name = "_dgvNaturalDisturbance";
            this._dgvNaturalDisturbance.Size = new System.Drawing.Size(451, 359);
            this._dgvNaturalDisturbance.SuccessionHistoryId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvNaturalDisturbance.TabIndex = 0;
            this._lblComments.AutoSize = true;
            this._lblComments.CausesValidation = false;
            this._lblComments.Location = new System.Drawing.Point(20, 401);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(59, 13);
            this._lblComments.TabIndex = 3;
            this._lblComments.Text = "Comments:";
            this._lblComments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tbComments.AllowFocus = true;
            this._tbComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbComments.Location = new System.Drawing.Point(20, 417);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._tbComments.Size = new System.Drawing.Size(451, 60);
            this._tbComments.TabIndex = 5;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._dgvNaturalDisturbance);
            this.Name = "CtrlSuccessionHistoryNaturalDisturbance";
            this.Size = new System.Drawing.Size(640, 480);
            ((System.ComponentModel.ISupportInitialize)(this._dgvNaturalDisturbance)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

      }


      #endregion

      #endregion

      #region Controls

      /// <summary>
      /// Created in InitializeComponent and wired to grid events in OnLoad.
      /// </summary>
      private SuccessionNaturalDisturbanceGrid _dgvNaturalDisturbance;
      private SYDAFEN.Common.UI.Labels.MetadataLabel _lblComments;
      private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbComments;
      private System.ComponentModel.IContainer components;

      #endregion
   }
}
