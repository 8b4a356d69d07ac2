using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the ShrubTally domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.UI.Displays.Domain.Site.SiteDisplay{SYDAFEN.Common.Domain.Data.ShrubTally}" />
    public class ShrubTallyDisplay : SiteDisplay<ShrubTally>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}" /> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public ShrubTallyDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        { }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // Tallies are labelled by Number after "#", for example "<base> #1". The full name
            // comes from the site display base.
            var bareGround = (ShrubTally)instance;
            return string.Format("{0} #{1}", base.Name(instance), bareGround.Number);
        }
    }
}
