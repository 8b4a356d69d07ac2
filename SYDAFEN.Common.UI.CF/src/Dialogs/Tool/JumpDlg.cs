/*
 * Lets the user move the tree list to one tree, either by typing a tree number or a tagging sector
 * number and pressing Enter. OnEnterKey picks the path from whichever box has focus. Each path
 * parses the text and asks the domain processor, cast to ITreeListJumpProcessor, whether the
 * target is already on the loaded page and to go to the page holding it. It then looks the tree up
 * in the cached plot measurement's list, falling back to the global tree details. A found tree
 * becomes the global current tree, the dialog Value and SelectedTreeMeasurementId, and the dialog
 * closes with OK; PageChanged tells the caller whether another page was loaded.
 */
using System;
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
using SYDAFEN.Common.Processor.EventAggregator.Processor;
using SYDAFEN.Common.Processor.Validation.Metadata.ClassType;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    public class JumpDlg : MetadataDialog
    {
        private SYDAFEN.Common.UI.Labels.ToolTipLabel lbTooltip;
        private readonly System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Panel panel1;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbJumpTarget;
        private SYDAFEN.Common.UI.Labels.MetadataLabel metadataLabel1;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSectorTarget;
        private SYDAFEN.Common.UI.Labels.MetadataLabel metadataLabel2;
        private SYDAFEN.Common.UI.Labels.MetadataLabel metadataLabel3;
        private SYDAFEN.Common.UI.Labels.MetadataLabel metadataLabel4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the "999" texts are cleared again in Initialize, and OnLoad later
        /// replaces the border, position, size and panel location set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._tbJumpTarget = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.metadataLabel1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbSectorTarget = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.metadataLabel2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.metadataLabel3 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.metadataLabel4 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // lbTooltip
            //
            this.lbTooltip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lbTooltip.BackColor = System.Drawing.Color.Black;
            this.lbTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbTooltip.ForeColor = System.Drawing.Color.White;
            this.lbTooltip.Location = new System.Drawing.Point(0, 0);
            this.lbTooltip.Name = "lbTooltip";
            this.lbTooltip.Size = new System.Drawing.Size(347, 18);
            this.lbTooltip.TabIndex = 14;
            this.lbTooltip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbJumpTarget
            // 
            this._tbJumpTarget.Location = new System.Drawing.Point(133, 20);
            this._tbJumpTarget.Name = "_tbJumpTarget";
            this._tbJumpTarget.Size = new System.Drawing.Size(42, 20);
            this._tbJumpTarget.Text = "999";
            this._tbJumpTarget.TabIndex = 15;
            // 
            // metadataLabel1
            // 
            this.metadataLabel1.Location = new System.Drawing.Point(38, 23);
            this.metadataLabel1.Name = "metadataLabel1";
            this.metadataLabel1.Size = new System.Drawing.Size(75, 13);
            this.metadataLabel1.TabIndex = 16;
            this.metadataLabel1.Text = "Tree Number :";
            // 
            // _tbSectorTarget
            // 
            this._tbSectorTarget.Location = new System.Drawing.Point(133, 71);
            this._tbSectorTarget.Multiline = true;
            this._tbSectorTarget.Name = "_tbSectorTarget";
            this._tbSectorTarget.Size = new System.Drawing.Size(42, 20);
            this._tbSectorTarget.Text = "999";
            this._tbSectorTarget.TabIndex = 17;
            // 
            // metadataLabel2
            // 
            this.metadataLabel2.Location = new System.Drawing.Point(29, 74);
            this.metadataLabel2.Name = "metadataLabel2";
            this.metadataLabel2.Size = new System.Drawing.Size(84, 13);
            this.metadataLabel2.TabIndex = 18;
            this.metadataLabel2.Text = "Sector Number :";
            // 
            // metadataLabel3
            // 
            this.metadataLabel3.Location = new System.Drawing.Point(54, 50);
            this.metadataLabel3.Name = "metadataLabel3";
            this.metadataLabel3.Size = new System.Drawing.Size(23, 13);
            this.metadataLabel3.TabIndex = 19;
            this.metadataLabel3.Text = "OR";
            // 
            // metadataLabel4
            // 
            this.metadataLabel4.Location = new System.Drawing.Point(32, 102);
            this.metadataLabel4.Name = "metadataLabel4";
            this.metadataLabel4.Size = new System.Drawing.Size(125, 13);
            this.metadataLabel4.TabIndex = 20;
            this.metadataLabel4.Text = "and then press Enter";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.metadataLabel4);
            this.panel1.Controls.Add(this.metadataLabel3);
            this.panel1.Controls.Add(this.metadataLabel2);
            this.panel1.Controls.Add(this.metadataLabel1);
            this.panel1.Controls.Add(this._tbSectorTarget);
            this.panel1.Controls.Add(this._tbJumpTarget);
            this.panel1.Location = new System.Drawing.Point(61, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 158);
            this.panel1.TabIndex = 21;
            // 
            // JumpDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(329, 292);
            this.ControlBox = false;
            this.Controls.Add(this.lbTooltip);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "JumpDlg";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds the controls at once; the other constructor leaves that to Initialize.
        /// </summary>
        public JumpDlg()
        {
            InitializeComponent();
        }

        public JumpDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
                       IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache,
                       IActiveView activeView, IViewMetadataProvider viewMetadataProvider,
                       PlotMeasurementType plotMeasurementType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView,
                   viewMetadataProvider)
        {
            IsReadOnly = false;
            PlotMeasurementType = plotMeasurementType;
            PageChanged = false;
        }

        public TreeDetailVm CurrentTree
        {
            get { return _Global.TreeDetail; }
        }

        /// <summary>
        /// Lazily filled cache behind PlotMeasurement and TreeDetails; the jump paths set it to
        /// null after a page change so the next read looks the measurement up again.
        /// </summary>
        private SYDAFEN.Common.Domain.Data.PlotMeasurement _plotMeasurement;
        /// <summary>
        /// Set by every Enter attempt that gets past the zero check, whether or not a tree is then
        /// found.
        /// </summary>
        public bool PageChanged { get; private set; }
        private bool _HaveTrees;

        private SYDAFEN.Common.Domain.Data.PlotMeasurement PlotMeasurement
        {
            // First throws when the global tree details hold no entry for the current site visit,
            // so any read of PlotMeasurement or TreeDetails needs at least one.
            get { return _plotMeasurement ?? (_plotMeasurement = _Global.PlotMeasurement(_Global.TreeDetails.First(td => td.SiteVisitId == _Global.SiteVisitId).PlotMeasurementId)); }
        }

        private PlotMeasurementType PlotMeasurementType { get; set; }

        public Guid SelectedTreeMeasurementId { get; set; }

        /// <summary>
        /// Goes through PlotMeasurement, so it shares the lazy load and the reset after a page
        /// change.
        /// </summary>
        private IIdSelfTrackingCollection<TreeDetailVm> TreeDetails
        {
            get { return PlotMeasurement.TreeDetailVms; }
        }

        protected override bool CloseOnEscapeKey()
        {
            return true;
        }

        /// <summary>
        /// Runs after the controls exist and clears the designer placeholders, so both boxes open
        /// empty.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
            _tbJumpTarget.Text = null;
            _tbSectorTarget.Text = null;
        }

        /// <summary>
        /// Any focus other than the tree box, including the sector box, takes the sector path; for
        /// example, "3" typed in the sector box with the focus still there jumps by sector 3.
        /// </summary>
        protected override bool OnEnterKey()
        {
            bool success = _tbJumpTarget.Focused
                               ? SetTargetTree()
                               : SetTargetTreeBasedOnSector();

            // On failure the dialog stays open with the reason in the tooltip, so the user can
            // correct the entry.
            if (success)
            {
                // Processing complete
                DialogResult = DialogResult.OK;
                Close();
            }

            return success;
        }

        protected override bool OnEsc()
        {
            DialogResult = DialogResult.Cancel;
            Close();

            return true;
        }

        /// <summary>
        /// Closes without setting DialogResult, unlike OnEsc.
        /// </summary>
        protected override bool OnF2()
        {
            Close();

            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // True only when the global details and the plot measurement's list both hold a tree
            // for the current site visit and that list has one with a Number; the first test
            // short-circuits before TreeDetails is read, since reading it with no matching global
            // entry would throw.
            _HaveTrees =    _Global.TreeDetails.Any(td => td.SiteVisitId == _Global.SiteVisitId) &&
                            TreeDetails != null && 
                            TreeDetails.Any(td => td.SiteVisitId == _Global.SiteVisitId) && 
                            TreeDetails.FirstOrDefault(td => td.SiteVisitId == _Global.SiteVisitId && td.Number != null) != null;

            base.OnLoad(sender, e);

            // Applied after base.OnLoad, overriding the designer layout with a borderless window
            // at a fixed place and size, and the panel at the top-left corner.
            WindowState = FormWindowState.Normal;
            FormBorderStyle = FormBorderStyle.None;
            Location = new System.Drawing.Point(130, 110);
            Size = new System.Drawing.Size(400, 250);
            panel1.Location = new System.Drawing.Point(0, 0);
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The cast throws if the metadata is not JumpViewMetadata.
            var viewMetadata = (JumpViewMetadata)_Metadata;

            base.SetMetadata();
            _tbJumpTarget.SetMetadata(viewMetadata.JumpTarget);
            _tbSectorTarget.SetMetadata(viewMetadata.SectorTarget);
        }


        private void SetTargetTree(TreeDetailVm targetTree)
        {
            // The global tree detail is set first; TreeMeasurementId.Value throws if the id is
            // null, after the global tree has already changed.
            _Global.SetTreeDetail(targetTree);
            Value = targetTree;
            SelectedTreeMeasurementId = targetTree.TreeMeasurementId.Value;
            Log.Debug(string.Format("JumpDlg: success, Tree Number = {0}, PageChanged={1}", targetTree.Number, PageChanged));
        }


        private bool SetTargetTree()
        {
            int treeNumber = 0;

            if(!string.IsNullOrEmpty(_tbJumpTarget.Text))
            {
                // int.TryParse leaves 0 for non-numeric or out-of-range text.
                int.TryParse(_tbJumpTarget.Text, out treeNumber);
            }
            
            // Zero comes from an empty box, unparseable text or a typed 0; all are rejected before any
            // page is loaded.
            if (treeNumber == 0)
            {
                _ToolTip.Set("Invalid tree# entered.", ErrorType.Warning);
                Log.Debug("JumpDlg: jump skipped, Invalid tree# entered");
                return false;
            }

            // Read before the goto call, so it describes the page that was loaded when Enter was
            // pressed.
            PageChanged = !((ITreeListJumpProcessor) _DomainProcessor).TreeNumberIsLoaded(treeNumber);
            Guid? treeId = ((ITreeListJumpProcessor)_DomainProcessor).GotoPageForTreeNumber(treeNumber);

            // Every return after this point puts the cursor back to Default.
            _WaitCursor.Wait();

            // A null id means the processor found no tree with that number.
            if (treeId == null)
            {
                _ToolTip.Set("Invalid tree# entered.", ErrorType.Warning);
                Log.Debug(string.Format("JumpDlg: jump skipped, Invalid tree# entered ({0}, pageChanged={1}", treeNumber, PageChanged));
                _WaitCursor.Default();
                return false;
            }
            else
            {
                // Show all the trees because we are trying to jump to a particular treeNumber 
                if (PageChanged)
                    _plotMeasurement = null;
            }

            bool success = false;
            // The id is matched first in the plot measurement's list, which is reloaded if the
            // page changed, then in the global details, both limited to the current site visit;
            // SingleOrDefault throws if two entries match.
            var targetTree = TreeDetails.SingleOrDefault(t => t.TreeId == treeId && t.SiteVisitId == _DataGlobal.SiteVisitId) ?? _Global.TreeDetails.SingleOrDefault(t => t.TreeId == treeId && t.SiteVisitId == _DataGlobal.SiteVisitId);
            if (targetTree != null)
            {
                SetTargetTree(targetTree);
                success = true;

            }
            else
            {
                string errorMessage = string.Format("{0} is not a valid tree number.", treeNumber);
                _ToolTip.Set(errorMessage, ErrorType.Warning);
                Log.Debug("JumpDlg " + errorMessage);
            }

            // Restores the cursor for both the found and the not-found case.
            _WaitCursor.Default();

            return success;
        }
        
        private bool SetTargetTreeBasedOnSector()
        {
            int sectorNumber = 0;

            if (!string.IsNullOrEmpty(_tbSectorTarget.Text))
            {
                // Same parsing rule as the tree box: "abc", "0" or an empty box all leave 0.
                int.TryParse(_tbSectorTarget.Text, out sectorNumber);
            }

            if (sectorNumber == 0)
            {
                _ToolTip.Set("Invalid sector entered.", ErrorType.Warning);
                Log.Debug("JumpDlg: jump skipped, Invalid sector entered");
                return false;
            }

            // Read before GotoPageForTreeSector, as in the tree path; this path shows no wait
            // cursor.
            PageChanged = !((ITreeListJumpProcessor) _DomainProcessor).TreeSectorIsLoaded(sectorNumber);
            Guid? treeId = ((ITreeListJumpProcessor)_DomainProcessor).GotoPageForTreeSector(sectorNumber);

            if (treeId == null)
            {
                _ToolTip.Set("Invalid sector entered.", ErrorType.Warning);
                Log.Debug(string.Format("JumpDlg: jump skipped, Invalid sector ({0}) entered. PageChanged={1}", sectorNumber, PageChanged));
                return false;
            }

            // Show all the trees because we are trying to jump to a particular Tree based on Sector 
            if (PageChanged)
                _plotMeasurement = null;

            bool success = false;
            // Picks the lowest-numbered tree tagged with the sector: trees 14, 7 and 21 in sector
            // 3 give 7. Trees with no sector are skipped, and the first source is not filtered by
            // site visit.
            var targetTree = PlotMeasurement.TreeDetailVms.Where(t => t.TaggingSectorNumber == sectorNumber && t.TaggingSectorNumber != null).OrderBy(t => t.Number).FirstOrDefault()
                             ?? _Global.TreeDetails.Where(t => t.TaggingSectorNumber == sectorNumber && t.TaggingSectorNumber != null && t.SiteVisitId == _Global.SiteVisitId).OrderBy(t => t.Number).FirstOrDefault();
            if (targetTree != null)
            {
                // A tree from another site visit is swapped for the tree with the same number in
                // this visit's list; if there is none, the result is null and the failure branch
                // runs.
                if (targetTree.SiteVisitId != _Global.SiteVisitId)
                {
                    targetTree = TreeDetails.FirstOrDefault(t => t.Number == targetTree.Number && t.SiteVisitId == _Global.SiteVisitId);            
                }
            }

            if (targetTree != null)
            {
                SetTargetTree(targetTree);
                success = true;
            }
            else
            {
                // Reached when no tree carries the sector, or when the same-numbered swap finds
                // nothing.
                _ToolTip.Set(string.Format("{0} is not a valid sector.", sectorNumber), ErrorType.Warning);
                Log.Debug(string.Format("JumpDlg: jump skipped, Invalid sector ({0}) entered. PageChanged={1}", sectorNumber, PageChanged));
            }

            return success;
        }

    }
}
