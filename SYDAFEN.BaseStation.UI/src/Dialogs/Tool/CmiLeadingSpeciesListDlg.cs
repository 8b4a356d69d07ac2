/*
 * Shows the trees from a leading-species calculation in a read-only grid, filtered by quadrant
 * with the F2–F6 keys or the matching buttons. OnLoad picks the calculator first. Its first
 * SetDisplayFilter call then reads LeadingSpeciesDisplay, which runs the calculation once, merges
 * in the top-height tree for non-VRI sites and fills the two header labels. The full constructor
 * and the Escape key clear the cached list, so the next dialog recalculates it. On a non-VRI site,
 * Ctrl+F5 returns the selected row's tree id and number and closes the dialog with
 * DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Metadata.Tool;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Grid.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.BaseStation.UI.Dialogs.Tool
{


  public class CmiLeadingSpeciesListDlg : MetadataDialog
  {
    #region Static Properties

    //Static property so changes can be retained between dialog creation and exit.
    private static IdSelfTrackingCollection<LeadingSpeciesVm> _leadingSpeciesDisplay;

    /// <summary>
    /// The collection currently bound to the grid, either the full list or a filtered copy.
    /// OnCtrlF5 indexes it by grid row index, so it must always be the same collection the grid
    /// shows.
    /// </summary>
    private IdSelfTrackingCollection<LeadingSpeciesVm> _dataToDisplay;
    private SiteVisitSequence _SiteVisitSequence;
    /// <summary>
    /// Assigned in OnLoad and used by LeadingSpeciesDisplay, so no filter can be applied before
    /// OnLoad has run.
    /// </summary>
    private SampleTreeCalculator _leadingSpeciesCalculator;

    #endregion

    #region Controls

    private readonly IContainer components = null;
    private LeadingSpeciesVmGrid _dgvLeadingSpeciesVmDetails;
    private MetadataButton btnF2All;
    private MetadataButton btnF3NE;
    private MetadataButton btnF4SE;
    private MetadataButton btnF5SW;
    private MetadataButton btnF6NW;
    private MetadataLabel LblDisplayedQuadrant;
    private MetadataLabel lblEscape;
    private Label lblSpeciesPercents;
    private Label lblTopHeight;
    private MetadataLabel lblPlotSegmentText;

    #endregion

    /// <summary>
    /// Escape closes with Cancel, so the caller gets no selected tree.
    /// </summary>
    protected override DialogResult EscKeyDialogResult
    {
      get
      {
        return DialogResult.Cancel;
      }
    }


    #region Initialize

    public CmiLeadingSpeciesListDlg()
    {
      InitializeComponent();
    }
    public CmiLeadingSpeciesListDlg(IDomainProcessor domainProcessor,
                                 IDataGlobal dataGlobal,
                                 IGlobal global,
                                 IWaitCursor waitCursor,
                                 IToolTipChange toolTip,
                                 ILookupCache lookupCache,
                                 IActiveView activeView,
                                 IViewMetadataProvider viewMetadataProvider)
      : base(domainProcessor,
            dataGlobal, global, waitCursor, toolTip, lookupCache,
            activeView, viewMetadataProvider)
    {

      // Clears the shared list so this new dialog recalculates rather than showing rows from an
      // earlier instance.
      _leadingSpeciesDisplay = null;
    }

    /// <summary>
    /// Computes the list only when the cache is empty. For non-VRI sites the top-height tree is
    /// marked: if it is already a row, its LeadingCode gets a "T" prefix (for example "1" becomes
    /// "T1"); otherwise the tree is inserted as row 0.
    /// </summary>
    private IdSelfTrackingCollection<LeadingSpeciesVm> LeadingSpeciesDisplay
    {
      get
      {
        if (_leadingSpeciesDisplay == null)
        {
          _leadingSpeciesDisplay = _leadingSpeciesCalculator.Calculate(_SiteVisitSequence, null);

          LeadingSpeciesVm topHeightTree = _leadingSpeciesCalculator.TopHeightTree;
          if (!_DataGlobal.SitePurpose.IsVri())
          {
            if (topHeightTree != null)
            {
              // SingleOrDefault throws if more than one row has the same
              // TreeMeasurementInstanceId.
              var existingTopHeightTree =
                _leadingSpeciesDisplay.SingleOrDefault(lst => lst.TreeMeasurementInstanceId == topHeightTree.TreeMeasurementInstanceId);
              if (existingTopHeightTree == null)
                _leadingSpeciesDisplay.Insert(0, topHeightTree);
              else
                existingTopHeightTree.LeadingCode = "T" + existingTopHeightTree.LeadingCode;

              lblTopHeight.Text = TopHeightText(_leadingSpeciesCalculator.TopHeightTree);
            }
            else
              lblTopHeight.Text = string.Empty;
          }
          else
          {
            lblTopHeight.Text = string.Empty;
          }

        }

        // Refreshed on every read, including reads served from the cache.
        lblSpeciesPercents.Text = _leadingSpeciesCalculator.SpeciesPercents;
        return _leadingSpeciesDisplay;
      }
    }
    public Guid SelectedTreeMeasurementInstanceId { get; private set; }
    public int SelectedTreeNumber { get; private set; }

    /// <summary>
    /// Returns true in every case, so the base never handles Ctrl+F5. VRI sites get no navigation,
    /// and nothing happens without a current cell.
    /// </summary>
    protected override bool OnCtrlF5()
    {
      if (_DataGlobal.SitePurpose.IsVri())
      {
        return true;
      }

      if (_dgvLeadingSpeciesVmDetails.CurrentCell != null)
      {
        if (_dataToDisplay[_dgvLeadingSpeciesVmDetails.CurrentCell.RowIndex] != null)
        {
          SelectedTreeMeasurementInstanceId = _dataToDisplay[_dgvLeadingSpeciesVmDetails.CurrentCell.RowIndex].TreeMeasurementInstanceId;
          // Int32.Parse throws if TreeNumber is not a whole number.
          SelectedTreeNumber = Int32.Parse(_dataToDisplay[_dgvLeadingSpeciesVmDetails.CurrentCell.RowIndex].TreeNumber);
          DialogResult = DialogResult.OK;
          Close();
        }
        else
        {
          Msg.Warn("Cannot go to tree.  Selected tree doesn't exist.");
        }
      }

      return true;
    }

    private void btnF2All_Click(object sender, EventArgs e)
    {
      SetDisplayFilter( "All");
    }

    private void btnF3NE_Click(object sender, EventArgs e)
    {
      SetDisplayFilter( "N/E");
    }

    private void btnF4SE_Click(object sender, EventArgs e)
    {
      SetDisplayFilter("S/E");
    }

    private void btnF5SW_Click(object sender, EventArgs e)
    {
      SetDisplayFilter("S/W");
    }

    private void btnF6NW_Click(object sender, EventArgs e)
    {
      SetDisplayFilter( "N/W");
    }


    protected override void Initialize()
    {
      // The controls must exist before base initialization runs.
      InitializeComponent();

      base.Initialize();
    }

    protected override void OnLoad(object sender, EventArgs e)
    {
      base.OnLoad(sender, e);
      _leadingSpeciesCalculator = SampleTreeCalculator.GetCalculatorForSampleType(_DataGlobal);
      // With no visit count, fewer than two visits, or a VRI site, the escape hint is moved toward
      // the middle of the dialog.
      if (!_Global.SiteVisitCount.HasValue || _Global.SiteVisitCount < 2 || _DataGlobal.SitePurpose.IsVri() )
      {
        lblEscape.Location = new System.Drawing.Point(Width / 2 - 50, lblEscape.Location.Y);
      }

      _dgvLeadingSpeciesVmDetails.OnLoad();
      _dgvLeadingSpeciesVmDetails.DefaultCellStyle.NullValue = "-";

      // This first filter call triggers the calculation, so it has to follow the calculator
      // assignment above.
      SetDisplayFilter("All");
      Text = "Leading Species Calculator";
      ActiveControl = btnF2All;
      _dgvLeadingSpeciesVmDetails.ReadOnly = true;

      if (_DataGlobal.SitePurpose.IsVri())
      {
        // For VRI sites, each quadrant column header gets a second line showing the calculator's
        // plot segment value for that column (none for an auxiliary plot not added yet).
        _dgvLeadingSpeciesVmDetails.Columns["I"].HeaderText = $"I\r\n{_leadingSpeciesCalculator.PlotSegments[PlotMeasurementType.TM]}";
        // The auxiliary segments use FirstOrDefault, so a missing key leaves the header's second
        // line empty, unlike the direct TM lookup above.
        _dgvLeadingSpeciesVmDetails.Columns["N"].HeaderText = $"N\r\n{_leadingSpeciesCalculator.PlotSegments.FirstOrDefault(s => s.Key == PlotMeasurementType.AuxN).Value}";
        _dgvLeadingSpeciesVmDetails.Columns["E"].HeaderText = $"E\r\n{_leadingSpeciesCalculator.PlotSegments.FirstOrDefault(s => s.Key == PlotMeasurementType.AuxE).Value}";
        _dgvLeadingSpeciesVmDetails.Columns["S"].HeaderText = $"S\r\n{_leadingSpeciesCalculator.PlotSegments.FirstOrDefault(s => s.Key == PlotMeasurementType.AuxS).Value}";
        _dgvLeadingSpeciesVmDetails.Columns["W"].HeaderText = $"W\r\n{_leadingSpeciesCalculator.PlotSegments.FirstOrDefault(s => s.Key == PlotMeasurementType.AuxW).Value}";
      }

      // Handlers are wired only when the F2 button is visible, which is the same test
      // ProcessCmdKey uses before acting on F2–F6.
      if (btnF2All.Visible)
      {
        btnF2All.Click += btnF2All_Click;
        btnF3NE.Click += btnF3NE_Click;
        btnF4SE.Click += btnF4SE_Click;
        btnF5SW.Click += btnF5SW_Click;
        btnF6NW.Click += btnF6NW_Click;
      }
    }

    #endregion

    #region Processing

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (keyData == Keys.Escape)
      {
        // Discards the shared list on Escape so it is recomputed next time. The key still falls
        // through to the base handler below.
        _leadingSpeciesDisplay = null;
      }

      // True marks F2–F6 as handled so they do not reach the base handler. It stays false when the
      // buttons are hidden.
      bool isControlEvent = false;
      if (btnF2All.Visible)
      {
        isControlEvent = true;
        switch (keyData)
        {
          case Keys.F2:
            SetDisplayFilter("All");
            btnF2All.Select();
            break;

          case Keys.F3:
            SetDisplayFilter("N/E");
            btnF3NE.Select();
            break;

          case Keys.F4:
            SetDisplayFilter("S/E");
            btnF4SE.Select();
            break;

          case Keys.F5:
            SetDisplayFilter("S/W");
            btnF5SW.Select();
            break;

          case Keys.F6:
            SetDisplayFilter("N/W");
            btnF6NW.Select();
            break;
          // Every other key, including Ctrl+F5 and Escape, goes on to the base handler.
          default:
            isControlEvent = false;
            break;
        }
      }

      return isControlEvent || base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// "All" binds the shared collection itself. Any other filter builds a new collection of the
    /// rows whose QuadrantLabel contains the text, so "N/E" matches any label that includes "N/E".
    /// The grid is then invalidated so it repaints with the new rows.
    /// </summary>
    private void SetDisplayFilter(string filter)
    {
      if (filter == "All")
      {
        _dataToDisplay = LeadingSpeciesDisplay;
      }
      else
      {
        _dataToDisplay = LeadingSpeciesDisplay.Where(x => x.QuadrantLabel.Contains(filter)).ToIdSelfTrackingCollection(true);
      }
      _dgvLeadingSpeciesVmDetails.BindSource(_dataToDisplay);
      _dgvLeadingSpeciesVmDetails.Invalidate();
    }

    #endregion

    #region Metadata

    protected override void SetMetadata()
    {
      base.SetMetadata();
      // A direct cast throws if _Metadata is some other type, so the null check only covers
      // missing metadata.
      var metadata = (CtrlCmiLeadingSpeciesListMetadata)_Metadata;
      if (metadata != null)
      {
        _dgvLeadingSpeciesVmDetails.SetMetadata(metadata.LeadingSpeciesDetailsGrid);

        btnF2All.SetMetadata(metadata.BtnF2All);
        btnF3NE.SetMetadata(metadata.BtnF3NE);
        btnF4SE.SetMetadata(metadata.BtnF4SE);
        btnF5SW.SetMetadata(metadata.BtnF5SW);
        btnF6NW.SetMetadata(metadata.BtnF6NW);

        lblEscape.SetMetadata(metadata.LblEscape);
        LblDisplayedQuadrant.SetMetadata(metadata.LblDisplayedQuadrant);
        lblPlotSegmentText.SetMetadata(metadata.LblPlotSegmentText);
      }

      // Applied whether or not metadata was found, so the grid never offers add or delete rows.
      _dgvLeadingSpeciesVmDetails.AllowUserToAddRows = false;
      _dgvLeadingSpeciesVmDetails.AllowUserToDeleteRows = false;
    }
    #endregion

    /// <summary>
    /// Builds the label text, for example "Top Ht Tree: N/E - #12 &lt;species&gt; DBH
    /// &lt;diameter&gt;", or "Top Ht Tree: N/A" when there is no tree.
    /// </summary>
    private string TopHeightText(LeadingSpeciesVm topHeightTree)
    {
      if (topHeightTree == null)
        return "Top Ht Tree: N/A";
      else
        return $"Top Ht Tree: {topHeightTree.QuadrantLabel} - #{topHeightTree.TreeNumber} {topHeightTree.Species} DBH {topHeightTree.Diameter}";
    }

    #region Designer

    protected override void Dispose(bool disposing)
    {
      // Releases the designer container only on explicit disposal; finalizer calls skip it.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The buttons take tab order 0–4 so focus starts on F2, and the grid cannot
    /// take focus. The placeholder label texts are replaced by LeadingSpeciesDisplay.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblEscape = new MetadataLabel();
      this.btnF2All = new MetadataButton();
      this.LblDisplayedQuadrant = new MetadataLabel();
      this.btnF3NE = new MetadataButton();
      this.btnF4SE = new MetadataButton();
      this.btnF5SW = new MetadataButton();
      this.btnF6NW = new MetadataButton();
      this.lblSpeciesPercents = new System.Windows.Forms.Label();
      this._dgvLeadingSpeciesVmDetails = new LeadingSpeciesVmGrid();
      this.lblTopHeight = new System.Windows.Forms.Label();
      this.lblPlotSegmentText = new MetadataLabel();
      ((System.ComponentModel.ISupportInitialize)(this._dgvLeadingSpeciesVmDetails)).BeginInit();
      this.SuspendLayout();
      // 
      // lblEscape
      // 
      this.lblEscape.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.lblEscape.AutoSize = true;
      this.lblEscape.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
      this.lblEscape.Location = new System.Drawing.Point(15, 402);
      this.lblEscape.Name = "lblEscape";
      this.lblEscape.Size = new System.Drawing.Size(105, 21);
      this.lblEscape.TabIndex = 3;
      this.lblEscape.Text = "ESC to close.";
      this.lblEscape.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnF2All
      // 
      this.btnF2All.AllowFocus = true;
      this.btnF2All.Location = new System.Drawing.Point(158, 342);
      this.btnF2All.Name = "btnF2All";
      this.btnF2All.Size = new System.Drawing.Size(75, 48);
      this.btnF2All.TabIndex = 0;
      this.btnF2All.Text = "All  F2";
      this.btnF2All.UseVisualStyleBackColor = true;
      // 
      // LblDisplayedQuadrant
      // 
      this.LblDisplayedQuadrant.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.LblDisplayedQuadrant.AutoSize = true;
      this.LblDisplayedQuadrant.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
      this.LblDisplayedQuadrant.Location = new System.Drawing.Point(7, 359);
      this.LblDisplayedQuadrant.Name = "LblDisplayedQuadrant";
      this.LblDisplayedQuadrant.Size = new System.Drawing.Size(166, 21);
      this.LblDisplayedQuadrant.TabIndex = 5;
      this.LblDisplayedQuadrant.Text = "Displayed Quadrant:";
      this.LblDisplayedQuadrant.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnF3NE
      // 
      this.btnF3NE.AllowFocus = true;
      this.btnF3NE.Location = new System.Drawing.Point(239, 343);
      this.btnF3NE.Name = "btnF3NE";
      this.btnF3NE.Size = new System.Drawing.Size(75, 48);
      this.btnF3NE.TabIndex = 1;
      this.btnF3NE.Text = "N/E  F3";
      this.btnF3NE.UseVisualStyleBackColor = true;
      // 
      // btnF4SE
      // 
      this.btnF4SE.AllowFocus = true;
      this.btnF4SE.Location = new System.Drawing.Point(320, 343);
      this.btnF4SE.Name = "btnF4SE";
      this.btnF4SE.Size = new System.Drawing.Size(75, 48);
      this.btnF4SE.TabIndex = 2;
      this.btnF4SE.Text = "S/E  F4";
      this.btnF4SE.UseVisualStyleBackColor = true;
      // 
      // btnF5SW
      // 
      this.btnF5SW.AllowFocus = true;
      this.btnF5SW.Location = new System.Drawing.Point(401, 343);
      this.btnF5SW.Name = "btnF5SW";
      this.btnF5SW.Size = new System.Drawing.Size(75, 48);
      this.btnF5SW.TabIndex = 3;
      this.btnF5SW.Text = "S/W  F5";
      this.btnF5SW.UseVisualStyleBackColor = true;
      // 
      // btnF6NW
      // 
      this.btnF6NW.AllowFocus = true;
      this.btnF6NW.Location = new System.Drawing.Point(483, 342);
      this.btnF6NW.Name = "btnF6NW";
      this.btnF6NW.Size = new System.Drawing.Size(75, 48);
      this.btnF6NW.TabIndex = 4;
      this.btnF6NW.Text = "N/W  F6";
      this.btnF6NW.UseVisualStyleBackColor = true;
      // 
      // lblSpeciesPercents
      // 
      this.lblSpeciesPercents.AutoEllipsis = true;
      this.lblSpeciesPercents.Location = new System.Drawing.Point(277, 4);
      this.lblSpeciesPercents.Name = "lblSpeciesPercents";
      this.lblSpeciesPercents.Size = new System.Drawing.Size(281, 23);
      this.lblSpeciesPercents.TabIndex = 6;
      this.lblSpeciesPercents.Text = "species label";
      this.lblSpeciesPercents.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // _dgvLeadingSpeciesVmDetails
      // 
      this._dgvLeadingSpeciesVmDetails.AllowFocus = false;
      this._dgvLeadingSpeciesVmDetails.AllowUserToResizeColumns = false;
      this._dgvLeadingSpeciesVmDetails.AllowUserToResizeRows = false;
      this._dgvLeadingSpeciesVmDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this._dgvLeadingSpeciesVmDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
      this._dgvLeadingSpeciesVmDetails.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
      this._dgvLeadingSpeciesVmDetails.CausesValidation = false;
      this._dgvLeadingSpeciesVmDetails.CodeContextMenuShowing = false;
      this._dgvLeadingSpeciesVmDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this._dgvLeadingSpeciesVmDetails.CurrentSection = null;
      this._dgvLeadingSpeciesVmDetails.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
      this._dgvLeadingSpeciesVmDetails.Location = new System.Drawing.Point(4, 30);
      this._dgvLeadingSpeciesVmDetails.MaxRows = int.MaxValue;
      this._dgvLeadingSpeciesVmDetails.MinimumSize = new System.Drawing.Size(300, 300);
      this._dgvLeadingSpeciesVmDetails.MultiSelect = false;
      this._dgvLeadingSpeciesVmDetails.Name = "_dgvLeadingSpeciesVmDetails";
      this._dgvLeadingSpeciesVmDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this._dgvLeadingSpeciesVmDetails.Size = new System.Drawing.Size(554, 306);
      this._dgvLeadingSpeciesVmDetails.TabIndex = 5;
      this._dgvLeadingSpeciesVmDetails.Undoing = false;
      // 
      // lblTopHeight
      // 
      this.lblTopHeight.AutoEllipsis = true;
      this.lblTopHeight.Location = new System.Drawing.Point(1, 4);
      this.lblTopHeight.Name = "lblTopHeight";
      this.lblTopHeight.Size = new System.Drawing.Size(281, 23);
      this.lblTopHeight.TabIndex = 8;
      this.lblTopHeight.Text = "top height result";
      this.lblTopHeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblPlotSegmentText
      // 
      this.lblPlotSegmentText.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.lblPlotSegmentText.AutoSize = true;
      this.lblPlotSegmentText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblPlotSegmentText.Location = new System.Drawing.Point(0, 347);
      this.lblPlotSegmentText.Name = "lblPlotSegmentText";
      this.lblPlotSegmentText.Size = new System.Drawing.Size(490, 20);
      this.lblPlotSegmentText.TabIndex = 10;
      this.lblPlotSegmentText.Text = "Note: tree tallies above may have been adjusted for half or quarter plots.";
      this.lblPlotSegmentText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // CmiLeadingSpeciesListDlg
      // 
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(567, 428);
      this.ControlBox = false;
      this.Controls.Add(this.lblPlotSegmentText);
      this.Controls.Add(this.lblTopHeight);
      this.Controls.Add(this.lblSpeciesPercents);
      this.Controls.Add(this.btnF6NW);
      this.Controls.Add(this.btnF5SW);
      this.Controls.Add(this.btnF4SE);
      this.Controls.Add(this.btnF3NE);
      this.Controls.Add(this.LblDisplayedQuadrant);
      this.Controls.Add(this.btnF2All);
      this.Controls.Add(this.lblEscape);
      this.Controls.Add(this._dgvLeadingSpeciesVmDetails);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(200, 200);
      this.Name = "CmiLeadingSpeciesListDlg";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      ((System.ComponentModel.ISupportInitialize)(this._dgvLeadingSpeciesVmDetails)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
