/*
 * Declares the validation and display rules for the three fields of a PlotTreeTreatment record.
 * The record is titled "Succession Additional Treatments" through the commented base class. Each
 * getter builds a new PropertyMetadata on every read, so changing a returned object never reaches
 * later callers.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class PlotTreeTreatmentMetadata : CommentedClassMetadata<PlotTreeTreatment>
    {
        public PlotTreeTreatmentMetadata() : base("Succession Additional Treatments")
        {}

        public PropertyMetadata TreatmentPercent
        {
            // The range 0 to 100 fits MaxLen 3, since "100" is three digits. The label reads
            // "Extend Percent" even though the member is TreatmentPercent.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 3, Minimum = 0, Maximum = 100, NumericType = Numeric.Integral, Name = "Extend Percent", Property = "TreatmentPercent" }; }
        }

        public PropertyMetadata TreatmentType
        {
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 2, Minimum = 1, Maximum = 100, Name = "Treatment Type", Property = "TreatmentType", LookupSource = "PlotTreatmentType" }; }
        }

        public PropertyMetadata TreatmentYear
        {
            // Carries Property "Year" rather than the member name TreatmentYear, and sets no
            // Minimum or Maximum.
            get { return new PropertyMetadata { IsNullable = true, MaxLen = 4, NumericType = Numeric.Integral, Name = "Treatment Year", Property = "Year" }; }
        }
    }
}
