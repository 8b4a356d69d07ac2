/*
 * Declares the field rules for a TreeLossIndicator under the label Tree Loss Indicator. Each
 * getter creates a new PropertyMetadata per read, so no object is shared between reads. Coded
 * fields give a LookupSource and a MaxLen of 1 or 3, and numeric fields give only a NumericType.
 * No entry here sets Minimum, Maximum or CharType. Where IsNullable is not assigned, the entry
 * keeps whatever PropertyMetadata uses by default.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.TreeDetail
{
    public class TreeLossIndicatorMetadata : IdClassMetadata<TreeLossIndicator>
    {
        public TreeLossIndicatorMetadata()
            : base("Tree Loss Indicator")
        {
        }

        public PropertyMetadata Code
        {
            get
            {
                // Code is the only three-character coded entry that leaves IsNullable unset; Form
                // has the same length but sets IsNullable true.
                var code = new PropertyMetadata
                {
                    Property = "Code",
                    Name = "Tree Loss Indicator Code",
                    LookupSource = "TreeLossIndicator",
                    MaxLen = 3
                };
                return code;
            }
        }

        public PropertyMetadata Form
        {
            get
            {
                var form = new PropertyMetadata
                {
                    Property = "Form",
                    Name = "Tree Loss Form",
                    LookupSource = "Form",
                    MaxLen = 3,
                    IsNullable = true
                };
                return form;
            }
        }

        public PropertyMetadata FormSeverityImpact
        {
            get
            {
                // A one-character code from FormSeverityImpact, nullable like Form.
                var formSeverityImpact = new PropertyMetadata
                {
                    Property = "FormSeverityImpact",
                    Name = "Tree Loss Form Severity Impact",
                    LookupSource = "FormSeverityImpact",
                    MaxLen = 1,
                    IsNullable = true
                };
                return formSeverityImpact;
            }
        }

        public PropertyMetadata Frequency
        {
            get
            {
                // No MaxLen, Minimum or Maximum is given, so this entry constrains only the
                // numeric kind and nullability.
                var frequency = new PropertyMetadata
                {
                    Property = "Frequency",
                    Name = "Frequency",
                    NumericType = Numeric.Integer,
                    IsNullable = true
                };
                return frequency;
            }
        }

        public PropertyMetadata IndicatorWidth
        {
            get
            {
                // A nullable decimal with no MaxLen or bounds.
                var indicatorWidth = new PropertyMetadata
                {
                    Property = "IndicatorWidth",
                    Name = "Indicator Width",
                    NumericType = Numeric.Decimal,
                    IsNullable = true
                };
                return indicatorWidth;
            }
        }

        public PropertyMetadata LocationFrom
        {
            get
            {
                // From is typed Numeric.Float while To below is Numeric.Decimal; both are nullable
                // and unbounded here.
                var locationFrom = new PropertyMetadata
                {
                    Property = "LocationFrom",
                    Name = "From",
                    NumericType = Numeric.Float,
                    IsNullable = true
                };
                return locationFrom;
            }
        }

        public PropertyMetadata LocationTo
        {
            get
            {
                var locationTo = new PropertyMetadata
                {
                    Property = "LocationTo",
                    Name = "To",
                    NumericType = Numeric.Decimal,
                    IsNullable = true
                };
                return locationTo;
            }
        }

        public PropertyMetadata Scar
        {
            get
            {
                // Scar sets no Name, so only its Property value identifies it. It is a
                // one-character lookup code with IsNullable left unset.
                var scar = new PropertyMetadata
                {
                    Property = "Scar",
                    LookupSource = "Scar",
                    MaxLen = 1
                };
                return scar;
            }
        }

        public PropertyMetadata StemsBelowDbh
        {
            get
            {
                // An integer count with neither MaxLen nor IsNullable set, unlike the other
                // numeric entries, which all set IsNullable true.
                var stemsBelowDbh = new PropertyMetadata
                {
                    Property = "StemsBelowDbh",
                    Name = "Stems Below DBH",
                    NumericType = Numeric.Integer
                };
                return stemsBelowDbh;
            }
        }

        public PropertyMetadata StemScar
        {
            get
            {
                // StemScar, StemScarSeverity and TreeLossIndicatorLocation follow one pattern.
                // Each is a labelled one-character lookup code whose list has the same name as the
                // property, with IsNullable left unset.
                var stemScar = new PropertyMetadata
                {
                    Property = "StemScar",
                    Name = "Stem Scar Code",
                    LookupSource = "StemScar",
                    MaxLen = 1
                };
                return stemScar;
            }
        }

        public PropertyMetadata StemScarSeverity
        {
            get
            {
                var stemScarSeverity = new PropertyMetadata
                {
                    Property = "StemScarSeverity",
                    Name = "Stem Scar Severity",
                    LookupSource = "StemScarSeverity",
                    MaxLen = 1
                };
                return stemScarSeverity;
            }
        }

        public PropertyMetadata TreeLossIndicatorLocation
        {
            get
            {
                var treeLossIndicatorLocation = new PropertyMetadata
                {
                    Property = "TreeLossIndicatorLocation",
                    Name = "Tree Loss Location",
                    LookupSource = "TreeLossIndicatorLocation",
                    MaxLen = 1
                };
                return treeLossIndicatorLocation;
            }
        }
    }
}
