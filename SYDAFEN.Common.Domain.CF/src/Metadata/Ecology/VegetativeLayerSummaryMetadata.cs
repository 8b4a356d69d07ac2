/*
 * Describes VegetativeLayerSummary fields for the metadata layer, passing "VegetativeLayerSummary"
 * to the base without spaces. The two percent fields are integers: the estimate is required with
 * MaxLen 5, and the measured value is optional with MaxLen 4.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class VegetativeLayerSummaryMetadata : CommentedClassMetadata<VegetativeLayerSummary>
    {
         public VegetativeLayerSummaryMetadata()
            : base("VegetativeLayerSummary")
        {
        }

         public PropertyMetadata EstimatedTotalPercent
         {
             get
             {
                 // The only entry here that sets IsNullable to false explicitly.
                 var pm = new PropertyMetadata
                 {
                     IsNullable = false,
                     MaxLen = 5,
                     Name = "Estimated Total Percent",
                     NumericType = Numeric.Integer,
                     Property = "EstimatedTotalPercent"
                 };
                 return pm;
             }
         }
         public PropertyMetadata ForestCoverLayer
         {
             get
             {
                 // No IsNullable is given, so this entry takes PropertyMetadata's default; it is a
                 // ForestCoverLayer lookup code of up to 3 alphanumeric characters.
                 var pm = new PropertyMetadata
                 {
                     LookupSource = "ForestCoverLayer",
                     CharType = CharType.Alphanumeric,
                     MaxLen = 3,
                     Name = "Forest Cover Layer Code",
                    
                     Property = "ForestCoverLayer"
                 };
                 return pm;
             }
         }
        
         public PropertyMetadata MeasuredTotalPercent
         {
             get
             {
                 var pm = new PropertyMetadata
                 {
                     IsNullable = true,
                     MaxLen = 4,
                     Name = "Measured Total Percent",
                     NumericType = Numeric.Integer,
                     Property = "MeasuredTotalPercent"
                 };
                 return pm;
             }
         }

         public PropertyMetadata PlotMeasurementId
         {
             get
             {
                // Only Property and Name are set, so type, length and nullability all take
                // PropertyMetadata's defaults.
                var pm = new PropertyMetadata
                {
                    Property = "PlotMeasurementId",
                    Name = "PlotMeasurement Id"
                };
                return pm;
             }
         }
    }
}
