/*
 * Declares the field rules for a CalibrationCall, grouped under the label Ground Call. Every
 * getter builds a fresh PropertyMetadata each time it is read, so changing a returned object has
 * no effect on the next read. Coded fields name a LookupSource and pair DefaultNotAllowed with
 * IsNullable = false. Measured fields are nullable and give a NumericType, a Maximum and a MaxLen
 * wide enough to hold that maximum. Decimal fields use CharType.NumericRequired and integer fields
 * use NumericOnly, so changing a Maximum usually means changing MaxLen with it.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.GroundCall
{
    public class CalibrationCallMetadata : IdClassMetadata<CalibrationCall>
    {
        /// <summary>
        /// The label passed to the base is Ground Call, not the type name CalibrationCall.
        /// </summary>
        public CalibrationCallMetadata()
            : base("Ground Call")
        {
        }

        public PropertyMetadata BasalAreaFactor
        {
            get
            {
                // MaxLen 6 matches the widest allowed value, since 999.99 is six characters
                // including the decimal point; TotalBasalArea uses the same pair.
                var basalAreaFactor = new PropertyMetadata
                {
                    Property = "BasalAreaFactor",
                    Name = "Basal Area Factor",
                    NumericType = Numeric.Decimal,
                    Maximum = 999.99f,
                    IsNullable = true,
                    MaxLen = 6,
                    CharType = CharType.NumericRequired
                };
                return basalAreaFactor;
            }
        }

        public PropertyMetadata BryoidCoverPercent
        {
            get
            {
                // Only an upper bound of 100 is given, and no Minimum is set for this or the other
                // integer percentages here. 100 is three characters, matching MaxLen 3.
                var bryoidCoverPercent = new PropertyMetadata
                {
                    Property = "BryoidCoverPercent",
                    Name = "Bryoid Cover Percent",
                    NumericType = Numeric.Integer,
                    Maximum = 100,
                    IsNullable = true,
                    MaxLen = 3,
                    CharType = CharType.NumericOnly
                };
                return bryoidCoverPercent;
            }
        }

        public PropertyMetadata CallIdentifier
        {
            get
            {
                // The only required free-text field: not nullable, default not allowed, and up to
                // 20 characters of the AlphaSpPlus type.
                var callIdentifier = new PropertyMetadata
                {
                    Name = "Identifier",
                    Property = "CallIdentifier",
                    DefaultNotAllowed = true,
                    IsNullable = false,
                    MaxLen = 20,
                    CharType = CharType.AlphaSpPlus
                };
                return callIdentifier;
            }
        }

        public PropertyMetadata DeadStemsPerHectare
        {
            get
            {
                // Labelled Snags. 9999 is the largest four-digit value, so Maximum and MaxLen 4
                // agree.
                var snags = new PropertyMetadata
                {
                    Property = "DeadStemsPerHectare",
                    Name = "Snags",
                    NumericType = Numeric.Integer,
                    Maximum = 9999,
                    IsNullable = true,
                    MaxLen = 4,
                    CharType = CharType.NumericOnly
                };
                return snags;
            }
        }

        public PropertyMetadata HerbCoverPercent
        {
            get
            {
                var herbCoverPercent = new PropertyMetadata
                {
                    Property = "HerbCoverPercent",
                    Name = "Herb Cover Percent",
                    NumericType = Numeric.Integer,
                    Maximum = 100,
                    IsNullable = true,
                    MaxLen = 3,
                    CharType = CharType.NumericOnly
                };
                return herbCoverPercent;
            }
        }

        public PropertyMetadata HerbCoverType
        {
            get
            {
                // Up to 2 letters from the HerbCoverType list; like the other coded fields in this
                // class, it may not be null or left at its default.
                var herbCoverType = new PropertyMetadata
                {
                    Property = "HerbCoverType",
                    Name = "Herb Cover Type",
                    LookupSource = "HerbCoverType",
                    DefaultNotAllowed = true,
                    MaxLen = 2,
                    IsNullable = false,
                    CharType = CharType.AlphaOnly
                };
                return herbCoverType;
            }
        }

        public PropertyMetadata ModifyingProcess
        {
            get
            {
                var modifyingProcess = new PropertyMetadata
                {
                    Property = "ModifyingProcess",
                    Name = "Modifying Process",
                    LookupSource = "ModifyingProcess",
                    DefaultNotAllowed = true,
                    IsNullable = false,
                    MaxLen = 1,
                    CharType = CharType.AlphaOnly
                };
                return modifyingProcess;
            }
        }

        public PropertyMetadata ShrubCrownClosurePercent
        {
            get
            {
                var shrubCrownClosurePercent = new PropertyMetadata
                {
                    Property = "ShrubCrownClosurePercent",
                    Name = "Shrub Crown Closure Percent",
                    NumericType = Numeric.Integer,
                    Maximum = 100,
                    IsNullable = true,
                    MaxLen = 3,
                    CharType = CharType.NumericOnly
                };
                return shrubCrownClosurePercent;
            }
        }

        public PropertyMetadata ShrubHeight
        {
            get
            {
                // Height tops out at 99.9, which is four characters with the decimal point, so
                // MaxLen is 4.
                var shrubHeight = new PropertyMetadata
                {
                    Property = "ShrubHeight",
                    Name = "Shrub Height",
                    NumericType = Numeric.Decimal,
                    Maximum = 99.9f,
                    IsNullable = true,
                    MaxLen = 4,
                    CharType = CharType.NumericRequired
                };
                return shrubHeight;
            }
        }

        public PropertyMetadata SitePositionMeso
        {
            get
            {
                // A single-letter code from SitePositionMeso, required and with the default value
                // refused.
                var sitePositionMeso = new PropertyMetadata
                {
                    Property = "SitePositionMeso",
                    Name = "Site Position Meso",
                    LookupSource = "SitePositionMeso",
                    DefaultNotAllowed = true,
                    IsNullable = false,
                    MaxLen = 1,
                    CharType = CharType.AlphaOnly
                };
                return sitePositionMeso;
            }
        }

        public PropertyMetadata SoilMoistureRegime
        {
            get
            {
                // Its CharType is NumericOnly, while the other one-character lookup codes here,
                // ModifyingProcess, SitePositionMeso and SoilNutrientRegime, use AlphaOnly.
                var soilMoistureRegime = new PropertyMetadata
                {
                    Property = "SoilMoistureRegime",
                    Name = "Soil Moisture Regime",
                    LookupSource = "SoilMoistureRegime",
                    DefaultNotAllowed = true,
                    IsNullable = false,
                    MaxLen = 1,
                    CharType = CharType.NumericOnly
                };
                return soilMoistureRegime;
            }
        }

        public PropertyMetadata SoilNutrientRegime
        {
            get
            {
                var soilNutrientRegime = new PropertyMetadata
                {
                    Property = "SoilNutrientRegime",
                    Name = "Soil Nutrient Regime",
                    LookupSource = "SoilNutrientRegime",
                    DefaultNotAllowed = true,
                    IsNullable = false,
                    MaxLen = 1,
                    CharType = CharType.AlphaOnly
                };
                return soilNutrientRegime;
            }
        }

        public PropertyMetadata TotalBasalArea
        {
            get
            {
                // Shares Maximum 999.99 and MaxLen 6 with BasalAreaFactor but is labelled Basal
                // Area; the two describe different properties.
                var basalArea = new PropertyMetadata
                {
                    Property = "TotalBasalArea",
                    Name = "Basal Area",
                    NumericType = Numeric.Decimal,
                    Maximum = 999.99f,
                    IsNullable = true,
                    MaxLen = 6,
                    CharType = CharType.NumericRequired
                };
                return basalArea;
            }
        }

        public PropertyMetadata TotalDensity
        {
            get
            {
                // Labelled Density. 99999999 is eight digits, matching MaxLen 8, the widest
                // numeric field in this class.
                var density = new PropertyMetadata
                {
                    Property = "TotalDensity",
                    Name = "Density",
                    NumericType = Numeric.Integer,
                    Maximum = 99999999,
                    IsNullable = true,
                    MaxLen = 8,
                    CharType = CharType.NumericOnly
                };
                return density;
            }
        }
    }
}
