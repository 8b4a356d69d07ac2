/*
 * Treats two MapKey values as equal when both their Source and Target match.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Map
{
	public class MapKeyComparer : IEqualityComparer<MapKey>
	{
		public bool Equals(MapKey x, MapKey y)
		{
			return (x.Source == y.Source) && (x.Target == y.Target);
		}

		public int GetHashCode(MapKey obj)
		{
			// Keys that compare equal have the same FullName strings, so they also get the same
			// hash.
			return (obj.Source.FullName + obj.Target.FullName).GetHashCode();
		}
	}
}
