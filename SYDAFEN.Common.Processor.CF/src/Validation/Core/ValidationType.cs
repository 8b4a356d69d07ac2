using System.Collections.Generic;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Core
{
    /// <summary>
    /// Values are fixed explicitly; keep them stable because Undefined must stay zero so a
    /// default-initialised field reads as not set.
    /// </summary>
    public enum ValidationType
    {

        /// <summary>
        /// Undefined
        /// </summary>
        Undefined=0,

        /// <summary>
        /// A property validation.
        /// </summary>
        Property=1,

        /// <summary>
        /// An instance validation.
        /// </summary>
        Instance=2,

        /// <summary>
        /// An list validation.
        /// </summary>
        List=3,

        /// <summary>
        /// A ListScan Validation
        /// </summary>
        ListScan=4

    }

    /// <summary>
    /// Represents a progress delegate
    /// </summary>
    /// <param name="bvrId">Bvr id that represents this progress</param>
    /// <param name="item">The relevant item</param>
    public 
        delegate void ValidatorProgress(string bvrId, ISelfTracking item);

}
