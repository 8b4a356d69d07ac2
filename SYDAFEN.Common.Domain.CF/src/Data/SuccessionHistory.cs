/*
 * Holds one succession history record for a plot measurement: three lookup-coded strings, a plot
 * measurement key and three child collections of treatments, tree cover origins and natural
 * disturbances. Every setter passes its property name to the base class Set or SetObject. GetProxy
 * reads the same properties back by name, plus Id and Comments from the base class.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
  [Serializable]
  [EntityMap]
  public class SuccessionHistory : CommentedIdSelfTracking
  {
    #region Fields (7)

    /// <summary>
    /// The constructor fills the three collection fields, so a new instance starts with empty
    /// collections rather than null.
    /// </summary>
    private IIdSelfTrackingCollection<NaturalDisturbance> _naturalDisturbances;
    private Guid _plotMeasurementId;
    private IIdSelfTrackingCollection<PlotTreeTreatment> _plotTreeTreatments;
    private string _standStructure;
    private string _successionStage;
    private IIdSelfTrackingCollection<TreeCoverOrigin> _treeCoverOrigins;
    private string _wetlandClass;

    #endregion Fields

    #region Constructors (1)

    public SuccessionHistory()
    {
      // Assigning through the properties rather than the fields sends the new collections through
      // SetObject, as any later replacement would be.
      PlotTreeTreatments = new IdSelfTrackingCollection<PlotTreeTreatment>();
      TreeCoverOrigins = new IdSelfTrackingCollection<TreeCoverOrigin>();
      NaturalDisturbances = new IdSelfTrackingCollection<NaturalDisturbance>();
    }

    #endregion Constructors

    #region Properties (7)

    /// <summary>
    /// Unlike the scalar properties, the collection properties carry no EntityMap attribute and use
    /// SetObject instead of Set.
    /// </summary>
    public IIdSelfTrackingCollection<NaturalDisturbance> NaturalDisturbances
    {
      get { return _naturalDisturbances; }
      set { SetObject("NaturalDisturbances", value, ref _naturalDisturbances); }
    }

    [EntityMap]
    public Guid PlotMeasurementId
    {
      get { return _plotMeasurementId; }
      set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
    }

    public IIdSelfTrackingCollection<PlotTreeTreatment> PlotTreeTreatments
    {
      get { return _plotTreeTreatments; }
      set { SetObject("PlotTreeTreatments", value, ref _plotTreeTreatments); }
    }

    /// <summary>
    /// LookupSource names the lookup list that supplies the valid codes for this string.
    /// </summary>
    [EntityMap]
    [LookupSource("SuccessionStandStructure")]
    public string StandStructure
    {
      get { return _standStructure; }
      set { Set("StandStructure", value, ref _standStructure); }
    }

    [EntityMap]
    [LookupSource("SuccessionStage")]
    public string SuccessionStage
    {
      get { return _successionStage; }
      set { Set("SuccessionStage", value, ref _successionStage); }
    }

    public IIdSelfTrackingCollection<TreeCoverOrigin> TreeCoverOrigins
    {
      get { return _treeCoverOrigins; }
      set { SetObject("TreeCoverOrigins", value, ref _treeCoverOrigins); }
    }

    [LookupSource("SuccessionWetlandClass")]
    [EntityMap]
    public string WetlandClass
    {
      get { return _wetlandClass; }
      set { Set("WetlandClass", value, ref _wetlandClass); }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Casts obj to SuccessionHistory, so any other type throws InvalidCastException, and a null
    /// obj returns null. The name must match a property name exactly, case included, for example
    /// "WetlandClass".
    /// </summary>
    private static object GetProxy(object obj, string name)
    {
      object value = null;

      if (obj != null)
      {
        var successionHistory = (SuccessionHistory)obj;

        switch (name)
        {
          case "Id":
            value = successionHistory.Id;
            break;
          case "Comments":
            value = successionHistory.Comments;
            break;
          case "NaturalDisturbances":
            value = successionHistory.NaturalDisturbances;
            break;
          case "PlotMeasurementId":
            value = successionHistory.PlotMeasurementId;
            break;
          case "PlotTreeTreatments":
            value = successionHistory.PlotTreeTreatments;
            break;
          case "StandStructure":
            value = successionHistory.StandStructure;
            break;
          case "SuccessionStage":
            value = successionHistory.SuccessionStage;
            break;
          case "TreeCoverOrigins":
            value = successionHistory.TreeCoverOrigins;
            break;
          case "WetlandClass":
            value = successionHistory.WetlandClass;
            break;
          // Unknown names go to ProxyData.GetProxyOutOfRange, and null is returned if that call
          // comes back.
          default:
            ProxyData.GetProxyOutOfRange(name, obj);
            break;
        }
      }

      return value;
    }

    #endregion Methods
  }
}
