using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
    /// <summary>
    /// Stem map view metadata.
    /// </summary>
    public class StemMapViewMetadata : ViewMetadata
    {
        /// <summary>
        /// Initializes a new instance of the StemMapViewMetadata class.
        /// </summary>
        protected StemMapViewMetadata()
        {
            // An empty string rather than null, so the error text can be read without a null
            // check.
            ErrorMsg = string.Empty;
            Label = "Stem Map";
            Tag = Label;
            ToolTip = new TextToolTip(Label);

            // The save message mentions the plot cluster, not the stem map.
            SaveMsg = "Saving Plot Cluster ...";
        }
    }
}
