/*
 * Works out a tree's age correction, the years to breast height that Calculations.YearsToBh
 * returns, from the species, total height and boring age on the shared tree record and a location
 * code chosen on the dialog. OnLoad binds the read-only fields to that record and the location
 * button to the first site visit's header, then attaches the button handlers. Calculate checks
 * every input, calls YearsToBh, and keeps a positive result in Correction while showing it. Copy
 * writes that kept value back to the tree record and closes. F2 and F3 run the same handlers as
 * the Calculate and Copy buttons, and Cancel closes without writing anything.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Metadata.Tools;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    public class AgeCorrectionDlg : MetadataDialog
    {
        #region All Constructors
        /// <summary>
        /// Parameterless constructor for the designer; it builds the controls without any of the
        /// services the dialog depends on.
        /// </summary>
        public AgeCorrectionDlg()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Unlike the parameterless constructor, this one does not call InitializeComponent; the
        /// controls are created in Initialize instead.
        /// </summary>
        public AgeCorrectionDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
            IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider)
            :
                base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
        }

        /// <summary>
        /// Holds the last successful result; it is set when the calculation returns a value
        /// above zero and cleared to zero when a calculation fails.
        /// </summary>
        private int Correction { get; set; }

        /// <summary>
        /// Reads its inputs from the tree record and the location button, not from the text boxes,
        /// which are only read-only views bound to that same record.
        /// </summary>
        void _btCalculate_Click(object sender, EventArgs e)
        {
            // Each failed check adds one line, so a non-empty builder means at least one check
            // failed.
            StringBuilder error = new StringBuilder();

            if (_Global.TreeDetail.Species.IsNullOrEmpty())
                error.AppendLine("Tree Species is missing.");

            // The tree must reach breast height to be bored there: 1.3 passes, while 1.29 is
            // rejected.
            if (_Global.TreeDetail.TotalHeight == null)
                error.AppendLine("Tree Length is missing.");
            else if (_Global.TreeDetail.TotalHeight < 1.3f && _Global.TreeDetail.TotalHeight != null)
               error.AppendLine("Tree Length is less than 1.3m.");

            if (_Global.TreeDetail.BoringAge.IsNull())
                error.AppendLine("Tree Boring Age is missing.");

            // A CodeText of "-" counts as no location chosen.
            if (_btnLocation.CodeText == "-")
                error.AppendLine("Location is missing.");

            // All missing inputs are gathered into one message, so the user sees every problem at
            // once, and nothing is calculated.
            if (error.Length > 0)
            {
                Msg.Error(error.ToString());

                return;                
            }

            // Every input was checked above, so TotalHeight.Value and BoringAge.Value cannot be
            // null here, and the height is at least 1.3.
            var ret = Calculations.YearsToBh(_Global.TreeDetail.Species, _Global.TreeDetail.TotalHeight.Value, _Global.TreeDetail.BoringAge.Value,
                _btnLocation.CodeText);
            // A positive result is the number of years to breast height; zero or a negative value
            // is an error code from the calculation.
            if (ret > 0)
            {
                // Only the dialog changes here; the tree record keeps its old AgeCorrection until
                // Copy is pressed.
                Correction = ret;

                _lbCorrection.Text = ret.ToString();
            }
            else
            {
                // Clearing it means a Copy after a failed calculation leaves the tree's value
                // alone, even if an earlier calculation in this dialog had succeeded.
                Correction = 0;

                // This default message covers any error code not listed below, for example "Error
                // -3 in sindex.dll.".
                string s = $"Error {ret} in sindex.dll.";

                // Known codes replace the default text; -4 and -10 both give the species-code
                // message.
                switch (ret)
                {
                    case -4:
                        s = "Unrecognizes species code.";
                        break;

                    case -5:
                        s = "Couldn't find Curve for species.";
                        break;

                    case -7:
                        s = "Invalid Location.";
                        break;

                    case -10:
                        s = "Unrecognizes species code.";
                        break;
                }

                // The correction label still shows the previous result, if any; only Correction is
                // cleared.
                Msg.Error(s);
            }
        }

        void _btCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching the tree record, so any calculated result is discarded.
            Close();
        }

        void _btnCopy_Click(object sender, EventArgs e)
        {
            // Writes the stored result to the shared tree record that the rest of the program
            // reads, only after Calculate has succeeded; otherwise the existing value is kept.
            if (Correction > 0)
                _Global.TreeDetail.AgeCorrection = Correction;

            // Closes whether or not anything was copied.
            Close();
        }

        protected override bool CloseOnEscapeKey()
        {
            // Returns true unconditionally, so the answer never depends on whether a calculation
            // has run.
            return true;
        }

        protected override void Initialize()
        {
            // Controls are created before the base initialization runs, since that work may touch
            // them.
            InitializeComponent();

            base.Initialize();
        }

        protected override bool OnF2()
        {
            // Sender and arguments are unused by the handler, so passing null lets the F2 key run
            // the same path as the button.
            _btCalculate_Click(null, null);

            return true;
        }

        protected override bool OnF3()
        {
            // F3 copies and closes, just as the Copy button does.
            _btnCopy_Click(null, null);

            return true;
        }

        #region All On* event handlers

        protected override void OnLoad(object sender, EventArgs e)
        {
            // The base load runs first, so whatever it sets up is in place before the bindings
            // below.
            base.OnLoad(sender, e);

            // The location comes from the header of the first site visit.
            var vri = _Global.VriHeaderVm(SiteVisitSequence.First);
            _btnLocation.Bind(vri);

            // All four tree fields share one binding source over the same tree record.
            BindingSource bs = new BindingSource();
            bs.Add(_Global.TreeDetail);

            _tbAge.Bind(bs);
            _tbLength.Bind(bs);
            _tbSpecies.Bind(bs);
            // The correction label is bound too, but its text is set by hand on the next line and
            // again after each Calculate.
            _lbCorrection.Bind(bs);

            // Shows "?" until the tree has an age correction.
            _lbCorrection.Text = _Global.TreeDetail.AgeCorrection.HasValue ? _Global.TreeDetail.AgeCorrection.ToString() : "?";

            _btnCopy.MakeMultiLine();
            _btCalculate.MakeMultiLine();
            _btCancel.MakeMultiLine();

            // Click handlers are attached only once the dialog loads, so the buttons do nothing
            // before then.
            _btnCopy.Click += _btnCopy_Click;
            // OnLoad must run only once per dialog, or each handler would be attached again and
            // run twice per click.
            _btCalculate.Click += _btCalculate_Click;
            _btCancel.Click += _btCancel_Click;
        }

        #endregion

        protected override void SetMetadata()
        {
            // Base settings are applied first; the lines below then give each control its own
            // field from the age-correction metadata.
            base.SetMetadata();

            // This cast throws if the dialog is given metadata of any other type.
            AgeCorrectionViewMetadata metadata = (AgeCorrectionViewMetadata)_Metadata;

            _tbAge.SetMetadata(metadata.BoringAge);
            _lbCorrection.SetMetadata(metadata.AgeCorrection);
            _tbLength.SetMetadata(metadata.TotalHeight);
            _tbSpecies.SetMetadata(metadata.Species);
            _btnLocation.SetMetadata(metadata.SiCalcLocationCode);
        }

        #region dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        

#region Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.IContainer components = null;
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgeCorrectionDlg));
            this._btnLocation = new SYDAFEN.Common.UI.Buttons.LocationButton();
            this.metadataLabel2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbSpecies = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblSpecies = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btCancel = new System.Windows.Forms.Button();
            this._btnCopy = new System.Windows.Forms.Button();
            this.metadataLabel1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btCalculate = new System.Windows.Forms.Button();
            this._lbCorrection = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbAge = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblAge = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this.SuspendLayout();
            // 
            // _btnLocation
            // 
            this._btnLocation.AllowFocus = true;
            this._btnLocation.Codes = null;
            this._btnLocation.CodeText = null;
            this._btnLocation.HotKeyMap = null;
            this._btnLocation.LookupCodes = null;
            this._btnLocation.Location = new System.Drawing.Point(164, 107);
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
            this._lblTooltip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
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
#endregion

        /// <summary>
        /// Shows the result of the last successful Calculate, or "?" when none has succeeded yet
        /// and the tree has no correction.
        /// </summary>
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lbCorrection;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLength;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAge;
        private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblTooltip;
        /// <summary>
        /// These text boxes are read-only and are skipped by the tab order; they only show the
        /// tree's values.
        /// </summary>
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbLength;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbAge;
        private Button _btCalculate;
        private SYDAFEN.Common.UI.Labels.MetadataLabel metadataLabel1;
        private Button _btnCopy;
        private Button _btCancel;
        private MetadataTextBox _tbSpecies;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSpecies;
        private SYDAFEN.Common.UI.Labels.MetadataLabel metadataLabel2;
        /// <summary>
        /// Supplies the location code through CodeText; OnLoad binds it to the first site visit's
        /// header, and Calculate passes that code to YearsToBh.
        /// </summary>
        private Buttons.LocationButton _btnLocation;
    }
}
