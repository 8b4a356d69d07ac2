using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using ReferenceAttribute = SYDAFEN.Common.ORM.Attribute.ReferenceAttribute;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// Entity class.
    //////
    /// Access directions are recorded in many different ways. Four examples follow:
    ///	Azimuth & Distance - “Straight line across field to lone tree at fence line”
    ///	Azimuth to Road (odometer) - “From Divide Rd., drive 3.8mi, turn left onto Old
    /// Amerps; enter clearing, go ~50m, turn left avoiding the low spot”
    ///	Description – “From the Bobcat Mine, drive down into the Willow Creek drainage,
    /// keeping an eye to the left at ~110 deg.”
    ///	Combination of Azimuth, Road Distance, and Description – “From Soap Ck. Trailhead,
    /// walk 1.7 mi, 170 deg.” or "From Ck., turn 150 degrees"
    ///
    ///	If any odometer readings were taken in realtion to a turn are taken in the access
    /// exercise, they are recorded along with the direction instead of the cruise notes.
    ///
    ///
    /// Combining these varying methods of recording access notes with the varying levels
    /// of operator skill makes identifying important elements of the access notes in the
    /// database difficult. This complicates reconstruction of the access for confirming
    /// the location of the sample plot. The team has tried to find a logical compromise
    /// on how to effectively record the access notes.
    ///
    /// </summary>
    [Entity]
    internal class AccessNote : CommentedEntity
    {
        #region Properties

        /// <summary>
        /// Gets or sets OdometerIncrement.
        /// For 2008 added
        /// </summary>
        [Field(Ordinal = 4)]
        public float? OdometerIncrement { get; set; }

        /// <summary>
        /// Gets or sets the odometer reading for this particular access step.  meters
        /// </summary>
        [Field(Ordinal = 3)]
        public float? OdometerReading { get; set; }

        /// <summary>
        /// Gets or sets SequenceNumber.
        /// </summary>
        [Field(Ordinal = 2)]
        public int SequenceNumber { get; set; }

        #endregion Properties

        #region Object References

        /// <summary>
        /// Gets or sets Site.
        /// </summary>
        [Reference]
        public Site Site { get; set; }

        /// <summary>
        /// Gets or sets the Site id.
        /// </summary>
        [Field(Ordinal = 1)]
        public Guid SiteId { get; set; }

        #endregion Object References

        #region ORM Methods

        /// <summary>
        /// The columns are read in ordinal order after the base columns: SiteId, SequenceNumber,
        /// OdometerReading, then OdometerIncrement.
        /// </summary>
        public override int Map(object[] results)
        {
            var resultIndex = base.Map(results);
            // SiteId and SequenceNumber are cast directly and must not be DBNull.
            this.SiteId = (Guid)results[resultIndex++];
            this.SequenceNumber = (int)results[resultIndex++];
            // The odometer columns may be null in the database, so DBNull is converted to a null
            // float before the cast.
            this.OdometerReading = (float?)results[resultIndex++].DbNullable();
            this.OdometerIncrement = (float?)results[resultIndex++].DbNullable();
            return resultIndex;
        }

        /// <summary>
        /// Reads a property by name for the ORM. A null object gives null, and an unknown name goes
        /// to ProxyData.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            if (obj != null)
            {
                var entity = (AccessNote)obj;
                switch (name)
                {
                    #region Entity Mapping

                    case ("Id"):
                        value = entity.Id;
                        break;

                    case ("Comments"):
                        value = entity.Comments;
                        break;

                    case ("OdometerIncrement"):
                        value = entity.OdometerIncrement;
                        break;

                    case ("OdometerReading"):
                        value = entity.OdometerReading;
                        break;

                    case ("SequenceNumber"):
                        value = entity.SequenceNumber;
                        break;

                    case ("Site"):
                        value = entity.Site;
                        break;

                    case ("SiteId"):
                        value = entity.SiteId;
                        break;

                        #endregion Entity Mapping

                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// Applies name and value pairs to the given note, or to a new one when obj is null. A null
        /// value is accepted only for Comments, Site and the two odometer fields; for the Guid and
        /// int fields it throws.
        /// </summary>
        private static AccessNote ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            var entity = obj != null ? (AccessNote)obj : new AccessNote();

            // A name that appears twice keeps its last value.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    #region Entity Mapping

                    case ("Id"):
                        entity.Id = (Guid)nameValue.Value;
                        break;

                    case ("Comments"):
                        entity.Comments = (string)nameValue.Value;
                        break;

                    case ("OdometerIncrement"):
                        entity.OdometerIncrement = (float?)nameValue.Value;
                        break;

                    case ("OdometerReading"):
                        entity.OdometerReading = (float?)nameValue.Value;
                        break;

                    case ("SequenceNumber"):
                        entity.SequenceNumber = (int)nameValue.Value;
                        break;

                    case ("Site"):
                        entity.Site = (Site)nameValue.Value;
                        break;

                    case ("SiteId"):
                        entity.SiteId = (Guid)nameValue.Value;
                        break;

                        #endregion Entity Mapping

                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });
            return entity;
        }

        #endregion ORM Methods
    }
}
