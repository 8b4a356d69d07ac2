/*
 * Describes how each field of a site ecosystem location is captioned and constrained. The
 * constructor gives the commented-class base its entity caption, and each getter returns a new
 * PropertyMetadata. Nothing is stored between calls, so the getters are independent of one
 * another. All five fields set IsNullable, so a location can be saved with any of them left empty.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    /// <summary>
    /// Site ecosystem location fields; apart from the percentage, all of them are free nullable
    /// text with no length limit here.
    /// </summary>
    public class SiteEcosystemLocationMetadata : CommentedClassMetadata<SiteEcosystemLocation>
    {
        #region Constructors

        /// <summary>
        /// The base caption matches the class name in spaced form, and is used for the entity as a
        /// whole rather than for one field.
        /// </summary>
        public SiteEcosystemLocationMetadata() : base("Site Ecosystem Location")
        {
        }

        #endregion

        #region Properties

        public PropertyMetadata BecSiteSeries
        {
            get
            {
                // Here Name is a spaced, readable caption, while Property keeps the exact member
                // name that the metadata is keyed to.
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Name = "Bec Site Series",
                               Property = "BecSiteSeries"
                           };
            }
        }

        public PropertyMetadata SiteDescriptionLocation
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Name = "Site Description Location",
                               Property = "SiteDescriptionLocation"
                           };
            }
        }

        /// <summary>
        /// Numeric.Integral is the only type constraint on this field, so a value such as 12.5
        /// would not be an accepted entry.
        /// </summary>
        public PropertyMetadata SiteSeriesPercentage
        {
            get
            {
                // No length or range is set, so the percentage has no upper bound at this level.
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Name = "Site Series Percentage",
                               NumericType = Numeric.Integral,
                               Property = "SiteSeriesPercentage"
                           };
            }
        }

        /// <summary>
        /// No LookupSource is set for either soil regime field, so at this level they accept any
        /// text rather than codes from a list.
        /// </summary>
        public PropertyMetadata SoilMoistureRegime
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Name = "Soil Moisture Regime",
                               Property = "SoilMoistureRegime"
                           };
            }
        }

        public PropertyMetadata SoilNutrientRegime
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               Name = "Soil Nutrient Regime",
                               Property = "SoilNutrientRegime"
                           };
            }
        }

        #endregion
    }
}
