/*
 * Two tracked base classes that add a free-text Comments property, one built on SelfTracking and
 * one on IdSelfTracking, whose Id-based equality and collection merging it inherits.
 */
using System;
using System.Xml.Serialization;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Utility.Tracking
{
    [Serializable]
    public abstract class CommentedSelfTracking : SelfTracking
    {
        protected CommentedSelfTracking(string property) : base(property)
        {
        }

        protected CommentedSelfTracking()
        {
        }

        private string _comments;
        [EntityMap]
        public virtual string Comments
        {
            get => _comments;
            // Goes through the base's Set with the property name, so the change is handled like
            // any other tracked property.
            set => Set(nameof(Comments), value, ref _comments);
        }
    }

    [Serializable]
    public abstract class CommentedIdSelfTracking : IdSelfTracking, ICommented
    {
        protected CommentedIdSelfTracking(string property) : base(property)
        {
        }

        public CommentedIdSelfTracking()
        {
        }


        private string _comments;
        [EntityMap]
        public virtual string Comments
        {
            get => _comments;
            set => Set(nameof(Comments), value, ref _comments);
        }
    }
}
