/*
 * Records one ranked disturbance code linked to a succession interpretation, held both as an
 * object reference and as its Guid key. Setters pass each property name to the base class Set or
 * SetObject, and GetProxy returns the same properties by name.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
  [Serializable]
  [EntityMap("SuccessionInterpretationDisturbance")]
  public class SuccessionInterpretationDisturbance : IdSelfTracking
  {
    /// <summary>
    /// The reference and its key are separate fields with separate setters, and assigning one does
    /// not assign the other here.
    /// </summary>
    private string _disturbance;
    private int _rank;
    private SuccessionInterpretation _successionInterpretation;
    private Guid _successionInterpretationId;

    /// <summary>
    /// Disturbance codes come from the Disturbance lookup list.
    /// </summary>
    [EntityMap]
    [LookupSource("Disturbance")]
    public string Disturbance
    {
      get { return _disturbance; }
      set { Set("Disturbance", value, ref _disturbance); }
    }

    /// <summary>
    /// Rank is a plain int, so an unset rank reads as 0.
    /// </summary>
    [EntityMap]
    public int Rank
    {
      get { return _rank; }
      set { Set("Rank", value, ref _rank); }
    }

    public SuccessionInterpretation SuccessionInterpretation
    {
      get { return _successionInterpretation; }
      set { SetObject("SuccessionInterpretation", value, ref _successionInterpretation); }
    }

    [EntityMap]
    public Guid SuccessionInterpretationId
    {
      get { return _successionInterpretationId; }
      set { Set("SuccessionInterpretationId", value, ref _successionInterpretationId); }
    }

    #region Methods

    /// <summary>
    /// Casts obj to this type and switches on the exact property name. A null obj gives null, and
    /// an unmatched name is passed to ProxyData.GetProxyOutOfRange, with null returned if that call
    /// comes back.
    /// </summary>
    private static object GetProxy(object obj, string name)
    {
      object value = null;

      if (obj != null)
      {
        var successionInterpretationDisturbance = (SuccessionInterpretationDisturbance)obj;

        switch (name)
        {
          case "Id":
            value = successionInterpretationDisturbance.Id;
            break;
          case "Disturbance":
            value = successionInterpretationDisturbance.Disturbance;
            break;
          case "Rank":
            value = successionInterpretationDisturbance.Rank;
            break;
          case "SuccessionInterpretation":
            value = successionInterpretationDisturbance.SuccessionInterpretation;
            break;
          case "SuccessionInterpretationId":
            value = successionInterpretationDisturbance.SuccessionInterpretationId;
            break;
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
