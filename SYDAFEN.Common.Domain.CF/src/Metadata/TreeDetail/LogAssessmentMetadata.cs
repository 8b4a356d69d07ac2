/*
 * Describes the fields of LogAssessment under the caption "Log Grade", using IdClassMetadata as
 * the base. Like the other metadata classes, each getter builds a new PropertyMetadata every time
 * it is read, so the rules below are fixed in the code and can't be changed at runtime through the
 * returned objects. The properties cover grade, length, log number, percent sound and the link to
 * the parent tree measurement.
 */
namespace SYDAFEN.Common.Domain.Metadata.TreeDetail
{
    public class LogAssessmentMetadata : SYDAFEN.Common.Domain.Metadata.Core.IdClassMetadata<SYDAFEN.Common.Domain.Data.LogAssessment>
    {
        public LogAssessmentMetadata()
            : base("Log Grade")
        {
        }

        /// <summary>
        /// Grade is an optional single character of the AlphaNumPunc type, taken from the
        /// "LogGrade" lookup. No Name is set, so any display caption has to come from elsewhere.
        /// </summary>
        public SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata Grade
        {
            get
            {
                SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata propertyMetadata = new SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata()
                {
                    CharType = new System.Nullable<SYDAFEN.Common.Utility.Strings.CharType>(SYDAFEN.Common.Utility.Strings.CharType.AlphaNumPunc),
                    IsNullable = true,
                    LookupSource = "LogGrade",
                    MaxLen = new System.Nullable<int>(1),
                    Property = "Grade"
                };
                return propertyMetadata;
            }
        }

        /// <summary>
        /// Length is an unsigned integer of at most two characters, so 0 to 99 fit. It sets neither
        /// a Name nor a Maximum, so only the length check limits it.
        /// </summary>
        public SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata Length
        {
            get
            {
                SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata propertyMetadata = new SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata()
                {
                    NumericType = new System.Nullable<SYDAFEN.Common.Utility.Numerics.Numeric>(SYDAFEN.Common.Utility.Numerics.Numeric.UInteger),
                    Property = "Length",
                    MaxLen = new System.Nullable<int>(2)
                };
                return propertyMetadata;
            }
        }

        /// <summary>
        /// Log number is an unsigned integer of up to two digits, which gives a range of 0 to 99
        /// for each assessment.
        /// </summary>
        public SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata LogNumber
        {
            get
            {
                SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata propertyMetadata = new SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata()
                {
                    Name = "Log Number",
                    NumericType = new System.Nullable<SYDAFEN.Common.Utility.Numerics.Numeric>(SYDAFEN.Common.Utility.Numerics.Numeric.UInteger),
                    Property = "LogNumber",
                    MaxLen = new System.Nullable<int>(2)
                };
                return propertyMetadata;
            }
        }

        /// <summary>
        /// Percent sound starts at 100 by default. MaxLen 3 is the smallest length that still holds
        /// that default, since 100 has three digits. It sets no Maximum, so a three-digit value
        /// above 100 would still pass the length check.
        /// </summary>
        public SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata PercentSound
        {
            get
            {
                SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata propertyMetadata = new SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata()
                {
                    DefaultValue = 100,
                    Name = "Percent Sound",
                    NumericType = new System.Nullable<SYDAFEN.Common.Utility.Numerics.Numeric>(SYDAFEN.Common.Utility.Numerics.Numeric.UInteger),
                    Property = "PercentSound",
                    MaxLen = new System.Nullable<int>(3)
                };
                return propertyMetadata;
            }
        }

        /// <summary>
        /// The tree measurement link must be present, because IsNullable is false, and
        /// DefaultNotAllowed is set to true. It has no MaxLen or NumericType, because it is an
        /// identifier and not a typed-in number.
        /// </summary>
        public SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata TreeMeasurementId
        {
            get
            {
                SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata propertyMetadata = new SYDAFEN.Common.Domain.Metadata.Core.PropertyMetadata()
                {
                    DefaultNotAllowed = true,
                    IsNullable = false,
                    Name = "Tree Measurement Id",
                    Property = "TreeMeasurementId"
                };
                return propertyMetadata;
            }
        }
    }
}
