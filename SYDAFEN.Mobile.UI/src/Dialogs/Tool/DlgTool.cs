/*
 * Runs a grid of field tools. SetMetadata binds the buttons to a ToolViewMetadata and switches off
 * those with no metadata entry. OnLoad then narrows which buttons are enabled, hooks digit
 * shortcuts and works out the read-only state from the current tree detail. Click handlers open
 * the matching sub-dialog, pass it the read-only flag, and copy the sub-dialog's Value into this
 * dialog's Value. The controls are built by InitializeComponent, which the parameterless
 * constructor calls directly and Initialize calls before base.Initialize.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.UI.Textboxes;

namespace SYDAFEN.Mobile.UI.Dialogs.Tool
{
    public partial class DlgTool : SYDAFEN.Common.UI.Dialogs.Core.MetadataDialog, SYDAFEN.Common.UI.Dialogs.Tool.IToolsView
    {
        public DlgTool(SYDAFEN.Common.Processor.Core.IDomainProcessor domainProcessor,
                                SYDAFEN.Common.Domain.Core.IDataGlobal dataGlobal,
                                SYDAFEN.Common.Processor.Data.IGlobal global,
                                IWaitCursor waitCursor,
                                IToolTipChange toolTip,
                                SYDAFEN.Common.Domain.LookUp.ILookupCache lookupCache,
                                SYDAFEN.Common.Processor.EventAggregator.ActiveView.IActiveView activeView,
                                IViewMetadataProvider viewMetadataProvider)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
        }
        public DlgTool()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Called from OnLoad after base.OnLoad, so it acts on whatever Enabled state the buttons
        /// already have.
        /// </summary>
        private void EnableButtons()
        {
            _btnButtRottGuideTable.Enabled = true;
            _btnRandomNumberCalculator.Enabled = true;
            // Leaves Net Factor enabled only if it was already enabled and a log assessment
            // exists. It never turns the button back on.
            _btnNetFactorCalculator.Enabled = _btnNetFactorCalculator.Enabled && _Global.LogAssessment != null;
        }
        protected override void Initialize()
        {
            InitializeComponent();
            
            base.Initialize();
        }
        private void OnAutoGenerateAzimuthCalculatorClick(object sender, EventArgs e)
        {
            _ToolTip.Set("Auto Generate Azimuth Calculator not implemented");
        }
        private void OnButtRottGuideTableClick(object sender, EventArgs e)
        {
            Show<ButtRottGuide>();
        }
        protected void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks every key as handled up front. The default branch hands unmatched keys back.
            e.Handled = true;
            switch (e.KeyChar)
            {
                // Keys.D0 to Keys.D9 share their codes with the characters '0' to '9', so each
                // case matches the typed digit. Each digit is the one printed on its button's
                // label, and '-' matches the Live Old Tree button text.
                case (char)(int)Keys.D2: OnAutoGenerateAzimuthCalculatorClick(this, e); break;
                case (char)(int)Keys.D4: OnNetFactorCalculatorClick(this, e); break;
                case (char)(int)Keys.D5: OnLeadingSpeciesCalculatorClick(this, e); break;
                case (char)(int)Keys.D7: OnSlopeDistanceCalculatorClick(this, e); break;
                case (char)(int)Keys.D8: OnButtRottGuideTableClick(this, e); break;
                case (char)(int)Keys.D9: OnRandomNumberCalculatorClick(this, e); break;
                case '-': OnLiveOldTreePercentClick(this, e); break;
                default: e.Handled = false; break;
            }
        }
        private void OnLeadingSpeciesCalculatorClick(object sender, EventArgs e)
        {
            Show<DlgLeadingSpecies>(Injector.IsParameter(IsReadOnly, "isReadOnly"));
        }
        private void OnLiveOldTreePercentClick(object sender, EventArgs e)
        {
            _ToolTip.Set("Live Old Tree Percent Calculator not implemented");
        }   
        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            EnableButtons();
            KeyPress += OnKeyPress;
            // Set last in OnLoad and read later by the Leading Species and Slope handlers. It is
            // false when there is no tree detail.
            IsReadOnly = _Global.TreeDetail != null && _Global.TreeDetail.IsReadOnly;
        }
        private void OnNetFactorCalculatorClick(object sender, EventArgs e)
        {
            // Without a log assessment in the global state, a placeholder with Grade "?", Length
            // 100 and PercentSound 100 is used. Its length of 100 passes the check below, so only
            // the tree height decides.
            LogAssessment logAssessment = _Global.LogAssessment != null ? _Global.LogAssessment : new LogAssessment() { Grade = "?", Length = 100, PercentSound = 100 };   
            // Needs a positive log length and a positive total tree height. For example, a tree
            // detail with TotalHeight 0 goes to the else branch and shows the warning.
            if (logAssessment.Length.HasValue && logAssessment.Length > 0 && _Global.TreeDetail != null && _Global.TreeDetail.TotalHeight.HasValue && _Global.TreeDetail.TotalHeight > 0)
            {
                // Taken from the tree detail at click time, not from the IsReadOnly property.
                bool isReadOnly = (_Global.TreeDetail != null) && _Global.TreeDetail.IsReadOnly;
                var _dlg = Show<PcNetFactorDlg>(Injector.IsParameter(logAssessment, "logAssessment"), Injector.IsParameter(isReadOnly, "isReadOnly"));
                Value = _dlg.Value;
            }
            else
            {
                Msg.Bang("Tree height and log length are required to calculate percent sound.");
                _ToolTip.Set("Tree height and log length are required to calculate percent sound.");
            }
        }
        private void OnRandomNumberCalculatorClick(object sender, EventArgs e)
        {
            var _dlg = Show<RandomNumberDlg>();
        }
        private void OnSlopeDistanceCalculatorClick(object sender, EventArgs e) // SlopeDistanceCalcDlg
        {
            // Resolved and shown directly rather than through Show. Passing false for
            // onlyHorizontalCalculation asks for the full slope calculation, not just the
            // horizontal one.
            var slopeDistanceDialog = Injector.Resolve<SlopeDistanceCalcDlg>(Injector.IsParameter(false, "onlyHorizontalCalculation"),
                                                    Injector.IsParameter(IsReadOnly, "isReadOnly"));
            // The dialog's Value is adopted only when it closes with OK; any other result leaves
            // Value unchanged.
            if (slopeDistanceDialog.ShowDialog() == DialogResult.OK)
            {
                Value = ((MetadataDialog)slopeDistanceDialog).Value;
            }
        }
        protected override void SetMetadata()
        {
            base.SetMetadata();
            // The cast throws InvalidCastException if the metadata is any type other than
            // ToolViewMetadata.
            ToolViewMetadata _viewMetadata = (ToolViewMetadata)_Metadata;
            _btnAutoGenerateAzimuthCalculator.SetMetadata(_viewMetadata.AutoGenerateAzimuthCalculator);
            _btnButtRottGuideTable.SetMetadata(_viewMetadata.ButtRotGuideTable);
            // These buttons have no ToolViewMetadata entry and are disabled outright. SetMetadata
            // does not bind them.
            _btnInOutCalculator.Enabled = false;
            _btnLeadingSpeciesCalculator.SetMetadata(_viewMetadata.LeadingSpeciesCalculator);
            _btnLiveOldTreePercentCalculator.SetMetadata(_viewMetadata.LiveOldTreePercentCalculator);
            _btnNetFactorCalculator.SetMetadata(_viewMetadata.NetFactorCalculator);
            _btnRandomNumberCalculator.SetMetadata(_viewMetadata.RandomNumberCalculator);
            _btnRemainingBarkCalculator.Enabled = false;
            _btnSlopeCalculator.SetMetadata(_viewMetadata.SlopeCalculator);
            _btnStemMapHorizontalDistanceCalculator.Enabled = false;
            _btnSuggestTopHeightTree.Enabled = false;
            _btnTreeHeightCalculator.Enabled = false;
        }
        private void _btnSuggestTopHeightTree_Click(object sender, EventArgs e)
        {
        }
    }
}
