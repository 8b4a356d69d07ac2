using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Displays.Domain.Ecology
{
    /// <summary>
    /// The display objects for the PlotTreeTreatment domain object.
    /// </summary>
    /// <seealso cref="SYDAFEN.Common.UI.Displays.Domain.Site.SiteDisplay{SYDAFEN.Common.Domain.Data.PlotTreeTreatment}" />
    public class PlotTreeTreatmentDisplay : SiteDisplay<PlotTreeTreatment>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Display{TSelfTracking}" /> class.
        /// </summary>
        /// <param name="classMetadataProvider">The class metadata provider.</param>
        public PlotTreeTreatmentDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        { }

        /// <summary>
        /// Returns an internal display name for the class
        /// </summary>
        /// <param name="instance">The instance requesting a display name.</param>
        /// <returns></returns>
        public override string Name(ISelfTracking instance)
        {
            // The treatment type is appended after a single space. The full name is left to the
            // site display base.
            var treatment = (PlotTreeTreatment)instance;
            // A null TreatmentType leaves the base name followed by a trailing space.
            return string.Format("{0} {1}", base.Name(instance), treatment.TreatmentType);
        }
    }
}
