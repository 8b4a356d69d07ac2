using SYDAFEN.Mobile.UI.Forms;
namespace SYDAFEN.Mobile.UI.Forms.GroundCall
{
  partial class FormCalibrationCall
  {
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose( );
      }
      base.Dispose( disposing );
    }

    #region Windows Mobile Form Designer generated code

    /// <summary> 
    /// Required method for Windows Mobile Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent( )
    {
      this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel( );
      this._lblShrubs = new SYDAFEN.Common.UI.Labels.MetadataLabel( );
      this._lblShrubHeight = new SYDAFEN.Common.UI.Labels.MetadataLabel( );
      this._lblShrubCrownClosurePercent = new SYDAFEN.Common.UI.Labels.MetadataLabel( );
      this._tbShrubHeight = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox( );
      this._tbShrubCrownClosurePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox( );
      this._lblSitePositionMeso = new SYDAFEN.Common.UI.Labels.MetadataLabel( );
      this._lblHerbs = new SYDAFEN.Common.UI.Labels.MetadataLabel( );
      this._lblHerbCoverType = new SYDAFEN.Common.UI.Labels.MetadataLabel( );
      this._lblHerbCoverPercent = new SYDAFEN.Common.UI.Labels.MetadataLabel( );
      this._lblBryoidCoverPercent = new SYDAFEN.Common.UI.Labels.MetadataLabel( );
      this._tbHerbCoverPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox( );
      this._tbBryoidCoverPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox( );
      this._lblSoilRegime = new SYDAFEN.Common.UI.Labels.MetadataLabel( );
      this._tbSitePositionMeso = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox( );
      this._tbHerbCoverType = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox( );
      this._tbSoilMoistureRegime = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox( );
      this._lblSoilMoistureRegime = new SYDAFEN.Common.UI.Labels.MetadataLabel( );
      this._tbSoilNutrientRegime = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox( );
      this._lblSoilNutrientRegime = new SYDAFEN.Common.UI.Labels.MetadataLabel( );
      this._lblNonVegetatedCover = new SYDAFEN.Common.UI.Labels.MetadataLabel( );
      this.lblGridLocation = new System.Windows.Forms.Label( );
      this.SuspendLayout( );
      // 
      // _lblToolTip
      // 
      this._lblToolTip.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right )
                  | System.Windows.Forms.AnchorStyles.Left ) ) );
      this._lblToolTip.BackColor = System.Drawing.Color.Black;
      this._lblToolTip.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Bold );
      this._lblToolTip.ForeColor = System.Drawing.Color.White;
      this._lblToolTip.Location = new System.Drawing.Point( 2, 1 );
      this._lblToolTip.Name = "_lblToolTip";
      this._lblToolTip.Size = new System.Drawing.Size( 637, 30 );
      this._lblToolTip.Text = "Ground Call Ecology";
      this._lblToolTip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // _lblShrubs
      // 
      this._lblShrubs.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline );
      this._lblShrubs.Location = new System.Drawing.Point( 137, 179 );
      this._lblShrubs.Name = "_lblShrubs";
      this._lblShrubs.Size = new System.Drawing.Size( 101, 28 );
      this._lblShrubs.Text = "Shrubs";
      // 
      // _lblShrubHeight
      // 
      this._lblShrubHeight.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._lblShrubHeight.Location = new System.Drawing.Point( 34, 214 );
      this._lblShrubHeight.Name = "_lblShrubHeight";
      this._lblShrubHeight.Size = new System.Drawing.Size( 104, 28 );
      this._lblShrubHeight.Text = "Height";
      // 
      // _lblShrubCrownClosurePercent
      // 
      this._lblShrubCrownClosurePercent.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._lblShrubCrownClosurePercent.Location = new System.Drawing.Point( 276, 214 );
      this._lblShrubCrownClosurePercent.Name = "_lblShrubCrownClosurePercent";
      this._lblShrubCrownClosurePercent.Size = new System.Drawing.Size( 131, 28 );
      this._lblShrubCrownClosurePercent.Text = "Crown Closure %";
      // 
      // _tbShrubHeight
      // 
      this._tbShrubHeight.AllowFocus = true;
      this._tbShrubHeight.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._tbShrubHeight.Location = new System.Drawing.Point( 40, 245 );
      this._tbShrubHeight.Multiline = true;
      this._tbShrubHeight.Name = "_tbShrubHeight";
      this._tbShrubHeight.Size = new System.Drawing.Size( 54, 27 );
      this._tbShrubHeight.TabIndex = 3;
      this._tbShrubHeight.Text = "99.9";
      // 
      // _tbShrubCrownClosurePercent
      // 
      this._tbShrubCrownClosurePercent.AllowFocus = true;
      this._tbShrubCrownClosurePercent.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._tbShrubCrownClosurePercent.Location = new System.Drawing.Point( 300, 245 );
      this._tbShrubCrownClosurePercent.Multiline = true;
      this._tbShrubCrownClosurePercent.Name = "_tbShrubCrownClosurePercent";
      this._tbShrubCrownClosurePercent.Size = new System.Drawing.Size( 45, 27 );
      this._tbShrubCrownClosurePercent.TabIndex = 4;
      this._tbShrubCrownClosurePercent.Text = "100";
      // 
      // _lblSitePositionMeso
      // 
      this._lblSitePositionMeso.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._lblSitePositionMeso.Location = new System.Drawing.Point( 19, 92 );
      this._lblSitePositionMeso.Name = "_lblSitePositionMeso";
      this._lblSitePositionMeso.Size = new System.Drawing.Size( 168, 28 );
      this._lblSitePositionMeso.Text = "Site Position Meso";
      this._lblSitePositionMeso.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // _lblHerbs
      // 
      this._lblHerbs.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline );
      this._lblHerbs.Location = new System.Drawing.Point( 142, 300 );
      this._lblHerbs.Name = "_lblHerbs";
      this._lblHerbs.Size = new System.Drawing.Size( 90, 28 );
      this._lblHerbs.Text = "Herbs";
      // 
      // _lblHerbCoverType
      // 
      this._lblHerbCoverType.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._lblHerbCoverType.Location = new System.Drawing.Point( 19, 340 );
      this._lblHerbCoverType.Name = "_lblHerbCoverType";
      this._lblHerbCoverType.Size = new System.Drawing.Size( 115, 28 );
      this._lblHerbCoverType.Text = "Cover Type";
      // 
      // _lblHerbCoverPercent
      // 
      this._lblHerbCoverPercent.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._lblHerbCoverPercent.Location = new System.Drawing.Point( 160, 340 );
      this._lblHerbCoverPercent.Name = "_lblHerbCoverPercent";
      this._lblHerbCoverPercent.Size = new System.Drawing.Size( 84, 28 );
      this._lblHerbCoverPercent.Text = "Cover %";
      // 
      // _lblBryoidCoverPercent
      // 
      this._lblBryoidCoverPercent.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._lblBryoidCoverPercent.Location = new System.Drawing.Point( 287, 340 );
      this._lblBryoidCoverPercent.Name = "_lblBryoidCoverPercent";
      this._lblBryoidCoverPercent.Size = new System.Drawing.Size( 100, 28 );
      this._lblBryoidCoverPercent.Text = "Bryoid %";
      // 
      // _tbHerbCoverPercent
      // 
      this._tbHerbCoverPercent.AllowFocus = true;
      this._tbHerbCoverPercent.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._tbHerbCoverPercent.Location = new System.Drawing.Point( 175, 371 );
      this._tbHerbCoverPercent.Multiline = true;
      this._tbHerbCoverPercent.Name = "_tbHerbCoverPercent";
      this._tbHerbCoverPercent.Size = new System.Drawing.Size( 45, 27 );
      this._tbHerbCoverPercent.TabIndex = 6;
      this._tbHerbCoverPercent.Text = "100";
      // 
      // _tbBryoidCoverPercent
      // 
      this._tbBryoidCoverPercent.AllowFocus = true;
      this._tbBryoidCoverPercent.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._tbBryoidCoverPercent.Location = new System.Drawing.Point( 300, 371 );
      this._tbBryoidCoverPercent.Multiline = true;
      this._tbBryoidCoverPercent.Name = "_tbBryoidCoverPercent";
      this._tbBryoidCoverPercent.Size = new System.Drawing.Size( 45, 27 );
      this._tbBryoidCoverPercent.TabIndex = 7;
      this._tbBryoidCoverPercent.Text = "100";
      // 
      // _lblSoilRegime
      // 
      this._lblSoilRegime.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline );
      this._lblSoilRegime.Location = new System.Drawing.Point( 208, 59 );
      this._lblSoilRegime.Name = "_lblSoilRegime";
      this._lblSoilRegime.Size = new System.Drawing.Size( 130, 28 );
      this._lblSoilRegime.Text = "Soil Regime";
      // 
      // _tbSitePositionMeso
      // 
      this._tbSitePositionMeso.AllowFocus = true;
      this._tbSitePositionMeso.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._tbSitePositionMeso.Location = new System.Drawing.Point( 85, 123 );
      this._tbSitePositionMeso.Multiline = true;
      this._tbSitePositionMeso.Name = "_tbSitePositionMeso";
      this._tbSitePositionMeso.Size = new System.Drawing.Size( 30, 27 );
      this._tbSitePositionMeso.TabIndex = 0;
      this._tbSitePositionMeso.Text = "1";
      // 
      // _tbHerbCoverType
      // 
      this._tbHerbCoverType.AllowFocus = true;
      this._tbHerbCoverType.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._tbHerbCoverType.Location = new System.Drawing.Point( 60, 371 );
      this._tbHerbCoverType.Multiline = true;
      this._tbHerbCoverType.Name = "_tbHerbCoverType";
      this._tbHerbCoverType.Size = new System.Drawing.Size( 40, 27 );
      this._tbHerbCoverType.TabIndex = 5;
      this._tbHerbCoverType.Text = "HG";
      // 
      // _tbSoilMoistureRegime
      // 
      this._tbSoilMoistureRegime.AllowFocus = true;
      this._tbSoilMoistureRegime.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._tbSoilMoistureRegime.Location = new System.Drawing.Point( 204, 123 );
      this._tbSoilMoistureRegime.Multiline = true;
      this._tbSoilMoistureRegime.Name = "_tbSoilMoistureRegime";
      this._tbSoilMoistureRegime.Size = new System.Drawing.Size( 30, 27 );
      this._tbSoilMoistureRegime.TabIndex = 1;
      this._tbSoilMoistureRegime.Text = "1";
      // 
      // _lblSoilMoistureRegime
      // 
      this._lblSoilMoistureRegime.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._lblSoilMoistureRegime.Location = new System.Drawing.Point( 184, 92 );
      this._lblSoilMoistureRegime.Name = "_lblSoilMoistureRegime";
      this._lblSoilMoistureRegime.Size = new System.Drawing.Size( 81, 28 );
      this._lblSoilMoistureRegime.Text = "Moisture";
      // 
      // _tbSoilNutrientRegime
      // 
      this._tbSoilNutrientRegime.AllowFocus = true;
      this._tbSoilNutrientRegime.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._tbSoilNutrientRegime.Location = new System.Drawing.Point( 312, 123 );
      this._tbSoilNutrientRegime.Multiline = true;
      this._tbSoilNutrientRegime.Name = "_tbSoilNutrientRegime";
      this._tbSoilNutrientRegime.Size = new System.Drawing.Size( 30, 27 );
      this._tbSoilNutrientRegime.TabIndex = 2;
      this._tbSoilNutrientRegime.Text = "A";
      // 
      // _lblSoilNutrientRegime
      // 
      this._lblSoilNutrientRegime.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._lblSoilNutrientRegime.Location = new System.Drawing.Point( 307, 92 );
      this._lblSoilNutrientRegime.Name = "_lblSoilNutrientRegime";
      this._lblSoilNutrientRegime.Size = new System.Drawing.Size( 82, 28 );
      this._lblSoilNutrientRegime.Text = "Nutrient";
      // 
      // _lblNonVegetatedCover
      // 
      this._lblNonVegetatedCover.Font = new System.Drawing.Font( "Tahoma", 7F, System.Drawing.FontStyle.Regular );
      this._lblNonVegetatedCover.Location = new System.Drawing.Point( 425, 77 );
      this._lblNonVegetatedCover.Name = "_lblNonVegetatedCover";
      this._lblNonVegetatedCover.Size = new System.Drawing.Size( 217, 28 );
      this._lblNonVegetatedCover.Text = "Non-Vegetated Cover";
      this._lblNonVegetatedCover.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // lblGridLocation
      // 
      this.lblGridLocation.BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 255 ) ) ) ), ( ( int )( ( ( byte )( 255 ) ) ) ), ( ( int )( ( ( byte )( 128 ) ) ) ) );
      this.lblGridLocation.Location = new System.Drawing.Point( 440, 109 );
      this.lblGridLocation.Name = "lblGridLocation";
      this.lblGridLocation.Size = new System.Drawing.Size( 110, 368 );
      this.lblGridLocation.Text = "Non Veg Cover Grid Goes Here.  This is invisible.\r\n";
      this.lblGridLocation.Visible = false;
      // 
      // FormCalibrationCall
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.ClientSize = new System.Drawing.Size( 640, 480 );
      this.Controls.Add( this.lblGridLocation );
      this.Controls.Add( this._lblToolTip );
      this.Controls.Add( this._lblNonVegetatedCover );
      this.Controls.Add( this._tbSoilNutrientRegime );
      this.Controls.Add( this._lblSoilNutrientRegime );
      this.Controls.Add( this._tbSoilMoistureRegime );
      this.Controls.Add( this._lblSoilMoistureRegime );
      this.Controls.Add( this._tbHerbCoverType );
      this.Controls.Add( this._tbSitePositionMeso );
      this.Controls.Add( this._lblSoilRegime );
      this.Controls.Add( this._tbBryoidCoverPercent );
      this.Controls.Add( this._tbHerbCoverPercent );
      this.Controls.Add( this._lblBryoidCoverPercent );
      this.Controls.Add( this._lblHerbCoverPercent );
      this.Controls.Add( this._lblHerbCoverType );
      this.Controls.Add( this._lblHerbs );
      this.Controls.Add( this._lblSitePositionMeso );
      this.Controls.Add( this._tbShrubCrownClosurePercent );
      this.Controls.Add( this._tbShrubHeight );
      this.Controls.Add( this._lblShrubCrownClosurePercent );
      this.Controls.Add( this._lblShrubHeight );
      this.Controls.Add( this._lblShrubs );
      this.Name = "FormCalibrationCall";
      this.Text = "Ground Call Ecology";
      this.ResumeLayout( false );
    }

    #endregion

    private System.ComponentModel.IContainer components;
    private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblToolTip;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblShrubs;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblShrubHeight;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblShrubCrownClosurePercent;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbShrubHeight;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbShrubCrownClosurePercent;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSitePositionMeso;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblHerbs;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblHerbCoverType;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblHerbCoverPercent;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBryoidCoverPercent;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbHerbCoverPercent;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbBryoidCoverPercent;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSoilRegime;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSitePositionMeso;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbHerbCoverType;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSoilMoistureRegime;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSoilMoistureRegime;
    private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSoilNutrientRegime;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSoilNutrientRegime;
    private SYDAFEN.Common.UI.Labels.MetadataLabel _lblNonVegetatedCover;
    private System.Windows.Forms.Label lblGridLocation;
    private SYDAFEN.Common.Grid.GroundCall.NonVegetatedCoversGrid _dgvNonVegetatedCovers;
  }
}
