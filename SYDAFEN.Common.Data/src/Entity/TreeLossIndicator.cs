/*
 * Describes a tree loss indicator on a tree measurement: a code and frequency, a from/to location,
 * and several optional form, scar and width details. Map reads its thirteen columns after those
 * the EntityData base consumes and returns the index past the last one, so a row must supply them
 * in exactly this order.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity()]
    internal class TreeLossIndicator : EntityData
    {
        /// <summary>
        /// Ordinal 4 puts Code after the measurement id and the two location bounds in Map's read
        /// order. Map does not check the declared Length of 10.
        /// </summary>
        [Field(Length=10, Ordinal = 4)]
        public string Code
        {
            get;
            set;
        }

        [Field(Length=10)]
        public string Form
        {
            get;
            set;
        }

        [Field()]
        public string FormSeverityImpact
        {
            get;
            set;
        }

        [Field(Ordinal = 5)]
        public int? Frequency
        {
            get;
            set;
        }

        [Field()]
        public float? IndicatorWidth
        {
            get;
            set;
        }

        [Field(Ordinal = 2)]
        public float? LocationFrom
        {
            get;
            set;
        }

        [Field(Ordinal = 3)]
        public float? LocationTo
        {
            get;
            set;
        }

        [Field(Length=10)]
        public string Scar
        {
            get;
            set;
        }

        [Field()]
        public int? StemsBelowDbh
        {
            get;
            set;
        }

        [Field(Length=10)]
        public string StemScar
        {
            get;
            set;
        }

        [Field(Length=10)]
        public string StemScarSeverity
        {
            get;
            set;
        }

        #region "TreeLossIndicatorLocation Property"
        [Field(Length=10)]
        public string TreeLossIndicatorLocation
        {
            get;
            set;
        }

        #endregion "TreeLossIndicatorLocation Property"

        #region "TreeMeasurement"

        /// <summary>
        /// Map does not fill this reference; only TreeMeasurementId is read from the row.
        /// </summary>
        [Reference]
        public TreeMeasurement TreeMeasurement
        {
            get;
            set;
        }

        [Field(Ordinal = 1)]
        public Guid TreeMeasurementId
        {
            get;
            set;
        }

        #endregion "TreeMeasurement"

        public override int Map(object[] results)
        {
            int returnValue = base.Map(results);

            // Only TreeMeasurementId is unboxed without DbNullable, so it alone must be non-null.
            // The other twelve columns go through DbNullable before their casts.
            TreeMeasurementId = (Guid)results[returnValue++];
            LocationFrom = (float?)results[returnValue++].DbNullable();
            LocationTo = (float?)results[returnValue++].DbNullable();
            Code = (string)results[returnValue++].DbNullable();
            Frequency = (int?)results[returnValue++].DbNullable();
            // After the Ordinal fields, the rest follow by name, ignoring case, which is why
            // StemsBelowDbh comes before StemScar. If the base returns 2,
            // TreeLossIndicatorLocation reads results[14] and Map returns 15.
            Form = (string)results[returnValue++].DbNullable();
            FormSeverityImpact = (string)results[returnValue++].DbNullable();
            IndicatorWidth = (float?)results[returnValue++].DbNullable();
            Scar = (string)results[returnValue++].DbNullable();
            StemsBelowDbh = (int?)results[returnValue++].DbNullable();
            StemScar = (string)results[returnValue++].DbNullable();
            StemScarSeverity = (string)results[returnValue++].DbNullable();
            TreeLossIndicatorLocation = (string)results[returnValue++].DbNullable();

            return returnValue;
        }
    }
}
