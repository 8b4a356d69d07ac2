/*
 * Base metadata for id-tracked entities: it stores the class name and describes Id as non-nullable
 * with no default allowed.
 */
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Metadata.Core
{
	public class IdClassMetadata<T> : ClassMetadata<T> where T : IIdSelfTracking
	{
		protected IdClassMetadata(string className)
		{
			Name = className;
		}

		public PropertyMetadata Id
		{
			get
			{
				return new PropertyMetadata { Property = "Id", DefaultNotAllowed = true, IsNullable = false };
			}
		}
	}
}
