/*
 * Compares crew member lookup rows by Id alone, ignoring Name and Abbreviation, so a set or
 * Distinct given this comparer keeps one row per Id.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
    class CrewMemberLookupQmComparer : IEqualityComparer<CrewMemberLookupQm>
    {

        public bool Equals(CrewMemberLookupQm x, CrewMemberLookupQm y)
        {
            return x.Id == y.Id;
        }

        public int GetHashCode(CrewMemberLookupQm obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
