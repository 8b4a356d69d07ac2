/*
 * Declares a commented entity contract and an abstract base that satisfies it by inheriting
 * BaseData, whose lazily created Guid fills the interface's read-only Id.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Utility.BaseClass
{
    public interface ICommented
    {
        string Comments { get; set; }
        IList<ISelfTracking> CommentedChildren { get; }
        Guid Id { get; }
    }

    public abstract class Commented : BaseData, ICommented
    {
        #region Public Properties

        public string Comments { get; set; }
        public IList<ISelfTracking> CommentedChildren { get; private set; }

        #endregion
    }
}
