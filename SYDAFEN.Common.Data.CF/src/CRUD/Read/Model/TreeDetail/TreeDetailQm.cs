/*
 * Holds one tree's detail row, filled by position from an object array that a query returns. Map
 * lets the base class consume its leading columns, then reads 60 more in a fixed order. It returns
 * the index after the last one, so a caller or subclass can continue past them. Nullable columns
 * pass through DbNullable before the cast, while the few non-nullable ones are cast directly and
 * so must always hold a value. The select list of any query using this model has to match this
 * order column for column.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail
{
    /// <remarks>
    /// The type of this class should be Tally, but in 6.0 to Tally we'll have to split into
    /// large and small versions.
    /// </remarks>
    public class TreeDetailQm : CommentedQueryModel
    {
        /// <summary>
        /// Properties are declared alphabetically; the column order that fills them is set by Map,
        /// not by this listing.
        /// </summary>
        public int? AgeCoreMissedYears { get; set; }     
        public int? AgeCoreMissedYearsLab { get; set; }
        public int? AgeCorrection { get; set; }
        public string AgeMeasure { get; set; }           
        public float? AgeMeasurementHeight { get; set; }     
        public int? Azimuth { get; set; }                
        public string BarkRetention { get; set; }        
        public int? BoringAge { get; set; }
        public string CrownClass { get; set; }           
        public string CrownCondition { get; set; }       
        public float? Diameter { get; set; }             
        public float? DiameterAtBoringHeight { get; set; }
        public string DiameterSource { get; set; }       
        public float? Distance { get; set; }             
        public string DistanceTarget { get; set; }       
        public string HeightSource { get; set; }         
        public int? HeightToLiveCrown { get; set; }      
        /// <summary>
        /// Several Is-prefixed values (IsBrokenTop, IsPlanted and the IsSuitableFor ones) are
        /// strings, not bools, and are copied as read; changing their type means changing the cast
        /// in Map too.
        /// </summary>
        public string IsBrokenTop { get; set; }      
        public bool? IsExtraTree { get; set; }           
        public bool? IsLeadingSpeciesTree { get; set; }  
        public bool? IsOtherTree { get; set; }
        public bool? IsOutOfPlot { get; set; }           
        public string IsPlanted { get; set; }            
        /// <summary>
        /// IsResidual and SpeciesWasChanged are plain bools because Map casts their columns without
        /// DbNullable.
        /// </summary>
        public bool IsResidual { get; set; }             
        public bool? IsSecondSpeciesTree { get; set; }   
        public string IsSuitableForAge { get; set; }     
        public string IsSuitableForHeight { get; set; }  
        public string IsSuitableForSiteIndex { get; set; }
        public bool? IsTopHeightTree { get; set; }       
        public bool? IsVeteran { get; set; }             
        public string Layer { get; set; }                
        public string MeasurementAnomaly { get; set; }   
        public int? MicroscopeAge { get; set; }          
        public int? NearTreeNumber { get; set; }         
        public int? Number { get; set; }                 
        /// <summary>
        /// Guid ids without a question mark are cast directly in Map, so their columns must hold a
        /// value on every row; only TreeDetailId and VriTreeMeasurementId may be null.
        /// </summary>
        public Guid PlotId { get; set; }                
        public Guid PlotMeasurementId { get; set; }    
        public int PlotMeasurementType { get; set; } 
        public float? ProratedLength { get; set; }      
        public int? ProratedRingCount { get; set; }      
        public int? RemainingBarkPercent { get; set; }   
        public int? SiteSectorNumber { get; set; }       
        public Guid SiteVisitId { get; set; }           
        public int? Slope { get; set; }
        public float? SlopeDistance { get; set; }        
        public string Species { get; set; }       
        public bool SpeciesWasChanged { get; set; }      
        public int? TaggingSectorNumber { get; set; }
        public int? TotalAge { get; set; }               
        public float? TotalHeight { get; set; }          
        public string TreeClass { get; set; }            
        public Guid? TreeDetailId { get; set; }         
        public string TreeExtant { get; set; }           
        public Guid TreeId { get; set; }                
        public Guid TreeMeasurementId { get; set; }    
        public string TreeStance { get; set; }           
        public Guid? VriTreeMeasurementId { get; set; }
        public string WalkthroughTree { get; set; }      
        public bool? WasAged { get; set; }               
        public string WoodCondition { get; set; }

        /// <summary>
        /// Each read uses i++, so the index moves one column per field; if base.Map returns 3,
        /// Number reads results[3], IsPlanted reads results[62], and the method returns 63.
        /// </summary>
        public override int Map(object[] results)
        {
            // The base call must come first, because its return value is where this model's
            // columns start.
            int i = base.Map(results);
            Number = (int?)(results[i++].DbNullable());
            Species = (string)(results[i++].DbNullable());
            // An unboxing cast needs the exact boxed type: this column must arrive as a boxed
            // bool, and a DBNull here would throw InvalidCastException.
            SpeciesWasChanged = (bool)(results[i++]);
            TreeId = (Guid)(results[i++]);
            SiteSectorNumber = (int?)(results[i++].DbNullable());
            SiteVisitId = (Guid)(results[i++]);
            TaggingSectorNumber = (int?)(results[i++].DbNullable());
            CrownClass = (string)(results[i++].DbNullable());
            // Casting to float? accepts only a boxed float or null; a boxed double would throw, so
            // the column must come back as a float.
            Diameter = (float?)(results[i++].DbNullable());
            BarkRetention = (string)(results[i++].DbNullable());
            CrownCondition = (string)(results[i++].DbNullable());
            WoodCondition = (string)(results[i++].DbNullable());
            DiameterSource = (string)(results[i++].DbNullable());
            HeightSource = (string)(results[i++].DbNullable());
            HeightToLiveCrown = (int?)(results[i++].DbNullable());
            IsBrokenTop = (string)(results[i++].DbNullable());
            IsResidual = (bool)(results[i++]);
            Layer = (string)(results[i++].DbNullable());
            RemainingBarkPercent = (int?)(results[i++].DbNullable());
            TotalHeight = (float?)(results[i++].DbNullable());
            TreeExtant = (string)(results[i++].DbNullable());
            TreeStance = (string)(results[i++].DbNullable());
            Azimuth = (int?)(results[i++].DbNullable());
            Distance = (float?)(results[i++].DbNullable());
            DistanceTarget = (string)(results[i++].DbNullable());
            // PlotMeasurementId, TreeMeasurementId and PlotId sit among nullable columns but are
            // required, so the query must supply them for every row.
            PlotMeasurementId = (Guid)(results[i++]);
            VriTreeMeasurementId = (Guid?)(results[i++].DbNullable());
            TreeMeasurementId = (Guid)(results[i++]);
            PlotId = (Guid)(results[i++]);
            // TreeDetailId is nullable, so a row that has no value for it still maps.
            TreeDetailId = (Guid?)(results[i++].DbNullable());
            IsOutOfPlot = (bool?)(results[i++].DbNullable());
            AgeCorrection = (int?)(results[i++].DbNullable());
            AgeCoreMissedYears = (int?)(results[i++].DbNullable());
            AgeCoreMissedYearsLab = (int?)(results[i++].DbNullable());
            BoringAge = (int?)(results[i++].DbNullable());
            IsTopHeightTree = (bool?)(results[i++].DbNullable());
            IsVeteran = (bool?)(results[i++].DbNullable());
            IsLeadingSpeciesTree = (bool?)(results[i++].DbNullable());
            IsSecondSpeciesTree = (bool?)(results[i++].DbNullable());
            IsOtherTree = (bool?)(results[i++].DbNullable());
            IsExtraTree = (bool?)(results[i++].DbNullable());
            MicroscopeAge = (int?)(results[i++].DbNullable());
            NearTreeNumber = (int?)(results[i++].DbNullable());
            ProratedRingCount = (int?)(results[i++].DbNullable());
            DiameterAtBoringHeight = (float?)(results[i++].DbNullable());
            ProratedLength = (float?)(results[i++].DbNullable());
            AgeMeasure = (string)(results[i++].DbNullable());
            AgeMeasurementHeight = (float?)(results[i++].DbNullable());
            IsSuitableForAge = (string)(results[i++].DbNullable());
            IsSuitableForHeight = (string)(results[i++].DbNullable());
            IsSuitableForSiteIndex = (string)(results[i++].DbNullable());
            // PlotMeasurementType is the last column read without DbNullable and must always be a
            // boxed int.
            PlotMeasurementType = (int)(results[i++]);
            TotalAge = (int?)(results[i++].DbNullable());
            MeasurementAnomaly = (string)(results[i++].DbNullable());
            TreeClass = (string)(results[i++].DbNullable());
            Slope = (int?)(results[i++].DbNullable());
            SlopeDistance = (float?)(results[i++].DbNullable());
            WalkthroughTree = (string)(results[i++].DbNullable());
            WasAged = (bool?)(results[i++].DbNullable());
            // A new column has to be appended here and in the same position in the select list;
            // inserting one mid-list shifts every later field onto the wrong column.
            IsPlanted = (string)(results[i++].DbNullable());

            // Returning i lets a subclass extend the mapping by calling this Map and reading its
            // own columns from the returned index.
            return i;
        }

    }
}
