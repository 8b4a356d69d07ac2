/*
 * Describes the fields of OcularLayer under the caption "Ocular Layer". Each public property
 * getter builds and returns a new PropertyMetadata instance on every read, with the property name,
 * display name, length, numeric type and limits set. Because of this, changing a returned object
 * has no effect on later reads; to change a rule, edit the initializer in that getter.
 */
namespace SYDAFEN.Common.Domain.Metadata.GroundCall
{
    public class LayerMetadata : SYDAFEN.Common.Domain.Metadata.Core.CommentedClassMetadata<SYDAFEN.Common.Domain.Data.OcularLayer>
    {
        public LayerMetadata()
            : base("Ocular Layer")
        {
        }

        /// <summary>
        /// Basal area is an optional float capped at 10000 and limited to nine characters, which
        /// leaves room for decimal digits beyond the five integer digits of the cap.
        /// </summary>
        public SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata BasalArea
        {
            get
            {
                SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata propertyMetadata = new SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata()
                {
                    IsNullable = true,
                    Maximum = 10000f,
                    MaxLen = new System.Nullable<int>(9),
                    Name = "Basal Area",
                    NumericType = new System.Nullable<SYDAFEN.Common.Utility.Numerics.Numeric>(SYDAFEN.Common.Utility.Numerics.Numeric.Float),
                    Property = "BasalArea"
                };
                return propertyMetadata;
            }
        }

        /// <summary>
        /// This one-character layer code is checked against the "Layer" lookup. IsNullable and
        /// NumericType are left unset here, so their values come from PropertyMetadata's defaults.
        /// </summary>
        public SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata Code
        {
            get
            {
                SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata propertyMetadata = new SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata()
                {
                    LookupSource = "Layer",
                    MaxLen = new System.Nullable<int>(1),
                    Name = "Layer",
                    Property = "Code"
                };
                return propertyMetadata;
            }
        }

        /// <summary>
        /// Density is shown as "Stems/HA" and is an optional unsigned integer. Its maximum of
        /// 99999999 has exactly eight digits, which matches MaxLen 8, so a change to one of them
        /// needs the same change to the other.
        /// </summary>
        public SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata Density
        {
            get
            {
                SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata propertyMetadata = new SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata()
                {
                    IsNullable = true,
                    Maximum = 99999999,
                    MaxLen = new System.Nullable<int>(8),
                    Name = "Stems/HA",
                    NumericType = new System.Nullable<SYDAFEN.Common.Utility.Numerics.Numeric>(SYDAFEN.Common.Utility.Numerics.Numeric.UInteger),
                    Property = "Density"
                };
                return propertyMetadata;
            }
        }
    }
}
