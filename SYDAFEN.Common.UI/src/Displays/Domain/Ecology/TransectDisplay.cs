using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the Transect domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.Processor.Display.Core.Display{SYDAFEN.Common.Domain.Data.Transect}" />
    public class TransectDisplay : Display<Transect>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}" /> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public TransectDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        { }

        /// <summary>
        /// Returns the full display name for an object.
        /// Tells you the complete story of the object.
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string FullName(ISelfTracking instance)
        {
            // Transects are site-level, so their full name is the site identifier followed by the
            // transect name.
            return string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
        }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // TransectType "R" is labelled "First" and any other value is labelled "Second", so
            // only two transects per site can be told apart.
            var transect = (Transect)instance;
            // The base name is not used; the label is only "First Transect" or "Second Transect".
            return string.Format("{0} Transect", transect.TransectType == "R" ? "First" : "Second");
        }
    }
}
