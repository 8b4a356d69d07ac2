/*
 * Holds view metadata for the species lookup. It names the lookup source and sets the label, the
 * default code "S" and the tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
   [LookupSource("Species")]
   public class SpeciesCodeViewMetadata : CodeViewMetadata
   {
      #region Constructors

      public SpeciesCodeViewMetadata()
      {
         Label = "Select Species";
         // Preselected code when no value has been chosen.
         DefaultCode = "S";
         ToolTip = new TextToolTip("Select a tree species.");
      }

      #endregion
   }
}
