/*
 * Records one soil assessment for a plot: depths as nullable floats, lookup-coded descriptive
 * strings and a comment inherited from CommentedIdSelfTracking. Scalar setters pass through the
 * inherited Set, while the two SoilDescription collections are assigned through SetObject. The
 * constructor fills both collections with empty instances while tracking is switched off. The link
 * to the owning plot measurement is a mapped PlotMeasurementId key plus an unmapped
 * PlotMeasurement reference, both plain auto-properties. GetProxy returns any of these members,
 * including Id, Comments and the collections, by exact name as a boxed object.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#pragma warning disable 1591
namespace SYDAFEN.Common.Domain.Data
{

   /// <summary>
   /// Mapped under the name "SoilFeatureAssessment"; Comments and Id come from the
   /// CommentedIdSelfTracking base.
   /// </summary>
   [Serializable]
   [EntityMap("SoilFeatureAssessment")]
   public class SoilFeatureAssessment : CommentedIdSelfTracking  
   {

      #region Fields
      /// <summary>
      /// Each depth is float?, so an unmeasured depth stays null; the class does not relate these
      /// depths to each other or to PitDepth.
      /// </summary>
      private float? _bedrockDepth;
      private float? _carbonatesDepth;
      /// <summary>
      /// A plain bool beside the nullable depths; this class keeps no link between it and whether
      /// those depths hold values.
      /// </summary>
      private bool _depthIsNotApplicable;
      private float? _frozenLayerDepth;
      private string _humusForm;
      private string _measurementLocation;
      private float? _mottlesDepth;
      /// <summary>
      /// Organic layers and other layers are held in two separate collections of the same
      /// SoilDescription type; nothing here stops one description from being added to both.
      /// </summary>
      private IIdSelfTrackingCollection<SoilDescription> _organicSoilDescriptions;
      private float? _pitDepth;
      private string _predominantSurficialMaterial;
      private float? _rootRestPanDepth;
      private string _secondarySurficialMaterial;
      private string _soilClassification;
      private string _soilColor;
      private IIdSelfTrackingCollection<SoilDescription> _soilDescriptions;
      private string _soilDrainage;
      private string _soilMoisture;
      private float? _waterTableDepth;
      #endregion

      /// <summary>
      /// Both collections exist from construction, so a new assessment starts with two empty lists
      /// rather than null ones.
      /// </summary>
      public SoilFeatureAssessment()
      {
         // Tracking is turned off around the initial assignments so both SetObject calls run with
         // tracking inactive; moving TrackingOn above them would make this setup pass through
         // SetObject with tracking on.
         TrackingOff();
         SoilDescriptions = new IdSelfTrackingCollection<SoilDescription>();
         OrganicSoilDescriptions = new IdSelfTrackingCollection<SoilDescription>();
         // Tracking comes back on only after both lists are in place, so every later assignment
         // runs with tracking active.
         TrackingOn();
      }

      #region Properties

      //_bedrockDepth
      [EntityMap]
   public  float? BedrockDepth  
   {
    	get { return _bedrockDepth; }
        set { Set(nameof(BedrockDepth), value, ref _bedrockDepth); }
   }
   
   


      //_carbonatesDepth
      [EntityMap]
   public  float? CarbonatesDepth  
   {
    	get { return _carbonatesDepth; }
        set { Set(nameof(CarbonatesDepth), value, ref _carbonatesDepth); }
   }
   
   


      //_depthIsNotApplicable
      [EntityMap]
   public  bool DepthIsNotApplicable  
   {
    	get { return _depthIsNotApplicable; }
        set { Set(nameof(DepthIsNotApplicable), value, ref _depthIsNotApplicable); }
   }
   
   


      //_frozenLayerDepth
      [EntityMap]
   public  float? FrozenLayerDepth  
   {
    	get { return _frozenLayerDepth; }
        set { Set(nameof(FrozenLayerDepth), value, ref _frozenLayerDepth); }
   }
   
   


      //_humusForm
      [LookupSource("HumusForm")]
      [EntityMap]
   public  string HumusForm  
   {
    	get { return _humusForm; }
        set { Set(nameof(HumusForm), value, ref _humusForm); }
   }
   
   


      //_measurementLocation
      [LookupSource("MeasurementLocation")]
      [EntityMap]
   public  string MeasurementLocation  
   {
    	get { return _measurementLocation; }
        set { Set(nameof(MeasurementLocation), value, ref _measurementLocation); }
   }
   
   


      //_mottlesDepth
      [EntityMap]
   public  float? MottlesDepth  
   {
    	get { return _mottlesDepth; }
        set { Set(nameof(MottlesDepth), value, ref _mottlesDepth); }
   }
   
   


      //OrganicSoilDescriptions
      public IIdSelfTrackingCollection<SoilDescription> OrganicSoilDescriptions {
         get { return _organicSoilDescriptions; }
         // Collections go through SetObject rather than Set, like the other object-valued members
         // in these classes, and this property carries no EntityMap attribute.
         set { SetObject(nameof(OrganicSoilDescriptions), value, ref _organicSoilDescriptions); }
      }


      //_pitDepth
      [EntityMap]
   public  float? PitDepth  
   {
    	get { return _pitDepth; }
        set { Set(nameof(PitDepth), value, ref _pitDepth); }
   }
   
   
      //PlotMeasurement
      public PlotMeasurement PlotMeasurement {
         // An auto-property with no backing field, so assigning it bypasses Set and SetObject; the
         // same holds for PlotMeasurementId below, which, unlike this reference, carries
         // EntityMap.
         get; set;
      }

      //PlotMeasurementId
      [EntityMap]
      public Guid PlotMeasurementId { get; set; }


      //_predominantSurficialMaterial
      [LookupSource("SurficialMaterial")]
      [EntityMap]
   public  string PredominantSurficialMaterial  
   {
    	get { return _predominantSurficialMaterial; }
        set { Set(nameof(PredominantSurficialMaterial), value, ref _predominantSurficialMaterial); }
   }
   
   


      //_rootRestPanDepth
      [EntityMap]
   public  float? RootRestPanDepth  
   {
    	get { return _rootRestPanDepth; }
        set { Set(nameof(RootRestPanDepth), value, ref _rootRestPanDepth); }
   }
   
   


      //_secondarySurficialMaterial
      [LookupSource("SurficialMaterial")]
      [EntityMap]
   public  string SecondarySurficialMaterial  
   {
    	get { return _secondarySurficialMaterial; }
        set { Set(nameof(SecondarySurficialMaterial), value, ref _secondarySurficialMaterial); }
   }
   
   


      //_soilClassification
      [EntityMap]
   public  string SoilClassification  
   {
    	get { return _soilClassification; }
        set { Set(nameof(SoilClassification), value, ref _soilClassification); }
   }
   
   


      //_soilColor
      [LookupSource("SoilColour")]
      [EntityMap]
   public  string SoilColor  
   {
    	get { return _soilColor; }
        set { Set(nameof(SoilColor), value, ref _soilColor); }
   }
   
   


      //SoilDescriptions
      public IIdSelfTrackingCollection<SoilDescription> SoilDescriptions {
         get { return _soilDescriptions; }
         // Replacing the whole collection goes through SetObject; adding to or removing from the
         // existing collection does not touch this setter.
         set { SetObject(nameof(SoilDescriptions), value, ref _soilDescriptions); }
      }


      //_soilDrainage
      [LookupSource("SoilDrainage")]
      [EntityMap]
   public  string SoilDrainage  
   {
    	get { return _soilDrainage; }
        set { Set(nameof(SoilDrainage), value, ref _soilDrainage); }
   }
   
   


      //_soilMoisture
      [LookupSource("SoilMoisture")]
      [EntityMap]
   public  string SoilMoisture  
   {
    	get { return _soilMoisture; }
        set { Set(nameof(SoilMoisture), value, ref _soilMoisture); }
   }
   
   


      //_waterTableDepth
      [EntityMap]
   public  float? WaterTableDepth  
   {
    	get { return _waterTableDepth; }
        set { Set(nameof(WaterTableDepth), value, ref _waterTableDepth); }
   }
   
   
      #endregion
      #region Navigation Properties
      #endregion

      #region Proxies
      /// <summary>
      /// Looks up a member by its exact property name and returns it as object, or null when obj is
      /// null; for the collection cases it returns the held collection reference itself.
      /// </summary>
      private static object GetProxy(object obj, string name)
      {
        object d=null;
        if (obj != null)
        {
            // Throws InvalidCastException if obj is some other entity type.
            var entity = (SoilFeatureAssessment)obj;
            switch (name)
            {   
                case "Id":
                    d =  entity.Id ; break;
                // Comments exists because of the CommentedIdSelfTracking base; SoilDescription,
                // whose base is IdSelfTracking, has no such case.
                case "Comments":
                    d =  entity.Comments ; break;
                case "BedrockDepth":
                    d =  entity.BedrockDepth ; break;
                case "CarbonatesDepth":
                    d =  entity.CarbonatesDepth ; break;
                // Always a boxed bool, never null.
                case "DepthIsNotApplicable":
                    d =  entity.DepthIsNotApplicable ; break;
                case "FrozenLayerDepth":
                    d =  entity.FrozenLayerDepth ; break;
                case "HumusForm":
                    d =  entity.HumusForm ; break;
                case "MeasurementLocation":
                    d =  entity.MeasurementLocation ; break;
                case "MottlesDepth":
                    d =  entity.MottlesDepth ; break;
                // Right after construction this is an empty collection, not null.
                case "OrganicSoilDescriptions":
                    d =  entity.OrganicSoilDescriptions ; break;
                case "PitDepth":
                    d =  entity.PitDepth ; break;
                case "PredominantSurficialMaterial":
                    d =  entity.PredominantSurficialMaterial ; break;
                case "RootRestPanDepth":
                    d =  entity.RootRestPanDepth ; break;
                case "SecondarySurficialMaterial":
                    d =  entity.SecondarySurficialMaterial ; break;
                case "SoilClassification":
                    d =  entity.SoilClassification ; break;
                case "SoilColor":
                    d =  entity.SoilColor ; break;
                case "SoilDescriptions":
                    d =  entity.SoilDescriptions ; break;
                case "SoilDrainage":
                    d =  entity.SoilDrainage ; break;
                case "SoilMoisture":
                    d =  entity.SoilMoisture ; break;
                // Returns whatever reference was last assigned, or null if none was.
                case "PlotMeasurement":
                    d =  entity.PlotMeasurement ; break;
                case "PlotMeasurementId":
                    // An unassigned key yields a boxed Guid.Empty.
                    d =  entity.PlotMeasurementId ; break;
                case "WaterTableDepth":
                    d =  entity.WaterTableDepth ; break;
                // Unmatched or null names go to GetProxyOutOfRange and, if that call returns,
                // leave d null.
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
