using System.ComponentModel;
using System.Drawing;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Common.UI.Controller;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    partial class FormPlotCluster
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblTooltip;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblOffsetPin;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDist;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAzim;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _chkWalk;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblRadius;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPinDist;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPinAzim;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbRadius;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblToggleStatus;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbDataPresence;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDataPresence;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPlotAspect;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPlotSlope;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotAspect;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotSlope;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSubplotArea;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSubplotRadius;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSubplotArea;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSubplotRadius;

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
        private void InitializeComponent()
        {
            this._tbPinDist = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbPinAzim = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblOffsetPin = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDist = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblAzim = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._chkWalk = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._lblRadius = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbRadius = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._lblToggleStatus = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbDataPresence = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._lblDataPresence = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbPlotAspect = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbPlotSlope = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblPlotAspect = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPlotSlope = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbSubplotArea = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbSubplotRadius = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblSubplotArea = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSubplotRadius = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.SuspendLayout();
            // 
            // _tbPinDist
            // 
            this._tbPinDist.AllowFocus = true;
            this._tbPinDist.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbPinDist.Location = new System.Drawing.Point(394, 275);
            this._tbPinDist.Name = "_tbPinDist";
            this._tbPinDist.Size = new System.Drawing.Size(83, 38);
            this._tbPinDist.TabIndex = 15;
            // 
            // _tbPinAzim
            // 
            this._tbPinAzim.AllowFocus = true;
            this._tbPinAzim.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbPinAzim.Location = new System.Drawing.Point(313, 275);
            this._tbPinAzim.Name = "_tbPinAzim";
            this._tbPinAzim.Size = new System.Drawing.Size(65, 38);
            this._tbPinAzim.TabIndex = 14;
            this._tbPinAzim.Text = "359";
            // 
            // _lblOffsetPin
            // 
            this._lblOffsetPin.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this._lblOffsetPin.Location = new System.Drawing.Point(328, 215);
            this._lblOffsetPin.Name = "_lblOffsetPin";
            this._lblOffsetPin.Size = new System.Drawing.Size(142, 28);
            this._lblOffsetPin.Text = "Offset Pin";
            this._lblOffsetPin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblDist
            // 
            this._lblDist.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblDist.Location = new System.Drawing.Point(394, 249);
            this._lblDist.Name = "_lblDist";
            this._lblDist.Size = new System.Drawing.Size(83, 28);
            this._lblDist.Text = "Dist.";
            // 
            // _lblAzim
            // 
            this._lblAzim.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblAzim.Location = new System.Drawing.Point(313, 247);
            this._lblAzim.Name = "_lblAzim";
            this._lblAzim.Size = new System.Drawing.Size(65, 28);
            this._lblAzim.Text = "Azim.";
            // 
            // _chkWalk
            // 
            this._chkWalk.AllowFocus = true;
            this._chkWalk.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._chkWalk.Location = new System.Drawing.Point(23, 141);
            this._chkWalk.Name = "_chkWalk";
            this._chkWalk.Size = new System.Drawing.Size(273, 40);
            this._chkWalk.TabIndex = 4;
            this._chkWalk.Text = "Walkthrough Plot";
            // 
            // _lblRadius
            // 
            this._lblRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblRadius.Location = new System.Drawing.Point(56, 53);
            this._lblRadius.Name = "_lblRadius";
            this._lblRadius.Size = new System.Drawing.Size(159, 28);
            this._lblRadius.Text = "Radius";
            // 
            // _tbRadius
            // 
            this._tbRadius.AllowFocus = true;
            this._tbRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbRadius.Location = new System.Drawing.Point(56, 88);
            this._tbRadius.Name = "_tbRadius";
            this._tbRadius.Size = new System.Drawing.Size(92, 38);
            this._tbRadius.TabIndex = 1;
            // 
            // _lblTooltip
            // 
            this._lblTooltip.BackColor = System.Drawing.Color.Black;
            this._lblTooltip.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this._lblTooltip.ForeColor = System.Drawing.Color.White;
            this._lblTooltip.Location = new System.Drawing.Point(0, 0);
            this._lblTooltip.Name = "_lblTooltip";
            this._lblTooltip.Size = new System.Drawing.Size(640, 34);
            this._lblTooltip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblToggleStatus
            // 
            this._lblToggleStatus.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblToggleStatus.Location = new System.Drawing.Point(328, 390);
            this._lblToggleStatus.Name = "_lblToggleStatus";
            this._lblToggleStatus.Size = new System.Drawing.Size(252, 33);
            this._lblToggleStatus.Text = "F10 - Toggle Status";
            // 
            // _cbDataPresence
            // 
            this._cbDataPresence.AllowFocus = true;
            this._cbDataPresence.Codes = null;
            this._cbDataPresence.HotKeyMap = null;
            this._cbDataPresence.IsBound = false;
            this._cbDataPresence.Location = new System.Drawing.Point(231, 88);
            this._cbDataPresence.LookupCodes = null;
            this._cbDataPresence.Name = "_cbDataPresence";
            this._cbDataPresence.Size = new System.Drawing.Size(140, 34);
            this._cbDataPresence.TabIndex = 2;
            this._cbDataPresence.UseCodeDescriptionForDisplay = false;
            // 
            // _lblDataPresence
            // 
            this._lblDataPresence.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblDataPresence.Location = new System.Drawing.Point(231, 53);
            this._lblDataPresence.Name = "_lblDataPresence";
            this._lblDataPresence.Size = new System.Drawing.Size(124, 30);
            this._lblDataPresence.Text = "metadataLabel1";
            // 
            // _tbPlotAspect
            // 
            this._tbPlotAspect.AllowFocus = true;
            this._tbPlotAspect.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbPlotAspect.Location = new System.Drawing.Point(190, 277);
            this._tbPlotAspect.Name = "_tbPlotAspect";
            this._tbPlotAspect.Size = new System.Drawing.Size(65, 38);
            this._tbPlotAspect.TabIndex = 13;
            this._tbPlotAspect.Text = "359";
            // 
            // _tbPlotSlope
            // 
            this._tbPlotSlope.AllowFocus = true;
            this._tbPlotSlope.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbPlotSlope.Location = new System.Drawing.Point(54, 277);
            this._tbPlotSlope.Name = "_tbPlotSlope";
            this._tbPlotSlope.Size = new System.Drawing.Size(65, 38);
            this._tbPlotSlope.TabIndex = 12;
            this._tbPlotSlope.Text = "359";
            // 
            // _lblPlotAspect
            // 
            this._lblPlotAspect.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPlotAspect.Location = new System.Drawing.Point(184, 247);
            this._lblPlotAspect.Name = "_lblPlotAspect";
            this._lblPlotAspect.Size = new System.Drawing.Size(83, 28);
            this._lblPlotAspect.Text = "Aspect";
            // 
            // _lblPlotSlope
            // 
            this._lblPlotSlope.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPlotSlope.Location = new System.Drawing.Point(40, 249);
            this._lblPlotSlope.Name = "_lblPlotSlope";
            this._lblPlotSlope.Size = new System.Drawing.Size(102, 28);
            this._lblPlotSlope.Text = "Slope %";
            // 
            // _tbSubplotArea
            // 
            this._tbSubplotArea.AllowFocus = false;
            this._tbSubplotArea.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbSubplotArea.Location = new System.Drawing.Point(184, 385);
            this._tbSubplotArea.Name = "_tbSubplotArea";
            this._tbSubplotArea.Size = new System.Drawing.Size(85, 38);
            this._tbSubplotArea.TabIndex = 27;
            // 
            // _tbSubplotRadius
            // 
            this._tbSubplotRadius.AllowFocus = false;
            this._tbSubplotRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbSubplotRadius.Location = new System.Drawing.Point(41, 385);
            this._tbSubplotRadius.Name = "_tbSubplotRadius";
            this._tbSubplotRadius.Size = new System.Drawing.Size(95, 38);
            this._tbSubplotRadius.TabIndex = 26;
            // 
            // _lblSubplotArea
            // 
            this._lblSubplotArea.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblSubplotArea.Location = new System.Drawing.Point(177, 327);
            this._lblSubplotArea.Name = "_lblSubplotArea";
            this._lblSubplotArea.Size = new System.Drawing.Size(105, 50);
            this._lblSubplotArea.Text = "Subplot Area";
            this._lblSubplotArea.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblSubplotRadius
            // 
            this._lblSubplotRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblSubplotRadius.Location = new System.Drawing.Point(40, 324);
            this._lblSubplotRadius.Name = "_lblSubplotRadius";
            this._lblSubplotRadius.Size = new System.Drawing.Size(97, 55);
            this._lblSubplotRadius.Text = "Subplot Radius";
            this._lblSubplotRadius.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FormPlotCluster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._tbPlotAspect);
            this.Controls.Add(this._tbPlotSlope);
            this.Controls.Add(this._lblPlotAspect);
            this.Controls.Add(this._lblPlotSlope);
            this.Controls.Add(this._lblDataPresence);
            this.Controls.Add(this._cbDataPresence);
            this.Controls.Add(this._lblToggleStatus);
            this.Controls.Add(this._lblTooltip);
            this.Controls.Add(this._tbRadius);
            this.Controls.Add(this._tbPinDist);
            this.Controls.Add(this._tbPinAzim);
            this.Controls.Add(this._lblOffsetPin);
            this.Controls.Add(this._lblDist);
            this.Controls.Add(this._lblAzim);
            this.Controls.Add(this._chkWalk);
            this.Controls.Add(this._lblRadius);
            this.Controls.Add(this._lblSubplotRadius);
            this.Controls.Add(this._lblSubplotArea);
            this.Controls.Add(this._tbSubplotRadius);
            this.Controls.Add(this._tbSubplotArea);
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "FormPlotCluster";
            this.ResumeLayout(false);
        }

    }
}
