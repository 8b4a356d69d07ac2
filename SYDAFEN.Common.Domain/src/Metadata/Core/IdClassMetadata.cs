/*
 * Adds the Id property description shared by id-bearing entities: Id may be neither null nor left
 * at its default value. No Name is given, so its display name falls back to "Id".
 */
namespace SYDAFEN.Common.Domain.Metadata.Core {
	//--- Usings --------------------------------------------------------

	using SYDAFEN.Common.Utility.Tracking;

	public class IdClassMetadata<T> : ClassMetadata<T> where T : IIdSelfTracking {
		//--- Constructors ---------------------------------------------------

		protected IdClassMetadata(string className) {
			Name = className;
		}

		//--- Public properties ----------------------------------------------

		public PropertyMetadata Id => new PropertyMetadata {
			DefaultNotAllowed = true,
			IsNullable = false,
			Property = "Id"
		};

	} // IdClassMetadata
} // SYDAFEN.Common.Domain.Metadata.Core
