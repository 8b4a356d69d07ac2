/*
 * Describes the fields of one LogAssessment: a one-letter grade from the "LogGrade" lookup,
 * integral length, log number and percent sound, and the owning TreeMeasurementId. Each getter
 * builds a fresh PropertyMetadata, so the settings here are the whole definition of each field on
 * every read.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.TreeDetail
{
    public class LogAssessmentMetadata : IdClassMetadata<LogAssessment>
    {
        /// <summary>
        /// The label passed to the base is "Log Grade", not the class name.
        /// </summary>
        public LogAssessmentMetadata()
            : base("Log Grade")
        {
        }
        public PropertyMetadata Grade
        {
            get
            {
                // CharType Letter and MaxLen 1 together allow one letter, drawn from the
                // "LogGrade" lookup; IsNullable lets the grade stay empty.
                return new PropertyMetadata
                {
                    CharType = CharType.Letter,
                    IsNullable = true,
                    LookupSource = "LogGrade",
                    MaxLen = 1,
                    Property = "Grade",
                };
            }
        }

        public PropertyMetadata Length
        {
            get
            {
                // No Name is set here, unlike LogNumber and PercentSound.
                return new PropertyMetadata
                {
                    NumericType = Numeric.Integral,
                    Property = "Length",
                    MaxLen = 2,
                };
            }
        }

        public PropertyMetadata LogNumber
        {
            get
            {
                return new PropertyMetadata
                {
                    Name = "Log Number",
                    NumericType = Numeric.Integral,
                    Property = "LogNumber",
                    MaxLen = 2,
                };
            }
        }

        public PropertyMetadata PercentSound
        {
            get
            {
                // DefaultValue 100 has three digits, exactly MaxLen 3; lowering MaxLen to 2 would
                // leave the default longer than the limit.
                return new PropertyMetadata
                {
                    Name = "Percent Sound",
                    NumericType = Numeric.Integral,
                    Property = "PercentSound",
                    DefaultValue = 100,
                    MaxLen = 3,
                };
            }
        }

        public PropertyMetadata TreeMeasurementId
        {
            get
            {
                // IsNullable is set to false explicitly, alongside DefaultNotAllowed.
                return new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    IsNullable = false,
                    Name = "Tree Measurement Id",
                    Property = "TreeMeasurementId",
                };
            }
        }
    }
}
