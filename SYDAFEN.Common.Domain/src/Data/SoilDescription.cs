/*
 * Holds one soil layer record as nullable measurements and lookup-coded strings. Each value is
 * exposed through a property whose setter hands the new value to the inherited Set method instead
 * of writing the field directly. The record points at its parent assessment in two ways: through
 * the mapped SoilFeatureAssessmentId key, and through the SoilFeatureAssessment reference, which
 * is a plain auto-property outside that setter path. A private static GetProxy reads any mapped
 * property, the Id or the parent reference by its exact name and returns it boxed as object.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#pragma warning disable 1591
namespace SYDAFEN.Common.Domain.Data
{

   /// <summary>
   /// Mapped under the name "SoilDescription"; Id and the Set helper used by every setter come from
   /// the IdSelfTracking base.
   /// </summary>
   [Serializable]
   [EntityMap("SoilDescription")]
   public class SoilDescription : IdSelfTracking  
   {

      #region Fields
      /// <summary>
      /// The four coarse-fragment fields are int? so an unrecorded value stays null rather than
      /// reading as 0; nothing in this class checks that they lie in 0 to 100 or that the parts add
      /// up to CoarseFragmentsPercent.
      /// </summary>
      private int? _coarseFragmentsCobblePercent;
      private int? _coarseFragmentsGravelPercent;
      private int? _coarseFragmentsPercent;
      private int? _coarseFragmentsStonePercent;
      private float? _depth;
      private int? _horizon;
      private string _horizonDescription;
      /// <summary>
      /// Non-nullable, so a new instance reads false and an unset value cannot be told apart from
      /// an explicit false.
      /// </summary>
      private bool _isOrganic;
      private string _soilColor;
      /// <summary>
      /// Defaults to Guid.Empty until assigned; nothing in this class keeps it in step with the
      /// SoilFeatureAssessment reference.
      /// </summary>
      private Guid _soilFeatureAssessmentId;
      private string _soilTexture;
      #endregion

      #region Properties

      //_coarseFragmentsCobblePercent
      [EntityMap]
   public  int? CoarseFragmentsCobblePercent  
   {
    	get { return _coarseFragmentsCobblePercent; }
        // Every mapped setter has this shape: the property name from nameof, the new value and the
        // backing field by ref go to Set, so renaming a property also renames the key passed to
        // Set.
        set { Set(nameof(CoarseFragmentsCobblePercent), value, ref _coarseFragmentsCobblePercent); }
   }
   
   


      //_coarseFragmentsGravelPercent
      [EntityMap]
   public  int? CoarseFragmentsGravelPercent  
   {
    	get { return _coarseFragmentsGravelPercent; }
        set { Set(nameof(CoarseFragmentsGravelPercent), value, ref _coarseFragmentsGravelPercent); }
   }
   
   


      //_coarseFragmentsPercent
      [EntityMap]
   public  int? CoarseFragmentsPercent  
   {
    	get { return _coarseFragmentsPercent; }
        set { Set(nameof(CoarseFragmentsPercent), value, ref _coarseFragmentsPercent); }
   }
   
   


      //_coarseFragmentsStonePercent
      [EntityMap]
   public  int? CoarseFragmentsStonePercent  
   {
    	get { return _coarseFragmentsStonePercent; }
        set { Set(nameof(CoarseFragmentsStonePercent), value, ref _coarseFragmentsStonePercent); }
   }
   
   


      //_depth
      [EntityMap]
   public  float? Depth  
   {
    	get { return _depth; }
        set { Set(nameof(Depth), value, ref _depth); }
   }
   
   


      //_horizon
      [EntityMap]
   public  int? Horizon  
   {
    	get { return _horizon; }
        set { Set(nameof(Horizon), value, ref _horizon); }
   }
   
   


      //_horizonDescription
      [EntityMap]
   public  string HorizonDescription  
   {
    	get { return _horizonDescription; }
        set { Set(nameof(HorizonDescription), value, ref _horizonDescription); }
   }
   
   


      //_isOrganic
      [EntityMap]
   public  bool IsOrganic  
   {
    	get { return _isOrganic; }
        set { Set(nameof(IsOrganic), value, ref _isOrganic); }
   }
   
   


      //_soilColor
      [LookupSource("SoilColour")]
      [EntityMap]
   public  string SoilColor  
   {
    	get { return _soilColor; }
        set { Set(nameof(SoilColor), value, ref _soilColor); }
   }
   
   


      //_soilFeatureAssessmentId
      [EntityMap]
   public  Guid SoilFeatureAssessmentId  
   {
    	get { return _soilFeatureAssessmentId; }
        set { Set(nameof(SoilFeatureAssessmentId), value, ref _soilFeatureAssessmentId); }
   }
   
   


      //_soilTexture
      [LookupSource("SoilTexture")]
      [EntityMap]
   public  string SoilTexture  
   {
    	get { return _soilTexture; }
        set { Set(nameof(SoilTexture), value, ref _soilTexture); }
   }
   
   
      #endregion
      #region Navigation Properties

        //SoilFeatureAssessment
      public SoilFeatureAssessment SoilFeatureAssessment {
         // Unlike the scalar properties this reference is an auto-property, so assigning it does
         // not go through Set.
         get; set;
      }
      #endregion

      #region Proxies
      /// <summary>
      /// Returns the member named by name as object, or null when obj is null. For example, with
      /// Depth holding 1.5f, name "Depth" gives a boxed 1.5f; with Depth unset it gives null,
      /// because a null float? boxes to a null reference.
      /// </summary>
      private static object GetProxy(object obj, string name)
      {
        object d=null;
        if (obj != null)
        {
            // A plain cast, so passing any object that is not a SoilDescription throws
            // InvalidCastException.
            var entity = (SoilDescription)obj;
            // Matching is ordinal and case-sensitive, so "depth" falls to the default branch; a
            // null name also lands there.
            switch (name)
            {   
                case "Id":
                    d =  entity.Id ; break;
                case "CoarseFragmentsPercent":
                    d =  entity.CoarseFragmentsPercent ; break;
                case "CoarseFragmentsCobblePercent":
                    d =  entity.CoarseFragmentsCobblePercent ; break;
                case "CoarseFragmentsGravelPercent":
                    d =  entity.CoarseFragmentsGravelPercent ; break;
                case "CoarseFragmentsStonePercent":
                    d =  entity.CoarseFragmentsStonePercent ; break;
                case "Depth":
                    d =  entity.Depth ; break;
                case "Horizon":
                    d =  entity.Horizon ; break;
                case "HorizonDescription":
                    d =  entity.HorizonDescription ; break;
                case "IsOrganic":
                    // IsOrganic is a bool, so this case never yields null, only a boxed true or
                    // false.
                    d =  entity.IsOrganic ; break;
                case "SoilColor":
                    d =  entity.SoilColor ; break;
                case "SoilFeatureAssessment":
                    d =  entity.SoilFeatureAssessment ; break;
                case "SoilFeatureAssessmentId":
                    // An unset key comes back as a boxed Guid.Empty, not null.
                    d =  entity.SoilFeatureAssessmentId ; break;
                case "SoilTexture":
                    d =  entity.SoilTexture ; break;
                // Unknown names are passed with the entity to GetProxyOutOfRange; d is never set
                // on this path, so if that call returns, the method returns null.
                default:
                    SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name,entity);
                    break;
            }
        }    
        return d;
      }
      #endregion
   }
}
