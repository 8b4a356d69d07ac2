/*
 * Adds a Comments property description to id-bearing class metadata. The shorter constructors
 * chain down to the three-argument one, so a subclass that passes only its class name gets the
 * display name "Comments" and a null filter.
 */
namespace SYDAFEN.Common.Domain.Metadata.Core {
	//--- Usings --------------------------------------------------------

	using System;
	using SYDAFEN.Common.Domain.Core;
	using SYDAFEN.Common.Utility.Tracking;

	public class CommentedClassMetadata<T> : IdClassMetadata<T> where T : IIdSelfTracking {
		/// <summary>
		/// Both fields are fixed at construction and copied into each Comments result. A new
		/// PropertyMetadata is built on every read, so changes made to a returned object never
		/// reach these fields.
		/// </summary>
		private readonly SiteVisitFilter _commentsFilter;
		private readonly string _commentsName;

		//--- Constructors ---------------------------------------------------

		protected CommentedClassMetadata(String className, String commentsName, SiteVisitFilter commentsFilter)
			: base(className) {
			_commentsFilter = commentsFilter;
			_commentsName = commentsName;
		}

		protected CommentedClassMetadata(String className, String commentsName)
			: this(className, commentsName, null) { }

		protected CommentedClassMetadata(String className)
			: this(className, "Comments") { }

		//--- Public properties ----------------------------------------------

		public PropertyMetadata Comments
			=> new PropertyMetadata {
				Filter = _commentsFilter,
				MaxLen = 4000,
				Name = _commentsName,
				Property = "Comments"
			};

	} // CommentedClassMetadata

} // SYDAFEN.Common.Domain.Metadata.Core
