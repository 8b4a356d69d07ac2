/*
 * Shows the leading species calculation for the current site visit in a read-only grid and lets
 * the user narrow it to one quadrant or jump to a listed tree. OnLoad gets the sample tree
 * calculator first. The first filter call then reads LeadingSpeciesDisplay, which runs the
 * calculation once, merges in the top height tree for non-VRI sites and writes the species percent
 * label. Later filters reuse that cached list. F2 to F6 and the matching buttons rebind the grid
 * either to all rows or to rows whose quadrant label contains a quadrant code. On non-VRI sites,
 * Ctrl-F5 records the highlighted tree, moves the domain processor to its page and closes with OK
 * so the caller can read the Selected properties.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.UI.Metadata.Tool;

namespace SYDAFEN.Mobile.UI.Dialogs.Tool
{
    public class DlgLeadingSpecies : MetadataDialog
    {
        #region Constructors

        /// <summary>
        /// Designer path: builds the controls through Initialize, which runs InitializeComponent
        /// before the base setup.
        /// </summary>
        public DlgLeadingSpecies()
        {
            Initialize();
        }

        public DlgLeadingSpecies(IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            ILookupCache lookupCache,
            IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView,
                viewMetadataProvider)
        {
            // Resetting the static cache here means the first LeadingSpeciesDisplay read in this
            // dialog runs the calculator rather than reusing another dialog's list.
            _leadingSpeciesDisplay = null;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Esc closes with Cancel, while the Ctrl-F5 path sets OK only after it has recorded a
        /// tree.
        /// </summary>
        protected override DialogResult EscKeyDialogResult { get { return DialogResult.Cancel; } }

        /// <summary>
        /// Static; each new dialog clears it, so the list is computed afresh for every dialog and
        /// reused only by this dialog's quadrant filters.
        /// </summary>
        private static IdSelfTrackingCollection<LeadingSpeciesVm> _leadingSpeciesDisplay;

        /// <summary>
        /// The list currently bound to the grid: the cached list itself for All, or a filtered
        /// copy. Ctrl-F5 indexes it by grid row, so it must match what the grid shows.
        /// </summary>
        private IdSelfTrackingCollection<LeadingSpeciesVm> _dataToDisplay;

        /// <summary>
        /// Set in OnLoad, and it must exist before LeadingSpeciesDisplay is first read.
        /// </summary>
        private SampleTreeCalculator _leadingSpeciesCalculator;

        private SiteVisitSequence _siteVisitSequence;

        /// <summary>
        /// Computes the list lazily on the first read after a reset and shows the wait cursor while
        /// the calculator runs. Later reads return the cache without touching the percent label.
        /// </summary>
        private IdSelfTrackingCollection<LeadingSpeciesVm> LeadingSpeciesDisplay
        {
            get
            {
                if (_leadingSpeciesDisplay == null)
                {
                    _WaitCursor.Wait();

                    _leadingSpeciesDisplay = _leadingSpeciesCalculator.Calculate(_siteVisitSequence, null);
                    // Read only after Calculate, because the calculator exposes the top height
                    // tree found during that run.
                    var topHeightTree = _leadingSpeciesCalculator.TopHeightTree;

                    // VRI sites never get the top height tree merged in or marked with the T
                    // prefix.
                    if (!_DataGlobal.SitePurpose.IsVri() && topHeightTree != null)
                    {
                        // see if the top height tree is in there already
                        var ttopHTree = _leadingSpeciesDisplay.SingleOrDefault(lst => lst.TreeMeasurementInstanceId ==
                                                                                      topHeightTree.
                                                                                          TreeMeasurementInstanceId);
                        // When absent, the top height tree goes to the head of the list, so it is
                        // the first row under All. Quadrant filters keep it only if its
                        // QuadrantLabel contains their code.
                        if (ttopHTree == null)
                        {
                            // insert it into the list as the first tree
                            _leadingSpeciesDisplay.Insert(0, topHeightTree);
                        }
                        else
                        {
                            // the top height tree was also one of the quadrat candidate trees.  Leading 'T' for clarity.
                            ttopHTree.LeadingCode = "T" + ttopHTree.LeadingCode;
                        }
                    }
                    // The label is refreshed only when the list is recalculated, so it describes
                    // the whole list and not the active filter.
                    lblSpeciesPercents.Text = PercentText(_leadingSpeciesCalculator);
                    _WaitCursor.Default();
                }
                return _leadingSpeciesDisplay;
            }
        }

        protected override void Initialize()
        {
            // Controls are created before the base setup. LeadingSpeciesDisplay later writes
            // lblSpeciesPercents directly, so that control must already exist.
            InitializeComponent();

            base.Initialize();
        }

        #endregion

        /// <summary>
        /// True when the chosen tree's page was not loaded before Ctrl-F5 navigated to it. It is
        /// set only on the OK path.
        /// </summary>
        public bool PageChanged { get; private set; }

        /// <summary>
        /// Set together with SelectedTree and SelectedTreeNumber by Ctrl-F5 just before closing
        /// with OK; otherwise all three keep their defaults.
        /// </summary>
        public Guid SelectedTreeMeasurementInstanceId { get; private set; }

        public TreeDetailVm SelectedTree { get; private set; }

        public int SelectedTreeNumber { get; private set; }

        /// <summary>
        /// Handles Ctrl-F5 by recording the highlighted row's tree and closing. It returns true on
        /// every path, including VRI sites and the case with no current cell, where it does
        /// nothing.
        /// </summary>
        protected override bool OnCtrlF5()
        {
            if (_DataGlobal.SitePurpose.IsVri())
            {
                return true;
            }

            if (_dgvLeadingSpeciesVmDetails.CurrentCell != null)
            {
                // did they select a line with actual data in it, or a blank line (on purpose, or they just pressed the down arrow during select)
                if (_dataToDisplay[_dgvLeadingSpeciesVmDetails.CurrentCell.RowIndex] != null)
                {
                    // get the selected tree number.  add that tree to our line.
                    SelectedTreeMeasurementInstanceId =
                        _dataToDisplay[_dgvLeadingSpeciesVmDetails.CurrentCell.RowIndex].TreeMeasurementInstanceId;
                    // int.Parse throws if the row's TreeNumber text is not a whole number.
                    SelectedTreeNumber =
                        int.Parse(_dataToDisplay[_dgvLeadingSpeciesVmDetails.CurrentCell.RowIndex].TreeNumber);
                    // Evaluated before the navigation calls below, so it describes the loaded
                    // state from before the jump.
                    PageChanged = !_DomainProcessor.TreeNumberIsLoaded(SelectedTreeNumber);
                    // The tree id returned here is what identifies SelectedTree below. The second
                    // call then moves to the specific measurement instance.
                    var tdId = _DomainProcessor.GotoPageForTreeNumber(SelectedTreeNumber);
                    _DomainProcessor.GotoPageForTreeMeasurementInstanceId(SelectedTreeMeasurementInstanceId);

                    // OnlyShowSiteTrees is switched off while TreeDetails is searched and then
                    // restored, so that setting does not limit the lookup. First requires a tree
                    // with that id in the current site visit.
                    var site = _Global.OnlyShowSiteTrees;
                    _Global.OnlyShowSiteTrees = false;
                    SelectedTree = _Global.TreeDetails.First(td => (td.TreeId == tdId) &&
                                                                   (td.SiteVisitId == _DataGlobal.SiteVisitId));
                    _Global.OnlyShowSiteTrees = site;

                    // OK is set before Close so the caller knows the Selected properties are
                    // filled in.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // Reached when the grid row has no entry in _dataToDisplay, for example a
                    // blank line. The dialog stays open.
                    Msg.Warn("Cannot go to tree.  Selected tree doesn't exist.");
                }
            }

            return true;
        }

        protected override bool OnEsc()
        {
            // Clearing on Esc means the next dialog to use this static field also recalculates.
            _leadingSpeciesDisplay = null;
            return base.OnEsc();
        }

        /// <summary>
        /// Each F key stands in for its button by calling the handler directly and then focusing
        /// that button. All five keys check btnF2All.Visible, so hiding that one button turns off
        /// every filter key.
        /// </summary>
        protected override bool OnF2()
        {
            if (btnF2All.Visible)
            {
                btnF2All_Click(this, System.EventArgs.Empty);
                btnF2All.Focus();
            }
            return true;
        }

        protected override bool OnF3()
        {
            if (btnF2All.Visible)
            {
                btnF3NE_Click(this, System.EventArgs.Empty);
                btnF3NE.Focus();
            }
            return true;
        }

        protected override bool OnF4()
        {
            if (btnF2All.Visible)
            {
                btnF4SE_Click(this, System.EventArgs.Empty);
                btnF4SE.Focus();
            }
            return true;
        }

        protected override bool OnF5()
        {
            if (btnF2All.Visible)
            {
                btnF5SW_Click(this, System.EventArgs.Empty);
                btnF5SW.Focus();
            }
            return true;
        }

        protected override bool OnF6()
        {
            if (btnF2All.Visible)
            {
                btnF6NW_Click(this, System.EventArgs.Empty);
                btnF6NW.Focus();
            }
            return true;
        }

        protected override void OnLoad(object sender, System.EventArgs e)
        {
            base.OnLoad(sender, e);

            // always hide the toggle status
            lblToggleStatus.Visible = false;

            // Must come before SetDisplayFilter below, whose first call reads
            // LeadingSpeciesDisplay and runs this calculator.
            _leadingSpeciesCalculator = SampleTreeCalculator.GetCalculatorForSampleType(_DataGlobal);

            // With no visit count, fewer than two visits, or a VRI site, the escape hint is
            // right-aligned instead of centred.
            if (_Global.SiteVisitCount == null || _Global.SiteVisitCount < 2 || _DataGlobal.SitePurpose.IsVri())
            {
                lblEscape.TextAlign = ContentAlignment.TopRight;
            }

            // Binding All here triggers the calculation, so the wait cursor shows while the dialog
            // opens.
            SetDisplayFilter("All");
            Text = "Leading Species Calculator";
            _dgvLeadingSpeciesVmDetails.ReadOnly = true;

            if (_DataGlobal.SitePurpose.IsVri())
            {
                // VRI column headers get their plot segment values, filled in by position starting
                // at the "I" column, so the I, N, E, S, W columns must stay next to each other in
                // that order. An auxiliary plot not added yet shows no segment.
                int i = _dgvLeadingSpeciesVmDetails.Columns.IndexOf(c => c.HeaderText == "I");
                _dgvLeadingSpeciesVmDetails.Columns[i++].Label = string.Format("I{0}{1}", System.Environment.NewLine,
                    _leadingSpeciesCalculator.PlotSegments[PlotMeasurementType.TM]);
                _dgvLeadingSpeciesVmDetails.Columns[i++].Label = string.Format("N{0}{1}", System.Environment.NewLine,
                    _leadingSpeciesCalculator.PlotSegments.FirstOrDefault(s => s.Key == PlotMeasurementType.AuxN).Value);
                _dgvLeadingSpeciesVmDetails.Columns[i++].Label = string.Format("E{0}{1}", System.Environment.NewLine,
                    _leadingSpeciesCalculator.PlotSegments.FirstOrDefault(s => s.Key == PlotMeasurementType.AuxE).Value);
                _dgvLeadingSpeciesVmDetails.Columns[i++].Label = string.Format("S{0}{1}", System.Environment.NewLine,
                    _leadingSpeciesCalculator.PlotSegments.FirstOrDefault(s => s.Key == PlotMeasurementType.AuxS).Value);
                _dgvLeadingSpeciesVmDetails.Columns[i++].Label = string.Format("W{0}{1}", System.Environment.NewLine,
                    _leadingSpeciesCalculator.PlotSegments.FirstOrDefault(s => s.Key == PlotMeasurementType.AuxW).Value);
                // Focus goes to the grid on VRI sites and to the All button otherwise.
                _dgvLeadingSpeciesVmDetails.Focus();
            }
            else
            {
                btnF2All.Focus();
            }
            // Click handlers are attached only when btnF2All is visible, the same check the F keys
            // use.
            if (btnF2All.Visible)
            {
                btnF2All.Click += btnF2All_Click;
                btnF3NE.Click += btnF3NE_Click;
                btnF4SE.Click += btnF4SE_Click;
                btnF5SW.Click += btnF5SW_Click;
                btnF6NW.Click += btnF6NW_Click;
            }
        }

        /// <summary>
        /// Builds the status line in one of three forms. Example: for a non-VRI site whose top tree
        /// has quadrant N/E and number 12, it starts "Top:N/E #12" and is followed by species, Dbh
        /// and SPP%. Without a top tree it shows N/A, and on VRI sites it shows only SPP%.
        /// </summary>
        private string PercentText(SampleTreeCalculator lsc)
        {
            if (!_DataGlobal.SitePurpose.IsVri())
            {
                if (lsc.TopHeightTree != null)
                {
                    return string.Format("Top:{0} #{1} {2} Dbh {3}  SPP%:{4}", lsc.TopHeightTree.QuadrantLabel,
                        lsc.TopHeightTree.TreeNumber, lsc.TopHeightTree.Species, lsc.TopHeightTree.Diameter,
                        lsc.SpeciesPercents);
                }
                return "Top Ht: N/A   SPP%:" + lsc.SpeciesPercents;
            }
            return "SPP%:" + lsc.SpeciesPercents;
        }

        /// <summary>
        /// All binds the cached list itself. Any other value keeps the rows whose QuadrantLabel
        /// contains it and binds a new filtered collection, leaving the cache unchanged; for
        /// example, "S/W" keeps only labels containing "S/W".
        /// </summary>
        private void SetDisplayFilter(string filter)
        {
            if (filter == "All")
            {
                _dataToDisplay = LeadingSpeciesDisplay;
            }
            else
            {
                _dataToDisplay = LeadingSpeciesDisplay.Where(x => x.QuadrantLabel.Contains(filter)).ToIdSelfTrackingCollection(false);
            }

            // The grid rows come from _dataToDisplay, which Ctrl-F5 indexes by row.
            _dgvLeadingSpeciesVmDetails.BindSource(_dataToDisplay);
        }

        #region Metadata

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The direct cast throws if _Metadata is some other type. A null passes through and
            // skips every assignment below. lblSpeciesPercents and lblToggleStatus never get
            // metadata.
            var metadata = (CtrlCmiLeadingSpeciesListMetadata)_Metadata;
            if (metadata != null)
            {
                _dgvLeadingSpeciesVmDetails.SetMetadata(metadata.LeadingSpeciesDetailsGrid);
                btnF2All.SetMetadata(metadata.BtnF2All);
                btnF3NE.SetMetadata(metadata.BtnF3NE);
                btnF4SE.SetMetadata(metadata.BtnF4SE);
                btnF5SW.SetMetadata(metadata.BtnF5SW);
                btnF6NW.SetMetadata(metadata.BtnF6NW);
                lblEscape.SetMetadata(metadata.LblEscape);
                LblDisplayedQuadrant.SetMetadata(metadata.LblDisplayedQuadrant);
                lblPlotSegmentText.SetMetadata(metadata.LblPlotSegmentText);
            }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Each button passes one quadrant code, or All, to SetDisplayFilter.
        /// </summary>
        private void btnF2All_Click(object sender, System.EventArgs e)
        {
            SetDisplayFilter("All");
        }

        private void btnF3NE_Click(object sender, System.EventArgs e)
        {
            SetDisplayFilter("N/E");
        }

        private void btnF4SE_Click(object sender, System.EventArgs e)
        {
            SetDisplayFilter("S/E");
        }

        private void btnF5SW_Click(object sender, System.EventArgs e)
        {
            SetDisplayFilter("S/W");
        }

        private void btnF6NW_Click(object sender, System.EventArgs e)
        {
            SetDisplayFilter("N/W");
        }

        #endregion

        #region Designer

        /// <summary>
        /// Releases the designer components, then lets the base form dispose of its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private LeadingSpeciesVmGrid _dgvLeadingSpeciesVmDetails;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblEscape;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblPlotSegmentText;
        private SYDAFEN.Common.UI.Buttons.MetadataButton btnF2All;
        private SYDAFEN.Common.UI.Labels.MetadataLabel LblDisplayedQuadrant;
        private SYDAFEN.Common.UI.Buttons.MetadataButton btnF3NE;
        private SYDAFEN.Common.UI.Buttons.MetadataButton btnF4SE;
        private SYDAFEN.Common.UI.Buttons.MetadataButton btnF5SW;
        private SYDAFEN.Common.UI.Buttons.MetadataButton btnF6NW;
        private Label lblSpeciesPercents;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblToggleStatus;

        /// <summary>
        /// Designer layout for a 320 by 240 borderless form. lblToggleStatus starts visible here,
        /// but OnLoad hides it. BeginInit and EndInit bracket the grid's setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEscape = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.lblPlotSegmentText = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.btnF2All = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this.LblDisplayedQuadrant = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.btnF3NE = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this.btnF4SE = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this.btnF5SW = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this.btnF6NW = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this.lblSpeciesPercents = new System.Windows.Forms.Label();
            this._dgvLeadingSpeciesVmDetails = new SYDAFEN.Mobile.UI.Dialogs.Tool.LeadingSpeciesVmGrid();
            this.lblToggleStatus = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvLeadingSpeciesVmDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEscape
            // 
            this.lblEscape.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEscape.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Regular);
            this.lblEscape.Location = new System.Drawing.Point(5, 214);
            this.lblEscape.Name = "lblEscape";
            this.lblEscape.Size = new System.Drawing.Size(285, 17);
            this.lblEscape.Text = "Press ESC to exit.  Ctrl-F5 => Sample Tree";
            this.lblEscape.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPlotSegmentText
            // 
            this.lblPlotSegmentText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPlotSegmentText.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Regular);
            this.lblPlotSegmentText.Location = new System.Drawing.Point(5, 165);
            this.lblPlotSegmentText.Name = "lblPlotSegmentText";
            this.lblPlotSegmentText.Size = new System.Drawing.Size(300, 34);
            this.lblPlotSegmentText.Text = "Note: tree tallies above may have been adjusted for half or quarter plots.";
            this.lblPlotSegmentText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnF2All
            // 
            this.btnF2All.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.btnF2All.Location = new System.Drawing.Point(70, 176);
            this.btnF2All.Name = "btnF2All";
            this.btnF2All.Size = new System.Drawing.Size(48, 24);
            this.btnF2All.TabIndex = 0;
            this.btnF2All.Text = "All  F2";
            // 
            // LblDisplayedQuadrant
            // 
            this.LblDisplayedQuadrant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LblDisplayedQuadrant.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this.LblDisplayedQuadrant.Location = new System.Drawing.Point(3, 173);
            this.LblDisplayedQuadrant.Name = "LblDisplayedQuadrant";
            this.LblDisplayedQuadrant.Size = new System.Drawing.Size(57, 39);
            this.LblDisplayedQuadrant.Text = "Displayed Quadrant:";
            this.LblDisplayedQuadrant.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnF3NE
            // 
            this.btnF3NE.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.btnF3NE.Location = new System.Drawing.Point(119, 176);
            this.btnF3NE.Name = "btnF3NE";
            this.btnF3NE.Size = new System.Drawing.Size(48, 24);
            this.btnF3NE.TabIndex = 1;
            this.btnF3NE.Text = "N/E  F3";
            // 
            // btnF4SE
            // 
            this.btnF4SE.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.btnF4SE.Location = new System.Drawing.Point(167, 176);
            this.btnF4SE.Name = "btnF4SE";
            this.btnF4SE.Size = new System.Drawing.Size(48, 24);
            this.btnF4SE.TabIndex = 2;
            this.btnF4SE.Text = "S/E  F4";
            // 
            // btnF5SW
            // 
            this.btnF5SW.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.btnF5SW.Location = new System.Drawing.Point(215, 176);
            this.btnF5SW.Name = "btnF5SW";
            this.btnF5SW.Size = new System.Drawing.Size(48, 24);
            this.btnF5SW.TabIndex = 3;
            this.btnF5SW.Text = "S/W  F5";
            // 
            // btnF6NW
            // 
            this.btnF6NW.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.btnF6NW.Location = new System.Drawing.Point(263, 176);
            this.btnF6NW.Name = "btnF6NW";
            this.btnF6NW.Size = new System.Drawing.Size(48, 24);
            this.btnF6NW.TabIndex = 4;
            this.btnF6NW.Text = "N/W  F6";
            // 
            // lblSpeciesPercents
            // 
            this.lblSpeciesPercents.Location = new System.Drawing.Point(2, 2);
            this.lblSpeciesPercents.Name = "lblSpeciesPercents";
            this.lblSpeciesPercents.Size = new System.Drawing.Size(277, 12);
            this.lblSpeciesPercents.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblSpeciesPercents.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Regular);
            // 
            // _dgvLeadingSpeciesVmDetails
            // 
            this._dgvLeadingSpeciesVmDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dgvLeadingSpeciesVmDetails.Location = new System.Drawing.Point(2, 19);
            this._dgvLeadingSpeciesVmDetails.Name = "_dgvLeadingSpeciesVmDetails";
            this._dgvLeadingSpeciesVmDetails.RowHeadersVisible = false;
            this._dgvLeadingSpeciesVmDetails.Size = new System.Drawing.Size(317, 152);
            this._dgvLeadingSpeciesVmDetails.TabIndex = 0;
            // 
            // lblToggleStatus
            // 
            this.lblToggleStatus.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this.lblToggleStatus.Location = new System.Drawing.Point(158, 214);
            this.lblToggleStatus.Name = "lblToggleStatus";
            this.lblToggleStatus.Size = new System.Drawing.Size(161, 17);
            this.lblToggleStatus.Text = "Ctrl-F5 => Sample Tree";
            this.lblToggleStatus.Visible = true;
            this.lblToggleStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // DlgLeadingSpecies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(320, 240);
            this.Controls.Add(this.lblToggleStatus);
            this.Controls.Add(this.lblSpeciesPercents);
            this.Controls.Add(this.btnF6NW);
            this.Controls.Add(this.btnF5SW);
            this.Controls.Add(this.btnF4SE);
            this.Controls.Add(this.btnF3NE);
            this.Controls.Add(this.LblDisplayedQuadrant);
            this.Controls.Add(this.btnF2All);
            this.Controls.Add(this.lblEscape);
            this.Controls.Add(this.lblPlotSegmentText);
            this.Controls.Add(this._dgvLeadingSpeciesVmDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DlgLeadingSpecies";
            ((System.ComponentModel.ISupportInitialize)(this._dgvLeadingSpeciesVmDetails)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
