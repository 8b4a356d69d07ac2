/*
 * Abstract id-tracked entity that adds a Comments property; its setter goes through the inherited
 * Set helper with the name Comments instead of assigning the field directly.
 */
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using System;

namespace SYDAFEN.Common.Utility.Tracking
{
    [Serializable]
    public abstract class CommentedIdSelfTracking : IdSelfTracking, ICommented
    {
        private string _comments;

        protected CommentedIdSelfTracking(string property) : base(property)
        {
        }

        public CommentedIdSelfTracking()
        {
        }

        [EntityMap]
        public virtual string Comments
        {
            get { return _comments; }
            set { Set("Comments", value, ref _comments); }
        }
    }
}
