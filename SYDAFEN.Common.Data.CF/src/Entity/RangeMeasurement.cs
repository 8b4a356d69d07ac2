/*
 * Entity holding a plot measurement's range data: forb and graminoid collection flags and weights,
 * a default measured area, a plot segment, and its range micro plots. Map fills the scalar fields
 * from a result row after the columns consumed by the CommentedEntity base. The private proxy
 * methods read a property by name, or apply name/value pairs to an existing or newly constructed
 * instance. The two reference properties, PlotMeasurement and RangeMicroPlots, are never filled by
 * Map; only the proxies reach them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
  /// <summary>
  ///   This is the Range Measurement.
  /// </summary>
  [Entity]
  internal class RangeMeasurement : CommentedEntity
  {
    #region Constructors and Destructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="RangeMeasurement" /> class.
    /// </summary>
    public RangeMeasurement()
    {
      // Starting with an empty collection means a newly constructed instance, including one
      // created by ORM_SetProxy, never has a null RangeMicroPlots until something assigns one.
      RangeMicroPlots = new Collection<RangeMicroPlot>();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Each optional measurement is nullable, so a value that was never recorded stays null instead
    /// of zero.
    /// </summary>
    [Field]
    public float? DefaultMeasuredArea { get; set; }

    [Field]
    public bool? ForbsCollected { get; set; }

    [Field]
    public float? ForbsWeight { get; set; }

    [Field]
    public bool? GraminoidsCollected { get; set; }

    [Field]
    public float? GraminoidsWeight { get; set; }

    /// <summary>
    ///   The reference to the plot measurement.
    /// </summary>
    [Reference]
    public PlotMeasurement PlotMeasurement { get; set; }

    /// <summary>
    ///   A unique id for the related plot measurement.
    /// </summary>
    [Field(Ordinal = 1)]
    public System.Guid PlotMeasurementId { get; set; }

    [Field(Length = 4)]
    [LookupSource("PlotSegment")]
    public string PlotSegment { get; set; }

    /// <summary>
    ///   The reference to the list of range micro plots.
    /// </summary>
    [Reference]
    public ICollection<RangeMicroPlot> RangeMicroPlots { get; set; }

    #endregion

    public override int Map(object[] results)
    {
      // The base call consumes the leading columns; Comments is among the proxy names, but it is
      // not read in this method.
      var index = base.Map(results);

      // PlotMeasurementId is read first, which agrees with its Ordinal = 1. It is unboxed without
      // DbNullable, so this column must hold a Guid.
      PlotMeasurementId = (System.Guid)results[index++];
      // The six optional columns go through DbNullable before the nullable cast, in the order
      // DefaultMeasuredArea, ForbsCollected, ForbsWeight, GraminoidsCollected, GraminoidsWeight,
      // PlotSegment. The query's column order must match, because a float column met where a bool?
      // is expected throws InvalidCastException.
      DefaultMeasuredArea = (float?)results[index++].DbNullable();
      ForbsCollected = (bool?)results[index++].DbNullable();
      ForbsWeight = (float?)results[index++].DbNullable();
      GraminoidsCollected = (bool?)results[index++].DbNullable();
      GraminoidsWeight = (float?)results[index++].DbNullable();
      PlotSegment = (string)results[index++].DbNullable();

      // The returned index is one past PlotSegment; for example, if the base consumed 2 columns,
      // this returns 9.
      return index;
    }

    #region Methods

    [UsedImplicitly]
    private static object ORM_GetProxy(object obj, string name)
    {
      object retVal = null;

      // For a null object, null comes back for every name.
      if (obj != null)
      {
        var rangeMeasurement = (RangeMeasurement)obj;

        switch (name)
        {
          case "Id":
            retVal = rangeMeasurement.Id;
            break;
          case "Comments":
            retVal = rangeMeasurement.Comments;
            break;
          case "DefaultMeasuredArea":
            retVal = rangeMeasurement.DefaultMeasuredArea;
            break;
          case "ForbsCollected":
            retVal = rangeMeasurement.ForbsCollected;
            break;
          case "ForbsWeight":
            retVal = rangeMeasurement.ForbsWeight;
            break;
          case "GraminoidsCollected":
            retVal = rangeMeasurement.GraminoidsCollected;
            break;
          case "GraminoidsWeight":
            retVal = rangeMeasurement.GraminoidsWeight;
            break;
          case "PlotMeasurement":
            retVal = rangeMeasurement.PlotMeasurement;
            break;
          case "PlotMeasurementId":
            retVal = rangeMeasurement.PlotMeasurementId;
            break;
          case "PlotSegment":
            retVal = rangeMeasurement.PlotSegment;
            break;
          // The collection itself is returned, not a copy, so changes through it affect this
          // entity.
          case "RangeMicroPlots":
            retVal = rangeMeasurement.RangeMicroPlots;
            break;
          // Any other name goes to ProxyData.GetProxyOutOfRange, and null is returned if that call
          // comes back.
          default:
            ProxyData.GetProxyOutOfRange(name, rangeMeasurement);
            break;
        }
      }

      return retVal;
    }

    [UsedImplicitly]
    private static RangeMeasurement ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
    {
      // A new instance built here already has an empty RangeMicroPlots from the constructor.
      var entity = obj != null ? (RangeMeasurement)obj : new RangeMeasurement();

      // Pairs are applied in sequence, so with a duplicate name the last one wins. Value types
      // must match exactly; for example, a boxed double given for ForbsWeight throws
      // InvalidCastException, because unboxing to float? does not convert.
      nameValues.ForEach(nameValue =>
      {
        switch (nameValue.Name)
        {
          case "Id":
            entity.Id = (System.Guid)nameValue.Value;
            break;
          case "Comments":
            entity.Comments = (string)nameValue.Value;
            break;
          case "DefaultMeasuredArea":
            entity.DefaultMeasuredArea = (float?)nameValue.Value;
            break;
          case "ForbsCollected":
            entity.ForbsCollected = (bool?)nameValue.Value;
            break;
          case "ForbsWeight":
            entity.ForbsWeight = (float?)nameValue.Value;
            break;
          case "GraminoidsCollected":
            entity.GraminoidsCollected = (bool?)nameValue.Value;
            break;
          case "GraminoidsWeight":
            entity.GraminoidsWeight = (float?)nameValue.Value;
            break;
          case "PlotMeasurement":
            entity.PlotMeasurement = (PlotMeasurement)nameValue.Value;
            break;
          case "PlotMeasurementId":
            entity.PlotMeasurementId = (System.Guid)nameValue.Value;
            break;
          case "PlotSegment":
            entity.PlotSegment = (string)nameValue.Value;
            break;
          // The whole collection is replaced by the value given, which may be null, so the
          // constructor's empty default does not survive this assignment.
          case "RangeMicroPlots":
            entity.RangeMicroPlots = (ICollection<RangeMicroPlot>)nameValue.Value;
            break;
          // Unhandled names go to ProxyData.SetProxyOutOfRange, and the remaining pairs are still
          // applied if that call returns.
          default:
            ProxyData.SetProxyOutOfRange(nameValue, entity);
            break;
        }
      });

      return entity;
    }

    #endregion
  }
}
