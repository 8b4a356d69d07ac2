/*
 * Display for SuccessionInterpretation that adds no members of its own, so all of its naming comes
 * from SiteDisplay, typed for this class.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// Defines the <see cref="SuccessionInterpretationDisplay" /> class.
    /// </summary>
    public class SuccessionInterpretationDisplay : SiteDisplay<SuccessionInterpretation>
    {
        #region Constructors (1)

        /// <summary>
        /// Passes the metadata provider unchanged to SiteDisplay.
        /// </summary>
        public SuccessionInterpretationDisplay(IClassMetadataProvider classMetadataProvider) :
            base(classMetadataProvider)
        {
        }
        #endregion Constructors
    }
}
