/*
 * Abstract base data type that adds a free-text Comments value and a list of child tracking
 * objects that only the class itself can replace.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Utility.BaseClass
{
    public abstract class Commented : BaseData, ICommented
    {
        #region Commented Members

        public string Comments { get; set; }
        public IList<ISelfTracking> CommentedChildren { get; private set; }

        #endregion
    }
}
