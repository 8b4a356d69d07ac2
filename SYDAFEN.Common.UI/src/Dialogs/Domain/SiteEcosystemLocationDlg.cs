/*
 * Edits one site ecosystem location record: soil moisture and nutrient regimes, a site series
 * percentage and a five-level land cover classification (L1 to L5). OnLoad fills the SMR, SNR and
 * L1 lists from the lookup cache. It then either restores a saved classification by driving the
 * L1→L4 selection handlers in order, or starts a fresh cascade from L1. Each handler narrows the
 * classifications by the levels above it and fills the next combo box. On OK or Esc the selections
 * are written back into the view model and checked against the supplied classification list before
 * the dialog closes.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.UI.Dialogs.Domain
{
    public partial class SiteEcosystemLocationDlg : MetadataDialog
    {
        /// <summary>
        /// Used only by GetLandCoverClassification to check the final L1..L5 choice; the combo box
        /// lists are built from _LookupCache.LandCoverClassifications instead.
        /// </summary>
        private readonly List<LandCoverClassification> _landCoverClassifications;
        /// <summary>
        /// Read in OnLoad to preset the controls and overwritten field by field in _btnOk_Click.
        /// </summary>
        private readonly SiteEcoSystemLocationVm _siteEcosystemLocationVm;
        /// <summary>
        /// Stays 0 until the first OK with an unmatched L1..L5 combination, then becomes 1. A
        /// second OK closes the dialog even if the combination still matches nothing.
        /// </summary>
        private int _try1;

        public SiteEcosystemLocationDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This constructor does not call InitializeComponent; panel1 is referenced below, so the
        /// controls must already exist by the time it runs.
        /// </summary>
        public SiteEcosystemLocationDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
            IWaitCursor waitCursor, IToolTipChange toolTipChange, ILookupCache lookupCache, IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider, SiteEcoSystemLocationVm siteEcosystemLocationVm,
            List<LandCoverClassification> landCoverClassifications) : base(domainProcessor, dataGlobal, global, waitCursor,
            toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            _siteEcosystemLocationVm = siteEcosystemLocationVm;
            _landCoverClassifications = landCoverClassifications;
            IsReadOnly = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ActiveControl = panel1;
        }

        /// <summary>
        /// Calls the base escape handling directly, skipping this class's OnEsc override, which
        /// would run the OK path instead.
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e) => base.OnEsc();

        private void _btnOk_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when a list has no selection or no items, and that null is
            // stored as is rather than as an empty string.
            _siteEcosystemLocationVm.SMR = _cbSMR.SelectedValue == null ? null : _cbSMR.SelectedValue.ToString();
            _siteEcosystemLocationVm.SNR = _cbSNR.SelectedValue == null ? null : _cbSNR.SelectedValue.ToString();
            _siteEcosystemLocationVm.L1 = _cbL1.SelectedValue == null ? null : _cbL1.SelectedValue.ToString();
            _siteEcosystemLocationVm.L2 = _cbL2.SelectedValue == null ? null : _cbL2.SelectedValue.ToString();
            _siteEcosystemLocationVm.L3 = _cbL3.SelectedValue == null ? null : _cbL3.SelectedValue.ToString();
            _siteEcosystemLocationVm.L4 = _cbL4.SelectedValue == null ? null : _cbL4.SelectedValue.ToString();
            _siteEcosystemLocationVm.L5 = _cbL5.SelectedValue == null ? null : _cbL5.SelectedValue.ToString();
            // Any parse failure (empty text, non-numeric text, a value outside the int range) is
            // swallowed and leaves i null. For example "75" gives 75, while "" or "abc" clears the
            // percentage.
            int? i = null;
            try
            {
                i = int.Parse(_tbSiteSeriesPercentage.Text);
            }
            catch
            {
            }

            _siteEcosystemLocationVm.SiteSeriesPercentage = i;

            // The view model already holds the new values here, so even the blocked first attempt
            // has updated it.
            if (GetLandCoverClassification(_siteEcosystemLocationVm) == null && _try1 == 0)
            {
                _lblMsg.Text = @"L1..L5 Invalid Combination";
                _try1 = 1;
                return;
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void _cbL1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Requires a selection in _cbL1, because ToString is called on its SelectedValue.
            IEnumerable<string> joinLandCovers = _LookupCache.LandCoverClassifications
                .Where(lc => lc.LandBaseType == _cbL1.SelectedValue.ToString()).Select(lc => lc.LandCoverType);
            // Inner join with the lookup's value/description pairs drops codes that have no lookup
            // entry. GroupBy then keeps one pair per value: if the matching rows yield types A, A,
            // B, the list becomes A, B.
            _cbL2.DataSource = joinLandCovers
                .Join(GetValueDescriptions(nameof(LandCoverClassification.LandCoverType)), x1 => x1,
                    x2 => x2.TheValue, (x1, x2) => new { x1, x2 })
                .GroupBy(a => a.x2.TheValue, a => a.x2).Select(thegroup => thegroup.First()).ToList();
        }

        private void _cbL2_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Filters on both L1 and L2, so it only makes sense after the L1 handler has filled
            // _cbL2 and a value is chosen.
            IEnumerable<string> joinLandPositions = _LookupCache.LandCoverClassifications
                .Where(lc =>
                    lc.LandBaseType == _cbL1.SelectedValue.ToString() && lc.LandCoverType == _cbL2.SelectedValue.ToString())
                .Select(lc => lc.LandscapePosition);
            _cbL3.DataSource = joinLandPositions
                .Join(GetValueDescriptions(nameof(LandCoverClassification.LandscapePosition)), x1 => x1,
                    x2 => x2.TheValue, (x1, x2) => new { x1, x2 })
                .GroupBy(a => a.x2.TheValue, a => a.x2).Select(thegroup => thegroup.First()).ToList();
        }

        private void _cbL3_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The component level uses the nullable lookup lists, unlike the other levels, which
            // use GetValueDescriptions.
            List<ValDes> joinLandCoverComponent = _LookupCache.LandCoverClassifications.Where(lc =>
                lc.LandBaseType == _cbL1.SelectedValue.ToString() && lc.LandCoverType == _cbL2.SelectedValue.ToString() &&
                lc.LandscapePosition == _cbL3.SelectedValue.ToString()).Select(lc => lc.LandCoverComponent).Join(
                GetValueDescriptionsNullable(nameof(LandCoverClassification.LandCoverComponent)), x1 => x1,
                x2 => x2.TheValue, (x1, x2) => new { x1, x2 })
                .GroupBy(a => a.x2.TheValue, a => a.x2).Select(valdesgroup => valdesgroup.First())
                .ToList();
            _cbL4.DataSource = joinLandCoverComponent;
            // When no component applies, L4 stays empty. The L4 handler is then called directly so
            // L5 is still filled, matching rows whose component is null.
            if (joinLandCoverComponent.Count == 0)
            {
                _cbL4_SelectionChangeCommitted(null, null);
            }
        }

        private void _cbL4_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // A null here matches classifications with a null LandCoverComponent, because the
            // filter below compares with ==.
            string landComponent = _cbL4.SelectedValue == null ? null : _cbL4.SelectedValue.ToString();
            IEnumerable<string> joinLandClassification = _LookupCache.LandCoverClassifications.Where(lc =>
                lc.LandBaseType == _cbL1.SelectedValue.ToString() && lc.LandCoverType == _cbL2.SelectedValue.ToString() &&
                lc.LandscapePosition == _cbL3.SelectedValue.ToString() && lc.LandCoverComponent == landComponent).Select(
                lc => lc.NonVegetatedCategory);
            _cbL5.DataSource = joinLandClassification.Join(
                GetValueDescriptions(nameof(LandCoverClassification.NonVegetatedCategory)), x1 => x1, x2 => x2.TheValue,
                (x1, x2) => new { x1, x2 })
                .GroupBy(a => a.x2.TheValue, a => a.x2).Select(thegroup => thegroup.First()).ToList();
        }

        private LandCoverClassification GetLandCoverClassification(SiteEcoSystemLocationVm vm)
        {
            LandCoverClassification classification = null;
            // With an empty list a stub classification with Guid.Empty is returned, so validation
            // in _btnOk_Click never fails in that case.
            if (_landCoverClassifications.Any())
            {
                // L4 is compared with == rather than Equals, so a null component in the view model
                // matches a null component in the list.
                classification = _landCoverClassifications.FirstOrDefault(lcc => lcc.LandBaseType.Equals(vm.L1) &&
                                                                      lcc.LandCoverType.Equals(vm.L2) &&
                                                                      lcc.LandscapePosition.Equals(vm.L3) &&
                                                                      lcc.LandCoverComponent == vm.L4 &&
                                                                      lcc.NonVegetatedCategory.Equals(vm.L5));
            }
            else
            {
                classification = new LandCoverClassification()
                {
                    Id = Guid.Empty
                };
            }

            return classification;
        }

        private List<ValDes> GetValueDescriptions(string lookupName)
        {
            var res = new List<ValDes>();
            var values = _LookupCache.Values(lookupName).ToList();
            var descriptions = _LookupCache.Descriptions(lookupName).ToList();

            // Values and descriptions are paired by index. The descriptions list must have at
            // least as many entries as values, or the indexer throws.
            for (var i = 0; i < values.Count; i++)
            {
                res.Add(new ValDes { TheValue = values[i], Description = descriptions[i] });
            }

            return res;
        }

        private List<ValDes> GetValueDescriptionsNullable(string lookupName)
        {
            var res = new List<ValDes>();
            var values = _LookupCache.NullableValues(lookupName).ToList();
            var descriptions = _LookupCache.NullableDescriptions(lookupName).ToList();

            for (var i = 0; i < values.Count; i++)
            {
                res.Add(new ValDes { TheValue = values[i], Description = descriptions[i] });
            }

            return res;
        }

        protected override void Initialize()
        {
            // The controls are built before base.Initialize runs.
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Esc runs the same save-and-validate path as the OK button, whose caption reads "Ok
        /// (Esc)".
        /// </summary>
        protected override bool OnEsc()
        {
            _btnOk_Click(this, EventArgs.Empty);
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            // Clears the designer placeholder text before any status message is chosen.
            _lblMsg.Text = "";
            _cbSMR.DataSource = GetValueDescriptions("SoilMoistureRegime");
            // Display and value members are set before any SelectedValue assignment below, so
            // selections match on TheValue.
            _cbSMR.DisplayMember = nameof(ValDes.Description);
            _cbSMR.ValueMember = nameof(ValDes.TheValue);
            _cbSNR.DataSource = GetValueDescriptions("SoilNutrientRegime");
            _cbSNR.DisplayMember = nameof(ValDes.Description);
            _cbSNR.ValueMember = nameof(ValDes.TheValue);
            _cbL1.DataSource = GetValueDescriptions(nameof(LandCoverClassification.LandBaseType));
            _cbL1.DisplayMember = nameof(ValDes.Description);
            _cbL1.ValueMember = nameof(ValDes.TheValue);
            // L2 to L5 get no DataSource here; the selection handlers fill them.
            _cbL2.DisplayMember = nameof(ValDes.Description);
            _cbL2.ValueMember = nameof(ValDes.TheValue);
            _cbL3.DisplayMember = nameof(ValDes.Description);
            _cbL3.ValueMember = nameof(ValDes.TheValue);
            _cbL4.DisplayMember = nameof(ValDes.Description);
            _cbL4.ValueMember = nameof(ValDes.TheValue);
            _cbL5.DisplayMember = nameof(ValDes.Description);
            _cbL5.ValueMember = nameof(ValDes.TheValue);
            var siteSeriesPer = _siteEcosystemLocationVm.SiteSeriesPercentage;
            _tbSiteSeriesPercentage.Text = !siteSeriesPer.HasValue ? "" : siteSeriesPer.ToString();
            // A null or empty SMR/SNR leaves the combo box on whatever item the binding selected
            // first.
            if (!_siteEcosystemLocationVm.SMR.IsNullOrEmpty())
            {
                _cbSMR.SelectedValue = _siteEcosystemLocationVm.SMR;
            }

            if (!_siteEcosystemLocationVm.SNR.IsNullOrEmpty())
            {
                _cbSNR.SelectedValue = _siteEcosystemLocationVm.SNR;
            }

            // The saved id must exist in _LookupCache.LandCoverClassifications, since each First
            // call below throws otherwise.
            if (_siteEcosystemLocationVm.LandCoverClassificationId != null &&
                _siteEcosystemLocationVm.LandCoverClassificationId != Guid.Empty)
            {
                // Restores level by level. Each SelectedValue is set only after the previous
                // handler has filled that combo box, because a value not in the list cannot be
                // selected.
                _cbL1.SelectedValue = _LookupCache.LandCoverClassifications
                    .First(lc => lc.Id == _siteEcosystemLocationVm.LandCoverClassificationId)
                    .LandBaseType;
                _cbL1_SelectionChangeCommitted(null, null);
                _cbL2.SelectedValue = _LookupCache.LandCoverClassifications
                    .First(lc => lc.Id == _siteEcosystemLocationVm.LandCoverClassificationId)
                    .LandCoverType;
                _cbL2_SelectionChangeCommitted(null, null);
                _cbL3.SelectedValue = _LookupCache.LandCoverClassifications
                    .First(lc => lc.Id == _siteEcosystemLocationVm.LandCoverClassificationId)
                    .LandscapePosition;
                _cbL3_SelectionChangeCommitted(null, null);
                string landComponent = _LookupCache.LandCoverClassifications
                    .First(lc => lc.Id == _siteEcosystemLocationVm.LandCoverClassificationId)
                    .LandCoverComponent;
                // A null component leaves _cbL4 on its default item. The L4 handler then filters
                // on that item's value, or on null when the list is empty.
                if (landComponent != null)
                {
                    _cbL4.SelectedValue = landComponent;
                }

                _cbL4_SelectionChangeCommitted(null, null);
                _cbL5.SelectedValue = _LookupCache.LandCoverClassifications
                    .First(lc => lc.Id == _siteEcosystemLocationVm.LandCoverClassificationId)
                    .NonVegetatedCategory;
            }
            else
            {
                _lblMsg.Text = "Select SMR, SNR, %, L1..L5";
            }

            // Wired only after the restore above, so the manual handler calls are the only cascade
            // during loading. From here on, any index change, including one caused by assigning a
            // new DataSource, can rerun the handlers down the chain.
            _cbL1.SelectedIndexChanged += _cbL1_SelectionChangeCommitted;
            _cbL2.SelectedIndexChanged += _cbL2_SelectionChangeCommitted;
            _cbL3.SelectedIndexChanged += _cbL3_SelectionChangeCommitted;
            _cbL4.SelectedIndexChanged += _cbL4_SelectionChangeCommitted;

            _btnCancel.Click += _btnCancel_Click;
            _btnOk.Click += _btnOk_Click;
            // For a record with no saved classification, this fills L2 from L1's initial item.
            // Through the handlers just wired, that can cascade down to L5.
            if (_siteEcosystemLocationVm.LandCoverClassificationId == null || _siteEcosystemLocationVm.LandCoverClassificationId == Guid.Empty)
            {
                _cbL1_SelectionChangeCommitted(null, null);
            }
            // Set last, after all lists are bound; it replaces the designer's default caption.
            _lblLocation.Text = _siteEcosystemLocationVm.Location;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // Without dialog metadata only the base setup runs and the controls keep their
            // designer settings.
            var md = (SiteEcosystemLocationDlgViewMetadata)_Metadata;
            base.SetMetadata();
            if (md == null)
            {
                return;
            }
            // Each label gets the same metadata entry as the control beside it, so the two stay
            // consistent.
            _lblLocation.SetMetadata(md.Location);
            _cbSMR.SetMetadata(md.SMR);
            _lblSMR.SetMetadata(md.SMR);
            _cbSNR.SetMetadata(md.SNR);
            _lblSNR.SetMetadata(md.SNR);
            _cbL1.SetMetadata(md.L1);
            _lblL1.SetMetadata(md.L1);
            _cbL2.SetMetadata(md.L2);
            _lblL2.SetMetadata(md.L2);
            _cbL3.SetMetadata(md.L3);
            _lblL3.SetMetadata(md.L3);
            _cbL4.SetMetadata(md.L4);
            _lblL4.SetMetadata(md.L4);
            _cbL5.SetMetadata(md.L5);
            _lblL5.SetMetadata(md.L5);
            _tbSiteSeriesPercentage.SetMetadata(md.SiteSeriesPercentage);
            _lblSiteSeriesPercent.SetMetadata(md.SiteSeriesPercentage);
        }
    }
}
