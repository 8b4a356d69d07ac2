/*
 * Base for remeasurement instance rules: Validate only records the current tree, and
 * FindPreviousTree then looks for the same TreeId in the previous site visit. The match is cached
 * in a static field shared by every instance and subclass, and Reset clears it.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement
{
   public class RemeasureInstanceRule: InstanceRule
   {
      protected readonly IDataGlobal _DataGlobal;
      protected readonly IGlobal _Global;
      /// <summary>
      /// The cache is keyed on TreeId alone, so an entry stays reusable until Reset runs or a
      /// lookup for another tree replaces it.
      /// </summary>
      protected static TreeDetailVm _PreviousTree;
      protected TreeDetailVm _TreeDetail;

      public static void Reset()
      {
         _PreviousTree = null;
      }

      public RemeasureInstanceRule( IGlobal global, IDataGlobal data ) 
      {
         _Global = global;
         _DataGlobal = data;
      }

      /// <summary>
      /// Needs _TreeDetail, which Validate sets, to be in place first.
      /// </summary>
      protected bool FindPreviousTree()
      {
         if( _PreviousTree != null && _PreviousTree.TreeId == _TreeDetail.TreeId )
            return true;

         // A miss stores null, so the next call searches again.
         _PreviousTree = _Global.TreeDetails.FirstOrDefault( 
            t => t.TreeId == _TreeDetail.TreeId && 
               t.SiteVisitId == _Global.GetSiteVisitId(SiteVisitSequence.Previous) );

         return _PreviousTree != null;
      }

      public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
      {
         _TreeDetail = (TreeDetailVm) instance;

         return null;
      }
   }
}
