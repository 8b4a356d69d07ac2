/*
 * Links one ranked disturbance code to a succession interpretation. The parent is held both as a
 * SetObject-managed reference and as a mapped SuccessionInterpretationId key set through Set.
 * GetProxy returns any of its five members by exact name as a boxed object, or null for a null
 * entity.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#pragma warning disable 1591
namespace SYDAFEN.Common.Domain.Data
{

   [Serializable]
   [EntityMap("SuccessionInterpretationDisturbance")]
   public class SuccessionInterpretationDisturbance : IdSelfTracking  
   {

      #region Fields
      private string _disturbance;
      /// <summary>
      /// Non-nullable, so a new instance has rank 0; nothing here checks that ranks are unique or
      /// start at 1 within one interpretation.
      /// </summary>
      private int _rank;
      private SuccessionInterpretation _successionInterpretation;
      private Guid _successionInterpretationId;
      #endregion

      #region Properties

      //_disturbance
      [LookupSource("Disturbance")]
      [EntityMap]
   public  string Disturbance  
   {
    	get { return _disturbance; }
        set { Set(nameof(Disturbance), value, ref _disturbance); }
   }
   
   


      //_rank
      [EntityMap]
   public  int Rank  
   {
    	get { return _rank; }
        set { Set(nameof(Rank), value, ref _rank); }
   }
   
   


      //_successionInterpretation
      public SuccessionInterpretation SuccessionInterpretation
      {
         get { return _successionInterpretation; }
         // Assigning the reference does not update SuccessionInterpretationId in this class, and
         // setting the key does not change the reference.
         set { SetObject(nameof(SuccessionInterpretation), value, ref _successionInterpretation); }
      }


      //_successionInterpretationId
         [EntityMap]
   public  Guid SuccessionInterpretationId  
   {
    	get { return _successionInterpretationId; }
        set { Set(nameof(SuccessionInterpretationId), value, ref _successionInterpretationId); }
   }
   
   
      #endregion
      #region Navigation Properties
      #endregion

      #region Proxies
      /// <summary>
      /// For a record with Rank 2, name "Rank" yields a boxed int 2; an unset Rank yields a boxed
      /// 0, never null.
      /// </summary>
      private static object GetProxy(object obj, string name)
      {
        object d=null;
        if (obj != null)
        {
            // Throws InvalidCastException when obj is not a SuccessionInterpretationDisturbance.
            var entity = (SuccessionInterpretationDisturbance)obj;
            switch (name)
            {   
                case "Id":
                    d =  entity.Id ; break;
                case "Disturbance":
                    d =  entity.Disturbance ; break;
                case "Rank":
                    d =  entity.Rank ; break;
                case "SuccessionInterpretation":
                    d =  entity.SuccessionInterpretation ; break;
                case "SuccessionInterpretationId":
                    d =  entity.SuccessionInterpretationId ; break;
                default:
                    // Unmatched or null names go to GetProxyOutOfRange; d stays null on this path.
                    SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name,entity);
                    break;
            }
        }    
        return d;
      }
      #endregion
   }
}
