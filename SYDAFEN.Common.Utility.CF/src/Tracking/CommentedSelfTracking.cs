/*
 * Adds to the SelfTracking base a virtual Comments string marked [EntityMap]. Its setter passes
 * the name "Comments", the new value and the backing field by reference to the inherited Set.
 */
using System;



using SYDAFEN.Common.Utility.Map;



namespace SYDAFEN.Common.Utility.Tracking

{
    [Serializable]

    public abstract class CommentedSelfTracking : SelfTracking

    {

        protected CommentedSelfTracking(string property)

            : base(property)

        {

        }



        protected CommentedSelfTracking()

        {

        }



        private string _comments;

        [EntityMap]

        public virtual string Comments

       {

           get { return _comments; }

           set

           {

                Set("Comments", value, ref _comments);

           }

       }

    }

}
