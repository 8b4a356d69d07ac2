/*
 * Computes an age correction for the current tree and can write it back to the tree. OnLoad binds
 * the species, length, age and correction controls to the global TreeDetail and the location
 * button to the current visit's header, then attaches the button handlers. Calculate, also reached
 * by F2, checks every input, passes species, total height, boring age and location code to
 * Calculations.YearsToBh, and keeps a positive result in Correction. Copy, also reached by F3,
 * writes that value to AgeCorrection and closes. SetMetadata gives each control its metadata from
 * AgeCorrectionViewMetadata.
 */
namespace SYDAFEN.Common.UI.Dialogs.Tool {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.UI.Dialogs.Core;
    using SYDAFEN.Common.UI.EventAggregator.ToolTip;
    using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
    using SYDAFEN.Common.UI.Extensions;
    using SYDAFEN.Common.UI.Metadata.Site;
    using SYDAFEN.Common.UI.Metadata.Tools;
    using SYDAFEN.Common.UI.Textboxes;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Numerics;
    using SYDAFEN.Common.ViewModel.Model.Site;
    using Labels;
    using Buttons;

    public class AgeCorrectionDlg : MetadataDialog
    {
        private readonly IContainer components = null;
        private MetadataLabel _lbCorrection;
        private MetadataLabel _lblLength;
        private MetadataLabel _lblAge;
        private ToolTipLabel _lblTooltip;
        private MetadataTextBox _tbLength;
        private MetadataTextBox _tbAge;
        private Button _btCalculate;
        private MetadataLabel metadataLabel1;
        private Button _btnCopy;
        private Button _btCancel;
        private MetadataTextBox _tbSpecies;
        private MetadataLabel _lblSpecies;
        private MetadataLabel metadataLabel2;
        private LocationButton _btnLocation;

        /// <summary>
        /// Only this constructor calls InitializeComponent directly; the other constructor leaves
        /// control creation to the Initialize override.
        /// </summary>
        public AgeCorrectionDlg()
        {
            this.InitializeComponent();
        }

        public AgeCorrectionDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider) : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
        }

        /// <summary>
        /// Starts at 0. A failed input check in Calculate returns before touching it, so a value
        /// from an earlier successful Calculate survives. A non-positive YearsToBh result resets it
        /// to 0.
        /// </summary>
        private int Correction { get; set; }


        private void _btCalculate_Click(object sender, EventArgs e)
        {
            var message = new System.Text.StringBuilder();
            // All checks run before any message is shown, so the user sees every missing input at
            // once instead of fixing them one at a time.
            if (_Global.TreeDetail.Species.IsNullOrEmpty()) message.AppendLine("Tree Species is missing.");
            // HasValue is checked first so the 1.3 m comparison only sees a present height;
            // exactly 1.3 passes, while 1.29 is reported as too short.
            if (!_Global.TreeDetail.TotalHeight.HasValue) message.AppendLine("Tree Length is missing.");
            else if (_Global.TreeDetail.TotalHeight < 1.3f)
                message.AppendLine("Tree Length is less than 1.3m.");
            if (_Global.TreeDetail.BoringAge.IsNull()) message.AppendLine("Tree Boring Age is missing.");
            // The location button shows "-" when no location is chosen; a null CodeText passes
            // this check.
            if (_btnLocation.CodeText == "-") message.AppendLine("Location is missing.");
            if (message.Length > 0)
            {
                Msg.Error(message.ToString());
                return;
            }

            // The preceding checks guarantee TotalHeight and BoringAge hold values, so calling
            // .Value here cannot throw.
            var age = Calculations.YearsToBh(_Global.TreeDetail.Species, _Global.TreeDetail.TotalHeight.Value,
                _Global.TreeDetail.BoringAge.Value, _btnLocation.CodeText);
            // Only a positive result is a valid correction; zero or a negative code clears
            // Correction, so Copy keeps the tree's existing value.
            if (age > 0)
            {
                this.Correction = age;
                this._lbCorrection.Text = age.ToString();
            }
            else
            {
                this.Correction = 0;
                // A result of 0 also lands here. It and any unlisted code keep this text; for
                // example, -3 gives "Error -3 in sindex.dll."
                var msg = $"Error {age} in sindex.dll.";
                // Negative codes not listed here are shown as raw numbers, so a new error code
                // from the calculation still produces a message.
                switch (age)
                {
                    case -4:
                    case -10: msg = "Unrecognizes species code."; break;
                    case -5: msg = "Couldn't find Curve for species."; break;
                    case -7: msg = "Invalid Location."; break;
                }

                Msg.Error(msg);
            }
        }

        /// <summary>
        /// Closes without copying, so any calculated Correction is dropped with the dialog.
        /// </summary>
        private void _btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void _btnCopy_Click(object sender, EventArgs e)
        {
            // This copies Correction only after Calculate has succeeded; otherwise the existing
            // value is kept.
            if (this.Correction > 0) _Global.TreeDetail.AgeCorrection = this.Correction;
            this.Close();
        }

        protected override bool CloseOnEscapeKey()
        {
            return true;
        }

        protected override void Initialize()
        {
            // Initialize builds the controls before base.Initialize, which presumably needs them
            // to exist; SetMetadata also depends on these fields not being null.
            this.InitializeComponent();
            base.Initialize();
        }

        protected override bool OnF2()
        {
            // Passing null sender and args is fine because the handlers ignore both.
            this._btCalculate_Click(null, null);
            return true;
        }

        /// <summary>
        /// F3 copies and closes exactly like the Copy button, including when no correction was
        /// calculated.
        /// </summary>
        protected override bool OnF3()
        {
            this._btnCopy_Click(null, null);
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            // The location button binds to the current visit's header rather than to the tree
            // detail, so its code comes from the site visit.
            var vri = _Global.VriHeaderVm(SiteVisitSequence.Current);
            _btnLocation.Bind(vri);
            // One BindingSource wraps the single TreeDetail object and is shared by all four
            // controls, so they all show the same record.
            var bs = new BindingSource { _Global.TreeDetail };
            this._tbAge.Bind(bs);
            this._tbLength.Bind(bs);
            this._tbSpecies.Bind(bs);
            this._lbCorrection.Bind(bs);
            // This runs after the bindings so the "?" placeholder or stored value replaces
            // whatever the binding put in the label.
            _lbCorrection.Text = _Global.TreeDetail.AgeCorrection.HasValue
                ? _Global.TreeDetail.AgeCorrection.ToString()
                : "?";

            this._btnCopy.MakeMultiLine();
            this._btCalculate.MakeMultiLine();
            this._btCancel.MakeMultiLine();

            // Handlers are attached in OnLoad rather than in InitializeComponent, so they must not
            // be added again elsewhere or each click would run twice.
            this._btnCopy.Click += this._btnCopy_Click;
            this._btCalculate.Click += this._btCalculate_Click;
            this._btCancel.Click += this._btCancel_Click;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // The cast requires the metadata for this dialog to be AgeCorrectionViewMetadata,
            // otherwise an InvalidCastException is thrown.
            var m = (AgeCorrectionViewMetadata)_Metadata;
            this._tbAge.SetMetadata(m.BoringAge);
            this._lbCorrection.SetMetadata(m.AgeCorrection);
            this._tbLength.SetMetadata(m.TotalHeight);
            this._tbSpecies.SetMetadata(m.Species);
            this._btnLocation.SetMetadata(m.SiCalcLocationCode);
        }

        /// <summary>
        /// components is readonly and never assigned, so only base.Dispose does work here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The species, length and age boxes and the location button sit in one row at y 107, with
        /// the correction label beside them, and the three buttons share y 178. The boxes have
        /// TabStop off, so Tab moves among the location button (0) and the Calculate, Copy and
        /// Close buttons (1 to 3).
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AgeCorrectionDlg));
            this._btnLocation = new LocationButton();
            this.metadataLabel2 = new MetadataLabel();
            this._tbSpecies = new MetadataTextBox();
            this._lblSpecies = new MetadataLabel();
            this._btCancel = new System.Windows.Forms.Button();
            this._btnCopy = new System.Windows.Forms.Button();
            this.metadataLabel1 = new MetadataLabel();
            this._btCalculate = new System.Windows.Forms.Button();
            this._lbCorrection = new MetadataLabel();
            this._tbAge = new MetadataTextBox();
            this._tbLength = new MetadataTextBox();
            this._lblLength = new MetadataLabel();
            this._lblAge = new MetadataLabel();
            this._lblTooltip = new ToolTipLabel();
            this.SuspendLayout();
            // 
            // _btnLocation
            // 
            this._btnLocation.AllowFocus = true;
            this._btnLocation.Codes = null;
            this._btnLocation.CodeText = null;
            this._btnLocation.HotKeyMap = null;
            this._btnLocation.Location = new System.Drawing.Point(164, 107);
            this._btnLocation.LookupCodes = null;
            this._btnLocation.Name = "_btnLocation";
            this._btnLocation.Size = new System.Drawing.Size(79, 27);
            this._btnLocation.TabIndex = 0;
            this._btnLocation.Text = "Location?";
            // 
            // metadataLabel2
            // 
            this.metadataLabel2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.metadataLabel2.Location = new System.Drawing.Point(163, 75);
            this.metadataLabel2.Name = "metadataLabel2";
            this.metadataLabel2.Size = new System.Drawing.Size(78, 23);
            this.metadataLabel2.Text = "Location";
            this.metadataLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbSpecies
            // 
            this._tbSpecies.AllowFocus = true;
            this._tbSpecies.BackColor = System.Drawing.Color.Orange;
            this._tbSpecies.Location = new System.Drawing.Point(6, 107);
            this._tbSpecies.Multiline = true;
            this._tbSpecies.Name = "_tbSpecies";
            this._tbSpecies.ReadOnly = true;
            this._tbSpecies.Size = new System.Drawing.Size(40, 25);
            this._tbSpecies.TabIndex = 4;
            this._tbSpecies.TabStop = false;
            // 
            // _lblSpecies
            // 
            this._lblSpecies.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblSpecies.Location = new System.Drawing.Point(6, 75);
            this._lblSpecies.Name = "_lblSpecies";
            this._lblSpecies.Size = new System.Drawing.Size(39, 19);
            this._lblSpecies.Text = "SPP";
            this._lblSpecies.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _btCancel
            // 
            this._btCancel.Location = new System.Drawing.Point(223, 178);
            this._btCancel.Name = "_btCancel";
            this._btCancel.Size = new System.Drawing.Size(78, 44);
            this._btCancel.TabIndex = 3;
            this._btCancel.Text = "Close (ESC)";
            // 
            // _btnCopy
            // 
            this._btnCopy.Location = new System.Drawing.Point(112, 178);
            this._btnCopy.Name = "_btnCopy";
            this._btnCopy.Size = new System.Drawing.Size(92, 44);
            this._btnCopy.TabIndex = 2;
            this._btnCopy.Text = "Copy to Tree F3";
            // 
            // metadataLabel1
            // 
            this.metadataLabel1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.metadataLabel1.Location = new System.Drawing.Point(242, 72);
            this.metadataLabel1.Name = "metadataLabel1";
            this.metadataLabel1.Size = new System.Drawing.Size(92, 26);
            this.metadataLabel1.Text = "Correction";
            this.metadataLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _btCalculate
            // 
            this._btCalculate.Location = new System.Drawing.Point(18, 178);
            this._btCalculate.Name = "_btCalculate";
            this._btCalculate.Size = new System.Drawing.Size(78, 44);
            this._btCalculate.TabIndex = 1;
            this._btCalculate.Text = "Calculate F2";
            // 
            // _lbCorrection
            // 
            this._lbCorrection.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lbCorrection.Location = new System.Drawing.Point(259, 112);
            this._lbCorrection.Name = "_lbCorrection";
            this._lbCorrection.Size = new System.Drawing.Size(52, 20);
            this._lbCorrection.Text = "?";
            this._lbCorrection.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbAge
            // 
            this._tbAge.AllowFocus = true;
            this._tbAge.BackColor = System.Drawing.Color.Orange;
            this._tbAge.Location = new System.Drawing.Point(114, 107);
            this._tbAge.Multiline = true;
            this._tbAge.Name = "_tbAge";
            this._tbAge.ReadOnly = true;
            this._tbAge.Size = new System.Drawing.Size(38, 25);
            this._tbAge.TabIndex = 6;
            this._tbAge.TabStop = false;
            // 
            // _tbLength
            // 
            this._tbLength.AllowFocus = true;
            this._tbLength.BackColor = System.Drawing.Color.Orange;
            this._tbLength.Location = new System.Drawing.Point(59, 107);
            this._tbLength.Multiline = true;
            this._tbLength.Name = "_tbLength";
            this._tbLength.ReadOnly = true;
            this._tbLength.Size = new System.Drawing.Size(44, 25);
            this._tbLength.TabIndex = 5;
            this._tbLength.TabStop = false;
            // 
            // _lblLength
            // 
            this._lblLength.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblLength.Location = new System.Drawing.Point(45, 58);
            this._lblLength.Name = "_lblLength";
            this._lblLength.Size = new System.Drawing.Size(65, 36);
            this._lblLength.Text = "Total Length";
            this._lblLength.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblAge
            // 
            this._lblAge.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblAge.Location = new System.Drawing.Point(103, 73);
            this._lblAge.Name = "_lblAge";
            this._lblAge.Size = new System.Drawing.Size(54, 20);
            this._lblAge.Text = "Age";
            this._lblAge.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblTooltip
            // 
            this._lblTooltip.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this._lblTooltip.BackColor = System.Drawing.Color.Black;
            this._lblTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this._lblTooltip.ForeColor = System.Drawing.Color.White;
            this._lblTooltip.Location = new System.Drawing.Point(0, 0);
            this._lblTooltip.Name = "_lblTooltip";
            this._lblTooltip.Size = new System.Drawing.Size(370, 22);
            this._lblTooltip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // AgeCorrectionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(370, 245);
            this.ControlBox = false;
            this.Controls.Add(this._btnLocation);
            this.Controls.Add(this.metadataLabel2);
            this.Controls.Add(this._tbSpecies);
            this.Controls.Add(this._lblSpecies);
            this.Controls.Add(this._btCancel);
            this.Controls.Add(this._btnCopy);
            this.Controls.Add(this.metadataLabel1);
            this.Controls.Add(this._btCalculate);
            this.Controls.Add(this._lbCorrection);
            this.Controls.Add(this._tbAge);
            this.Controls.Add(this._tbLength);
            this.Controls.Add(this._lblLength);
            this.Controls.Add(this._lblAge);
            this.Controls.Add(this._lblTooltip);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AgeCorrectionDlg";
            this.ResumeLayout(false);
        }
    }
}
