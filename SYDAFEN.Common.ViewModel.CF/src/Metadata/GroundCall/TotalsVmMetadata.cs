/*
 * Declares input rules for the ground-call totals view model: live, dead and total tree counts per
 * hectare, and tree basal area per hectare. Every getter builds a new PropertyMetadata on each
 * call, so a caller that edits the returned object changes nothing seen by later reads. All six
 * entries are nullable and use Numeric.UDegree. The basal area entries allow at most 99 in two
 * characters, and the density entries at most 999 in three.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Model.GroundCall;

namespace SYDAFEN.Common.ViewModel.Metadata.GroundCall
{
    public class TotalsVmMetadata : ClassMetadata<TotalsVm>
    {
        public TotalsVmMetadata()
            : base("Totals")
        {
        }

        /// <summary>
        /// MaxLen 2 matches the widest value under Maximum 99. The live and total basal area
        /// entries share these limits.
        /// </summary>
        public PropertyMetadata DeadBasalArea
        {
            get
            {
                return new PropertyMetadata
                       {
                           IsNullable = true,
                           Maximum = 99,
                           MaxLen = 2,
                           Name = "Dead Tree Basal Area/HA",
                           NumericType = Numeric.UDegree,
                           Property = "DeadBasalArea"
                       };
            }
        }

        /// <summary>
        /// MaxLen 3 matches Maximum 999, so 850 fits both limits while 1000 exceeds both. Live and
        /// total density use the same pair.
        /// </summary>
        public PropertyMetadata DeadDensity
        {
            get
            {
                return new PropertyMetadata
                       {
                           IsNullable = true,
                           Maximum = 999,
                           MaxLen = 3,
                           Name = "Dead Trees/HA",
                           NumericType = Numeric.UDegree,
                           Property = "DeadDensity"
                       };
            }
        }

        public PropertyMetadata LiveBasalArea
        {
            get
            {
                return new PropertyMetadata
                       {
                           IsNullable = true,
                           Maximum = 99,
                           MaxLen = 2,
                           Name = "Live Tree Basal Area/HA",
                           NumericType = Numeric.UDegree,
                           Property = "LiveBasalArea"
                       };
            }
        }

        public PropertyMetadata LiveDensity
        {
            get
            {
                return new PropertyMetadata
                       {
                           IsNullable = true,
                           Maximum = 999,
                           MaxLen = 3,
                           Name = "Live Trees/HA",
                           NumericType = Numeric.UDegree,
                           Property = "LiveDensity"
                       };
            }
        }

        /// <summary>
        /// Bound to TotalBasalArea with the same nullable two-character limit as the live and dead
        /// basal area entries.
        /// </summary>
        public PropertyMetadata TotalBasalArea
        {
            get
            {
                return new PropertyMetadata
                       {
                           IsNullable = true,
                           Maximum = 99,
                           MaxLen = 2,
                           Name = "Total Tree Basal Area/HA",
                           NumericType = Numeric.UDegree,
                           Property = "TotalBasalArea"
                       };
            }
        }

        /// <summary>
        /// Same limits as the other density entries, bound to TotalDensity.
        /// </summary>
        public PropertyMetadata TotalDensity
        {
            get
            {
                return new PropertyMetadata
                       {
                           IsNullable = true,
                           Maximum = 999,
                           MaxLen = 3,
                           Name = "Total Trees/HA",
                           NumericType = Numeric.UDegree,
                           Property = "TotalDensity"
                       };
            }
        }
    }
}
