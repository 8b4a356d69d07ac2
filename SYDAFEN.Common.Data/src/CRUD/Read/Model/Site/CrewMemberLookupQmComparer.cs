/*
 * Treats two crew member entries as equal when their Ids match and hashes the Id to agree. Both
 * arguments must be non-null.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
	internal class CrewMemberLookupQmComparer : IEqualityComparer<CrewMemberLookupQm>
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
