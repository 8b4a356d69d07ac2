/*
 * Records site features observed for one plot measurement: aspect, slope, elevation, water and
 * substrate percentages, gully and slope-failure flags, and several short text codes. It builds on
 * CommentedEntity, whose Comments value the proxy methods handle but Map does not read. Map reads
 * PlotMeasurementId first, matching its Ordinal = 1, then the other eighteen fields in name order
 * from the index base.Map returns. ORM_GetProxy reads one property by name, and ORM_SetProxy
 * writes named values into an existing or new instance. A new field needs a read in Map and a case
 * in both switches.
 */
namespace SYDAFEN.Common.Data.Entity
{
    using System;
    using System.Collections.Generic;
    using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
    using SYDAFEN.Common.Data.Entity.Core;
    using SYDAFEN.Common.ORM.Attribute;
    using SYDAFEN.Common.ORM.Entity;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Extensions;





    [EntityAttribute()]
    internal class SiteFeatureAssessment : CommentedEntity
    {
        /// <summary>
        /// AspectBearing and AspectIsLevel are separate nullable columns; nothing in this class
        /// ties them together or checks the bearing's range.
        /// </summary>
        [FieldAttribute()]
        public Nullable<Int32> AspectBearing { get; set; }

        [FieldAttribute()]
        public Nullable<Boolean> AspectIsLevel { get; set; }

        [FieldAttribute()]
        public Nullable<Int32> BedrockSubstratePercent { get; set; }

        [FieldAttribute()]
        public Nullable<Int32> Elevation { get; set; }

        [FieldAttribute( Length = 10 )]
        public String FloodHazard { get; set; }

        [FieldAttribute()]
        public Nullable<Int32> FlowingWaterPercent { get; set; }

        /// <summary>
        /// The four Has* flags are one-character strings marked AllowsNulls = false, unlike the
        /// other text codes, which are optional.
        /// </summary>
        [FieldAttribute( Length = 1,
                         AllowsNulls = false )]
        public String HasBetweenPlotGullies { get; set; }

        [FieldAttribute( Length = 1,
                         AllowsNulls = false )]
        public String HasGulliesOnIntegratedPlot { get; set; }

        [FieldAttribute( Length = 1,
                         AllowsNulls = false )]
        public String HasSlopeFailureBetweenPlots { get; set; }

        [FieldAttribute( Length = 1,
                         AllowsNulls = false )]
        public String HasSlopeFailureOnIntegratedPlot { get; set; }

        [FieldAttribute( Length = 10 )]
        public String MeasurementLocation { get; set; }

        [FieldAttribute( Length = 10 )]
        public String Microtopography { get; set; }

        [ReferenceAttribute()]
        public PlotMeasurement PlotMeasurement { get; set; }

        [FieldAttribute( Ordinal = 1 )]
        public Guid PlotMeasurementId { get; set; }

        [FieldAttribute()]
        public Nullable<Int32> RockFragmentSubstratePercent { get; set; }

        [FieldAttribute( Length = 10 )]
        public String SitePositionMeso { get; set; }

        [FieldAttribute()]
        public Nullable<Int32> SlopePercent { get; set; }

        /// <summary>
        /// A plain Boolean, so a new instance starts as false, and the Map read needs a real
        /// boolean in its column.
        /// </summary>
        [FieldAttribute()]
        public Boolean SoilFeatureIsApplicable { get; set; }

        [FieldAttribute()]
        public Nullable<Int32> StandingWaterPercent { get; set; }

        [FieldAttribute( Length = 10 )]
        public String SurfaceShape { get; set; }

        /// <summary>
        /// Reads nineteen columns after the base ones. Starting from index 1, PlotMeasurementId is
        /// results[1], the four Has* flags are results[8] to results[11], and
        /// SoilFeatureIsApplicable is results[17]. SurfaceShape is results[19], and the method
        /// returns 20. Swapping or inserting a line moves every later value onto the wrong
        /// property, and a mismatched type then fails its cast.
        /// </summary>
        public override Int32 Map( Object[] results )
        {
            var position = base.Map(results);

            // Cast directly, so a DBNull in the key column fails the cast instead of giving a
            // value.
            this.PlotMeasurementId            = (Guid)results[position++];
            this.AspectBearing                = (Int32?)results[position++].DbNullable();
            this.AspectIsLevel                = (Boolean?)results[position++].DbNullable();
            this.BedrockSubstratePercent      = (Int32?)results[position++].DbNullable();
            this.Elevation                    = (Int32?)results[position++].DbNullable();
            this.FloodHazard                  = (String)results[position++].DbNullable();
            this.FlowingWaterPercent          = (Int32?)results[position++].DbNullable();
            // These four skip DbNullable, matching their AllowsNulls = false declaration, so a
            // DBNull in any of their columns fails the String cast.
            this.HasBetweenPlotGullies        = (String)results[position++];
            this.HasGulliesOnIntegratedPlot   = (String)results[position++];
            this.HasSlopeFailureBetweenPlots  = (String)results[position++];
            this.HasSlopeFailureOnIntegratedPlot = (String)results[position++];
            this.MeasurementLocation          = (String)results[position++].DbNullable();
            this.Microtopography              = (String)results[position++].DbNullable();
            this.RockFragmentSubstratePercent = (Int32?)results[position++].DbNullable();
            this.SitePositionMeso             = (String)results[position++].DbNullable();
            this.SlopePercent                 = (Int32?)results[position++].DbNullable();
            // Same direct cast for the non-nullable Boolean; a DBNull here throws.
            this.SoilFeatureIsApplicable      = (Boolean)results[position++];
            this.StandingWaterPercent         = (Int32?)results[position++].DbNullable();
            this.SurfaceShape                 = (String)results[position++].DbNullable();

            return position;
        }

        /// <summary>
        /// Returns null for a null obj, and for an unmatched name after
        /// ProxyData.GetProxyOutOfRange returns. A nullable property with no value also boxes to
        /// null, so a null result alone does not show which case occurred. The case order differs
        /// from the Map order, but only the name matters in the switch.
        /// </summary>
        private static Object ORM_GetProxy( Object obj, String name )
        {
            Object proxy = null;

            if ( obj!=null )
            {
                var entity = (SiteFeatureAssessment)obj;

                switch ( name )
                {
                    case "Id":
                        proxy = entity.Id;
                        break;
                    // Comments is declared on the base class but is resolved here like the class's
                    // own properties.
                    case "Comments":
                        proxy = entity.Comments;
                        break;
                    case "AspectBearing":
                        proxy = entity.AspectBearing;
                        break;
                    case "AspectIsLevel":
                        proxy = entity.AspectIsLevel;
                        break;
                    case "BedrockSubstratePercent":
                        proxy = entity.BedrockSubstratePercent;
                        break;
                    case "Elevation":
                        proxy = entity.Elevation;
                        break;
                    case "FloodHazard":
                        proxy = entity.FloodHazard;
                        break;
                    case "FlowingWaterPercent":
                        proxy = entity.FlowingWaterPercent;
                        break;
                    case "HasBetweenPlotGullies":
                        proxy = entity.HasBetweenPlotGullies;
                        break;
                    case "HasGulliesOnIntegratedPlot":
                        proxy = entity.HasGulliesOnIntegratedPlot;
                        break;
                    case "HasSlopeFailureBetweenPlots":
                        proxy = entity.HasSlopeFailureBetweenPlots;
                        break;
                    case "HasSlopeFailureOnIntegratedPlot":
                        proxy = entity.HasSlopeFailureOnIntegratedPlot;
                        break;
                    case "MeasurementLocation":
                        proxy = entity.MeasurementLocation;
                        break;
                    case "Microtopography":
                        proxy = entity.Microtopography;
                        break;
                    case "RockFragmentSubstratePercent":
                        proxy = entity.RockFragmentSubstratePercent;
                        break;
                    case "SitePositionMeso":
                        proxy = entity.SitePositionMeso;
                        break;
                    case "SlopePercent":
                        proxy = entity.SlopePercent;
                        break;
                    case "SoilFeatureIsApplicable":
                        proxy = entity.SoilFeatureIsApplicable;
                        break;
                    case "StandingWaterPercent":
                        proxy = entity.StandingWaterPercent;
                        break;
                    case "SurfaceShape":
                        proxy = entity.SurfaceShape;
                        break;
                    case "PlotMeasurement":
                        proxy = entity.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        proxy = entity.PlotMeasurementId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange( name, entity );
                        break;
                }
            }

            return proxy;
        }

        /// <summary>
        /// Fills the given instance, or a new SiteFeatureAssessment when obj is null, applying each
        /// pair in sequence so a repeated name ends with its last value. Values are unboxed to the
        /// exact property type. The Int32? properties take a boxed Int32 or null, and AspectIsLevel
        /// takes a boxed Boolean or null. SoilFeatureIsApplicable and PlotMeasurementId throw on
        /// null.
        /// </summary>
        private static SiteFeatureAssessment ORM_SetProxy( Object obj, IEnumerable<NameValue> nameValues )
        {
            var entity = obj != null ? (SiteFeatureAssessment)obj : new SiteFeatureAssessment();

            nameValues.ForEach( nameValue =>
            {
                switch ( nameValue.Name )
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (String)nameValue.Value;
                        break;
                    case "AspectBearing":
                        entity.AspectBearing = (Int32?)nameValue.Value;
                        break;
                    case "AspectIsLevel":
                        entity.AspectIsLevel = (Boolean?)nameValue.Value;
                        break;
                    case "BedrockSubstratePercent":
                        entity.BedrockSubstratePercent = (Int32?)nameValue.Value;
                        break;
                    case "Elevation":
                        entity.Elevation = (Int32?)nameValue.Value;
                        break;
                    case "FloodHazard":
                        entity.FloodHazard = (String)nameValue.Value;
                        break;
                    case "FlowingWaterPercent":
                        entity.FlowingWaterPercent = (Int32?)nameValue.Value;
                        break;
                    case "HasBetweenPlotGullies":
                        entity.HasBetweenPlotGullies = (String)nameValue.Value;
                        break;
                    case "HasGulliesOnIntegratedPlot":
                        entity.HasGulliesOnIntegratedPlot = (String)nameValue.Value;
                        break;
                    case "HasSlopeFailureBetweenPlots":
                        entity.HasSlopeFailureBetweenPlots = (String)nameValue.Value;
                        break;
                    case "HasSlopeFailureOnIntegratedPlot":
                        entity.HasSlopeFailureOnIntegratedPlot = (String)nameValue.Value;
                        break;
                    case "MeasurementLocation":
                        entity.MeasurementLocation = (String)nameValue.Value;
                        break;
                    case "Microtopography":
                        entity.Microtopography = (String)nameValue.Value;
                        break;
                    case "RockFragmentSubstratePercent":
                        entity.RockFragmentSubstratePercent = (Int32?)nameValue.Value;
                        break;
                    case "SitePositionMeso":
                        entity.SitePositionMeso = (String)nameValue.Value;
                        break;
                    case "SlopePercent":
                        entity.SlopePercent = (Int32?)nameValue.Value;
                        break;
                    case "SoilFeatureIsApplicable":
                        // Unboxing null to Boolean throws, so a pair for this name must carry true
                        // or false.
                        entity.SoilFeatureIsApplicable = (Boolean)nameValue.Value;
                        break;
                    case "StandingWaterPercent":
                        entity.StandingWaterPercent = (Int32?)nameValue.Value;
                        break;
                    case "SurfaceShape":
                        entity.SurfaceShape = (String)nameValue.Value;
                        break;
                    case "PlotMeasurement":
                        // Sets only the reference; PlotMeasurementId changes only through its own
                        // name, so a caller that sets one should set the other too.
                        entity.PlotMeasurement = (PlotMeasurement)nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        entity.PlotMeasurementId = (Guid)nameValue.Value;
                        break;
                    default:
                        ProxyData.SetProxyOutOfRange( nameValue, entity );
                        break;
                }
            } );

            return entity;
        }
    }

}
