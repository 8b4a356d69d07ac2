/*
 * Defines field rules for StumpTallyVm under the caption "Stump Plot", with each getter returning
 * a fresh PropertyMetadata. Most keys come from nameof(StumpTallyVm.X), so the compiler checks
 * them against the view model. MeasurementDate, PartialPlotReason, PlotRadius and PlotSegment use
 * string literals instead. Six members are static and are reached through the type, while the rest
 * are instance properties reached through an object. Lookup-backed fields combine LookupSource
 * with limits, and DamageAgent also adds a LookupFilter and forbids a default.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Domain.ViewModel.Site;

namespace SYDAFEN.Common.ViewModel.Metadata.Site
{
    public class StumpTallyVmMetadata:CommentedClassMetadata<StumpTallyVm>
    {
        public StumpTallyVmMetadata(): base("Stump Plot")
        {
            
        }
        /// <summary>
        /// The Name "BarkRetention" has no space, unlike the other labels. The value is one
        /// character and is tied to the "BarkRetention" lookup.
        /// </summary>
        public PropertyMetadata BarkRetention
        {
            get { return new PropertyMetadata()
            {
                MaxLen = 1,
                Name = "BarkRetention",
                Property = nameof(SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm.BarkRetention),
                LookupSource = "BarkRetention",
                
            }; }
        }

        /// <summary>
        /// DefaultNotAllowed is set. The LookupFilter pairs the Description field with a StartsWith
        /// test on the text "DR", applied to the "DamageAgent" list, whose codes are limited to 3
        /// characters.
        /// </summary>
        public PropertyMetadata DamageAgent
        {
            get
            {
                return new PropertyMetadata()
                {
                    DefaultNotAllowed = true,
                    LookupFilter = new LookupFilter()
                    {
                        LookupFilterFieldType = LookupFilterFieldType.Description,
                        FilterType = LookupFilterType.StartsWith,
                        FilterText = "DR"
                    },
                    LookupSource = "DamageAgent",
                    MaxLen = 3,
                    Name = "Damage Agent",
                    Property = nameof(SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm.DamageAgent)
                };
            }
        }

        /// <summary>
        /// Inside and outside bark diameters share a 5-character FloatingPoint limit, for example
        /// 123.4. Being static, this is read as StumpTallyVmMetadata.DiameterInsideBark rather than
        /// through an instance.
        /// </summary>
        public static PropertyMetadata DiameterInsideBark
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 5,
                    NumericType = Numeric.FloatingPoint,
                    Name = "Diameter Inside Bark",
                    Property = nameof(SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm.DiameterInsideBark)
                    
                };
            }
        }
        public static PropertyMetadata DiameterOutsideBark
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 5,
                    NumericType = Numeric.FloatingPoint,
                    Name ="Diameter Outside Bark",
                    Property = nameof(SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm.DiameterOutsideBark)
                };
            }
        }
        /// <summary>
        /// No Name is set, so there is no display label here. Positive whole numbers of up to 3
        /// digits.
        /// </summary>
        public  PropertyMetadata Frequency
        {
          
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 3,
                    NumericType = Numeric.PosIntegral,
                    Property = nameof(SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm.Frequency),
                    
                };
            }
        }
        
        /// <summary>
        /// Like Frequency, Length sets no Name. FloatingPoint within 4 characters fits text such as
        /// 12.5 or 9999.
        /// </summary>
        public PropertyMetadata Length
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 4,
                    NumericType = Numeric.FloatingPoint,
                    Property = nameof(SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm.Length),
                   
                };
            }
        }
        public static PropertyMetadata MeasurementDate
        {
            get
            {
                return new PropertyMetadata()
                {
                    Name = "Sample Date",
                    Property = "MeasurementDate"
                };
            }
        }

        /// <summary>
        /// Both this field and PlotSegment here are nullable and allow 10 characters.
        /// SmallTreeGridVmMetadata limits PlotSegment to 3.
        /// </summary>
        public static PropertyMetadata PartialPlotReason
        {
            get
            {
                return new PropertyMetadata()
                {
                    IsNullable = true,
                    LookupSource = "PartialPlotReason",
                    MaxLen = 10,
                    Name = "Partial Plot Reason",
                    Property = "PartialPlotReason"
                };
            }
        }

        /// <summary>
        /// Allows 10 characters, twice the 5 allowed by SmallTreeGridVmMetadata.PlotRadius.
        /// </summary>
        public static PropertyMetadata PlotRadius
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 10,
                    Name = "Plot Radius",
                    NumericType = Numeric.FloatingPoint,
                    Property = "PlotRadius"
                };
            }
        }

        public static PropertyMetadata PlotSegment
        {
            get
            {
                return new PropertyMetadata()
                {
                    IsNullable = true,
                    LookupSource = "PlotSegment",
                    MaxLen = 10,
                    Name = "Plot Size",
                    Property = "PlotSegment"
                };
            }
        }


        /// <summary>
        /// Three whole digits allow values from 0 to 999.
        /// </summary>
        public PropertyMetadata SoundWoodPercent
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 3,
                    NumericType = Numeric.PosIntegral,
                    Name = "Sound Wood Percent",
                    Property = nameof(SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm.SoundWoodPercent)
                };
            }
        }

        public  PropertyMetadata TreeSpecies
        {
            get
            {
                return new PropertyMetadata()
                {
                    CharType = CharType.Letter,
                    LookupSource = "TreeSpecies",
                    MaxLen = 3,
                    Name = "Tree Species",
                    Property = nameof(SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm.TreeSpecies)
                };
            }
        }

        /// <summary>
        /// Both wildlife fields are nullable single letters tied to their own lookups. The label
        /// "Wildlife User" belongs to WildlifeSpecies and "Wildlife Activity" to WildlifeUse.
        /// </summary>
        public PropertyMetadata WildlifeSpecies
        {
            get
            {
                return new PropertyMetadata()
                {
                    IsNullable = true,
                    CharType = CharType.Letter,
                    LookupSource = "WildlifeSpecies",
                    MaxLen = 1,
                    Name = "Wildlife User",
                    Property = nameof(SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm.WildlifeSpecies)
                };
            }
        }

        public PropertyMetadata WildlifeUse
        {
            get
            {
                return new PropertyMetadata()
                {
                    IsNullable = true,
                    CharType = CharType.Letter,
                    LookupSource = "WildlifeUse",
                    MaxLen = 1,
                    Name = "Wildlife Activity",
                    Property = nameof(SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm.WildlifeUse)
                };
            }
        }

       

        /// <summary>
        /// This is the only field here with a DefaultValue. The text "1" fits the one-character,
        /// CharType.Number, PosIntegral limits set here, and the field also names the
        /// "WoodCondition" lookup.
        /// </summary>
        public PropertyMetadata WoodCondition
        {
            get
            {
                return new PropertyMetadata()
                {
                    CharType = CharType.Number,
                    DefaultValue = "1",
                    LookupSource = "WoodCondition",
                    MaxLen = 1,
                    Name = "Wood Condition",
                    NumericType = Numeric.PosIntegral,
                    Property = nameof(SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm.WoodCondition)
                };

            }
        }

        
    }
    
}
