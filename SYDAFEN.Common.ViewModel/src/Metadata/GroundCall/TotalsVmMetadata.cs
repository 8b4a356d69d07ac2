/*
 * Describes the six total fields of the TotalsVm model for the metadata layer. Each getter builds
 * a PropertyMetadata that names the model property and its display label, marks it as nullable,
 * requires a positive integer and sets an upper limit and a length. The three basal area fields
 * share one pair of limits and the three density fields share another, so live, dead and total
 * values get the same ranges.
 */
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.ViewModel.Metadata.GroundCall
{
    /// <summary>
    /// Per-hectare totals for live, dead and all trees; every field is an optional positive
    /// integer.
    /// </summary>
    public class TotalsVmMetadata
                : Domain.Metadata.Core.ClassMetadata<Model.GroundCall.TotalsVm>
    {
        /// <summary>
        /// The constructor adds nothing of its own; all per-field data comes from the property
        /// getters below.
        /// </summary>
        public TotalsVmMetadata()
            : base("Totals")
        {

        }

        /// <summary>
        /// The basal area limit of 99 and MaxLen 2 agree, since two digits are the most 99 needs.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata DeadBasalArea
        {
            // Each read builds a new object, so a caller that changes the returned metadata does
            // not change what later reads return.
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    IsNullable = true,
                    Maximum = 99,
                    MaxLen = 2,
                    Name = "Dead Tree Basal Area/HA",
                    NumericType = Numeric.PosIntegral,
                    Property = "DeadBasalArea"
                };
            }
        }

        /// <summary>
        /// The density limit of 999 matches MaxLen 3; a stand above 999 trees per hectare cannot be
        /// entered.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata DeadDensity
        {
            // Property repeats the getter's name as a string, so the two are kept alike only by
            // hand.
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    IsNullable = true,
                    Maximum = 999,
                    MaxLen = 3,
                    Name = "Dead Trees/HA",
                    NumericType = Numeric.PosIntegral,
                    Property = "DeadDensity"
                };
            }
        }

        /// <summary>
        /// Same limits as DeadBasalArea; only the label and the property string differ.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata LiveBasalArea
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    IsNullable = true,
                    Maximum = 99,
                    MaxLen = 2,
                    Name = "Live Tree Basal Area/HA",
                    NumericType = Numeric.PosIntegral,
                    Property = "LiveBasalArea"
                };
            }
        }

        /// <summary>
        /// Same limits as DeadDensity; only the label and the property string differ.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata LiveDensity
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    IsNullable = true,
                    Maximum = 999,
                    MaxLen = 3,
                    Name = "Live Trees/HA",
                    NumericType = Numeric.PosIntegral,
                    Property = "LiveDensity"
                };
            }
        }

        /// <summary>
        /// The total has the same limit of 99 as its parts. Nothing here derives it from the live
        /// and dead values or checks it against their sum.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata TotalBasalArea
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    IsNullable = true,
                    Maximum = 99,
                    MaxLen = 2,
                    Name = "Total Tree Basal Area/HA",
                    NumericType = Numeric.PosIntegral,
                    Property = "TotalBasalArea"
                };
            }
        }

        /// <summary>
        /// The total density has the same 999 limit as the live and dead counts, so those counts
        /// are not checked against their sum here.
        /// </summary>
        public Domain.Metadata.Core.PropertyMetadata TotalDensity
        {
            get
            {
                return new Domain.Metadata.Core.PropertyMetadata
                {
                    IsNullable = true,
                    Maximum = 999,
                    MaxLen = 3,
                    Name = "Total Trees/HA",
                    NumericType = Numeric.PosIntegral,
                    Property = "TotalDensity"
                };
            }
        }
    }
}
