/*
 * Presents four drop-down lists for an ecosystem classification code (zone, subzone, variant and
 * phase), filled from a reference list that is copied out of the lookup cache when the dialog is
 * built. OnLoad binds each list and preselects the codes already stored on the description. Every
 * selection change rebuilds the headline text from all four current values. OK copies the four
 * selected codes back onto that same description object and closes, while Cancel and Escape both
 * go through OnEsc, which leaves the description untouched and returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Dialogs.Core;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    /// <summary>
    /// Edits a site's ecosystem classification in place; the description passed in is changed only
    /// when OK is pressed.
    /// </summary>
    public class BecDlg : MetadataDialog
    {
        /// <summary>
        /// OnLoad reads the stored codes from this object and OK writes the chosen codes into it,
        /// so the caller reads the result from the instance it passed in.
        /// </summary>
        private readonly SiteEcosystemDescription _siteEcosystemDescription;

        /// <summary>
        /// Only builds the controls and leaves the reference list and the description unset,
        /// although OnLoad and OK both read them.
        /// </summary>
        public BecDlg()
        {
            this.InitializeComponent();
        }

        public BecDlg(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTipChange,
            ILookupCache lookupCache,
            IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider,
            SiteEcosystemDescription siteEcosystemDescription)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            _siteEcosystemDescription = siteEcosystemDescription;
            // Copied to a list once because OnLoad groups it four times.
            _bioGeoClimatics = lookupCache.BioGeoClimatics.ToList();

            IsReadOnly = false;
            StartPosition = FormStartPosition.CenterParent;
            // Gives initial focus to the panel that holds the lists rather than to the first list.
            ActiveControl = panel1;

        }

        /// <summary>
        /// Filled only by the full constructor, and OnLoad derives the data sources of all four
        /// lists from it.
        /// </summary>
        private List<BioGeoClimatic> _bioGeoClimatics { get; set; }
        /// <summary>
        /// An empty selection shows as "0", e.g. zone "A" with nothing else chosen gives "Observed
        /// BEC:      A 0 0 0".
        /// </summary>
        private string ObservedBEC
        {
            get
            {
                string zone = _cbZone.SelectedValue == null ? "0" : _cbZone.SelectedValue.ToString();
                string subzone = _cbSubzone.SelectedValue == null ? "0" : _cbSubzone.SelectedValue.ToString();
                string variant = _cbVariant.SelectedValue == null ? "0" : _cbVariant.SelectedValue.ToString();
                string phase = _cbPhase.SelectedValue == null ? "0" : _cbPhase.SelectedValue.ToString();
                return string.Format("Observed BEC:      {0} {1} {2} {3}", zone, subzone, variant, phase);
            }
        }

        /// <summary>
        /// Routes through OnEsc, so clicking Cancel and pressing Escape end with the same Cancel
        /// result.
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e)
        {

            OnEsc();
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            // Set before the codes are written; a modal form closes only after this handler
            // returns, so the writes below still complete.
            DialogResult = DialogResult.OK;


            // Each list with nothing selected, e.g. a stored code the lookup does not list, is
            // written back as null.
            _siteEcosystemDescription.BgcZone = _cbZone.SelectedValue == null ? null : _cbZone.SelectedValue.ToString();
            _siteEcosystemDescription.BgcSubzone = _cbSubzone.SelectedValue == null ? null : _cbSubzone.SelectedValue.ToString();
            _siteEcosystemDescription.BgcVariant = _cbVariant.SelectedValue == null ? null : _cbVariant.SelectedValue.ToString();
            _siteEcosystemDescription.BgcPhase = _cbPhase.SelectedValue == null ? null : _cbPhase.SelectedValue.ToString();
            Close();
        }

        /// <summary>
        /// Wired to SelectedIndexChanged of all four combos, so it also runs while OnLoad binds and
        /// preselects, not only on user commits.
        /// </summary>
        private void _cbZone_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // During OnLoad, lists not yet bound return a null SelectedValue, so the text shows
            // "0" for them until the final update at the end of OnLoad.
            groupBox1.Text = ObservedBEC;
            _lblHeadline.Text = ObservedBEC;

        }

        protected override void Initialize()
        {
            // The controls exist before base.Initialize runs, so anything the base does with them
            // finds them in place.
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Runs the base handling first, then forces DialogResult to Cancel so callers never treat
        /// an escape as a confirm.
        /// </summary>
        protected override bool OnEsc()
        {
            bool res = base.OnEsc();
            DialogResult = DialogResult.Cancel;
            return res;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);


            // Each list keeps only the first reference row per distinct code, so the four lists
            // are independent and picking a zone does not narrow the other three.
            _cbZone.DataSource = _bioGeoClimatics.GroupBy(b => b.Zone).Select(g => g.First()).ToList();
            // For example, rows (A, x) and (A, y) collapse to one zone entry A, whose ZoneName
            // comes from the first row; Zone is the value that OK writes back.
            _cbZone.DisplayMember = "ZoneName";
            _cbZone.ValueMember = "Zone";
            // A null description, or a null code, leaves the combo on whatever the data binding
            // selected first instead of clearing it.
            if (_siteEcosystemDescription != null)
            {
                if(_siteEcosystemDescription.BgcZone != null)
                    _cbZone.SelectedValue = _siteEcosystemDescription.BgcZone;
            }

            // Subzones are grouped over all rows rather than within the chosen zone, so a subzone
            // code shared by several zones appears only once.
            _cbSubzone.DataSource = _bioGeoClimatics.GroupBy(b => b.Subzone).Select(g => g.First()).ToList();
            _cbSubzone.DisplayMember = "SubzoneName";
            _cbSubzone.ValueMember = "Subzone";
            if (_siteEcosystemDescription != null)
            {
                if(_siteEcosystemDescription.BgcSubzone != null)
                    _cbSubzone.SelectedValue = _siteEcosystemDescription.BgcSubzone ?? "0";
            }

            _cbVariant.DataSource = _bioGeoClimatics.GroupBy(b => b.Variant).Select(g => g.First()).ToList();
            _cbVariant.DisplayMember = "VariantName";
            _cbVariant.ValueMember = "Variant";
            if (_siteEcosystemDescription != null)
            {
                if (_siteEcosystemDescription.BgcVariant != null)
                    _cbVariant.SelectedValue = _siteEcosystemDescription.BgcVariant;
            }

            _cbPhase.DataSource = _bioGeoClimatics.GroupBy(b => b.Phase).Select(g => g.First()).ToList();
            _cbPhase.DisplayMember = "PhaseName";
            _cbPhase.ValueMember = "Phase";
            if (_siteEcosystemDescription != null)
            {
                if(_siteEcosystemDescription.BgcPhase != null)
                    _cbPhase.SelectedValue = _siteEcosystemDescription.BgcPhase;
            }

            // Set again after all four combos are bound so the headline reflects the final
            // preselected values, not an intermediate state from one of the binding events.
            groupBox1.Text = ObservedBEC;
            _lblHeadline.Text = ObservedBEC;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();


            // Throws InvalidCastException if the supplied metadata is not a BecViewMetadata.
            var fieldMetadata = (BecViewMetadata)_Metadata;


            base.SetMetadata();

            // Each list gets the metadata entry for its own field after the base has applied the
            // dialog-wide metadata.
            _cbZone.SetMetadata(fieldMetadata.Zone);
            _cbSubzone.SetMetadata(fieldMetadata.Subzone);
            _cbVariant.SetMetadata(fieldMetadata.Variant);
            _cbPhase.SetMetadata(fieldMetadata.Phase);
        }

        protected override void Dispose(bool disposing)
        {
            // components may be null, so it is checked before disposal, and base.Dispose runs last
            // on every path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: the four lists sit inside groupBox1 with OK and Cancel, and all
        /// four lists share one SelectedIndexChanged handler. The DropDownList style means only
        /// listed values can be picked, never typed text.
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
            this.lbTooltip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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

        private readonly System.ComponentModel.IContainer components;
        private ToolTipLabel lbTooltip;
        private System.Windows.Forms.Panel panel1;
        private MetadataComboBox _cbZone;
        private System.Windows.Forms.Panel groupBox1;
        private MetadataLabel _lblZone;
        private MetadataLabel _lblPhase;
        private MetadataComboBox _cbPhase;
        private MetadataLabel _lblVariant;
        private MetadataComboBox _cbVariant;
        private MetadataLabel _lblSubzone;
        private MetadataComboBox _cbSubzone;
        private MetadataButton _btnCancel;
        private MetadataButton _btnOk;
        private MetadataLabel _lblHeadline;
    }
}
