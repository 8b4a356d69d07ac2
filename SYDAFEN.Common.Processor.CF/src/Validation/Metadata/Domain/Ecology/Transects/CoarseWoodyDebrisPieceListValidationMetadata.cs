/*
 * Describes how a list of coarse woody debris pieces is validated, naming its tracked collection
 * type for the list base class but registering no rules of its own.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology.Transects;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

using Core = SYDAFEN.Common.Processor.Validation.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    public class CoarseWoodyDebrisPieceListValidationMetadata : ListValidationMetadata
    {
        #region Constructors

        /// <summary>
        /// The empty body means no list-level check is added here, unlike list metadata that calls
        /// Add in its constructor.
        /// </summary>
        public CoarseWoodyDebrisPieceListValidationMetadata() : base(typeof(IdSelfTrackingCollection<CoarseWoodyDebrisPiece>))
        {
        }

        #endregion
    }
}
