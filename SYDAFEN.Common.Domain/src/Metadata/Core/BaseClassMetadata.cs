/*
 * Gives class-level metadata a display name and a site-visit filter, and ClassMetadata<T> adds the
 * entity type it describes. Subclasses set Name either through the string constructor or by
 * assigning it directly.
 */
namespace SYDAFEN.Common.Domain.Metadata.Core {
	//--- Usings --------------------------------------------------------

	using System;
	using SYDAFEN.Common.Domain.Core;
	using SYDAFEN.Common.Utility.Tracking;

	public class BaseClassMetadata : IBaseClassMetadata {
		//--- Constructors ---------------------------------------------------

		protected BaseClassMetadata() { }

		protected BaseClassMetadata(string name) {
			Name = name;
		}

		//--- Public properties ----------------------------------------------

		public SiteVisitFilter Filter { get; set; }
		public string Name { get; set; }

	} // BaseClassMetadata

	//---

	public class ClassMetadata<T> : BaseClassMetadata, IClassMetadata where T : ISelfTracking {
		public ClassMetadata() { }
		protected ClassMetadata(string name) : base(name) { }
		/// <summary>
		/// Returns typeof(T), so ClassMetadata&lt;PlotMeasurement&gt; reports PlotMeasurement;
		/// being virtual, a subclass can report another type.
		/// </summary>
		public virtual Type Type => typeof(T);

	} // ClassMetadata<T>
} // SYDAFEN.Common.Domain.Metadata.Core
