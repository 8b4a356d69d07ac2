namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Utility.Tracking;

    /// <summary> Validation metadata for the <see cref="PlotTreeTreatment" /> list. </summary>
    public class PlotTreeTreatmentListValidationMetadata : ListValidationMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlotTreeTreatmentListValidationMetadata"/> class.
        /// </summary>
        public PlotTreeTreatmentListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<PlotTreeTreatment>))
        {
        }
    }
}
