/*
 * Holds view metadata for the mortality basis lookup used by succession data. It names the lookup
 * source and sets the label, the default code and the tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
   /// <summary>
   /// The lookup source name differs from the class name, which carries a "Succession" prefix.
   /// </summary>
   [LookupSource("MortalityBasis")]
   public class SuccessionMortalityBasisCodeViewMetadata : CodeViewMetadata
   {
      #region Constructors

      public SuccessionMortalityBasisCodeViewMetadata()
      {
         Label = "Select Mortality Basis";
         DefaultCode = string.Empty;
         ToolTip = new TextToolTip("Select a Succession Mortality Basis Type.");
      }

      #endregion
   }
}
