/*
 * Holds per-site-visit working state: view models and collections cached by SiteVisitSequence and
 * PlotMeasurementType, the selected tree detail, and validation results. The constructor stores
 * the injected services and subscribes to active-view changes. A new tree detail is built by
 * NewTreeDetailVm, which calls InitializeTreeDetailVm; that method looks up the plot measurement
 * for sequence 0 and TreePlotNumber, then asks DomainProcessor for the tree number and tree id.
 * HandleZmodeChange asks the user before clearing loss, damage and log rows and posts the clearing
 * back through the control. Plot measurement lookups walk the nested _plotMeasurements
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Data
{
  public partial class Global : IGlobal
  {
    private readonly ISiteVisitChanged _siteVisitChanged;
    private IDomainProcessor _domainProcessor;
    private Guid? _siteVisitId;
    private TreeDetailVm _treeDetail;
    private IValidator _validator;
    private Dictionary<SiteVisitSequence, VriHeaderVm> _vriHeaderVm;
    private Dictionary<SiteVisitSequence, GcHeaderNavVm> _gcHeaderVm;
    private IdSelfTrackingCollection<AccessNote> _accessNotes;
    private readonly IDataGlobal _dataGlobal;
    private Dictionary<SiteVisitSequence, SiteNavigationVm> _siteNavigationVm;
    private Dictionary<SiteVisitSequence, IIdSelfTrackingCollection<WalkThruVm>> _walkThruVms;
    private Dictionary<SiteVisitSequence, IIdSelfTrackingCollection<Transect>> _transects;
    private Dictionary<SiteVisitSequence, Guid?> _siteVisitIdLookup;
    private Dictionary<Guid, SiteVisitSequence> _siteVisitSequenceLookup;
    private List<Guid> _siteVisitIds;
    private Transect _currentTransect;
    private Dictionary<SiteVisitSequence, Dictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>>> _plotClusters;
    private readonly IDomainMetadataRepository _domainMetadataRepository;
    private SiteVisit _siteVisit;
    private Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, VegetativeLayerSummaryVm>> _vegetativeLayerSummaryVm;
    private readonly IViewMappingProvider _viewMappingProvider;
    /// <summary>
    /// Created once and never replaced, so the PlotMeasurements property always returns this same
    /// instance and entries added through it are visible to the lookups below; the outer key is the
    /// measurement type, the inner key the visit sequence.
    /// </summary>
    private readonly Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, IdSelfTrackingCollection<PlotMeasurement>>> _plotMeasurements = new Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, IdSelfTrackingCollection<PlotMeasurement>>>();
    private Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, VegetativePlotItemVmCollection>> _vegetativePlotItems;
    private Dictionary<SiteVisitSequence, RangeMeasurement> _rangeMeasurements;
    private Dictionary<SiteVisitSequence, RangeMicroPlotVmCollection> _rangeMicroPlotVms;
    private CalibrationCall _calibrationCall;
    private readonly IMapper _mapper;
    private ILookupCache _lookupCache;
    private OcularLayerVmCollection _ocularLayerVms;

    public Global(IActiveView activeView,
      IDataGlobal dataGlobal,
      IDomainMetadataRepository domainMetadataRepository,
      IViewMappingProvider viewMappingProvider,
      IMapper mapper,
      ISiteVisitChanged siteVisitChanged)
    {
      // Created here so ValidationResults is non-null before any validation has run.
      ValidationResults = new IdSelfTrackingCollection<ValidationResult>();

      _dataGlobal = dataGlobal;
      _domainMetadataRepository = domainMetadataRepository;
      _viewMappingProvider = viewMappingProvider;
      _mapper = mapper;
      // OnActiveViewChange is called on each active-view change for as long as this object lives.
      activeView.Subscribe(OnActiveViewChange);
      _siteVisitChanged = siteVisitChanged;
    }

    // ReSharper disable once InconsistentNaming
    public Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, IdSelfTrackingCollection<PlotMeasurement>>> PlotMeasurements
    {
      get
      {
        return _plotMeasurements;
      }
    }

    public TreeDetailVm NewTreeDetailVm(PlotMeasurementType plotMeasurementType, Int32 index)
    {
      var treeDetail = new TreeDetailVm();
      InitializeTreeDetailVm(plotMeasurementType, TreeDetails, index, treeDetail);
      return treeDetail;
    }

    public IEnumerable<int> PlotTreeNumbers(Guid plotId)
    {
      // Uses the tree details of sequence 0 only, drops trees without a number and removes
      // repeats; numbers 1, 2, 2 and null for the plot give 1, 2.
      return SiteVisitTreeDetails(0).Where(
        td => td.PlotId == plotId && td.Number != null).Select(
          td => td.Number.Value).Distinct();
    }

    public SiteVisitPurpose? SiteVisitPurpose
    { 
      get
      {
        return _dataGlobal.SiteVisitPurpose;
      } 
    }

    public Int32? TreePlotNumber { get; set; }
    public Guid? TreePlotId { get; set; }

    #region Trees

    public void InitializeTreeDetailVm(PlotMeasurementType? plotMeasurementType, IIdSelfTrackingCollection<TreeDetailVm> treeDetails,
      Int32 index, TreeDetailVm treeDetail)
    {
      // Tracking is off while defaults are assigned and turned back on after them.
      treeDetail.TrackingOff();

      if (plotMeasurementType != null)
      {
        treeDetail.PlotMeasurementType = plotMeasurementType.Value;
      }

      // When no type is given, PlotMeasurementId and PlotId must already be set on treeDetail,
      // because PlotId.Value is read below.
      if (plotMeasurementType != null)
      {
        // Looks up the measurement for sequence 0 and the plot number in TreePlotNumber.
        PlotMeasurement plotMeasurement = PlotMeasurement(plotMeasurementType.Value, 0, TreePlotNumber);

        treeDetail.PlotMeasurementId = plotMeasurement.Id;
        treeDetail.PlotId = plotMeasurement.PlotId;
      }

      // The number depends on the measurement, the trees already in treeDetails and index, so the
      // measurement id must be set before this call.
      Int32 number = DomainProcessor.NextTreeNumber(treeDetail.PlotMeasurementId, treeDetails, index);
      
      // SiteVisitId, PlotId and TreeMeasurementId must have values here; an empty nullable makes
      // .Value throw InvalidOperationException.
      treeDetail.SiteVisitId = SiteVisitId.Value;
      treeDetail.TreeDetailId = Guid.NewGuid();
      treeDetail.TreeId = DomainProcessor.GetTreeId(number, treeDetail.PlotId.Value, treeDetail.PlotMeasurementId, treeDetail.TreeMeasurementId.Value);

      treeDetail.Number = number;
      treeDetail.CrownClass = StringConstants.DOES_NOT_APPLY;

      if (_dataGlobal.SitePurpose.IsGroundCall())
      {
        treeDetail.TreeExtantStance = "L S";
      }

      treeDetail.TrackingOn();
      treeDetail.IsPlaceHolder = true;

      // The new detail becomes the selected one only when none is selected, so an existing
      // selection is kept.
      if (TreeDetail == null)
      {
        SetTreeDetail(treeDetail);
      }
    }

    public void HandleZmodeChange(Control c, String prevMode, Action postClearAction, Action cancelAction)
    {
      //set mode to unknown if losses, logs or damage rows exist
      var confirmation = true;
      // Collects the names of the non-empty row kinds; loss and damage rows give "Loss, Damages,
      // ", trimmed below to "Loss, Damages".
      var from = String.Empty;
      if (TreeDetail.TreeLossIndicators.Any())
      {
        from += "Loss, ";
      }
      if (TreeDetail.TreeDamages.Any())
      {
        from += "Damages, ";
      }
      if (TreeDetail.LogAssessments.Any())
      {
        from += "Logs/Net-Factors";
      }
      // Nothing to clear, so postClearAction runs at once, without a prompt or BeginInvoke.
      if (from.Length == 0)
      {
        if (postClearAction != null)
        {
          postClearAction();
        }
      }
      else
      {
        if (from.EndsWith(", "))
        {
          from = from.Substring(0, from.Length - 2);
        }
        confirmation = (MessageBox.Show(String.Format("'Z' trees don't have loss, damage or logs.\r\nDo you want to clear existing {0} for this tree?", from), "SYDAFEN", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes);

        if (confirmation)
        {
          // BeginInvoke queues the clearing on the control's thread to run after the current
          // handler returns; the selected log, loss and damage are set to null before their
          // collections are cleared.
          c.BeginInvoke((Action)(() =>
          {
            LogAssessment = null;
            TreeLossIndicator = null;
            TreeDamage = null;
            TreeDetail.TreeDamages.Clear();
            TreeDetail.LogAssessments.Clear();
            TreeDetail.TreeLossIndicators.Clear();
            if (postClearAction != null)
            {
              postClearAction();
            }
          }));
        }
        else
        {
          if (cancelAction != null)
          {
            // The anomaly goes back to prevMode only when a cancelAction is supplied; without one
            // the new mode stays even though the user declined.
            TreeDetail.MeasurementAnomaly = prevMode;
            c.BeginInvoke((Action)cancelAction);
          }
        }
      }
    }

    #endregion

    #region PlotMeasurement

    /// <summary>
    /// Passes sequence 0 to the lookup.
    /// </summary>
    public PlotMeasurement CurrentPlotMeasurement(PlotMeasurementType plotMeasurementType, Int32? plotNumber = null)
    {
      return PlotMeasurement(plotMeasurementType, 0, plotNumber);
    }

    public PlotMeasurement PlotMeasurement(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence = null, Int32? plotNumber = null)
    {
      return PlotMeasurement(plotMeasurementType, siteVisitSequence, plotNumber, true);
    }

    /// <summary>
    /// Searches every type and sequence; returns null when the id is absent, and SingleOrDefault
    /// throws InvalidOperationException if the id appears more than once.
    /// </summary>
    public PlotMeasurement PlotMeasurement(Guid plotMeasurementId)
    {
      return _plotMeasurements.SelectMany(type => type.Value)
        .SelectMany(sv => sv.Value)
        .SingleOrDefault(pm => pm.Id == plotMeasurementId);
    }

    #endregion

    public bool ExportingGroundCallJson { get; set; }

    public DataGridView DataGridView { get; set; }
  }
}
