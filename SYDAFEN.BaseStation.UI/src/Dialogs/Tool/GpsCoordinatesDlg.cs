/*
 * A modal dialog that shows GPS status read-only and lets the user edit a UTM zone, northing,
 * easting and elevation. The constructor loads caller-supplied strings into the labels, text boxes
 * and the Return properties. When Set GPS is clicked, its handler copies the edited control text
 * into those properties, and the button's OK DialogResult then closes the dialog. If the dialog
 * closes any other way, the properties keep the values the constructor was given. Metadata setup
 * and the read-only flag together decide which controls can be used.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.BaseStation.UI.Metadata.Tool;
using System;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.UI.Dialogs.Tool
{
    public class GpsCoordinatesDlg : MetadataDialog
    {
        #region Designer generated code

        private readonly System.ComponentModel.IContainer components;
        private SYDAFEN.Common.UI.Buttons.MetadataButton btnCancel;
        private SYDAFEN.Common.UI.Buttons.MetadataButton btnGpsSource;
        private SYDAFEN.Common.UI.Buttons.MetadataButton btnSetGPS;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox cbUtm;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblEasting;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblElevation;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblEscape;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblGps;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblGpsValue;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblHdop;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblNorthing;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblPdop;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblSatelliteInView;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblTitle;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblUpdateTimeValue;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblUpTime;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblUtm;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox tbEasting;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox tbElevation;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox tbHdop;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox tbNorthing;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox tbPdop;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox tbSatelliteInView;

        #endregion Designer generated code

        #region Constructors

        public GpsCoordinatesDlg()
        {
        }

        /// <summary>
        /// The body writes to control properties straight away, so Initialize, and with it
        /// InitializeComponent, must already have run inside the base constructor.
        /// </summary>
        public GpsCoordinatesDlg(
            IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache,
            IActiveView activeView, IViewMetadataProvider viewMetadataProvider, string defaultTitle, string defaultUpdateTime, string defaultSatInView, string defaultGps, string defaultUtm,
            string defaultNorthing, string defaultEasting, string defaultElevation, bool readOnly) :
            base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            lblTitle.Text = defaultTitle;
            lblUpdateTimeValue.Text = defaultUpdateTime;
            tbSatelliteInView.Text = defaultSatInView;
            lblGpsValue.Text = defaultGps;
            ReturnUtm = defaultUtm;
            ReturnNorthing = defaultNorthing;
            tbNorthing.Text = defaultNorthing;
            ReturnEasting = defaultEasting;
            tbEasting.Text = defaultEasting;
            ReturnElevation = defaultElevation;
            tbElevation.Text = defaultElevation;
            // The combo is a drop-down list limited to zones 7 through 12. A default outside that
            // list does not become its text, so ReturnUtm and cbUtm.Text can differ until Set GPS
            // copies the combo back.
            cbUtm.Text = defaultUtm;
            // Applied last, after every field has its default value, so a read-only dialog still
            // shows the values it was given.
            SetReadOnly(readOnly);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The coordinates stay plain strings with no parsing or validation, so the caller gets
        /// exactly what the controls held, an empty string included.
        /// </summary>
        public string ReturnEasting { get; set; }
        public string ReturnElevation { get; set; }
        public string ReturnNorthing { get; set; }
        public string ReturnUtm { get; set; }

        #endregion Properties

        #region Methods

        #region Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The handler is attached here rather than in InitializeComponent. Because the
            // button's DialogResult is OK, the handler runs before the modal loop closes the
            // dialog.
            btnSetGPS.Click += btnSetGPS_Click;
        }

        private void btnSetGPS_Click(object sender, EventArgs e)
        {
            // After construction, this handler is the only code that writes the Return properties,
            // so closing with Escape leaves the constructor defaults in place.
            ReturnUtm = cbUtm.Text;
            ReturnNorthing = tbNorthing.Text;
            ReturnEasting = tbEasting.Text;
            ReturnElevation = tbElevation.Text;
        }

        #endregion Event Handlers

        /// <summary>
        /// Escape closing the dialog matches the "Press ESC to exit." label. The Cancel button is
        /// hidden and disabled, and the control box is off.
        /// </summary>
        protected override bool CloseOnEscapeKey()
        {
            return true;
        }

        private void CtrlGpsCoordinates_Load(object sender, EventArgs e)
        {
            cbUtm.Text = ReturnUtm;
        }

        protected override void Initialize()
        {
            // The designer controls are created first, so they exist before the base
            // initialization runs.
            InitializeComponent();
            base.Initialize();
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            var metadata = (GpsCoordinatesDlgMetadata)_Metadata;
            tbNorthing.SetMetadata(metadata.TbNorthing);
            tbEasting.SetMetadata(metadata.TbEasting);
            tbElevation.SetMetadata(metadata.TbElevation);
            tbHdop.SetMetadata(metadata.TbHdop);
            tbPdop.SetMetadata(metadata.TbNorthing);
            cbUtm.SetMetadata(metadata.CbUtm);
            btnGpsSource.SetMetadata(metadata.BtnGpsSource);
            btnSetGPS.SetMetadata(metadata.BtnSetGPS);
            btnCancel.SetMetadata(metadata.BtnCancel);
            lblUpTime.SetMetadata(metadata.LblUpTime);
            lblUpdateTimeValue.SetMetadata(metadata.LblUpdateTimeValue);
            lblSatelliteInView.SetMetadata(metadata.LblSatelliteInView);
            tbSatelliteInView.SetMetadata(metadata.TbSatelliteInView);
            lblGps.SetMetadata(metadata.LblGps);
            lblGpsValue.SetMetadata(metadata.LblGpsValue);
            lblHdop.SetMetadata(metadata.LblHdop);
            tbHdop.SetMetadata(metadata.TbHdop);
            lblPdop.SetMetadata(metadata.LblPdop);
            tbPdop.SetMetadata(metadata.TbPdop);
            lblNorthing.SetMetadata(metadata.LblNorthing);
            lblEasting.SetMetadata(metadata.LblEasting);
            lblElevation.SetMetadata(metadata.LblElevation);
            lblUtm.SetMetadata(metadata.LblUtm);
            lblTitle.SetMetadata(metadata.LblTitle);
            // Metadata is applied first, then these controls are forced off, so the status fields
            // and the GPS Source button are never editable whatever the metadata or the read-only
            // flag say.
            tbSatelliteInView.Enabled = false;
            tbHdop.Enabled = false;
            tbPdop.Enabled = false;
            btnGpsSource.Enabled = false;
        }

        private void SetReadOnly(bool readOnly)
        {
            // Toggles only the inputs the user may change, plus Set GPS. For example, readOnly
            // true disables all five, which leaves Escape as the only way to close.
            cbUtm.Enabled = !readOnly;
            tbNorthing.Enabled = !readOnly;
            tbEasting.Enabled = !readOnly;
            tbElevation.Enabled = !readOnly;
            btnSetGPS.Enabled = !readOnly;
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed cleanup happens when disposing is true; the base class then disposes
            // the form and its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form: a fixed, centered, topmost dialog. Tab order runs UTM, easting,
        /// northing, elevation, GPS Source, then Set GPS, and Set GPS returns OK while the hidden
        /// Cancel returns Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUpTime = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.lblUpdateTimeValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.lblSatelliteInView = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.tbSatelliteInView = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.lblGps = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.tbHdop = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.lblGpsValue = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.lblHdop = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.lblPdop = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.tbPdop = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.tbNorthing = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.lblNorthing = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.tbEasting = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.lblEasting = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.tbElevation = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.lblElevation = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.btnGpsSource = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this.btnSetGPS = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this.btnCancel = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this.cbUtm = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this.lblUtm = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.lblTitle = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.lblEscape = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.SuspendLayout();
            // 
            // lblUpTime
            // 
            this.lblUpTime.AutoSize = true;
            this.lblUpTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpTime.Location = new System.Drawing.Point(21, 42);
            this.lblUpTime.Name = "lblUpTime";
            this.lblUpTime.Size = new System.Drawing.Size(105, 17);
            this.lblUpTime.TabIndex = 7;
            this.lblUpTime.Text = "Update Time:";
            // 
            // lblUpdateTimeValue
            // 
            this.lblUpdateTimeValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblUpdateTimeValue.Location = new System.Drawing.Point(143, 39);
            this.lblUpdateTimeValue.Name = "lblUpdateTimeValue";
            this.lblUpdateTimeValue.Size = new System.Drawing.Size(253, 23);
            this.lblUpdateTimeValue.TabIndex = 8;
            // 
            // lblSatelliteInView
            // 
            this.lblSatelliteInView.AutoSize = true;
            this.lblSatelliteInView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSatelliteInView.Location = new System.Drawing.Point(21, 80);
            this.lblSatelliteInView.Name = "lblSatelliteInView";
            this.lblSatelliteInView.Size = new System.Drawing.Size(128, 17);
            this.lblSatelliteInView.TabIndex = 9;
            this.lblSatelliteInView.Text = "Satellite In View:";
            // 
            // tbSatelliteInView
            // 
            this.tbSatelliteInView.AllowFocus = true;
            this.tbSatelliteInView.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.tbSatelliteInView.Location = new System.Drawing.Point(143, 77);
            this.tbSatelliteInView.Name = "tbSatelliteInView";
            this.tbSatelliteInView.Size = new System.Drawing.Size(27, 22);
            this.tbSatelliteInView.TabIndex = 10;
            // 
            // lblGps
            // 
            this.lblGps.AutoSize = true;
            this.lblGps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGps.Location = new System.Drawing.Point(198, 81);
            this.lblGps.Name = "lblGps";
            this.lblGps.Size = new System.Drawing.Size(45, 17);
            this.lblGps.TabIndex = 11;
            this.lblGps.Text = "GPS:";
            // 
            // tbHdop
            // 
            this.tbHdop.AllowFocus = true;
            this.tbHdop.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.tbHdop.Location = new System.Drawing.Point(87, 111);
            this.tbHdop.Name = "tbHdop";
            this.tbHdop.Size = new System.Drawing.Size(83, 22);
            this.tbHdop.TabIndex = 14;
            // 
            // lblGpsValue
            // 
            this.lblGpsValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGpsValue.Location = new System.Drawing.Point(250, 77);
            this.lblGpsValue.Name = "lblGpsValue";
            this.lblGpsValue.Size = new System.Drawing.Size(146, 23);
            this.lblGpsValue.TabIndex = 12;
            // 
            // lblHdop
            // 
            this.lblHdop.AutoSize = true;
            this.lblHdop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHdop.Location = new System.Drawing.Point(21, 114);
            this.lblHdop.Name = "lblHdop";
            this.lblHdop.Size = new System.Drawing.Size(57, 17);
            this.lblHdop.TabIndex = 13;
            this.lblHdop.Text = "HDOP:";
            // 
            // lblPdop
            // 
            this.lblPdop.AutoSize = true;
            this.lblPdop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPdop.Location = new System.Drawing.Point(198, 114);
            this.lblPdop.Name = "lblPdop";
            this.lblPdop.Size = new System.Drawing.Size(56, 17);
            this.lblPdop.TabIndex = 15;
            this.lblPdop.Text = "PDOP:";
            // 
            // tbPdop
            // 
            this.tbPdop.AllowFocus = true;
            this.tbPdop.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.tbPdop.Location = new System.Drawing.Point(250, 111);
            this.tbPdop.Name = "tbPdop";
            this.tbPdop.Size = new System.Drawing.Size(83, 22);
            this.tbPdop.TabIndex = 16;
            // 
            // tbNorthing
            // 
            this.tbNorthing.AllowFocus = true;
            this.tbNorthing.Location = new System.Drawing.Point(250, 193);
            this.tbNorthing.Name = "tbNorthing";
            this.tbNorthing.Size = new System.Drawing.Size(83, 22);
            this.tbNorthing.TabIndex = 2;
            // 
            // lblNorthing
            // 
            this.lblNorthing.AutoSize = true;
            this.lblNorthing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNorthing.Location = new System.Drawing.Point(185, 196);
            this.lblNorthing.Name = "lblNorthing";
            this.lblNorthing.Size = new System.Drawing.Size(75, 17);
            this.lblNorthing.TabIndex = 11;
            this.lblNorthing.Text = "Northing:";
            // 
            // tbEasting
            // 
            this.tbEasting.AllowFocus = true;
            this.tbEasting.Location = new System.Drawing.Point(250, 157);
            this.tbEasting.Name = "tbEasting";
            this.tbEasting.Size = new System.Drawing.Size(83, 22);
            this.tbEasting.TabIndex = 1;
            // 
            // lblEasting
            // 
            this.lblEasting.AutoSize = true;
            this.lblEasting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEasting.Location = new System.Drawing.Point(185, 160);
            this.lblEasting.Name = "lblEasting";
            this.lblEasting.Size = new System.Drawing.Size(67, 17);
            this.lblEasting.TabIndex = 13;
            this.lblEasting.Text = "Easting:";
            // 
            // tbElevation
            // 
            this.tbElevation.AllowFocus = true;
            this.tbElevation.Location = new System.Drawing.Point(250, 228);
            this.tbElevation.Name = "tbElevation";
            this.tbElevation.Size = new System.Drawing.Size(83, 22);
            this.tbElevation.TabIndex = 3;
            // 
            // lblElevation
            // 
            this.lblElevation.AutoSize = true;
            this.lblElevation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblElevation.Location = new System.Drawing.Point(178, 231);
            this.lblElevation.Name = "lblElevation";
            this.lblElevation.Size = new System.Drawing.Size(80, 17);
            this.lblElevation.TabIndex = 15;
            this.lblElevation.Text = "Elevation:";
            // 
            // btnGpsSource
            // 
            this.btnGpsSource.AllowFocus = true;
            this.btnGpsSource.Location = new System.Drawing.Point(95, 270);
            this.btnGpsSource.Name = "btnGpsSource";
            this.btnGpsSource.Size = new System.Drawing.Size(75, 23);
            this.btnGpsSource.TabIndex = 4;
            this.btnGpsSource.Text = "GPS Source";
            this.btnGpsSource.UseVisualStyleBackColor = true;
            // 
            // btnSetGPS
            // 
            this.btnSetGPS.AllowFocus = true;
            this.btnSetGPS.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSetGPS.Location = new System.Drawing.Point(235, 270);
            this.btnSetGPS.Name = "btnSetGPS";
            this.btnSetGPS.Size = new System.Drawing.Size(75, 23);
            this.btnSetGPS.TabIndex = 5;
            this.btnSetGPS.Text = "Set GPS";
            this.btnSetGPS.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.AllowFocus = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(345, 299);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            // 
            // cbUtm
            // 
            this.cbUtm.AllowDrop = true;
            this.cbUtm.AllowFocus = true;
            this.cbUtm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUtm.FormattingEnabled = true;
            this.cbUtm.IsBound = false;
            this.cbUtm.Items.AddRange(new object[] {
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.cbUtm.Location = new System.Drawing.Point(87, 160);
            this.cbUtm.Name = "cbUtm";
            this.cbUtm.Size = new System.Drawing.Size(55, 24);
            this.cbUtm.TabIndex = 0;
            // 
            // lblUtm
            // 
            this.lblUtm.AutoSize = true;
            this.lblUtm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUtm.Location = new System.Drawing.Point(29, 163);
            this.lblUtm.Name = "lblUtm";
            this.lblUtm.Size = new System.Drawing.Size(46, 17);
            this.lblUtm.TabIndex = 17;
            this.lblUtm.Text = "UTM:";
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(-4, -2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(424, 32);
            this.lblTitle.TabIndex = 18;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEscape
            // 
            this.lblEscape.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEscape.AutoSize = true;
            this.lblEscape.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this.lblEscape.Location = new System.Drawing.Point(157, 299);
            this.lblEscape.Name = "lblEscape";
            this.lblEscape.Size = new System.Drawing.Size(138, 21);
            this.lblEscape.TabIndex = 19;
            this.lblEscape.Text = "Press ESC to exit.";
            this.lblEscape.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GpsCoordinatesDlg
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(423, 325);
            this.ControlBox = false;
            this.Controls.Add(this.lblEscape);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblUtm);
            this.Controls.Add(this.cbUtm);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSetGPS);
            this.Controls.Add(this.btnGpsSource);
            this.Controls.Add(this.lblElevation);
            this.Controls.Add(this.tbElevation);
            this.Controls.Add(this.lblEasting);
            this.Controls.Add(this.tbEasting);
            this.Controls.Add(this.lblNorthing);
            this.Controls.Add(this.tbNorthing);
            this.Controls.Add(this.tbPdop);
            this.Controls.Add(this.lblPdop);
            this.Controls.Add(this.lblHdop);
            this.Controls.Add(this.lblGpsValue);
            this.Controls.Add(this.tbHdop);
            this.Controls.Add(this.lblGps);
            this.Controls.Add(this.tbSatelliteInView);
            this.Controls.Add(this.lblSatelliteInView);
            this.Controls.Add(this.lblUpdateTimeValue);
            this.Controls.Add(this.lblUpTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GpsCoordinatesDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set GPS Coordinates";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Methods
    }
}
