/*
 * Adds to id metadata a Comments property description whose display name and filter are chosen by
 * each subclass.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Metadata.Core
{
	public class CommentedClassMetadata<T> : IdClassMetadata<T> where T : IIdSelfTracking
	{
	    private readonly string _commentsName;
        private readonly SiteVisitFilter _commentsFilter;

        protected CommentedClassMetadata(string className, string commentsName, SiteVisitFilter commentsFilter)
            : base(className)
        {
            _commentsFilter = commentsFilter;
            _commentsName = commentsName;
        }

        protected CommentedClassMetadata(string className, string commentsName)
            : this(className, commentsName, null)
        {
        }

        /// <summary>
        /// With only a class name, the label is Comments and no filter is set.
        /// </summary>
        protected CommentedClassMetadata(string className)
            : this(className, "Comments")
        {
        }


		public PropertyMetadata Comments
		{
			get
			{
				// Property stays Comments whatever the label; a new instance, capped at 4000
				// characters, is built on each get.
				return new PropertyMetadata { Property = "Comments", Name = _commentsName, Filter = _commentsFilter, MaxLen = 4000 };
			}
		}
	}
}
