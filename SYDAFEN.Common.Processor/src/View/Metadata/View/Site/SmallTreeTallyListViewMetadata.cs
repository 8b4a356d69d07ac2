/*
 * Describes the small tree dot tally view: labels, tooltips, formats and bindings for its
 * controls, and the layout of its tally grid. Every property builds a new metadata object on each
 * read. Controls bind members of the inherited ClassMetadata, and the grid getter reuses those
 * properties, so columns take their binding and tooltip from them. Measurement status is forwarded
 * from a PlotMeasurementViewMetadata created in the constructor.
 */
using System.Drawing;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Metadata.Site;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
   public class SmallTreeTallyListViewMetadata : ClassViewMetadata<SmallTreeGridVmMetadata>
   {
      private readonly PlotMeasurementViewMetadata _plotMeasurementMetadata;

      /// <summary>
      /// Label is set first because Tag, the tooltip and both messages derive from it; SaveMsg
      /// becomes "Small Tree Dot Tally Details...".
      /// </summary>
      public SmallTreeTallyListViewMetadata()
      {
         Label = "Small Tree Dot Tally";
         Tag = Label;
         ToolTip = new TextToolTip(Label);
         SaveMsg = $"{Label} Details...";
         ErrorMsg = $"Unable to save {Label} Details.";
         _plotMeasurementMetadata = new PlotMeasurementViewMetadata();
      }

      /// <summary>
      /// The CRLF in the label, with Multiline set, shows "+" above "F6".
      /// </summary>
      public ButtonMetadata BtnF6 => new ButtonMetadata { Label = "+\r\nF6", Multiline = true, Property = "BtnF6" };
      public ControlMetadata CbPartialPlotReason => new ControlMetadata(ClassMetadata.PartialPlotReason) { Label = "Partial Reason", ToolTip = new TextToolTip("Select Partial Reason") };

      /// <summary>
      /// Enabled is evaluated on each read from the shared SitePurpose, so the combo box is
      /// disabled for PSP sites.
      /// </summary>
      public ControlMetadata CbPlotRadius => new ControlMetadata(ClassMetadata.PlotRadius) { Label = "Plot Radius", ToolTip = new TextToolTip("Select Plot Radius"), Format = "F2", Enabled = !ControlMetadata._DataGlobal.SitePurpose.IsPsp() };

      public ControlMetadata CbPlotSegment => new ControlMetadata(ClassMetadata.PlotSegment) { Label = "Plot Size", ToolTip = new TextToolTip("Select Plot Size") };

      public ControlMetadata MeasurementStatus => _plotMeasurementMetadata.MeasurementStatus;

      /// <summary>
      /// The F7 to F9 tally columns bind ColumnF2, ColumnF3 and ColumnF4 of the class metadata, in
      /// that order.
      /// </summary>
      public ControlMetadata ColumnF7 => new ControlMetadata(ClassMetadata.ColumnF2) { Label = "10-29cm", ToolTip = new TextToolTip("Tree Class 10-29cm") };

      public ControlMetadata ColumnF8 => new ControlMetadata(ClassMetadata.ColumnF3) { Label = "30-130cm", ToolTip = new TextToolTip("Tree Class 30-130cm") };

      public ControlMetadata ColumnF9 => new ControlMetadata(ClassMetadata.ColumnF4) { Label = ">130cm", ToolTip = new TextToolTip("Tree Class >130cm") };

      public ControlMetadata LblEscape => new ControlMetadata { Label = "Press Enter to Count, Press ESC to exit." };

      public ControlMetadata LblF7 => new ControlMetadata { Label = "F7", ToolTip = new TextToolTip("Press F7 to increment 10-29 cm.") };

      public ControlMetadata LblF8 => new ControlMetadata { Label = "F8", ToolTip = new TextToolTip("Press F8 to increment 30-130 cm.") };

      /// <summary>
      /// This line declares both LblF9 and LblPlotRadius.
      /// </summary>
      public ControlMetadata LblF9 => new ControlMetadata { Label = "F9", ToolTip = new TextToolTip("Press F9 to increment > 130 cm.") };      public ControlMetadata LblPlotRadius => new ControlMetadata { Label = "Radius:" };

      public ControlMetadata LblPlotSize => new ControlMetadata { Label = "Plot Size:" };

      public ControlMetadata LblPlotType => new ControlMetadata { Label = "Partial Reason:" };

      public ControlMetadata RowNumber => new ControlMetadata(ClassMetadata.RowNumber) { Label = "#", ToolTip = new TextToolTip("Enter number to select row") };

      /// <summary>
      /// Rebuilt on every read; rows can be neither added nor deleted, and all five columns are
      /// marked Frozen. Each tally header joins the key label and size range with CRLF, so the
      /// first shows "F7" over "10-29cm". Tally cells are read-only floating-point values formatted
      /// F0, so 3.0 shows as "3".
      /// </summary>
      public GridMetadata SmallTreeTallyGrid
      {
         get
         {
            // Post-increment gives indexes 0 to 4 in declaration order; the last column reads ndx
            // without incrementing.
            var ndx = 0;
            return new GridMetadata
            {
               Name = "Small Tree Dot Tally List",
               AllowNewRows = false,
               AllowDeleteRows = false,
               TurboMode = false,
               Section = 10,
               Columns =
               {
                  new ColumnMetadata(RowNumber) { Label = RowNumber.Label, ColumnVisibility = ColumnVisibility.Frozen, ColumnType = ColumnType.Text, Index = ndx++, NumericType = Numeric.PosIntegral, Width = 30, ReadOnly = true },
                  new ColumnMetadata(TreeSpecies) { ColumnVisibility = ColumnVisibility.Frozen, ColumnType = ColumnType.Text, Index = ndx++, Width = 80 },
                  new ColumnMetadata(ColumnF7) { Label = $"{LblF7.Label}\r\n{ColumnF7.Label}", ColumnVisibility = ColumnVisibility.Frozen, ColumnType = ColumnType.Text, Index = ndx++, Width = 84, NumericType = Numeric.FloatingPoint, Format = "F0", ReadOnly = true },
                  new ColumnMetadata(ColumnF8) { Label = $"{LblF8.Label}\r\n{ColumnF8.Label}", ColumnVisibility = ColumnVisibility.Frozen, ColumnType = ColumnType.Text, Index = ndx++, Width = 84, NumericType = Numeric.FloatingPoint, Format = "F0", ReadOnly = true },
                  new ColumnMetadata(ColumnF9) { Label = $"{LblF9.Label}\r\n{ColumnF9.Label}", ColumnVisibility = ColumnVisibility.Frozen, ColumnType = ColumnType.Text, Index = ndx, Width = 84, NumericType = Numeric.FloatingPoint, Format = "F0", ReadOnly = true }
               }
            };
         }
      }

      /// <summary>
      /// Binds the same PlotRadius member as CbPlotRadius, but as a text entry and without an
      /// Enabled rule.
      /// </summary>
      public ControlMetadata TbPspRadius => new ControlMetadata(ClassMetadata.PlotRadius) { Label = "Plot Radius", ToolTip = new TextToolTip("Enter Plot Radius"), Format = "F2" };

      /// <summary>
      /// The grid's species column is built from this property, including its binding.
      /// </summary>
      public ControlMetadata TreeSpecies => new ControlMetadata(ClassMetadata.TreeSpecies) { Label = "SPP", ToolTip = new TextToolTip("Enter Species") };
   }
}
