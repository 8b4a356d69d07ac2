/*
 * Holds view metadata for succession tree cover origin: section messages and label, plus one
 * control description per field, each with a label and tooltip.
 */
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
   public class TreeCoverOriginViewMetadata : ClassViewMetadata<TreeCoverOriginMetadata>
   {
      #region Constructors

      public TreeCoverOriginViewMetadata()
      {
         ErrorMsg = "Unable to save the Succession Tree Cover Origin data.";
         Label = " Succession Tree Cover Origin";
         // The tag and the section tooltip reuse the label text.
         Tag = Label;
         ToolTip = new TextToolTip(Label);
         SaveMsg = "Saving Succession Tree Cover Origins ...";
      }

      #endregion
      /// <summary>
      /// Each getter builds a new ControlMetadata on every access, so changes made to a returned
      /// object are not kept.
      /// </summary>
      public ControlMetadata Origin
      {
         get
         {
            var controlMetadata = new ControlMetadata(ClassMetadata.Origin)
            {
               Label = "Origin",
               ToolTip = new TextToolTip("Select Origin.")
            };

            return controlMetadata;
         }
      }

      public ControlMetadata RangeType
      {
         get
         {
            var controlMetadata = new ControlMetadata(ClassMetadata.RangeType)
            {
               Label = "Type",
               ToolTip = new TextToolTip("Select Range Type.")
            };

            return controlMetadata;
         }
      }

      /// <summary>
      /// Year sets no Label, so the label is whatever ControlMetadata supplies by default.
      /// </summary>
      public ControlMetadata Year
      {
         get
         {
            var controlMetadata = new ControlMetadata(ClassMetadata.Year)
            {
               ToolTip = new TextToolTip("Enter Year.")

            };

            return controlMetadata;
         }
      }
   }
}
