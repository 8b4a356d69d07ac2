/*
 * Stores one tree species entry within a succession interpretation: a sequence number giving its
 * position, a currency string and a species code, all set through the inherited Set. The parent is
 * held both as a reference managed by SetObject and as a mapped SuccessionInterpretationId key.
 * GetProxy returns any member by exact name as a boxed object.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#pragma warning disable 1591
namespace SYDAFEN.Common.Domain.Data
{

   [Serializable]
   [EntityMap("SuccessionInterpretationTreeSpecies")]
   public class SuccessionInterpretationTreeSpecies : IdSelfTracking  
   {

      #region Fields
      /// <summary>
      /// Carries EntityMap but no LookupSource, unlike Species below, so it is not tied to a named
      /// lookup list.
      /// </summary>
      private string _currency;
      /// <summary>
      /// An int, so an unset entry reads 0; nothing here keeps sequence numbers distinct or
      /// contiguous.
      /// </summary>
      private int _sequenceNumber;
      private string _species;
      private SuccessionInterpretation _successionInterpretation;
      private Guid _successionInterpretationId;
      #endregion

      #region Properties

      //_currency
      [EntityMap]
   public  string Currency  
   {
    	get { return _currency; }
        set { Set(nameof(Currency), value, ref _currency); }
   }
   
   


      //_sequenceNumber
      [EntityMap]
   public  int SequenceNumber  
   {
    	get { return _sequenceNumber; }
        set { Set(nameof(SequenceNumber), value, ref _sequenceNumber); }
   }
   
   


      //_species
      [LookupSource("TreeSpecies")]
      [EntityMap]
   public  string Species  
   {
    	get { return _species; }
        set { Set(nameof(Species), value, ref _species); }
   }
   
   


      //_successionInterpretation
      public SuccessionInterpretation SuccessionInterpretation
      {
         get { return _successionInterpretation; }
         // Setting this reference leaves SuccessionInterpretationId untouched, and the key's
         // setter likewise leaves this reference alone.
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
      /// Returns null for a null obj; otherwise the cast below throws for any other type, and the
      /// switch returns the member named by name.
      /// </summary>
      private static object GetProxy(object obj, string name)
      {
        object d=null;
        if (obj != null)
        {
            var entity = (SuccessionInterpretationTreeSpecies)obj;
            switch (name)
            {   
                case "Id":
                    d =  entity.Id ; break;
                case "Currency":
                    d =  entity.Currency ; break;
                case "SequenceNumber":
                    // Always a boxed int, never null, since SequenceNumber is not nullable.
                    d =  entity.SequenceNumber ; break;
                case "Species":
                    d =  entity.Species ; break;
                case "SuccessionInterpretation":
                    d =  entity.SuccessionInterpretation ; break;
                case "SuccessionInterpretationId":
                    d =  entity.SuccessionInterpretationId ; break;
                default:
                    // If GetProxyOutOfRange returns for an unknown name, the method returns null.
                    SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name,entity);
                    break;
            }
        }    
        return d;
      }
      #endregion
   }
}
