#region Namespaces

using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

#endregion Namespaces

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    /// <summary>
    /// Class defining the metadata for the PlotTreeTreatment entity
    /// </summary>
    public class PlotTreeTreatmentMetadata : CommentedClassMetadata<PlotTreeTreatment>
    {
        /// <summary>
        /// Constructor - designates the human-readable name of the class
        /// (i.e. the name of the form shown to the user)
        /// </summary>
        public PlotTreeTreatmentMetadata() : base("Succession Additional Treatments") { }
        /// <summary>
        /// TreatmentPercent property meta data
        /// </summary>
        public PropertyMetadata TreatmentPercent
        {
            get
            {
                // A new instance is built on every read, so changing it does not affect later
                // reads. Values range 0 to 100 and at most 3 characters, so "100" fits and nothing
                // wider is accepted.
                var result = new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 3,
                    Minimum = 0,
                    Maximum = 100,
                    NumericType = Numeric.Integer,
                    Name = "Extend Percent",
                    Property = Property.TreatmentPercent
                };
                return result;
            }
        }
        /// <summary>
        /// TreatmentType property meta data
        /// </summary>
        public PropertyMetadata TreatmentType
        {
            get
            {
                // MaxLen 2 limits entry to two digits, so despite Maximum 100 the largest
                // enterable value is 99; choices come from the PlotTreatmentType lookup.
                var result = new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 2,
                    Minimum = 1,
                    Maximum = 100,
                    Name = "Treatment Type",
                    Property = Property.TreatmentType,
                    LookupSource = "PlotTreatmentType"
                };
                return result;
            }
        }
        /// <summary>
        /// TreatmentYear property meta data
        /// </summary>
        public PropertyMetadata TreatmentYear
        {
            get
            {
                // No Minimum or Maximum is set, so only the 4-character length bounds the year.
                var result = new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 4,
                    NumericType = Numeric.Integer,
                    Name = "Treatment Year",
                    Property = Property.Year
                };
                return result;
            }
        }
    }
}
