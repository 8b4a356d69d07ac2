/*
 * Marks the surface expression code picker with the SurfaceExpression lookup source and sets its
 * title, tooltip and a preset default code of "N".
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
    [LookupSource("SurfaceExpression")]
    public class SurfaceExpressionCodeViewMetadata : CodeViewMetadata
    {
        public SurfaceExpressionCodeViewMetadata()
        {
            Label = "Select Surface Expression";
            DefaultCode = "N";
            this.ToolTip = new TextToolTip("Select a surface expression.");
        }
    }
}
