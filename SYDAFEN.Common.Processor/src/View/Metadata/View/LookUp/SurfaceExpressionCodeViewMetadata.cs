/*
 * Defines the surface expression lookup field, tied by its LookupSource attribute to the
 * "SurfaceExpression" code set, giving its prompt label, tooltip text and default code "N".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SurfaceExpression")]
    public class SurfaceExpressionCodeViewMetadata : CodeViewMetadata
    {
        public SurfaceExpressionCodeViewMetadata()
        {
            this.Label = "Select Surface Expression";
            this.DefaultCode = "N";
            this.ToolTip = new TextToolTip("Select a surface expression.");
        }
    }
}
