/*
 * Records one damage entry on a tree measurement: an agent, an optional severity rating reference
 * and value, a height and a sequence number. Map reads six columns after those the EntityData base
 * consumes and returns the index after them.
 */
using System;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.Attributes;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity()]
    internal class TreeDamage : EntityData
    {
        #region "DamageAgent Property"
        [LookupSource("DamageAgent")]
        [Field()]
        public string DamageAgent
        {
            get;
            set;
        }

        #endregion "DamageAgent Property"

        #region "DamageAgentSeverityRating"

        /// <summary>
        /// This property has no Field or Reference attribute, and Map never sets it. Only
        /// DamageAgentSeverityRatingId comes from the row.
        /// </summary>
        public DamageAgentSeverityRating DamageAgentSeverityRating
        {
            get;
            set;
        }

        [Field(Ordinal = 2)]
        public Guid? DamageAgentSeverityRatingId
        {
            get;
            set;
        }

        #endregion "DamageAgentSeverityRating"

        [Field()]
        public float? Height
        {
            get;
            set;
        }

        [Field()]
        public int SequenceNumber
        {
            get;
            set;
        }

        [Field(Length=3, Ordinal = 3)]
        public string SeverityRatingValue
        {
            get;
            set;
        }

        #region "TreeMeasurement"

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

            // Ordinal fields 1 to 3 are read first, then the rest by name. TreeMeasurementId is
            // unboxed directly, so its column must hold a non-null Guid.
            TreeMeasurementId = (Guid)results[returnValue++];
            DamageAgentSeverityRatingId = (Guid?)results[returnValue++].DbNullable();
            SeverityRatingValue = (string)results[returnValue++].DbNullable();
            DamageAgent = (string)results[returnValue++].DbNullable();
            Height = (float?)results[returnValue++].DbNullable();
            // SequenceNumber is also unboxed directly and must be a non-null int. It is read last,
            // so if the base returns 2 it reads results[7] and Map returns 8.
            SequenceNumber = (int)results[returnValue++];

            return returnValue;
        }
    }
}
