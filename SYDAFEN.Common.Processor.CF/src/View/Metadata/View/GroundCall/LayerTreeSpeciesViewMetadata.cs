/*
 * Holds view metadata for layer tree species: section messages and label, plus control
 * descriptions for height, age, sequence, species and percent. Each getter creates a fresh object
 * whose tooltip joins "Enter " with the inherited Name.
 */
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;

namespace SYDAFEN.Common.Processor.View.Metadata.View.GroundCall
{
   public class LayerTreeSpeciesViewMetadata : ClassViewMetadata<LayerTreeSpeciesMetadata>
   {
      #region Constructors

      public LayerTreeSpeciesViewMetadata()
      {
         ErrorMsg = "Unable to save the Layer Tree Species data.";
         Label = "Layer Tree Species";
         // The tag and the section tooltip reuse the label text.
         Tag = Label;
         ToolTip = new TextToolTip(Label);
         SaveMsg = "Saving Layer Tree Species ...";
      }

      #endregion

      #region Properties

      /// <summary>
      /// Format "F1" shows one decimal place. For example, 12.34 is shown as 12.3.
      /// </summary>
      public ControlMetadata AverageHeight
      {
         get
         {
            var controlMetadata = new ControlMetadata(ClassMetadata.AverageHeight)
            {
               Label = "Ht",
               Format = "F1",
               ToolTip = new TextToolTip("Enter " + Name)
            };

            return controlMetadata;
         }
      }

      public ControlMetadata AverageTotalAge
      {
         get
         {
            var controlMetadata = new ControlMetadata(ClassMetadata.AverageTotalAge)
            {
               Label = "Age",
               ToolTip = new TextToolTip("Enter " + Name)
            };

            return controlMetadata;
         }
      }

      public ControlMetadata Sequence
      {
         get
         {
            // Sequence and Species set no Label, so they keep the label that ControlMetadata
            // supplies by default.
            var controlMetadata = new ControlMetadata(ClassMetadata.Sequence)
            {
               ToolTip = new TextToolTip("Enter " + Name)
            };

            return controlMetadata;
         }
      }

      public ControlMetadata Species
      {
         get
         {
            var controlMetadata = new ControlMetadata(ClassMetadata.Species)
            {
               ToolTip = new TextToolTip("Enter " + Name)
            };

            return controlMetadata;
         }
      }

      public ControlMetadata SpeciesPercent
      {
         get
         {
            // The label is only "%", so the tooltip is the sole text that names the field.
            var controlMetadata = new ControlMetadata(ClassMetadata.SpeciesPercent)
            {
               Label = "%",
               ToolTip = new TextToolTip("Enter " + Name)
            };

            return controlMetadata;
         }
      }

      #endregion
   }
}
