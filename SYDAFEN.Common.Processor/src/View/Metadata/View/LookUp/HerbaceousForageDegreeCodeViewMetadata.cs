/*
 * Defines the herbaceous forage degree lookup field, tied by its LookupSource attribute to the
 * "HerbaceousForageDegree" code set, with its prompt label, tooltip text and default code "N".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("HerbaceousForageDegree")]
    public class HerbaceousForageDegreeCodeViewMetadata : CodeViewMetadata
    {
        public HerbaceousForageDegreeCodeViewMetadata()
        {
            this.Label = "Select Herbaceous Forage Degree";
            this.DefaultCode = "N";
            this.ToolTip = new TextToolTip("Select a herbaceous forage degree.");
        }
    }
}
