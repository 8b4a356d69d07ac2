using SYDAFEN.Common.UI.Buttons;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.UI.Dialogs.Tool
{
  partial class ToolsDlg
  {
    private MetadataButton _btnAutoGenerateAzimuthCalculator;
    private MetadataButton _btnButtRotGuideTable;
    private MetadataButton _btnInOutCalculator;
    private MetadataButton _btnLeadingSpeciesCalculator;
    private MetadataButton _btnLiveOldTreePercentCalculator;
    private MetadataButton _btnNetFactorCalculator;
    private MetadataButton _btnRandomNumberCalculator;
    private MetadataButton _btnRemainingBarkCalculator;
    private MetadataButton _btnSlopeCalculator;
    private MetadataButton _btnStemMapHorizontalDistanceCalculator;
    private MetadataButton _btnSuggestTopHeightTree;
    private MetadataButton _btnTreeHeightCalculator;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private readonly IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolsDlg));
      _btnLiveOldTreePercentCalculator = new MetadataButton();
      _btnAutoGenerateAzimuthCalculator = new MetadataButton();
      _btnSuggestTopHeightTree = new MetadataButton();
      _btnLeadingSpeciesCalculator = new MetadataButton();
      _btnButtRotGuideTable = new MetadataButton();
      _btnTreeHeightCalculator = new MetadataButton();
      _btnRemainingBarkCalculator = new MetadataButton();
      _btnInOutCalculator = new MetadataButton();
      _btnNetFactorCalculator = new MetadataButton();
      _btnStemMapHorizontalDistanceCalculator = new MetadataButton();
      _btnRandomNumberCalculator = new MetadataButton();
      _btnSlopeCalculator = new MetadataButton();
      SuspendLayout();
      //
      // _btnLiveOldTreePercentCalculator
      //
      _btnLiveOldTreePercentCalculator.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      _btnLiveOldTreePercentCalculator.Location = new System.Drawing.Point(236, 304);
      _btnLiveOldTreePercentCalculator.Name = "_btnLiveOldTreePercentCalculator";
      _btnLiveOldTreePercentCalculator.Size = new System.Drawing.Size(140, 83);
      _btnLiveOldTreePercentCalculator.TabIndex = 11;
      _btnLiveOldTreePercentCalculator.Text = "-";
      //
      // _btnAutoGenerateAzimuthCalculator
      //
      _btnAutoGenerateAzimuthCalculator.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      _btnAutoGenerateAzimuthCalculator.Location = new System.Drawing.Point(236, 215);
      _btnAutoGenerateAzimuthCalculator.Name = "_btnAutoGenerateAzimuthCalculator";
      _btnAutoGenerateAzimuthCalculator.Size = new System.Drawing.Size(140, 83);
      _btnAutoGenerateAzimuthCalculator.TabIndex = 8;
      _btnAutoGenerateAzimuthCalculator.Text = "Auto generate \r\nAzimuth \r\n(2)";
      //
      // _btnSuggestTopHeightTree
      //
      _btnSuggestTopHeightTree.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      _btnSuggestTopHeightTree.Location = new System.Drawing.Point(382, 126);
      _btnSuggestTopHeightTree.Name = "_btnSuggestTopHeightTree";
      _btnSuggestTopHeightTree.Size = new System.Drawing.Size(140, 83);
      _btnSuggestTopHeightTree.TabIndex = 6;
      _btnSuggestTopHeightTree.Text = "(6)";
      //
      // _btnLeadingSpeciesCalculator
      //
      _btnLeadingSpeciesCalculator.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      _btnLeadingSpeciesCalculator.Location = new System.Drawing.Point(236, 126);
      _btnLeadingSpeciesCalculator.Name = "_btnLeadingSpeciesCalculator";
      _btnLeadingSpeciesCalculator.Size = new System.Drawing.Size(140, 83);
      _btnLeadingSpeciesCalculator.TabIndex = 5;
      //
      // _btnButtRotGuideTable
      //
      _btnButtRotGuideTable.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      _btnButtRotGuideTable.Location = new System.Drawing.Point(236, 37);
      _btnButtRotGuideTable.Name = "_btnButtRotGuideTable";
      _btnButtRotGuideTable.Size = new System.Drawing.Size(140, 83);
      _btnButtRotGuideTable.TabIndex = 2;
      _btnButtRotGuideTable.Text = " Butt Rot \r\nGuide Table \r\n(8)";
      //
      // _btnTreeHeightCalculator
      //
      _btnTreeHeightCalculator.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      _btnTreeHeightCalculator.Location = new System.Drawing.Point(382, 215);
      _btnTreeHeightCalculator.Name = "_btnTreeHeightCalculator";
      _btnTreeHeightCalculator.Size = new System.Drawing.Size(140, 83);
      _btnTreeHeightCalculator.TabIndex = 9;
      _btnTreeHeightCalculator.Text = "(3)";
      //
      // _btnRemainingBarkCalculator
      //
      _btnRemainingBarkCalculator.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      _btnRemainingBarkCalculator.Location = new System.Drawing.Point(90, 304);
      _btnRemainingBarkCalculator.Name = "_btnRemainingBarkCalculator";
      _btnRemainingBarkCalculator.Size = new System.Drawing.Size(140, 83);
      _btnRemainingBarkCalculator.TabIndex = 10;
      _btnRemainingBarkCalculator.Text = "(0)";
      //
      // _btnInOutCalculator
      //
      _btnInOutCalculator.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      _btnInOutCalculator.Location = new System.Drawing.Point(90, 215);
      _btnInOutCalculator.Name = "_btnInOutCalculator";
      _btnInOutCalculator.Size = new System.Drawing.Size(140, 83);
      _btnInOutCalculator.TabIndex = 7;
      _btnInOutCalculator.Text = "(1)";
      //
      // _btnNetFactorCalculator
      //
      _btnNetFactorCalculator.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      _btnNetFactorCalculator.Location = new System.Drawing.Point(90, 126);
      _btnNetFactorCalculator.Name = "_btnNetFactorCalculator";
      _btnNetFactorCalculator.Size = new System.Drawing.Size(140, 83);
      _btnNetFactorCalculator.TabIndex = 4;
      _btnNetFactorCalculator.Text = "Net Factor \r\nCalculator \r\n(4)";
      //
      // _btnStemMapHorizontalDistanceCalculator
      //
      _btnStemMapHorizontalDistanceCalculator.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      _btnStemMapHorizontalDistanceCalculator.Location = new System.Drawing.Point(382, 304);
      _btnStemMapHorizontalDistanceCalculator.Name = "_btnStemMapHorizontalDistanceCalculator";
      _btnStemMapHorizontalDistanceCalculator.Size = new System.Drawing.Size(140, 83);
      _btnStemMapHorizontalDistanceCalculator.TabIndex = 12;
      _btnStemMapHorizontalDistanceCalculator.Text = ".";
      //
      // _btnRandomNumberCalculator
      //
      _btnRandomNumberCalculator.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      _btnRandomNumberCalculator.Location = new System.Drawing.Point(382, 37);
      _btnRandomNumberCalculator.Name = "_btnRandomNumberCalculator";
      _btnRandomNumberCalculator.Size = new System.Drawing.Size(140, 83);
      _btnRandomNumberCalculator.TabIndex = 3;
      _btnRandomNumberCalculator.Text = "Random Numbers (9)";
      //
      // _btnSlopeCalculator
      //
      _btnSlopeCalculator.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      _btnSlopeCalculator.Location = new System.Drawing.Point(90, 37);
      _btnSlopeCalculator.Name = "_btnSlopeCalculator";
      _btnSlopeCalculator.Size = new System.Drawing.Size(140, 83);
      _btnSlopeCalculator.TabIndex = 1;
      _btnSlopeCalculator.Text = "Slope Calculator \r\n(7)";
      //
      // ToolsDlg
      //
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(600, 420);
      ControlBox = false;
      Controls.Add(_btnLiveOldTreePercentCalculator);
      Controls.Add(_btnAutoGenerateAzimuthCalculator);
      Controls.Add(_btnSuggestTopHeightTree);
      Controls.Add(_btnLeadingSpeciesCalculator);
      Controls.Add(_btnButtRotGuideTable);
      Controls.Add(_btnTreeHeightCalculator);
      Controls.Add(_btnRemainingBarkCalculator);
      Controls.Add(_btnInOutCalculator);
      Controls.Add(_btnNetFactorCalculator);
      Controls.Add(_btnStemMapHorizontalDistanceCalculator);
      Controls.Add(_btnRandomNumberCalculator);
      Controls.Add(_btnSlopeCalculator);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      Name = "ToolsDlg";
      ResumeLayout(false);
    }
  }
}
