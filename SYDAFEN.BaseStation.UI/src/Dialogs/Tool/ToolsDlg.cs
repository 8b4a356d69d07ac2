/*
 * Presents the field calculators as a grid of metadata-driven buttons that run either by mouse
 * click or by digit keys. SetMetadata applies per-button metadata and disables five buttons
 * outright. OnLoad forces some buttons on, takes the read-only state from the current tree detail
 * and attaches click handlers. Keypad and top-row digit keys run the same tool, but only while its
 * button is enabled. Calculators that produce a number are opened through Show, and their result
 * is copied into Value.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.DependencyInjection;
using System;

namespace SYDAFEN.BaseStation.UI.Dialogs.Tool
{
  public partial class ToolsDlg : MetadataDialog, IToolsView
  {
    public ToolsDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
      IToolTipChange toolTipChange, ILookupCache lookupCache, IActiveView activeView,
      IViewMetadataProvider viewMetadataProvider)
      : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
    {
    }

    /// <summary>
    /// Called from OnLoad after base.OnLoad. Butt rot and random numbers are always switched on.
    /// Net factor stays on only if it was already enabled and a log assessment exists; for example,
    /// an enabled button with a null LogAssessment becomes disabled.
    /// </summary>
    private void EnableButtons()
    {
      _btnButtRotGuideTable.Enabled = true;
      _btnRandomNumberCalculator.Enabled = true;
      _btnNetFactorCalculator.Enabled = _btnNetFactorCalculator.Enabled && _Global.LogAssessment != null;
    }

    /// <summary>
    /// Controls are built before base.Initialize so every button field is non-null by the time base
    /// setup runs; SetMetadata and OnLoad dereference them without null checks.
    /// </summary>
    protected override void Initialize()
    {
      InitializeComponent();

      base.Initialize();
    }

    private void OnAutoGenerateAzimuthCalculatorClick(object sender, EventArgs e)
    {
      _ToolTip.Set("Auto Generate Azimuth Calculator not implemented", ErrorType.Warning);
    }

    private void OnButtRotGuideTableClick(object sender, EventArgs e)
    {
      // The guide window is shown modally against this dialog, and the using block disposes it
      // once it closes.
      using (var f = new ButtRottGuide())
      {
        f.ShowDialog(this);
      }
    }

    /// <summary>
    /// Runs the tool only when its button is enabled, as a click would. It returns true whether or
    /// not the tool ran, and the other digit handlers below follow the same pattern.
    /// </summary>
    protected override bool OnD2()
    {
      if (_btnAutoGenerateAzimuthCalculator.Enabled)
      {
        OnAutoGenerateAzimuthCalculatorClick(this, EventArgs.Empty);
      }

      return true;
    }

    /// <summary>
    /// The tree height button is disabled in SetMetadata and gets no click handler, so this key is
    /// the only path to its calculator, and it runs only if the button is enabled.
    /// </summary>
    protected override bool OnD3()
    {
      if (_btnTreeHeightCalculator.Enabled)
      {
        OnTreeHeightCalculatorClick(this, EventArgs.Empty);
      }

      return true;
    }

    protected override bool OnD4()
    {
      if (_btnNetFactorCalculator.Enabled)
      {
        OnNetFactorCalculatorClick(this, EventArgs.Empty);
      }

      return true;
    }

    protected override bool OnD7()
    {
      if (_btnSlopeCalculator.Enabled)
      {
        OnSlopeDistanceCalculatorClick(this, EventArgs.Empty);
      }

      return true;
    }

    protected override bool OnD8()
    {
      if (_btnButtRotGuideTable.Enabled)
      {
        OnButtRotGuideTableClick(this, EventArgs.Empty);
      }

      return true;
    }

    protected override bool OnD9()
    {
      if (_btnRandomNumberCalculator.Enabled)
      {
        OnRandomNumberCalculatorClick(this, EventArgs.Empty);
      }

      return true;
    }

    private void OnLiveOldTreePercentClick(object sender, EventArgs e)
    {
      _ToolTip.Set("Live Old Tree Percent Calculator not implemented", ErrorType.Warning);
    }

    protected override void OnLoad(object sender, EventArgs e)
    {
      base.OnLoad(sender, e);

      EnableButtons();
      // Read-only only when a tree detail exists and is itself read-only; with no current tree the
      // tools open editable.
      IsReadOnly = _Global.TreeDetail != null && _Global.TreeDetail.IsReadOnly;

      // Handlers are attached here rather than in the constructor, and only six buttons get one.
      _btnAutoGenerateAzimuthCalculator.Click += OnAutoGenerateAzimuthCalculatorClick;
      _btnButtRotGuideTable.Click += OnButtRotGuideTableClick;
      _btnLiveOldTreePercentCalculator.Click += OnLiveOldTreePercentClick;
      _btnNetFactorCalculator.Click += OnNetFactorCalculatorClick;
      _btnRandomNumberCalculator.Click += OnRandomNumberCalculatorClick;
      _btnSlopeCalculator.Click += OnSlopeDistanceCalculatorClick;
    }

    /// <summary>
    /// Requires a current tree with a positive total height: a null tree, a null height or a height
    /// of 0 all fall through to the warning. A missing log assessment is replaced by a new one. The
    /// dialog's result is copied into Value, and the return skips the warning.
    /// </summary>
    private void OnNetFactorCalculatorClick(object sender, EventArgs e)
    {
      if (_Global.TreeDetail != null)
      {
        var totalHeight = _Global.TreeDetail.TotalHeight;
        if (totalHeight.HasValue && totalHeight.Value > 0f)
        {
          var logAssessment = _Global.LogAssessment ?? new LogAssessment();
          var result = Show<PcNetFactorDlg>(
            Injector.IsParameter(logAssessment, "logAssessment"),
            Injector.IsParameter(IsReadOnly, "isReadOnly"));
          Value = result.Value;
          return;
        }
      }

      _ToolTip.Set("A valid tree height must be entered for the tree to calculate the Net Factor.", ErrorType.Warning);
    }

    /// <summary>
    /// Keypad digits reuse the top-row handlers so each tool has one key path. OnD1, OnD5 and OnD6
    /// are not overridden here, so keys 1, 5 and 6 get the base behaviour.
    /// </summary>
    protected override bool OnNumPad1()
    {
      return OnD1();
    }

    protected override bool OnNumPad2()
    {
      return OnD2();
    }

    protected override bool OnNumPad3()
    {
      return OnD3();
    }

    protected override bool OnNumPad4()
    {
      return OnD4();
    }

    protected override bool OnNumPad5()
    {
      return OnD5();
    }

    protected override bool OnNumPad6()
    {
      return OnD6();
    }

    protected override bool OnNumPad7()
    {
      return OnD7();
    }

    protected override bool OnNumPad8()
    {
      return OnD8();
    }

    protected override bool OnNumPad9()
    {
      return OnD9();
    }

    /// <summary>
    /// The main-keyboard minus behaves like digit 1, unlike keypad Subtract, which opens the live
    /// old tree percent tool.
    /// </summary>
    protected override bool OnOemMinus()
    {
      return OnD1();
    }

    protected override bool OnOemPeriod()
    {
      return OnDecimal();
    }

    private void OnRandomNumberCalculatorClick(object sender, EventArgs e)
    {
      Show<RandomNumberDlg>();
    }

    private void OnSlopeDistanceCalculatorClick(object sender, EventArgs e)
    {
      // Read-only is recomputed from the tree detail here rather than taken from IsReadOnly, and
      // horizontal-only calculation is passed as false.
      var isReadOnly = _Global.TreeDetail != null && _Global.TreeDetail.IsReadOnly;
      var result = Show<SlopeDistanceCalcDlg>(
        Injector.IsParameter(false, "onlyHorizontalCalculation"),
        Injector.IsParameter(isReadOnly, "isReadOnly"));
      Value = result.Value;
    }

    protected override bool OnSubtract()
    {
      if (_btnLiveOldTreePercentCalculator.Enabled)
      {
        OnLiveOldTreePercentClick(this, EventArgs.Empty);
      }

      return true;
    }

    private void OnTreeHeightCalculatorClick(object sender, EventArgs e)
    {
      var result = Show<HeightCalcDlg>(Injector.IsParameter(IsReadOnly, "isReadOnly"));
      Value = result.Value;
    }

    protected override void SetMetadata()
    {
      base.SetMetadata();

      // The cast throws InvalidCastException if the metadata is not ToolViewMetadata. Buttons with
      // metadata get it applied; the in/out, remaining bark, stem map, top height and tree height
      // buttons are disabled instead.
      var viewMetadata = (ToolViewMetadata)_Metadata;
      _btnAutoGenerateAzimuthCalculator.SetMetadata(viewMetadata.AutoGenerateAzimuthCalculator);
      _btnButtRotGuideTable.SetMetadata(viewMetadata.ButtRotGuideTable);
      _btnInOutCalculator.Enabled = false;
      _btnLeadingSpeciesCalculator.SetMetadata(viewMetadata.LeadingSpeciesCalculator);
      _btnLiveOldTreePercentCalculator.SetMetadata(viewMetadata.LiveOldTreePercentCalculator);
      _btnNetFactorCalculator.SetMetadata(viewMetadata.NetFactorCalculator);
      _btnRandomNumberCalculator.SetMetadata(viewMetadata.RandomNumberCalculator);
      _btnRemainingBarkCalculator.Enabled = false;
      _btnSlopeCalculator.SetMetadata(viewMetadata.SlopeCalculator);
      _btnStemMapHorizontalDistanceCalculator.Enabled = false;
      _btnSuggestTopHeightTree.Enabled = false;
      _btnTreeHeightCalculator.Enabled = false;
    }

    #region IDisposable Implementation
    /// <summary>
    /// Designer components are released only on an explicit dispose, and the base then releases the
    /// form itself.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }
    #endregion
  }
}
