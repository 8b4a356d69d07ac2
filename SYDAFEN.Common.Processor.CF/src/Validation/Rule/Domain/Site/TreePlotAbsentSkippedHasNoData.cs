/*
 * For a tree plot cluster of the configured measurement type whose status is "NOC" or "NIL", it
 * gathers that plot's tree details and hands them to the inherited check. The plot measurement
 * comes from the global cache when it holds an entry for the type and Unknown sequence. Otherwise
 * the domain processor supplies it.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
   public class TreePlotAbsentSkippedHasNoData : AbsentSkippedHasNoData
   {
      #region Fields

      /// <summary>
      /// Used only when the global cache has no entry for this measurement type and sequence.
      /// </summary>
      private readonly IDomainProcessor _domainProcessor;

      /// <summary>
      /// The single measurement type that this rule instance checks; clusters of any other type
      /// pass.
      /// </summary>
      private readonly PlotMeasurementType _plotMeasurementType;

      #endregion

      #region Constructors

      public TreePlotAbsentSkippedHasNoData(IGlobal global, IDomainProcessor domainProcessor, ILookupCache lookupCache, PlotMeasurementType plotMeasurementType)
         : base(global, lookupCache)
      {
         _domainProcessor = domainProcessor;
         _plotMeasurementType = plotMeasurementType;
      }

      #endregion

      #region Methods

      public override RuleResult Validate(ValidationData data, object instance, object value)
      {
         var result = new RuleResult();
         var plotCluster = (PlotClusterVm)instance;
         if (plotCluster.MeasurementType == _plotMeasurementType)
         {
            // Only the "NOC" and "NIL" statuses are checked. Any other status returns the empty
            // result.
            if (plotCluster.MeasurementStatus == "NOC" || plotCluster.MeasurementStatus == "NIL")
            {
               // Each level of the nested cache is checked before it is indexed, so a missing type
               // or sequence key falls back to the domain processor instead of failing.
               if (Global.PlotMeasurements != null
                 && Global.PlotMeasurements.ContainsKey(plotCluster.MeasurementType)
                 && Global.PlotMeasurements[plotCluster.MeasurementType].ContainsKey(SiteVisitSequence.Unknown))
               {
                  var pm = Global.PlotMeasurement(plotCluster.MeasurementType, SiteVisitSequence.Unknown, plotCluster.PlotNumber);
                  // Keeps only the tree details that belong to the measurement's own site visit.
                  Collection = pm.TreeDetailVms.Where(td => td.SiteVisitId == pm.SiteVisitId).ToList();
               }
               else
               {
                  var pm = _domainProcessor.PlotMeasurement(_plotMeasurementType, SiteVisitSequence.Unknown,
                                                            plotCluster.PlotNumber);
                  // If the processor finds no measurement, an empty list is used. What that gives
                  // depends on the inherited check.
                  Collection = (pm != null) ? pm.TreeDetailVms.Where(td => td.SiteVisitId == pm.SiteVisitId).ToList()
                     : new List<TreeDetailVm>();
               }
               // Collection has been set on both branches before the inherited check runs.
               result = base.Validate(data, instance, value);
            }
         }

         return result;
      }

      #endregion
   }
}
