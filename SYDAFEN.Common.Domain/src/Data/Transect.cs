/*
 * Describes one transect laid out on a site visit: a bearing, a required length, optional observed
 * lengths for several survey types and a lookup-coded transect type, plus a comment from
 * CommentedIdSelfTracking. Scalar setters pass each value to the inherited Set. The SiteVisit
 * reference goes through SetObject, while the mapped SiteVisitId key is set separately. GetProxy
 * returns any member by exact name as a boxed object.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#pragma warning disable 1591
namespace SYDAFEN.Common.Domain.Data
{

   [Serializable]
   [EntityMap("Transect")]
   public class Transect : CommentedIdSelfTracking  
   {

      #region Fields
      /// <summary>
      /// A plain int with no range check here; a new instance reads 0.
      /// </summary>
      private int _azimuth;
      /// <summary>
      /// The four observed lengths are float? and may each be null on its own; nothing in this
      /// class compares them with Length.
      /// </summary>
      private float? _cwdObservedLength;
      /// <summary>
      /// Non-nullable, so a transect always has a length, 0 until set, while each observed length
      /// may stay null.
      /// </summary>
      private float _length;
      private float? _rangeObservedLength;
      private SiteVisit _siteVisit;
      private Guid _siteVisitId;
      private float? _substrateObservedLength;
      private float? _swdObservedLength;
      private string _transectType;
      #endregion

      #region Properties

      //_azimuth
      [EntityMap]
   public  int Azimuth  
   {
    	get { return _azimuth; }
        set { Set(nameof(Azimuth), value, ref _azimuth); }
   }
   
   


      //_cwdObservedLength
      [EntityMap]
   public  float? CwdObservedLength  
   {
    	get { return _cwdObservedLength; }
        set { Set(nameof(CwdObservedLength), value, ref _cwdObservedLength); }
   }
   
   


      //_length
      [EntityMap]
   public  float Length  
   {
    	get { return _length; }
        set { Set(nameof(Length), value, ref _length); }
   }
   
   


      //_rangeObservedLength
      [EntityMap]
   public  float? RangeObservedLength  
   {
    	get { return _rangeObservedLength; }
        set { Set(nameof(RangeObservedLength), value, ref _rangeObservedLength); }
   }
   
   


      //_siteVisit
      public SiteVisit SiteVisit
      {
         get { return _siteVisit; }
         // SetObject stores the reference; SiteVisitId is a separate field and is not derived from
         // it here.
         set { SetObject(nameof(SiteVisit), value, ref _siteVisit); }
      }


      //_siteVisitId
         [EntityMap]
   public  Guid SiteVisitId  
   {
    	get { return _siteVisitId; }
        set { Set(nameof(SiteVisitId), value, ref _siteVisitId); }
   }
   
   


      //_substrateObservedLength
      [EntityMap]
   public  float? SubstrateObservedLength  
   {
    	get { return _substrateObservedLength; }
        set { Set(nameof(SubstrateObservedLength), value, ref _substrateObservedLength); }
   }
   
   


      //_swdObservedLength
      [EntityMap]
   public  float? SwdObservedLength  
   {
    	get { return _swdObservedLength; }
        set { Set(nameof(SwdObservedLength), value, ref _swdObservedLength); }
   }
   
   


      //_transectType
      [LookupSource("TransectType")]
      [EntityMap]
   public  string TransectType  
   {
    	get { return _transectType; }
        set { Set(nameof(TransectType), value, ref _transectType); }
   }
   
   
      #endregion
      #region Navigation Properties
      #endregion

      #region Proxies
      /// <summary>
      /// Returns null for a null obj. With Length 30f and CwdObservedLength unset, "Length" yields
      /// a boxed 30f and "CwdObservedLength" yields null.
      /// </summary>
      private static object GetProxy(object obj, string name)
      {
        object d=null;
        if (obj != null)
        {
            // Throws InvalidCastException when obj is not a Transect.
            var entity = (Transect)obj;
            switch (name)
            {   
                case "Id":
                    d =  entity.Id ; break;
                case "Comments":
                    d =  entity.Comments ; break;
                case "Azimuth":
                    // Azimuth and Length always box to a value, never null.
                    d =  entity.Azimuth ; break;
                case "Length":
                    d =  entity.Length ; break;
                case "SubstrateObservedLength":
                    d =  entity.SubstrateObservedLength ; break;
                case "CwdObservedLength":
                    d =  entity.CwdObservedLength ; break;
                case "RangeObservedLength":
                    d =  entity.RangeObservedLength ; break;
                case "SwdObservedLength":
                    d =  entity.SwdObservedLength ; break;
                case "SiteVisit":
                    d =  entity.SiteVisit ; break;
                case "SiteVisitId":
                    d =  entity.SiteVisitId ; break;
                case "TransectType":
                    d =  entity.TransectType ; break;
                default:
                    // Unmatched or null names go to GetProxyOutOfRange; if that call returns, the
                    // method returns null.
                    SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name,entity);
                    break;
            }
        }    
        return d;
      }
      #endregion
   }
}
