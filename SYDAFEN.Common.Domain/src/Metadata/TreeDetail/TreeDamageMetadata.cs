/*
 * Describes the fields of one TreeDamage record: the damage agent code from the "DamageAgent"
 * lookup, its severity rating as both an object, an Id and a short value, the height, a sequence
 * number and the owning tree measurement with its Id. Each getter returns a newly built
 * PropertyMetadata, so nothing is cached or shared between reads. Pairs of entries such as
 * DamageAgentSeverityRating with DamageAgentSeverityRatingId, and TreeMeasurement with
 * TreeMeasurementId, describe a related object and its key; only the Id entries set
 * DefaultNotAllowed.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.TreeDetail
{
    public class TreeDamageMetadata : IdClassMetadata<TreeDamage>
    {
        public TreeDamageMetadata()
            : base("Tree Damage")
        {
        }

        public PropertyMetadata DamageAgent
        {
            get
            {
                // CharType Letter with MaxLen 3 admits up to three letters, and LookupSource ties
                // the value to the "DamageAgent" list.
                return new PropertyMetadata
                {
                    CharType = CharType.Letter,
                    LookupSource = "DamageAgent",
                    MaxLen = 3,
                    Name = "Damage Agent",
                    Property = "DamageAgent",
                };
            }
        }

        public PropertyMetadata DamageAgentSeverityRating
        {
            get
            {
                // No MaxLen is set, unlike SeverityRatingValue, which limits its alphanumeric
                // value to 3 characters.
                return new PropertyMetadata
                {
                    CharType = CharType.AlphaNumeric,
                    Name = "Damage Agent Severity Rating",
                    Property = "DamageAgentSeverityRating",
                };
            }
        }

        public PropertyMetadata DamageAgentSeverityRatingId
        {
            get
            {
                // DefaultNotAllowed is set, but IsNullable is left unset, unlike
                // TreeMeasurementId.
                return new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    Name = "Damage Agent Severity Rating Id",
                    Property = "DamageAgentSeverityRatingId",
                };
            }
        }

        public PropertyMetadata Height
        {
            get
            {
                // Decimal allows fractional heights; no Name, range or length is set.
                return new PropertyMetadata
                {
                    NumericType = Numeric.Decimal,
                    Property = "Height",
                };
            }
        }

        public PropertyMetadata SequenceNumber
        {
            get
            {
                // Shown with the Name "Number". Minimum 1 and Maximum 5 fit in one digit, which
                // matches MaxLen 1; raising Maximum to 10 would also need MaxLen 2.
                return new PropertyMetadata
                {
                    Name = "Number",
                    NumericType = Numeric.Integral,
                    Property = "SequenceNumber",
                    Minimum = 1,
                    Maximum = 5,
                    MaxLen = 1,
                };
            }
        }

        public PropertyMetadata SeverityRatingValue
        {
            get
            {
                // Alphanumeric, up to three characters, and kept as its own field next to
                // DamageAgentSeverityRating.
                return new PropertyMetadata
                {
                    CharType = CharType.AlphaNumeric,
                    MaxLen = 3,
                    Name = "Severity Rating",
                    Property = "SeverityRatingValue",
                };
            }
        }

        public PropertyMetadata TreeMeasurement
        {
            get
            {
                // The related measurement object; only Name and Property are set.
                return new PropertyMetadata
                {
                    Name = "Tree Measurement",
                    Property = "TreeMeasurement",
                };
            }
        }

        public PropertyMetadata TreeMeasurementId
        {
            get
            {
                // Sets IsNullable false explicitly together with DefaultNotAllowed, the same
                // settings as TreeMeasurementId in LogAssessmentMetadata.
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
