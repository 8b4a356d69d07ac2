/*
 * Holds one tallied stump entry for a plot measurement: nullable size and count values,
 * lookup-coded strings such as species and wood condition, and a comment inherited from
 * CommentedIdSelfTracking. Scalar setters hand each value to the inherited Set. The
 * PlotMeasurement reference goes through SetObject and sits beside the separate, mapped
 * PlotMeasurementId key. GetProxy returns any of these members by exact name as a boxed object.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#pragma warning disable 1591
namespace SYDAFEN.Common.Domain.Data
{

   /// <summary>
   /// Mapped under the name "StumpTally"; Id and Comments come from the CommentedIdSelfTracking
   /// base.
   /// </summary>
   [Serializable]
   [EntityMap("StumpTally")]
   public class StumpTally : CommentedIdSelfTracking  
   {

      #region Fields
      private string _barkRetention;
      private string _damageAgent;
      /// <summary>
      /// Inside-bark and outside-bark diameters are independent float? values; nothing here
      /// requires the inside one to be the smaller.
      /// </summary>
      private float? _diameterInsideBark;
      private float? _diameterOutsideBark;
      /// <summary>
      /// int?, so a missing count stays null rather than 0, and GetProxy then returns null for it.
      /// </summary>
      private int? _frequency;
      private float? _length;
      /// <summary>
      /// Unlike SoilFeatureAssessment.PlotMeasurement, this reference has a backing field and an
      /// explicit setter routed through SetObject.
      /// </summary>
      private PlotMeasurement _plotMeasurement;
      private Guid _plotMeasurementId;
      /// <summary>
      /// A nullable percent with no range check in this class.
      /// </summary>
      private int? _soundWoodPercent;
      private string _treeSpecies;
      private string _wildlifeSpecies;
      private string _wildlifeUse;
      private string _woodCondition;
      #endregion

      #region Properties

      //_barkRetention
      [LookupSource("BarkRetention")]
      [EntityMap]
   public  string BarkRetention  
   {
    	get { return _barkRetention; }
        set { Set(nameof(BarkRetention), value, ref _barkRetention); }
   }
   
   


      //_damageAgent
      [LookupSource("DamageAgent")]
      [EntityMap]
   public  string DamageAgent  
   {
    	get { return _damageAgent; }
        set { Set(nameof(DamageAgent), value, ref _damageAgent); }
   }
   
   


      //_diameterInsideBark
      [EntityMap]
   public  float? DiameterInsideBark  
   {
    	get { return _diameterInsideBark; }
        set { Set(nameof(DiameterInsideBark), value, ref _diameterInsideBark); }
   }
   
   


      //_diameterOutsideBark
      [EntityMap]
   public  float? DiameterOutsideBark  
   {
    	get { return _diameterOutsideBark; }
        set { Set(nameof(DiameterOutsideBark), value, ref _diameterOutsideBark); }
   }
   
   


      //_frequency
      [EntityMap]
   public  int? Frequency  
   {
    	get { return _frequency; }
        set { Set(nameof(Frequency), value, ref _frequency); }
   }
   
   


      //_length
      [EntityMap]
   public  float? Length  
   {
    	get { return _length; }
        set { Set(nameof(Length), value, ref _length); }
   }
   
   


      //_plotMeasurement
      public PlotMeasurement PlotMeasurement
      {
         get { return _plotMeasurement; }
         // SetObject handles the reference, while the key below goes through Set; assigning one
         // does not assign the other in this class.
         set { SetObject(nameof(PlotMeasurement), value, ref _plotMeasurement); }
      }


      //_plotMeasurementId
         [EntityMap]
   public  Guid PlotMeasurementId  
   {
    	get { return _plotMeasurementId; }
        // The key carries EntityMap while the reference above does not, so only the Guid of the
        // pair is marked for mapping.
        set { Set(nameof(PlotMeasurementId), value, ref _plotMeasurementId); }
   }
   
   


      //_soundWoodPercent
      [EntityMap]
   public  int? SoundWoodPercent  
   {
    	get { return _soundWoodPercent; }
        set { Set(nameof(SoundWoodPercent), value, ref _soundWoodPercent); }
   }
   
   


      //_treeSpecies
      [LookupSource("TreeSpecies")]
      [EntityMap]
   public  string TreeSpecies  
   {
    	get { return _treeSpecies; }
        set { Set(nameof(TreeSpecies), value, ref _treeSpecies); }
   }
   
   


      //_wildlifeSpecies
      [LookupSource("WildlifeSpecies")]
      [EntityMap]
   public  string WildlifeSpecies  
   {
    	get { return _wildlifeSpecies; }
        set { Set(nameof(WildlifeSpecies), value, ref _wildlifeSpecies); }
   }
   
   


      //_wildlifeUse
      [LookupSource("WildlifeUse")]
      [EntityMap]
   public  string WildlifeUse  
   {
    	get { return _wildlifeUse; }
        set { Set(nameof(WildlifeUse), value, ref _wildlifeUse); }
   }
   
   


      //_woodCondition
      [LookupSource("WoodCondition")]
      [EntityMap]
   public  string WoodCondition  
   {
    	get { return _woodCondition; }
        set { Set(nameof(WoodCondition), value, ref _woodCondition); }
   }
   
   
      #endregion
      #region Navigation Properties
      #endregion

      #region Proxies
      /// <summary>
      /// Returns the named member as object, or null for a null obj. With Frequency set to 3, name
      /// "Frequency" gives a boxed int 3; with Frequency unset it gives null.
      /// </summary>
      private static object GetProxy(object obj, string name)
      {
        object d=null;
        if (obj != null)
        {
            // A non-StumpTally obj throws InvalidCastException here.
            var entity = (StumpTally)obj;
            // Case-sensitive match on the property name; a null name goes to the default branch.
            switch (name)
            {   
                case "Id":
                    d =  entity.Id ; break;
                case "Comments":
                    d =  entity.Comments ; break;
                case "BarkRetention":
                    d =  entity.BarkRetention ; break;
                case "DamageAgent":
                    d =  entity.DamageAgent ; break;
                case "DiameterInsideBark":
                    d =  entity.DiameterInsideBark ; break;
                case "DiameterOutsideBark":
                    d =  entity.DiameterOutsideBark ; break;
                case "Frequency":
                    d =  entity.Frequency ; break;
                case "Length":
                    d =  entity.Length ; break;
                case "SoundWoodPercent":
                    d =  entity.SoundWoodPercent ; break;
                case "TreeSpecies":
                    d =  entity.TreeSpecies ; break;
                // Returns the reference stored in _plotMeasurement, which may be null even when
                // PlotMeasurementId is set.
                case "PlotMeasurement":
                    d =  entity.PlotMeasurement ; break;
                case "PlotMeasurementId":
                    d =  entity.PlotMeasurementId ; break;
                case "WildlifeSpecies":
                    d =  entity.WildlifeSpecies ; break;
                case "WildlifeUse":
                    d =  entity.WildlifeUse ; break;
                case "WoodCondition":
                    d =  entity.WoodCondition ; break;
                // Unknown names are reported to GetProxyOutOfRange with the entity; if that call
                // returns, the result is null.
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
