/*
 * Supplies layout metadata for a vegetation screen: a grid whose species come from a herb-and-moss
 * lookup, a grid whose species come from a tree-and-shrub lookup, and a set of labels. Each grid
 * property builds a new GridMetadata on every read. Both bind their columns through one shared
 * VegetativePlotItemVmViewMetadata and number them with a running index. Label properties also
 * return a new ControlMetadata per read. Two of them reuse fonts made in the constructor, while
 * the large headings create a new 13pt bold Tahoma font each time.
 */
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
   public class HamTasViewMetadata : VegetativeLayerSummaryVmViewMetadata
   {
      /// <summary>
      /// _bigFont and _mediumFont are created once and handed to every LblC_2 and LblC result, so
      /// callers share the same Font objects.
      /// </summary>
      private readonly Font _bigFont;
      private readonly Font _mediumFont;
      private readonly VegetativePlotItemVmViewMetadata _vegetativePlotItemViewMetadata;

      /// <summary>
      /// Builds the shared column bindings and the two shared fonts: Tahoma 6 regular and Tahoma 9
      /// bold underlined.
      /// </summary>
      public HamTasViewMetadata(string label, string saveMsg, string errorMsg)
         : base(label, saveMsg, errorMsg)
      {
         // This one instance supplies the column bindings for both grids.
         _vegetativePlotItemViewMetadata = new VegetativePlotItemVmViewMetadata();
         _mediumFont = new Font("Tahoma", 6, FontStyle.Regular);
         _bigFont = new Font("Tahoma", 9, FontStyle.Bold | FontStyle.Underline);
      }

      /// <summary>
      /// Six columns with indexes 0 to 5: #, Species, Herbs, Soil, Wood and Rock. Each is width 90
      /// except Species at 92, and species are picked from the HerbAndMossSpecies lookup.
      /// </summary>
      public GridMetadata HamGridMetadata
      {
         get
         {
            int index = 0;
            var grid = new GridMetadata(){Name = "Vegetative Plot Item Vm",};
            // Every column is frozen with AutoSize NotSet; Index comes from the post-increment, so
            // # gets 0 and each following column gets one more.
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.SequenceNumber){AutoSize = AutoSize.NotSet, Label = "#", ColumnVisibility = ColumnVisibility.Frozen, Index = index++, Width = 90});
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.Species){AutoSize = AutoSize.NotSet, ColumnVisibility = ColumnVisibility.Frozen, Index = index++, LookupSource = "HerbAndMossSpecies", Width = 92});
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.HerbsPercentage){Alignment = HorizontalAlignment.Center, AutoSize = AutoSize.NotSet, ColumnVisibility = ColumnVisibility.Frozen, Index = index++, Label = "Herbs\r\n%", Width = 90});
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.SoilPercentage){Alignment = HorizontalAlignment.Center, AutoSize = AutoSize.NotSet, Label = "Soil\r\n%", ColumnVisibility = ColumnVisibility.Frozen, Index = index++, Width = 90});
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.WoodPercentage){Alignment = HorizontalAlignment.Center, AutoSize = AutoSize.NotSet, Label = "Wood\r\n%", ColumnVisibility = ColumnVisibility.Frozen, Index = index++, Width = 90});
            // The last column takes index without incrementing, so it gets 5; a column added after
            // it needs index++ here, or it would share index 5.
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.RockPercentage){Alignment = HorizontalAlignment.Center, AutoSize = AutoSize.NotSet, Label = "Rock\r\n%", ColumnVisibility = ColumnVisibility.Frozen, Index = index, Width = 90});
            return grid;
         }
      }

      /// <summary>
      /// Heading label that builds a new 13pt bold Tahoma font on each read.
      /// </summary>
      public virtual ControlMetadata Lbl2to10m
      {
         get
         {
            return new ControlMetadata(){Label = "2-10m",Font = new Font("Tahoma", 13, FontStyle.Bold)};
         }
      }

      /// <summary>
      /// Plain labels leave Font unset; the matching _2 property repeats the same text with a 13pt
      /// bold font.
      /// </summary>
      public virtual ControlMetadata LblA
      {
         get
         {
            return new ControlMetadata(){Label = "A"};
         }
      }

      public virtual ControlMetadata LblA_2
      {
         get
         {
            return new ControlMetadata(){Label = "A",Font = new Font("Tahoma", 13, FontStyle.Bold)};
         }
      }

      public virtual ControlMetadata LblB1
      {
         get
         {
            return new ControlMetadata(){Label = "B1"};
         }
      }

      public virtual ControlMetadata LblB1_2
      {
         get
         {
            return new ControlMetadata(){Label = "B1",Font = new Font("Tahoma", 13, FontStyle.Bold)};
         }
      }

      public virtual ControlMetadata LblB2
      {
         get
         {
            return new ControlMetadata(){Label = "B2"};
         }
      }

      public virtual ControlMetadata LblB2_2
      {
         get
         {
            return new ControlMetadata(){Label = "B2",Font = new Font("Tahoma", 13, FontStyle.Bold)};
         }
      }


      /// <summary>
      /// Uses the shared 6pt font; unlike the other pairs, its _2 variant shows different text,
      /// "Herb", in the bold underlined 9pt font.
      /// </summary>
      public virtual ControlMetadata LblC
      {
         get
         {
            return new ControlMetadata(){Label = "C layer", Font = _mediumFont};
         }
      }

      public virtual ControlMetadata LblC_2
      {
         get
         {
            return new ControlMetadata(){Label = "Herb",Font = _bigFont};
         }
      }

      public virtual ControlMetadata LblDhDwDr
      {
         get
         {
            return new ControlMetadata(){Label = "Dh     Dw     Dr", Font = new Font("Tahoma", 13, FontStyle.Bold)};
         }
      }

      public virtual ControlMetadata LblEstimatedTotalPercent
      {
         get
         {
            return new ControlMetadata(){Label = "Layer Estimated %:"};
         }
      }

      public virtual ControlMetadata LblF5HerbAndMoss
      {
         get
         {
            return new ControlMetadata(){Label = "F5 - Herb and Moss"};
         }
      }

      /// <summary>
      /// Like LblLess2m and Lbl2to10m, this height-band heading builds a new 13pt bold font each
      /// read.
      /// </summary>
      public virtual ControlMetadata LblGreater10m
      {
         get
         {
            return new ControlMetadata(){Label = "> 10m",Font = new Font("Tahoma", 13, FontStyle.Bold)};
         }
      }

      public virtual ControlMetadata LblLess2m
      {
         get
         {
            return new ControlMetadata(){Label = "< 2m",Font = new Font("Tahoma", 13, FontStyle.Bold)};
         }
      }

      /// <summary>
      /// The property name says Measured, while the visible text reads Calculated.
      /// </summary>
      public virtual ControlMetadata LblMeasuredTotalPercent
      {
         get
         {
            return new ControlMetadata(){Label = "Layer Calculated %:"};
         }
      }

      public virtual ControlMetadata LblOverallCoverLayer
      {
         get
         {
            return new ControlMetadata(){Label = "Overall Cover Lyr:"};
         }
      }

      /// <summary>
      /// The text contains a \r\n line break, and a new 13pt bold font is built on each read.
      /// </summary>
      public virtual ControlMetadata LblSeedlings
      {
         get
         {
            return new ControlMetadata(){Label = "Seedlings < 2 Yr\r\nold (5.64m plot)",Font = new Font("Tahoma", 13, FontStyle.Bold)};
         }
      }

      /// <summary>
      /// Ten columns with indexes 0 to 9, each width 50 except Species at 111; unlike the other
      /// grid, # is read-only and species come from the TreeAndShrubSpecies lookup.
      /// </summary>
      public GridMetadata TasGridMetadata
      {
         get
         {
            int index = 0;
            // Same Name as the HamGridMetadata grid, so the name alone doesn't tell the two apart.
            var grid = new GridMetadata(){Name = "Vegetative Plot Item Vm",};
            // Index counting works as in HamGridMetadata: # gets 0, Species 1, and so on.
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.SequenceNumber){Label = "#",ColumnVisibility = ColumnVisibility.Frozen,AutoSize = AutoSize.NotSet,Index = index++,Width = 50,ReadOnly = true});
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.Species){ColumnVisibility = ColumnVisibility.Frozen,AutoSize = AutoSize.NotSet,Index = index++,LookupSource = "TreeAndShrubSpecies",Width = 111});
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.TreePercentage){Alignment = HorizontalAlignment.Center,AutoSize = AutoSize.NotSet,ColumnVisibility = ColumnVisibility.Frozen,Index = index++,Label = "Tree\r\n%",Width = 50});
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.TallShrubsPercentage){Alignment = HorizontalAlignment.Center,Label = "Tall\r\nSh. %",ColumnVisibility = ColumnVisibility.Frozen,AutoSize = AutoSize.NotSet,Index = index++,Width = 50});
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.TallShrubsHeight){Alignment = HorizontalAlignment.Center,AutoSize = AutoSize.NotSet,ColumnVisibility = ColumnVisibility.Frozen,Index = index++,Label = "Tall\r\nSh. Ht",Width = 50});
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.LowShrubsPercentage){Alignment = HorizontalAlignment.Center,Label = "Low\r\nSh. %",ColumnVisibility = ColumnVisibility.Frozen,AutoSize = AutoSize.NotSet,Index = index++,Width = 50});
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.LowShrubsHeight){Alignment = HorizontalAlignment.Center,AutoSize = AutoSize.NotSet,Label = "Low\r\nSh. Ht",ColumnVisibility = ColumnVisibility.Frozen,Index = index++,Width = 50});
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.SoilPercentage){Alignment = HorizontalAlignment.Center,AutoSize = AutoSize.NotSet,Label = "Soil\r\n%",ColumnVisibility = ColumnVisibility.Frozen,Index = index++,Width = 50});
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.WoodPercentage){Alignment = HorizontalAlignment.Center,Label = "Wood\r\n%",ColumnVisibility = ColumnVisibility.Frozen,Index = index++,Width = 50});
            // The final column uses index without incrementing, giving 9.
            grid.Columns.Add(new ColumnMetadata(_vegetativePlotItemViewMetadata.RockPercentage){Alignment = HorizontalAlignment.Center,AutoSize = AutoSize.NotSet,Label = "Rock\r\n%",ColumnVisibility = ColumnVisibility.Frozen,Index = index,Width = 50});
            return grid;
         }
      }
   }
}
