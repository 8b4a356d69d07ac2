/*
 * Registers validation metadata for collections of tree cover origins; the constructor adds no
 * rules of its own.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Ruleset;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    /// <summary>
    /// Used to validate <see cref="TreeCoverOrigin"/> lists
    /// </summary>
    public class TreeCoverOriginListValidationMetadata : ValidationMetadata
    {
        #region Constructor

        /// <summary>
        /// Keyed on the IdSelfTrackingCollection type, so it matches the list and not single
        /// TreeCoverOrigin items.
        /// </summary>
        public TreeCoverOriginListValidationMetadata() : base(typeof(IdSelfTrackingCollection<TreeCoverOrigin>)) { }
        #endregion
    }
}
