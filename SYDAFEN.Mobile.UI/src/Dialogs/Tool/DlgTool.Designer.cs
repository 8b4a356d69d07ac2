using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Buttons;

namespace SYDAFEN.Mobile.UI.Dialogs.Tool
{
    public partial class DlgTool
    {
        private System.ComponentModel.IContainer components;
        private MetadataButton _btnLiveOldTreePercentCalculator;
        private MetadataButton _btnAutoGenerateAzimuthCalculator;
        private MetadataButton _btnSuggestTopHeightTree;
        private MetadataButton _btnLeadingSpeciesCalculator;
        private MetadataButton _btnButtRottGuideTable;
        private MetadataButton _btnTreeHeightCalculator;
        private MetadataButton _btnRemainingBarkCalculator;
        private MetadataButton _btnInOutCalculator;
        private MetadataButton _btnNetFactorCalculator;
        private MetadataButton _btnStemMapHorizontalDistanceCalculator;
        private MetadataButton _btnRandomNumberCalculator;
        private MetadataButton _btnSlopeCalculator;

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
            this._btnLiveOldTreePercentCalculator = new MetadataButton();
            this._btnAutoGenerateAzimuthCalculator = new MetadataButton();
            this._btnSuggestTopHeightTree = new MetadataButton();
            this._btnLeadingSpeciesCalculator = new MetadataButton();
            this._btnButtRottGuideTable = new MetadataButton();
            this._btnTreeHeightCalculator = new MetadataButton();
            this._btnRemainingBarkCalculator = new MetadataButton();
            this._btnInOutCalculator = new MetadataButton();
            this._btnNetFactorCalculator = new MetadataButton();
            this._btnStemMapHorizontalDistanceCalculator = new MetadataButton();
            this._btnRandomNumberCalculator = new MetadataButton();
            this._btnSlopeCalculator = new MetadataButton();
            this.SuspendLayout();
            // 
            // _btnLiveOldTreePercentCalculator
            // 
            this._btnLiveOldTreePercentCalculator.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnLiveOldTreePercentCalculator.Location = new Point(214, 356);
            this._btnLiveOldTreePercentCalculator.Name = "_btnLiveOldTreePercentCalculator";
            this._btnLiveOldTreePercentCalculator.Size = new Size(198, 112);
            this._btnLiveOldTreePercentCalculator.TabIndex = 11;
            this._btnLiveOldTreePercentCalculator.Text = "-";
            this._btnLiveOldTreePercentCalculator.Click += new EventHandler(this.OnLiveOldTreePercentClick);
            // 
            // _btnAutoGenerateAzimuthCalculator
            // 
            this._btnAutoGenerateAzimuthCalculator.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnAutoGenerateAzimuthCalculator.Location = new Point(214, 239);
            this._btnAutoGenerateAzimuthCalculator.Name = "_btnAutoGenerateAzimuthCalculator";
            this._btnAutoGenerateAzimuthCalculator.Size = new Size(198, 112);
            this._btnAutoGenerateAzimuthCalculator.TabIndex = 8;
            this._btnAutoGenerateAzimuthCalculator.Text = "Auto generate \r\nAzimuth \r\n 2";
            this._btnAutoGenerateAzimuthCalculator.Click += new EventHandler(this.OnAutoGenerateAzimuthCalculatorClick);
            // 
            // _btnSuggestTopHeightTree
            // 
            this._btnSuggestTopHeightTree.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnSuggestTopHeightTree.Location = new Point(424, 121);
            this._btnSuggestTopHeightTree.Name = "_btnSuggestTopHeightTree";
            this._btnSuggestTopHeightTree.Size = new Size(198, 112);
            this._btnSuggestTopHeightTree.TabIndex = 6;
            this._btnSuggestTopHeightTree.Text = "(6)";
            this._btnSuggestTopHeightTree.Click += new EventHandler(this._btnSuggestTopHeightTree_Click);
            // 
            // _btnLeadingSpeciesCalculator
            // 
            this._btnLeadingSpeciesCalculator.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnLeadingSpeciesCalculator.Location = new Point(213, 121);
            this._btnLeadingSpeciesCalculator.Name = "_btnLeadingSpeciesCalculator";
            this._btnLeadingSpeciesCalculator.Size = new Size(198, 112);
            this._btnLeadingSpeciesCalculator.TabIndex = 5;
            this._btnLeadingSpeciesCalculator.Text = "Leading Spp \r\nCalculation \r\n 5";
            // 
            // _btnButtRottGuideTable
            // 
            this._btnButtRottGuideTable.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnButtRottGuideTable.Location = new Point(213, 4);
            this._btnButtRottGuideTable.Name = "_btnButtRottGuideTable";
            this._btnButtRottGuideTable.Size = new Size(198, 112);
            this._btnButtRottGuideTable.TabIndex = 2;
            this._btnButtRottGuideTable.Text = " Butt Rot \r\nGuide Table \r\n 8";
            this._btnButtRottGuideTable.Click += new EventHandler(this.OnButtRottGuideTableClick);
            // 
            // _btnTreeHeightCalculator
            // 
            this._btnTreeHeightCalculator.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnTreeHeightCalculator.Location = new Point(424, 239);
            this._btnTreeHeightCalculator.Name = "_btnTreeHeightCalculator";
            this._btnTreeHeightCalculator.Size = new Size(198, 112);
            this._btnTreeHeightCalculator.TabIndex = 9;
            this._btnTreeHeightCalculator.Text = "(3)";
            // 
            // _btnRemainingBarkCalculator
            // 
            this._btnRemainingBarkCalculator.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnRemainingBarkCalculator.Location = new Point(3, 356);
            this._btnRemainingBarkCalculator.Name = "_btnRemainingBarkCalculator";
            this._btnRemainingBarkCalculator.Size = new Size(198, 112);
            this._btnRemainingBarkCalculator.TabIndex = 10;
            this._btnRemainingBarkCalculator.Text = "(0)";
            // 
            // _btnInOutCalculator
            // 
            this._btnInOutCalculator.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnInOutCalculator.Location = new Point(4, 239);
            this._btnInOutCalculator.Name = "_btnInOutCalculator";
            this._btnInOutCalculator.Size = new Size(198, 112);
            this._btnInOutCalculator.TabIndex = 7;
            this._btnInOutCalculator.Text = "(1)";
            // 
            // _btnNetFactorCalculator
            // 
            this._btnNetFactorCalculator.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnNetFactorCalculator.Location = new Point(4, 121);
            this._btnNetFactorCalculator.Name = "_btnNetFactorCalculator";
            this._btnNetFactorCalculator.Size = new Size(198, 112);
            this._btnNetFactorCalculator.TabIndex = 4;
            this._btnNetFactorCalculator.Text = "Net Factor \r\nCalculator \r\n 4";
            this._btnNetFactorCalculator.Click += new EventHandler(this.OnNetFactorCalculatorClick);
            // 
            // _btnStemMapHorizontalDistanceCalculator
            // 
            this._btnStemMapHorizontalDistanceCalculator.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnStemMapHorizontalDistanceCalculator.Location = new Point(424, 356);
            this._btnStemMapHorizontalDistanceCalculator.Name = "_btnStemMapHorizontalDistanceCalculator";
            this._btnStemMapHorizontalDistanceCalculator.Size = new Size(198, 112);
            this._btnStemMapHorizontalDistanceCalculator.TabIndex = 12;
            this._btnStemMapHorizontalDistanceCalculator.Text = "(.)";
            // 
            // _btnRandomNumberCalculator
            // 
            this._btnRandomNumberCalculator.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnRandomNumberCalculator.Location = new Point(424, 4);
            this._btnRandomNumberCalculator.Name = "_btnRandomNumberCalculator";
            this._btnRandomNumberCalculator.Size = new Size(198, 112);
            this._btnRandomNumberCalculator.TabIndex = 3;
            this._btnRandomNumberCalculator.Text = "Random Numbers  9";
            this._btnRandomNumberCalculator.Click += new EventHandler(this.OnRandomNumberCalculatorClick);
            // 
            // _btnSlopeCalculator
            // 
            this._btnSlopeCalculator.Font = new Font("Segoe UI", 7F, FontStyle.Bold);
            this._btnSlopeCalculator.Location = new Point(3, 3);
            this._btnSlopeCalculator.Name = "_btnSlopeCalculator";
            this._btnSlopeCalculator.Size = new Size(198, 112);
            this._btnSlopeCalculator.TabIndex = 1;
            this._btnSlopeCalculator.Text = "Slope Calculator \r\n 7";
            this._btnSlopeCalculator.Click += new EventHandler(this.OnSlopeDistanceCalculatorClick);
            // 
            // DlgTool
            // 
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this._btnLiveOldTreePercentCalculator);
            this.Controls.Add(this._btnAutoGenerateAzimuthCalculator);
            this.Controls.Add(this._btnSuggestTopHeightTree);
            this.Controls.Add(this._btnLeadingSpeciesCalculator);
            this.Controls.Add(this._btnButtRottGuideTable);
            this.Controls.Add(this._btnTreeHeightCalculator);
            this.Controls.Add(this._btnRemainingBarkCalculator);
            this.Controls.Add(this._btnInOutCalculator);
            this.Controls.Add(this._btnNetFactorCalculator);
            this.Controls.Add(this._btnStemMapHorizontalDistanceCalculator);
            this.Controls.Add(this._btnRandomNumberCalculator);
            this.Controls.Add(this._btnSlopeCalculator);
            this.Name = "DlgTool";
            this.ResumeLayout(false);
        }
    }
}
