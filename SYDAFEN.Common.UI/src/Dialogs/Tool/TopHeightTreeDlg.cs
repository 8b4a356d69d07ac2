/*
 * Shows one tree from the current site visit: the one with the largest positive diameter among
 * trees that are in the plot, not residual, live, standing and of crown class "C" or "D". Controls
 * are built by InitializeComponent, called directly by the parameterless constructor and by the
 * Initialize override for the injected one. OnLoad runs the base load, then LoadTree fills four
 * value labels.
 */
#nullable enable

using System;
using System.ComponentModel;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
  public class TopHeightTreeDlg : MetadataDialog
  {
    private Label label1;
    private Label label2;
    private Label label21;
    private Label label3;
    private Label label4;
    private Label label5;
    private Label lblCrownClass;
    private Label lblDBH;
    private Label lblSpecies;
    private Label lblTree;

    private readonly IContainer components;

    public TopHeightTreeDlg() 
    {
      InitializeComponent();
    }

    public TopHeightTreeDlg(Processor.Core.IDomainProcessor domainProcessor, SYDAFEN.Common.Domain.Core.IDataGlobal dataGlobal, Processor.Data.IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, SYDAFEN.Common.Domain.LookUp.ILookupCache lookupCache, Processor.EventAggregator.ActiveView.IActiveView activeView, Processor.View.Metadata.Core.IViewMetadataProvider viewMetadataProvider) 
      : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
    {
       
    }

    /// <summary>
    /// Re-read from _Global on each access, for whichever site visit sequence is current at that
    /// moment.
    /// </summary>
    private IIdSelfTrackingCollection<TreeDetailVm> TreeDetails => _Global.SiteVisitTreeDetails(SiteVisitSequence.Current);


    /// <summary>
    /// The controls are built here rather than in the injected constructor, so they exist before
    /// base.Initialize runs.
    /// </summary>
    protected override void Initialize() 
    {
      InitializeComponent();

      base.Initialize();
    }

    private void LoadTree()
    {
      // Clears the designer's sample values, so nothing stale shows when no tree qualifies.
      this.lblTree.Text = string.Empty;
      this.lblSpecies.Text = string.Empty;
      this.lblCrownClass.Text = string.Empty;
      this.lblDBH.Text = string.Empty;

      // Starting at 0 means a tree needs a positive diameter to be picked. If no tree qualifies,
      // the labels stay empty.
      float max = 0;

      foreach (var tree in TreeDetails)
      {
        if (tree.Diameter != null)

          if (tree.Diameter > max)
            if (tree.IsInPlot == true && tree.IsResidual == false && tree.IsLive == true && tree.IsStanding == true )
              if (tree.CrownClass == "C" || tree.CrownClass == "D")
              {
                this.lblTree.Text = tree.Number.ToString();
                this.lblSpecies.Text = tree.Species;
                this.lblCrownClass.Text = tree.CrownClass;
                this.lblDBH.Text = tree.Diameter.ToString();
                // Diameter is non-null here, checked above.
                max = tree.Diameter.Value;
          }
      }

    }
    protected override void OnLoad(object sender, EventArgs e)
    {
      base.OnLoad(sender, e);
      // The tree is loaded after the base load, so TreeDetails is read once the base dialog is set
      // up.
      this.LoadTree();
    }


    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) 
    {
      if (disposing && (components != null)) 
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Header labels sit at y=60 and value labels at y=90 in the same four columns; the values'
    /// sample text is cleared by LoadTree.
    /// </summary>
    private void InitializeComponent() 
    {
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.lblTree = new System.Windows.Forms.Label();
      this.lblSpecies = new System.Windows.Forms.Label();
      this.lblDBH = new System.Windows.Forms.Label();
      this.lblCrownClass = new System.Windows.Forms.Label();
      this.label21 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      this.label1.Location = new System.Drawing.Point(12, 60);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(62, 20);
      this.label1.TabIndex = 9;
      this.label1.Text = "Tree";
      this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.label2.Location = new System.Drawing.Point(80, 60);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(62, 20);
      this.label2.TabIndex = 2;
      this.label2.Text = "Species";
      this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.label3.Location = new System.Drawing.Point(148, 60);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(62, 20);
      this.label3.TabIndex = 1;
      this.label3.Text = "DBH";
      this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.label4.Location = new System.Drawing.Point(216, 60);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(74, 20);
      this.label4.TabIndex = 0;
      this.label4.Text = "Crown Class";
      this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.lblTree.Location = new System.Drawing.Point(12, 90);
      this.lblTree.Name = "lblTree";
      this.lblTree.Size = new System.Drawing.Size(62, 20);
      this.lblTree.TabIndex = 7;
      this.lblTree.Text = "2";
      this.lblTree.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.lblSpecies.Location = new System.Drawing.Point(80, 90);
      this.lblSpecies.Name = "lblSpecies";
      this.lblSpecies.Size = new System.Drawing.Size(62, 20);
      this.lblSpecies.TabIndex = 6;
      this.lblSpecies.Text = "HM";
      this.lblSpecies.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.lblDBH.Location = new System.Drawing.Point(148, 90);
      this.lblDBH.Name = "lblDBH";
      this.lblDBH.Size = new System.Drawing.Size(62, 20);
      this.lblDBH.TabIndex = 5;
      this.lblDBH.Text = "96.2";
      this.lblDBH.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.lblCrownClass.Location = new System.Drawing.Point(216, 90);
      this.lblCrownClass.Name = "lblCrownClass";
      this.lblCrownClass.Size = new System.Drawing.Size(62, 20);
      this.lblCrownClass.TabIndex = 4;
      this.lblCrownClass.Text = "D";
      this.lblCrownClass.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.label21.Location = new System.Drawing.Point(80, 125);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(113, 20);
      this.label21.TabIndex = 3;
      this.label21.Text = "Press ESC to exit.";
      this.label21.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.label5.Location = new System.Drawing.Point(62, 6);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(196, 40);
      this.label5.TabIndex = 8;
      this.label5.Text = "This is the suggested Top Height Tree in the Current Plot";
      this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(320, 158);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label21);
      this.Controls.Add(this.lblCrownClass);
      this.Controls.Add(this.lblDBH);
      this.Controls.Add(this.lblSpecies);
      this.Controls.Add(this.lblTree);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label1);
      this.Name = "TopHeightTreeDlg";
      this.Text = "Top Height Tree";
      this.ResumeLayout(false);
    }
  }
}
