/*
 * Shows a fixed-size dialog where the user picks a zone, subzone, variant and phase from the
 * cached lookup, then writes those four values back into the site record it was given. The
 * constructor stores that record and a list copy of the lookup. OnLoad binds each combo box to a
 * deduplicated list, preselects the stored values and builds the headline text. Any selection
 * change rebuilds that headline. Ok writes the values, sets the result to OK and closes, while
 * Cancel goes through OnEsc and leaves the record unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    /// <summary>
    /// Relies on the MetadataDialog base for the Initialize, OnLoad, OnEsc and SetMetadata hooks
    /// that it overrides below.
    /// </summary>
    public class BecDlg : Core.MetadataDialog
    {
        // Designer Functions

        private readonly System.ComponentModel.IContainer components;
        private Labels.ToolTipLabel lbTooltip;
        private System.Windows.Forms.Panel panel1;
        private ComboBoxes.MetadataComboBox _cbZone;
        private Panel groupBox1;
        private Labels.MetadataLabel _lblZone;
        private Labels.MetadataLabel _lblPhase;
        private ComboBoxes.MetadataComboBox _cbPhase;
        private Labels.MetadataLabel _lblVariant;
        private ComboBoxes.MetadataComboBox _cbVariant;
        private Labels.MetadataLabel _lblSubzone;
        private ComboBoxes.MetadataComboBox _cbSubzone;
        private Buttons.MetadataButton _btnCancel;
        private Buttons.MetadataButton _btnOk;
        private Labels.MetadataLabel _lblHeadline;

        /// <summary>
        /// Releases the designer container only when called with disposing true, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the control tree with the panel and its inner panel around every field. All four
        /// combo boxes are DropDownList, so users can only pick existing items, and all four share
        /// one SelectedIndexChanged handler. Tab order runs zone, subzone, variant, phase, Ok,
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this._lblHeadline = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnCancel = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnOk = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._lblPhase = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbPhase = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblVariant = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbVariant = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblSubzone = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbSubzone = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblZone = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbZone = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this.lbTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(23, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(269, 189);
            this.panel1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._lblHeadline);
            this.groupBox1.Controls.Add(this._btnCancel);
            this.groupBox1.Controls.Add(this._btnOk);
            this.groupBox1.Controls.Add(this._lblPhase);
            this.groupBox1.Controls.Add(this._cbPhase);
            this.groupBox1.Controls.Add(this._lblVariant);
            this.groupBox1.Controls.Add(this._cbVariant);
            this.groupBox1.Controls.Add(this._lblSubzone);
            this.groupBox1.Controls.Add(this._cbSubzone);
            this.groupBox1.Controls.Add(this._lblZone);
            this.groupBox1.Controls.Add(this._cbZone);
            this.groupBox1.Location = new System.Drawing.Point(12, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(244, 183);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.Text = "Observed BEC";
            // 
            // _lblHeadline
            // 
            this._lblHeadline.Location = new System.Drawing.Point(13, 1);
            this._lblHeadline.Name = "_lblHeadline";
            this._lblHeadline.Size = new System.Drawing.Size(216, 25);
            this._lblHeadline.TabIndex = 10;
            this._lblHeadline.Text = "Observed BEC";
            // 
            // _btnCancel
            // 
            this._btnCancel.AllowFocus = true;
            this._btnCancel.Location = new System.Drawing.Point(150, 157);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(79, 23);
            this._btnCancel.TabIndex = 9;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _btnOk
            // 
            this._btnOk.AllowFocus = true;
            this._btnOk.Location = new System.Drawing.Point(60, 157);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(79, 23);
            this._btnOk.TabIndex = 8;
            this._btnOk.Text = "Ok";
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _lblPhase
            // 
            this._lblPhase.Location = new System.Drawing.Point(11, 125);
            this._lblPhase.Name = "_lblPhase";
            this._lblPhase.Size = new System.Drawing.Size(37, 13);
            this._lblPhase.TabIndex = 7;
            this._lblPhase.Text = "Phase";
            this._lblPhase.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbPhase
            // 
            this._cbPhase.AllowFocus = true;
            this._cbPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbPhase.Location = new System.Drawing.Point(60, 123);
            this._cbPhase.Name = "_cbPhase";
            this._cbPhase.Size = new System.Drawing.Size(78, 21);
            this._cbPhase.TabIndex = 6;
            this._cbPhase.SelectedIndexChanged += new System.EventHandler(this._cbZone_SelectionChangeCommitted);
            // 
            // _lblVariant
            // 
            this._lblVariant.Location = new System.Drawing.Point(12, 93);
            this._lblVariant.Name = "_lblVariant";
            this._lblVariant.Size = new System.Drawing.Size(40, 13);
            this._lblVariant.TabIndex = 5;
            this._lblVariant.Text = "Variant";
            this._lblVariant.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbVariant
            // 
            this._cbVariant.AllowFocus = true;
            this._cbVariant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbVariant.Location = new System.Drawing.Point(60, 91);
            this._cbVariant.Name = "_cbVariant";
            this._cbVariant.Size = new System.Drawing.Size(78, 21);
            this._cbVariant.TabIndex = 4;
            this._cbVariant.SelectedIndexChanged += new System.EventHandler(this._cbZone_SelectionChangeCommitted);
            // 
            // _lblSubzone
            // 
            this._lblSubzone.Location = new System.Drawing.Point(7, 61);
            this._lblSubzone.Name = "_lblSubzone";
            this._lblSubzone.Size = new System.Drawing.Size(49, 13);
            this._lblSubzone.TabIndex = 3;
            this._lblSubzone.Text = "Subzone";
            this._lblSubzone.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbSubzone
            // 
            this._cbSubzone.AllowFocus = true;
            this._cbSubzone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbSubzone.Location = new System.Drawing.Point(60, 59);
            this._cbSubzone.Name = "_cbSubzone";
            this._cbSubzone.Size = new System.Drawing.Size(169, 21);
            this._cbSubzone.TabIndex = 2;
            this._cbSubzone.SelectedIndexChanged += new System.EventHandler(this._cbZone_SelectionChangeCommitted);
            // 
            // _lblZone
            // 
            this._lblZone.Location = new System.Drawing.Point(24, 32);
            this._lblZone.Name = "_lblZone";
            this._lblZone.Size = new System.Drawing.Size(32, 13);
            this._lblZone.TabIndex = 1;
            this._lblZone.Text = "Zone";
            this._lblZone.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbZone
            // 
            this._cbZone.AllowFocus = true;
            this._cbZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbZone.Location = new System.Drawing.Point(60, 29);
            this._cbZone.Name = "_cbZone";
            this._cbZone.Size = new System.Drawing.Size(169, 21);
            this._cbZone.TabIndex = 0;
            this._cbZone.SelectedIndexChanged += new System.EventHandler(this._cbZone_SelectionChangeCommitted);
            // 
            // lbTooltip
            // 
            this.lbTooltip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                          | System.Windows.Forms.AnchorStyles.Right));
            this.lbTooltip.BackColor = System.Drawing.Color.Black;
            this.lbTooltip.ForeColor = System.Drawing.Color.White;
            this.lbTooltip.Location = new System.Drawing.Point(0, 0);
            this.lbTooltip.Name = "lbTooltip";
            this.lbTooltip.Size = new System.Drawing.Size(347, 18);
            this.lbTooltip.TabIndex = 0;
            this.lbTooltip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BecDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(315, 255);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbTooltip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "BecDlg";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        //------------------------------------------------
        // Not Designer Code Below This point
        //------------------------------------------------
        private readonly SiteEcosystemDescription _siteEcosystemDescription;

        /// <summary>
        /// Parameterless constructor used only by the designer; it leaves the site record and
        /// lookup list unset, so loading the dialog this way would fail when the combo boxes are
        /// bound.
        /// </summary>
        public BecDlg() { InitializeComponent(); }

        /// <summary>
        /// Passes eight services through to the base dialog and keeps only the lookup cache
        /// contents and the record locally.
        /// </summary>
        public BecDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
            IWaitCursor waitCursor, IToolTipChange toolTipChange, ILookupCache lookupCache,
            IActiveView activeView, IViewMetadataProvider viewMetadataProvider,
            SiteEcosystemDescription siteEcosystemDescription)
            : base(
                   domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView,
                   viewMetadataProvider)
        {
            // The record is held by reference and changed in place by the Ok handler, so the
            // caller reads the chosen values from the same object it passed in; OnLoad tolerates
            // null here by skipping preselection.
            _siteEcosystemDescription = siteEcosystemDescription;
            // The lookup cache is copied into a list once here, so every combo box in OnLoad
            // groups the same snapshot.
            _bioGeoClimatics = lookupCache.BioGeoClimatics.ToList();

            IsReadOnly = false;
        }

        /// <summary>
        /// Assigned only in the constructor and read only in OnLoad, so items added to the cache
        /// afterwards do not appear in the lists.
        /// </summary>
        List<BioGeoClimatic> _bioGeoClimatics { get; set; }
        /// <summary>
        /// Headline text built from the four selected values; an empty selection shows as "0", e.g.
        /// zone set and nothing else gives "Observed BEC:      X 0 0 0".
        /// </summary>
        private string ObservedBEC
        {
            get
            {
                // SelectedValue is null when the list has no selected item, which is what turns an
                // unset field into the "0" placeholder.
                var zone = _cbZone.SelectedValue == null ? "0" : _cbZone.SelectedValue.ToString();
                var subzone = _cbSubzone.SelectedValue == null ? "0" : _cbSubzone.SelectedValue.ToString();
                var variant = _cbVariant.SelectedValue == null ? "0" : _cbVariant.SelectedValue.ToString();
                var phase = _cbPhase.SelectedValue == null ? "0" : _cbPhase.SelectedValue.ToString();

                // With zone X, subzone Y and nothing else chosen, this yields "Observed BEC:
                // X Y 0 0", with the wide gap kept after the colon.
                return String.Format("Observed BEC:      {0} {1} {2} {3}", zone, subzone, variant, phase);
            }
        }
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            // The record's fields are written only by the Ok handler, so this path leaves them as
            // they were.
            OnEsc();
        }

        /// <summary>
        /// Sets the result before Close so the caller sees OK; an empty zone, subzone, variant or
        /// phase is saved as null.
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            // Each value is the ValueMember code converted with ToString, not the displayed name,
            // so the record stores codes such as the Zone column rather than ZoneName.
            DialogResult = DialogResult.OK;
            _siteEcosystemDescription.BgcZone = _cbZone.SelectedValue == null ? null : _cbZone.SelectedValue.ToString();
            _siteEcosystemDescription.BgcSubzone = _cbSubzone.SelectedValue == null ? null : _cbSubzone.SelectedValue.ToString();
            _siteEcosystemDescription.BgcVariant = _cbVariant.SelectedValue == null ? null : _cbVariant.SelectedValue.ToString();
            _siteEcosystemDescription.BgcPhase = _cbPhase.SelectedValue == null ? null : _cbPhase.SelectedValue.ToString();
            Close();
        }

        /// <summary>
        /// Shared by all four combo boxes, so any selection change refreshes both the panel title
        /// and the headline label.
        /// </summary>
        private void _cbZone_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The property is read twice, but both reads see the same current selections, so the
            // panel title and label always match.
            groupBox1.Text = ObservedBEC;
            _lblHeadline.Text = ObservedBEC;
        }

        /// <summary>
        /// The designer layout is built here as well as in the designer constructor, and before
        /// base.Initialize so the controls exist when the base class runs.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// DialogResult is set after the base handling so Cancel is what the caller receives.
        /// </summary>
        protected override bool OnEsc()
        {
            var returnvalue = base.OnEsc();
            DialogResult = DialogResult.Cancel;
            return returnvalue;
        }

        /// <summary>
        /// Each list is bound before its stored value is applied; setting SelectedValue before
        /// DataSource and ValueMember would have nothing to match against.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            // Base loading runs first so anything the base dialog prepares is in place before the
            // lists are bound.
            base.OnLoad(sender, e);

            #region Zone ComboBox

            // Group by the Zone and return Zone,ZoneName
            _cbZone.DataSource = _bioGeoClimatics.GroupBy(b => b.Zone).Select(g => g.First()).ToList();

            // Display and value members differ, so the user sees ZoneName while SelectedValue
            // yields the Zone code. GroupBy keeps the first record per zone, so if three records
            // share zone X, one item X appears with the first record's name.
            _cbZone.DisplayMember = "ZoneName";
            _cbZone.ValueMember = "Zone";
            if (_siteEcosystemDescription != null && _siteEcosystemDescription.BgcZone != null)
            {
                // Matching is on the Zone code set as ValueMember just above, so the stored string
                // must equal a code from the lookup to select an item.
                _cbZone.SelectedValue = _siteEcosystemDescription.BgcZone;
            }
            #endregion

            #region Subzone ComboBox

            // Each list is deduplicated on its own column only, so subzones, variants and phases
            // are not filtered by the chosen zone; any value from the lookup can be combined with
            // any other.
            _cbSubzone.DataSource = _bioGeoClimatics.GroupBy(b => b.Subzone).Select(g => g.First()).ToList();
            _cbSubzone.DisplayMember = "SubzoneName";
            _cbSubzone.ValueMember = "Subzone";

            // The stored value is applied only when present; otherwise the combo box keeps
            // whatever item binding selected first.
            if (_siteEcosystemDescription != null && _siteEcosystemDescription.BgcSubzone != null)
            {
                _cbSubzone.SelectedValue = _siteEcosystemDescription.BgcSubzone ?? "0";
            }

            #endregion

            #region Variant ComboBox

            // Variants are deduplicated on the Variant column alone in the same way, e.g. two
            // records with variant 1 in different zones give a single item 1 named after the first
            // of them.
            _cbVariant.DataSource = _bioGeoClimatics.GroupBy(b => b.Variant).Select(g => g.First()).ToList();
            _cbVariant.DisplayMember = "VariantName";
            _cbVariant.ValueMember = "Variant";
            if (_siteEcosystemDescription != null && _siteEcosystemDescription.BgcVariant != null)
            {
                _cbVariant.SelectedValue = _siteEcosystemDescription.BgcVariant;
            }

            #endregion

            #region Phase ComboBox

            // Phases follow the same pattern, keeping the first record for each distinct Phase
            // value.
            _cbPhase.DataSource = _bioGeoClimatics.GroupBy(b => b.Phase).Select(g => g.First()).ToList();
            _cbPhase.DisplayMember = "PhaseName";
            _cbPhase.ValueMember = "Phase";
            if (_siteEcosystemDescription != null && _siteEcosystemDescription.BgcPhase != null)
            {
                _cbPhase.SelectedValue = _siteEcosystemDescription.BgcPhase;
            }

            #endregion

            // Refreshed once after all lists are bound, since binding may raise selection events
            // before every combo box has data.
            groupBox1.Text = ObservedBEC;
            _lblHeadline.Text = ObservedBEC;
        }

        /// <summary>
        /// Metadata is cast to the BEC view type, so this dialog must be given BecViewMetadata.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The cast throws if the metadata is of another view type, before any combo box is
            // configured.
            var viewMetadata = (BecViewMetadata)_Metadata;
            base.SetMetadata();

            // Each combo box receives the metadata entry for its own field, matching the four
            // values the Ok handler writes back.
            _cbZone.SetMetadata(viewMetadata.Zone);
            _cbSubzone.SetMetadata(viewMetadata.Subzone);
            _cbVariant.SetMetadata(viewMetadata.Variant);
            _cbPhase.SetMetadata(viewMetadata.Phase);
        }
    }
}
