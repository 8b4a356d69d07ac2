/*
 * Describes a transect belonging to a site visit, with an azimuth, a length and several optional
 * observed lengths, and fills itself from a query row through Map. Map lets the CommentedEntity
 * base consume its leading columns first. It then reads this class's eight columns in a fixed
 * order and returns the next unread index, so whatever reads after it can continue from there.
 */
using System;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity()]
    internal class Transect : CommentedEntity
    {
        [Field()]
        public int Azimuth
        {
            get;
            set;
        }

        [Field()]
        public float? CwdObservedLength
        {
            get;
            set;
        }

        [Field()]
        public float Length
        {
            get;
            set;
        }

        [Field()]
        public float? RangeObservedLength
        {
            get;
            set;
        }

        #region "SiteVisit"

        /// <summary>
        /// Map does not fill this reference; it reads only SiteVisitId from the row, so this stays
        /// whatever was assigned elsewhere.
        /// </summary>
        [Reference()]
        public SiteVisit SiteVisit
        {
            get;
            set;
        }

        [Field(Ordinal = 1)]
        public Guid SiteVisitId
        {
            get;
            set;
        }

        #endregion "SiteVisit"

        [Field()]
        public float? SubstrateObservedLength
        {
            get;
            set;
        }

        [Field()]
        public float? SwdObservedLength
        {
            get;
            set;
        }

        [Field(Length=10, Ordinal = 2)]
        public string TransectType
        {
            get;
            set;
        }

        public override int Map(object[] results)
        {
            int returnValue = base.Map(results);

            // Fields with an Ordinal come first, then the rest by name, ignoring case. For
            // example, if the base returns 3, SiteVisitId reads results[3], SwdObservedLength
            // reads results[10], and Map returns 11.
            SiteVisitId = (Guid)results[returnValue++];
            TransectType = (string)results[returnValue++].DbNullable();
            Azimuth = (int)results[returnValue++];
            CwdObservedLength = (float?)results[returnValue++].DbNullable();
            Length = (float)results[returnValue++];
            RangeObservedLength = (float?)results[returnValue++].DbNullable();
            SubstrateObservedLength = (float?)results[returnValue++].DbNullable();
            SwdObservedLength = (float?)results[returnValue++].DbNullable();
            
            return returnValue;
        }
    }
}
