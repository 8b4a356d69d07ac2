/*
 * Sets the stem map view's label, tag, tooltip and save message, and leaves the error message
 * empty.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
   public class StemMapViewMetadata : ViewMetadata
   {
      /// <summary>
      /// Protected, so only subclasses construct it.
      /// </summary>
      protected StemMapViewMetadata()
      {
         ErrorMsg = string.Empty;
         Label = "Stem Map";
         Tag = Label;
         ToolTip = new TextToolTip(Label);
         SaveMsg = "Saving Plot Cluster ...";
      }
   }
}
