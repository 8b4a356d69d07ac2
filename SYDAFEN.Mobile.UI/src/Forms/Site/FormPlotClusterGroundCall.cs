/*
 * Edits the settings of a ground call plot cluster: the plot type (variable or fixed radius), the
 * basal area factor and band, the plot radius and a plot's GPS position, with the cluster's plots
 * listed in a grid. The band and BAF combos are translated into each other through
 * _basalAreaFactorValueLookup, and the _ignoreComboBoxChange flag keeps each one from
 * re-triggering the other. The current plot is fetched lazily from _Global by plot number and is
 * replaced by whichever grid row is entered. After each edit, OnPlotDetailChanged copies that
 * plot's settings to every other plot in the cluster. OnLoad sets the plot number, fills and binds
 * the controls, and wires the events last, so its own setup writes don't flow back into the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Constant;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Utility;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Mobile.UI.Dialogs.Tool;
using SYDAFEN.Common.Grid.GroundCall;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    public class FormPlotClusterGroundCall : CommandedForm
    {
        #region Fields

        private const string _COMMENTS_LABEL = "Plot Measurement";
        private System.ComponentModel.IContainer components;
        private ToolTipLabel _lblTooltip;
        private System.Windows.Forms.Panel panel1;
        private MetadataLabel _lblPlotType;
        private MetadataLabel _lblBands;
        private MetadataLabel _lblBaf;
        private MetadataLabel _lblRadius;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnPlotType;
        private MetadataComboBox _cbBasalAreaFactor;
        private MetadataComboBox _cbBand;
        private MetadataLabel _lblPrfc2;
        private MetadataLabel _lblPrfc;
        private MetadataLabel _lblPrff2;
        private MetadataLabel _lblPrff;
        private MetadataComboBox _cbRadius;
        private GroundCallPlotClusterGrid _dgvGcPlotCluster;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnGps;
        /// <summary>
        /// Translates between bands, BAF values and BAF display texts, and produces the PRFc and
        /// PRFf texts for a given BAF.
        /// </summary>
        private readonly BasalAreaFactorValueGroundCallLookup _basalAreaFactorValueLookup;
        /// <summary>
        /// Reentrancy guard shared by the band and BAF handlers and by OnPlotDetailChanged: while
        /// it is true, text changes those methods make themselves are ignored instead of starting
        /// another round of updates.
        /// </summary>
        private bool _ignoreComboBoxChange = false;
        #endregion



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
        /// _lblBaf and _lblRadius share one position, as do _cbBasalAreaFactor and _cbRadius, so
        /// the two pairs overlap; SetPlotTypeControlStates keeps only one pair visible. The GPS
        /// button starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this._cbBand = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._cbBasalAreaFactor = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblPlotType = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblBands = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnPlotType = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._lblBaf = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblRadius = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPrfc2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPrfc = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPrff2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPrff = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbRadius = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._dgvGcPlotCluster = new SYDAFEN.Common.Grid.GroundCall.GroundCallPlotClusterGrid();
            this._btnGps = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(10, 221);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(625, 2);
            // 
            // _cbBand
            // 
            this._cbBand.AllowFocus = true;
            this._cbBand.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbBand.IsBound = false;
            this._cbBand.Location = new System.Drawing.Point(510, 84);
            this._cbBand.Name = "_cbBand";
            this._cbBand.Size = new System.Drawing.Size(110, 38);
            this._cbBand.TabIndex = 3;
            // 
            // _cbBasalAreaFactor
            // 
            this._cbBasalAreaFactor.AllowFocus = true;
            this._cbBasalAreaFactor.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbBasalAreaFactor.IsBound = false;
            this._cbBasalAreaFactor.Location = new System.Drawing.Point(211, 84);
            this._cbBasalAreaFactor.Name = "_cbBasalAreaFactor";
            this._cbBasalAreaFactor.Size = new System.Drawing.Size(105, 38);
            this._cbBasalAreaFactor.TabIndex = 1;
            // 
            // _lblPlotType
            // 
            this._lblPlotType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPlotType.Location = new System.Drawing.Point(25, 53);
            this._lblPlotType.Name = "_lblPlotType";
            this._lblPlotType.Size = new System.Drawing.Size(132, 28);
            this._lblPlotType.Text = "Plot TrackingType";
            // 
            // _lblBands
            // 
            this._lblBands.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblBands.Location = new System.Drawing.Point(510, 53);
            this._lblBands.Name = "_lblBands";
            this._lblBands.Size = new System.Drawing.Size(81, 28);
            this._lblBands.Text = "Bands";
            // 
            // _btnPlotType
            // 
            this._btnPlotType.AllowFocus = true;
            this._btnPlotType.Location = new System.Drawing.Point(5, 83);
            this._btnPlotType.Name = "_btnPlotType";
            this._btnPlotType.Size = new System.Drawing.Size(196, 44);
            this._btnPlotType.TabIndex = 0;
            this._btnPlotType.Text = "Variable Radius";
            // 
            // _lblBaf
            // 
            this._lblBaf.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblBaf.Location = new System.Drawing.Point(209, 53);
            this._lblBaf.Name = "_lblBaf";
            this._lblBaf.Size = new System.Drawing.Size(89, 28);
            this._lblBaf.Text = "BAF";
            // 
            // _lblRadius
            // 
            this._lblRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblRadius.Location = new System.Drawing.Point(209, 53);
            this._lblRadius.Name = "_lblRadius";
            this._lblRadius.Size = new System.Drawing.Size(140, 28);
            this._lblRadius.Text = "Plot Radius";
            this._lblRadius.Visible = false;
            // 
            // _lblPrfc2
            // 
            this._lblPrfc2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPrfc2.Location = new System.Drawing.Point(330, 53);
            this._lblPrfc2.Name = "_lblPrfc2";
            this._lblPrfc2.Size = new System.Drawing.Size(65, 28);
            this._lblPrfc2.Text = "PRFc";
            // 
            // _lblPrfc
            // 
            this._lblPrfc.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular);
            this._lblPrfc.Location = new System.Drawing.Point(325, 84);
            this._lblPrfc.Name = "_lblPrfc";
            this._lblPrfc.Size = new System.Drawing.Size(75, 28);
            this._lblPrfc.Text = "0.0000";
            // 
            // _lblPrff2
            // 
            this._lblPrff2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPrff2.Location = new System.Drawing.Point(422, 53);
            this._lblPrff2.Name = "_lblPrff2";
            this._lblPrff2.Size = new System.Drawing.Size(65, 28);
            this._lblPrff2.Text = "PRFf";
            // 
            // _lblPrff
            // 
            this._lblPrff.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular);
            this._lblPrff.Location = new System.Drawing.Point(415, 84);
            this._lblPrff.Name = "_lblPrff";
            this._lblPrff.Size = new System.Drawing.Size(75, 28);
            this._lblPrff.Text = "0.0000";
            // 
            // _cbRadius
            // 
            this._cbRadius.AllowFocus = true;
            this._cbRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbRadius.IsBound = false;
            this._cbRadius.Location = new System.Drawing.Point(211, 84);
            this._cbRadius.Name = "_cbRadius";
            this._cbRadius.Size = new System.Drawing.Size(100, 38);
            this._cbRadius.TabIndex = 2;
            // 
            // _lblTooltip
            // 
            this._lblTooltip.BackColor = System.Drawing.Color.Black;
            this._lblTooltip.Dock = DockStyle.Top;
            this._lblTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this._lblTooltip.ForeColor = System.Drawing.Color.White;
            this._lblTooltip.Location = new System.Drawing.Point(0, 0);
            this._lblTooltip.Name = "_lblTooltip";
            this._lblTooltip.Size = new System.Drawing.Size(640, 34);
            this._lblTooltip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _dgvGcPlotCluster
            // 
            this._dgvGcPlotCluster.Location = new System.Drawing.Point(10, 232);
            this._dgvGcPlotCluster.Name = "_dgvGcPlotCluster";
            this._dgvGcPlotCluster.RowHeadersVisible = false;
            this._dgvGcPlotCluster.Size = new System.Drawing.Size(545, 198);
            this._dgvGcPlotCluster.TabIndex = 18;
            // 
            // _btnGps
            // 
            this._btnGps.Location = new System.Drawing.Point(200, 436);
            this._btnGps.Name = "_btnGps";
            this._btnGps.Size = new System.Drawing.Size(220, 41);
            this._btnGps.TabIndex = 30;
            this._btnGps.Text = "Set Plot GPS";
            this._btnGps.Enabled = false;
            // 
            // FormPlotClusterGroundCall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._btnGps);
            this.Controls.Add(this._dgvGcPlotCluster);
            this.Controls.Add(this._lblTooltip);
            this.Controls.Add(this._cbRadius);
            this.Controls.Add(this._lblPrff);
            this.Controls.Add(this._lblPrff2);
            this.Controls.Add(this._lblPrfc);
            this.Controls.Add(this._lblPrfc2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._cbBand);
            this.Controls.Add(this._cbBasalAreaFactor);
            this.Controls.Add(this._lblPlotType);
            this.Controls.Add(this._lblBands);
            this.Controls.Add(this._btnPlotType);
            this.Controls.Add(this._lblBaf);
            this.Controls.Add(this._lblRadius);
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "FormPlotClusterGroundCall";
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructor

        /// <summary>
        /// Every dependency except the BAF lookup is passed to the base form; the lookup is kept
        /// for the band, BAF and PRF conversions.
        /// </summary>
        public FormPlotClusterGroundCall(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IViewMappingProvider viewMappingProvider,
            ICommandControllerProvider commandControllerProvider,
            BasalAreaFactorValueGroundCallLookup basalAreaFactorValueLookup,
            ViewInfo viewInfo,
            ValidationResult validationResult)
            : base(
                domainProcessor,
                dataGlobal,
                global,
                waitCursor,
                toolTip,
                validator,
                lookupCache,
                viewMetadataProvider,
                activeView,
                undo,
                viewMappingProvider,
                commandControllerProvider,
                viewInfo,
                validationResult)
        {
            _basalAreaFactorValueLookup = basalAreaFactorValueLookup;
        }

        #endregion

        #region Properties

        public override bool CanShowComments
        {
            get { return true; }
        }

        public override string CommentsTitleText
        {
            get { return "Plot Cluster Comments"; }
        }

        /// <summary>
        /// The plot with the lowest plot number, which is the plot the radius combo is bound to;
        /// null when there is no collection or no plot matches.
        /// </summary>
        private PlotClusterVm FirstPlotCluster
        {
            get
            {
                if (PlotClusters == null)
                {
                    return null;
                }
                return PlotClusters.FirstOrDefault(pc => pc.PlotNumber == MinPlotNumber);
            }
        }

        /// <summary>
        /// The Ids of all plots in the ground call cluster, taken as a list at the moment of
        /// reading.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                var instanceIds = PlotClusters.Select(pc => pc.Id).ToList();
                return instanceIds;
            }
        }

        /// <summary>
        /// The form counts as dirty as soon as any single plot in the cluster is marked MustSave.
        /// </summary>
        protected override bool IsDirty
        {
            get { return PlotClusters.Any(pc => pc.MustSave); }
        }

        /// <summary>
        /// When the collection is missing or Min yields no value, plot 1 is assumed, so the lazy
        /// PlotCluster getter always has a number to ask for.
        /// </summary>
        private int MinPlotNumber
        {
            get
            {
                if (PlotClusters == null)
                {
                    return 1;
                }
                int? minPlot = PlotClusters.Min(p => p.PlotNumber);
                if (!minPlot.HasValue)
                {
                    return 1;
                }
                return minPlot.Value;
            }
        }

        /// <summary>
        /// The plot currently being edited. It is filled lazily by PlotCluster, or replaced
        /// directly when a grid row is entered.
        /// </summary>
        private PlotClusterVm _plotCluster;
        private int? _plotNumber;
        private PlotClusterVm PlotCluster
        {
            get
            {
                // On first use, gets or creates the GC plot for _plotNumber and caches it, so
                // later reads return the same instance until a row enter replaces it.
                return _plotCluster ?? (_plotCluster = _Global.GetOrCreateTreePlotCluster(PlotCategory.GC, _plotNumber));
            }
        }

        private IIdSelfTrackingCollection<PlotClusterVm> PlotClusters
        {
            get
            {
                return _Global.GcPlotClusters;
            }
        }

        public override string View
        {
            get { return "Plot Cluster Ground Call"; }
        }
        #endregion

        #region Events

        protected override void Initialize()
        {
            // The controls are built before base.Initialize runs, so anything the base does with
            // them finds them already created.
            InitializeComponent();
            base.Initialize();
        }

        private void OnBandTextChanged(object sender, EventArgs e)
        {
            if (_ignoreComboBoxChange)
            {
                return;
            }

            // A band change sets the model's BAF first. The BAF combo text is then updated with
            // the guard raised, so its TextChanged handler returns at once instead of writing the
            // band back.
            PlotCluster.BasalAreaFactor = _basalAreaFactorValueLookup.BafFromBand(_cbBand.Text);

            _ignoreComboBoxChange = true;
            _cbBasalAreaFactor.Text = _basalAreaFactorValueLookup.BafDisplay(_cbBand.Text);
            _ignoreComboBoxChange = false;

            SetPrfLabelValues();
            OnPlotDetailChanged(sender, e);
        }

        private void OnBasalAreaFactorTextChanged(object sender, EventArgs e)
        {
            if (_ignoreComboBoxChange)
            {
                return;
            }

            // Here the reverse translation runs: display text to BAF, and BAF text to band.
            PlotCluster.BasalAreaFactor = _basalAreaFactorValueLookup.BafFromDisplay(_cbBasalAreaFactor.Text);

            _ignoreComboBoxChange = true;
            _cbBand.Text = _basalAreaFactorValueLookup.Band(_cbBasalAreaFactor.Text);
            _ignoreComboBoxChange = false;

            // Unlike a band change, a BAF change also clears the fixed-radius values, radius and
            // area, on the current plot.
            PlotCluster.PlotRadius = PlotCluster.PlotArea = null;

            SetPrfLabelValues();
            OnPlotDetailChanged(sender, e);
        }

        private void OnBtnGpsClick(object sender, EventArgs e)
        {
            // The dialog receives the current plot's UTM zone, northing, easting and elevation as
            // named parameters, and all four values are then copied back from the dialog. This
            // relies on a row having been entered, since that is the only place the button is
            // enabled and the only place _plotCluster is set from the grid.
            var gpsEnable = Injector.IsParameter(true, "enableGps");
            var utmZone = Injector.IsParameter(_plotCluster.UtmZone, "utm");
            var utmNorth = Injector.IsParameter(_plotCluster.UtmNorthing, "northing");
            var utmEast = Injector.IsParameter(_plotCluster.UtmEasting, "easting");
            var elevation = Injector.IsParameter(_plotCluster.Elevation, "elevation");
            var dialogGps = this.Show<DlgGps>(gpsEnable, utmZone, utmNorth, utmEast, elevation);
            _plotCluster.Elevation = dialogGps.DataElevation;
            _plotCluster.UtmEasting = dialogGps.DataEasting;
            _plotCluster.UtmNorthing = dialogGps.DataNorthing;
            _plotCluster.UtmZone = dialogGps.DataUtm;
        }

        private void OnDgvGcPlotClusterRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            _btnGps.Enabled = true;
            // From now on PlotCluster returns the entered row's plot, so the band, BAF, plot type
            // and GPS edits act on that plot.
            _plotCluster = (PlotClusterVm)_dgvGcPlotCluster.Rows[e.RowIndex].DataBoundItem;
            if (_plotCluster != null)
            {
                _plotNumber = _plotCluster.PlotNumber;
            }
        }

        protected override bool OnEsc()
        {
            // Clears IsPlaceHolder on every plot of every category held in _Global.PlotClusters,
            // not only the ground call ones, before leaving for the home view.
            _Global.PlotClusters.Values.SelectMany(pc => pc).ForEach(pc => pc.IsPlaceHolder = false);
            base.OnEsc();
            ViewManager.SwitchToView<FormHome>();
            return true;
        }

        protected override bool OnF5()
        {
            if (_btnGps.Enabled)
            {
                // BeginInvoke posts the dialog to open after the key handling returns. The method
                // returns true whether or not the dialog opens.
                BeginInvoke(new System.Action(delegate {
                    OnBtnGpsClick(null, null);
                }));
            }
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();
            base.OnLoad(sender, e);
            // The plot number must be set before anything reads PlotCluster, so the lazy getter
            // loads the lowest-numbered plot. Combo texts are assigned before SetupEvents wires
            // the handlers, so these initial assignments don't write into the model or copy
            // anything to other plots.
            _plotNumber = MinPlotNumber;
            SetupComboBoxes();
            SetupBinding();
            SetPlotTypeControlStates();
            _lblPrfc.Text = _lblPrff.Text = String.Empty;
            SetPrfLabelValues();
            SetupComments();
            SetupEvents();
            PostOnLoad();
            // Set last, so that even if a row enter fires during the steps above, GPS starts
            // disabled until the user enters a row.
            _btnGps.Enabled = false;
        }

        /// <summary>
        /// Copies the plot settings from the plot just edited to every other plot, so all plots in
        /// the cluster share one set of values. The source is the current plot, which the band, BAF
        /// and plot type handlers edit, or for the radius combo the first plot, which it is bound to.
        /// </summary>
        private void OnPlotDetailChanged(object sender, EventArgs e)
        {
            // With zero or one plot there is nothing to copy. The radius combo's change raised by
            // the copy itself is ignored.
            if (PlotClusters.Count > 1 && !_ignoreComboBoxChange)
            {
                // For example, with plots 1, 2 and 3, where plot 2 was entered in the grid and its
                // BAF changed, plots 1 and 3 receive plot 2's values. A radius change always comes
                // from plot 1, the plot the combo is bound to.
                var firstPlot = sender == _cbRadius ? FirstPlotCluster : PlotCluster;
                _ignoreComboBoxChange = true;
                // Ten plot settings are copied, matched by Id, so the source plot itself is
                // skipped.
                PlotClusters.Where(pc => pc.Id != firstPlot.Id).ForEach(pc =>
               {
                   pc.BasalAreaFactor = firstPlot.BasalAreaFactor;
                   pc.PlotRadius = firstPlot.PlotRadius;
                   pc.PlotRadiusFactor = firstPlot.PlotRadiusFactor;
                   pc.PlotArea = firstPlot.PlotArea;
                   pc.IsVariableRadius = firstPlot.IsVariableRadius;
                   pc.PartialPlotReason = firstPlot.PartialPlotReason;
                   pc.PlotSegment = firstPlot.PlotSegment;
                   pc.PlotWidth = firstPlot.PlotWidth;
                   pc.PlotLength = firstPlot.PlotLength;
                   pc.PlotShape = firstPlot.PlotShape;
               });
                _ignoreComboBoxChange = false;
            }
        }

        private void OnPlotTypeClick(object sender, EventArgs e)
        {
            // Switching to variable radius clears the radius, area, length and width. When no BAF
            // exists yet, the band and BAF combos and the PRF labels are also blanked.
            PlotCluster.IsVariableRadius = !PlotCluster.IsVariableRadius;
            if (PlotCluster.IsVariableRadius)
            {
                PlotCluster.PlotRadius = PlotCluster.PlotArea = PlotCluster.PlotLength = PlotCluster.PlotWidth = null;
                if (!PlotCluster.BasalAreaFactor.HasValue)
                {
                    _cbBand.Text = _cbBasalAreaFactor.Text = null;
                    SetPrfLabelValues();
                }
            }
            else
            {
                // Switching to fixed radius drops the BAF and PRF factor. A radius of 5.64 is set
                // only when none exists, so an earlier radius is kept.
                PlotCluster.BasalAreaFactor = PlotCluster.PlotRadiusFactor = null;
                _cbBasalAreaFactor.Text = _cbBand.Text = null;
                if (!PlotCluster.PlotRadius.HasValue)
                {
                    PlotCluster.PlotRadius = 5.64f;
                }
            }
            // This call changes _btnPlotType.Text, which raises OnPlotDetailChanged through
            // SetupEvents in addition to the explicit call below. During OnLoad the events are not
            // wired yet, so no copy happens there.
            SetPlotTypeControlStates();
            OnPlotDetailChanged(sender, e);
        }

        protected override bool OnSave()
        {
            var success = _Global.SavePlotClusters();
            return success;
        }

        protected override bool OnValidate()
        {
            // The plots whose GroundCallMeasure changed are collected before the cluster
            // validation runs.
            var pcvms = PlotClusters.Where(vm => vm.UpdatedFields.ContainsKey("GroundCallMeasure")).ToList();
            var success = _Global.ValidatePlotClusters();

            pcvms.ForEach(cgc =>
            {
                // Each changed plot's value is pushed into the TM plot measurement that has the
                // same Id and plot number, and that measurement's trees are marked and
                // revalidated. The result returned comes from ValidatePlotClusters alone; these
                // tree validations don't change it.
                var plotMeasurement = _DomainProcessor.PlotMeasurement(PlotMeasurementType.TM, cgc.Id, cgc.PlotNumber);
                if (plotMeasurement != null)
                {
                    plotMeasurement.GroundCallMeasure = cgc.GroundCallMeasure;
                    plotMeasurement.TreeDetailVms.SetTreeMustValidate(true);
                    _Validator.Validate(plotMeasurement.TreeDetailVms);
                }
            });

            return success;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // The cast throws if the base metadata is not plot-cluster metadata. The radius combo
            // and the radius label share the TbRadius entry.
            var vmMetadata = (PlotClusterVmViewMetadata)_Metadata;

            _btnPlotType.SetMetadata(vmMetadata.BtnPlotType);
            _cbBand.SetMetadata(vmMetadata.CbBand);
            _cbBasalAreaFactor.SetMetadata(vmMetadata.CbBasalAreaFactor);
            _lblBands.SetMetadata(vmMetadata.LblBands);
            _lblPlotType.SetMetadata(vmMetadata.LblPlotType);
            _lblPrfc.SetMetadata(vmMetadata.LblPrfc);
            _lblPrfc2.SetMetadata(vmMetadata.LblPrfc2);
            _lblPrff.SetMetadata(vmMetadata.LblPrff);
            _lblPrff2.SetMetadata(vmMetadata.LblPrff2);
            _lblBaf.SetMetadata(vmMetadata.LblBaf);
            _cbRadius.SetMetadata(vmMetadata.TbRadius);
            _lblRadius.SetMetadata(vmMetadata.TbRadius);
            _btnGps.SetMetadata(vmMetadata.BtnGps);
            _dgvGcPlotCluster.SetMetadata(vmMetadata.GcPlotClusterGrid);
        }

        private void SetPlotTypeControlStates()
        {
            // Variable radius shows the BAF, band and PRF controls. Fixed radius shows only the
            // radius label and combo, which sit in the same place as the BAF label and combo.
            _lblPrff.Visible = _lblPrfc.Visible = _lblPrfc2.Visible = _lblPrff2.Visible = _lblBaf.Visible = _lblBands.Visible = _cbBand.Visible = _cbBasalAreaFactor.Visible = PlotCluster.IsVariableRadius;
            _lblRadius.Visible = _cbRadius.Visible = !PlotCluster.IsVariableRadius;
            _btnPlotType.Text = PlotCluster.IsVariableRadius ? "Variable Radius" : "Fixed Radius";
        }

        private void SetPrfLabelValues()
        {
            if (PlotCluster.BasalAreaFactor.HasValue)
            {
                // The PRFc text is parsed back with float.Parse, so the stored PlotRadiusFactor
                // equals the displayed value, and a text that doesn't parse throws. PRFf is shown
                // only and is never stored.
                _lblPrfc.Text = _basalAreaFactorValueLookup.PlotRadiusFactorToCenter(PlotCluster.BasalAreaFactor.Value);
                PlotCluster.PlotRadiusFactor = float.Parse(_lblPrfc.Text);
                _lblPrff.Text = _basalAreaFactorValueLookup.PlotRadiusFactorToFace(PlotCluster.BasalAreaFactor.Value);
            }
            else
            {
                _lblPrfc.Text = _lblPrff.Text = null;
            }
        }

        private void SetupBinding()
        {
            // The radius combo is bound once, to the plot loaded at this point (the
            // lowest-numbered one). Entering other rows does not rebind it, which is why
            // OnPlotDetailChanged uses FirstPlotCluster as the source for radius changes.
            var bsPlot = new BindingSource { DataSource = PlotCluster };
            _cbRadius.Bind(bsPlot);
            // The cast requires the concrete IdSelfTrackingCollection; any other implementation
            // throws here.
            _dgvGcPlotCluster.BindSource((IdSelfTrackingCollection<PlotClusterVm>)PlotClusters);
        }

        private void SetupComboBoxes()
        {
            _cbRadius.DataSource = TreeConstants.GroundCallPlotRadii;
            _cbBasalAreaFactor.DataSource = _basalAreaFactorValueLookup.BafDisplays;
            _cbBand.DataSource = _basalAreaFactorValueLookup.Bands;
            // The initial band and BAF texts come from the current plot's stored BAF. No
            // TextChanged handler is attached yet.
            _cbBand.Text = _basalAreaFactorValueLookup.BandFromBaf(PlotCluster.BasalAreaFactor);
            _cbBasalAreaFactor.Text = _basalAreaFactorValueLookup.DisplayFromBaf(PlotCluster.BasalAreaFactor);
        }

        private void SetupComments()
        {
            var commentSource = new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, PlotCluster, string.Empty, 0);
            // The list is cleared first, so loading the form again leaves a single Plot
            // Measurement source tied to the current plot.
            CommentSources.Clear();
            CommentSources.Add(commentSource);
        }

        private void SetupEvents()
        {
            _btnPlotType.Click += OnPlotTypeClick;
            _cbBasalAreaFactor.TextChanged += OnBasalAreaFactorTextChanged;
            _cbBand.TextChanged += OnBandTextChanged;
            _btnPlotType.TextChanged += OnPlotDetailChanged;
            _cbRadius.SelectedValueChanged += OnPlotDetailChanged;
            _dgvGcPlotCluster.RowEnter += OnDgvGcPlotClusterRowEnter;
            _btnGps.Click += OnBtnGpsClick;
        }

        protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status)
        {
            var action = base.ShowCommandForm(out handled, status);

            // Exit is handled here only when the base did not handle it. base.OnEsc is called
            // rather than this form's OnEsc, so the placeholder reset and the switch to the home
            // view are skipped in favour of site navigation.
            if (!handled)
            {
                switch (action)
                {
                    case CommandAction.Exit:
                        ViewManager.SwitchToView<FormSiteNavigation>();
                        base.OnEsc();
                        handled = true;
                        break;
                }
            }

            return action;
        }
        #endregion

    }
}
