/*
 * Holds view metadata for the herbaceous forage degree lookup. It names the lookup source and sets
 * the label, the default code "N" and the tooltip.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
   [LookupSource("HerbaceousForageDegree")]
   public class HerbaceousForageDegreeCodeViewMetadata : CodeViewMetadata
   {
      #region Constructors

      public HerbaceousForageDegreeCodeViewMetadata()
      {
         Label = "Select Herbaceous Forage Degree";
         // Preselected code when no value has been chosen.
         DefaultCode = "N";
         ToolTip = new TextToolTip("Select a herbaceous forage degree.");
      }

      #endregion
   }
}
