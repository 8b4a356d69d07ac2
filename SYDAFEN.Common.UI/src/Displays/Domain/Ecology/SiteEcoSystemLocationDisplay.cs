using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the SiteEcosystemLocation domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.UI.Displays.Domain.Site.SiteDisplay{SYDAFEN.Common.Domain.Data.SiteEcosystemLocation}" />
    public class SiteEcoSystemLocationDisplay : SiteDisplay<SiteEcosystemLocation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}"/> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public SiteEcoSystemLocationDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        { }
    }
}
