/*
 * Describes the stump tally plot view: labels, tooltips, formats and bindings for its buttons and
 * controls, and the stump tally grid layout. Every property builds a new metadata object on each
 * read. Controls bind either static members of StumpTallyVmMetadata or members of the inherited
 * ClassMetadata instance. The grid getter reuses these properties, so each column inherits its
 * binding and tooltip. Measurement status is forwarded from a PlotMeasurementViewMetadata created
 * in the constructor.
 */
using System.Drawing;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Metadata.Site;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
   public class StumpTallyListViewMetadata : ClassViewMetadata<StumpTallyVmMetadata>
   {
      /// <summary>
      /// Created once per view and read only by MeasurementStatus.
      /// </summary>
      private readonly PlotMeasurementViewMetadata _plotMeasurementMetadata;

      /// <summary>
      /// Label is set first because Name, Tag, the tooltip and both messages are built from it; for
      /// example, ErrorMsg becomes "Unable to save Stump Tally Plot Details.".
      /// </summary>
      public StumpTallyListViewMetadata()
      {
         Label = "Stump Tally Plot";
         Name = Label;
         Tag = Label;
         ToolTip = new TextToolTip(Label);
         SaveMsg = Label + " Details...";
         ErrorMsg = "Unable to save " + Label + " Details.";
         _plotMeasurementMetadata = new PlotMeasurementViewMetadata();
      }

      /// <summary>
      /// The three buttons show their shortcut key in the label, for example "Add F2".
      /// </summary>
      public ButtonMetadata BtnAdd => new ButtonMetadata { Label = "Add F2", Name = "BtnAdd", Property = "_btnAdd" };

      public ButtonMetadata BtnDelete => new ButtonMetadata { Label = "Delete F3", Name = "BtnDelete", Property = "_btnDelete" };

      public ButtonMetadata BtnSwitch => new ButtonMetadata { Label = "Switch F4", Name = "BtnSwitch", Property = "_btnSwitch" };

      /// <summary>
      /// Binds the partial plot reason member but is labelled and described as the plot type,
      /// matching LblPlotType.
      /// </summary>
      public ControlMetadata CbPartialPlotReason => new ControlMetadata(StumpTallyVmMetadata.PartialPlotReason)
      {
         Label = "Plot Type",
         ToolTip = new TextToolTip("Click to mark this as a Plot Type")
      };

      public ControlMetadata CbPlotRadius => new ControlMetadata(StumpTallyVmMetadata.PlotRadius)
      {
         Label = "Plot Radius",
         ToolTip = new TextToolTip("Select Plot Radius"),
         Format = "F2"
      };

      public ControlMetadata CbPlotSegment => new ControlMetadata(StumpTallyVmMetadata.PlotSegment)
      {
         Label = "Plot Size",
         ToolTip = new TextToolTip("Select Plot Size")
      };

      public ControlMetadata MeasurementStatus => _plotMeasurementMetadata.MeasurementStatus;

      /// <summary>
      /// Columns 01 to 10 are named in grid order; most bind ClassMetadata members, while DIB and
      /// the plot fields use static StumpTallyVmMetadata members.
      /// </summary>
      public ControlMetadata Column01Spp => new ControlMetadata(ClassMetadata.TreeSpecies)
      {
         Label = "SPP",
         ToolTip = new TextToolTip("Enter Tree Species")
      };

      public ControlMetadata Column02Frequency => new ControlMetadata(ClassMetadata.Frequency)
      {
         Label = "Frq",
         ToolTip = new TextToolTip("Enter Frequency")
      };

      /// <summary>
      /// F1 shows one decimal, so a diameter of 12.34 displays as "12.3".
      /// </summary>
      public ControlMetadata Column03Dib => new ControlMetadata(StumpTallyVmMetadata.DiameterInsideBark)
      {
         Label = "DIB",
         Format = "F1",
         ToolTip = new TextToolTip("Enter Diameter Inside Bark")
      };

      public ControlMetadata Column04Length => new ControlMetadata(ClassMetadata.Length)
      {
         Label = "Len.",
         Format = "F1",
         ToolTip = new TextToolTip("Enter Length")
      };

      public ControlMetadata Column05Sound => new ControlMetadata(ClassMetadata.SoundWoodPercent)
      {         
         Label = "Sound",
         ToolTip = new TextToolTip("Enter Sound Wood Percent")
      };

      public ControlMetadata Column06Bark => new ControlMetadata(ClassMetadata.BarkRetention)
      {
         Label = "Bark",
         ToolTip = new TextToolTip("Enter Bark Retention")
      };

      public ControlMetadata Column07WoodCondition => new ControlMetadata(ClassMetadata.WoodCondition)
      {
         Label = "Wood",
         ToolTip = new TextToolTip("Enter Wood Condition")
      };

      /// <summary>
      /// The two wildlife entries are ButtonMetadata and are placed in CodeButton columns in the
      /// grid.
      /// </summary>
      public ButtonMetadata Column08WildlifeUse => new ButtonMetadata(ClassMetadata.WildlifeUse)
      {
         Label = "Wild\rUse",
         ToolTip = new TextToolTip("Enter Wildlife Use")
      };

      public ButtonMetadata Column09WildlifeUseSpecies => new ButtonMetadata(ClassMetadata.WildlifeSpecies)
      {
         Label = "Wild\rSPP",
         ToolTip = new TextToolTip("Enter Wildlife Species")
      };

      /// <summary>
      /// Virtual, so a derived view can replace the root rot column; it binds the damage agent
      /// member and sets HasTool.
      /// </summary>
      public virtual ControlMetadata Column10RootRotSpp => new ControlMetadata(ClassMetadata.DamageAgent)
      {
         Label = "Root\rRot SPP",
         ToolTip = new TextToolTip("Enter Root Rot"),
         HasTool = true
      };

      /// <summary>
      /// ClassMetadata must be a CommentedClassMetadata&lt;StumpTallyVm&gt; here; otherwise the
      /// cast throws an InvalidCastException on each read of this property.
      /// </summary>
      public ControlMetadata Comments => new ControlMetadata(((CommentedClassMetadata<StumpTallyVm>)ClassMetadata).Comments)
      {
         Label = "Comments"
      };

      public ControlMetadata DiameterOutsideBark => new ControlMetadata(StumpTallyVmMetadata.DiameterOutsideBark)
      {
         Label = "Top DOB",
         Format = "F1",
         ToolTip = new TextToolTip("Enter Diameter Outer Bark")
      };

      /// <summary>
      /// Spells out the frequency keys: Enter adds one, Space subtracts one, and Escape leaves.
      /// </summary>
      public ControlMetadata LblEscape => new ControlMetadata { Label = "Frequency: Enter Key = +1, Space Key = -1, Press ESC to exit." };

      public ControlMetadata LblPlotRadius => new ControlMetadata { Label = "Radius:" };

      public ControlMetadata LblPlotSize => new ControlMetadata { Label = "Plot Size:" };

      public ControlMetadata LblPlotType => new ControlMetadata { Label = "Plot Type:" };

      public ControlMetadata LblToggleStatus => new ControlMetadata { Label = string.Empty };

      public ControlMetadata MeasurementDate => new ControlMetadata(StumpTallyVmMetadata.MeasurementDate)
      {
         Label = "Measurement Date:",
         ToolTip = new TextToolTip("Enter the measurement start date.")
      };

      /// <summary>
      /// Rebuilt on every read and limited to 10 rows. The Top DOB column is hidden for NFI sites
      /// but still takes index 3, so the columns after it keep the same indexes whatever the site
      /// purpose. Its header is written out as "Top" over "DOB" instead of reusing the property
      /// label, and the root rot column sizes itself to all cells.
      /// </summary>
      public GridMetadata StumpTallyGrid
      {
         get
         {
            // Every column post-increments ndx, giving indexes 0 to 10 in declaration order, so
            // inserting a column shifts all later indexes.
            var ndx = 0;
            return new GridMetadata
            {
               MaxRows = 10,
               Name = "Stump Tally List",
               Columns =
               {
                  new ColumnMetadata(Column01Spp) { ColumnType = ColumnType.Text, Index = ndx++, Width = 55 },
                  new ColumnMetadata(Column02Frequency) { Label = Column02Frequency.Label, ColumnType = ColumnType.Text, Width = 55, Index = ndx++ },
                  new ColumnMetadata(Column03Dib) { Label = Column03Dib.Label, ColumnType = ColumnType.Text, Index = ndx++, Width = 55 },
                  new ColumnMetadata(DiameterOutsideBark) { Label = "Top\r\nDOB", ColumnType = ColumnType.Text, Index = ndx++, Width = 55, ColumnVisibility = ControlMetadata._DataGlobal.SitePurpose.IsNfi() ? ColumnVisibility.Hidden : ColumnVisibility.Normal },
                  new ColumnMetadata(Column04Length) { ColumnType = ColumnType.Text, Index = ndx++, Width = 55, Format = Column04Length.Format },
                  new ColumnMetadata(Column05Sound) { ColumnType = ColumnType.Text, Index = ndx++, Width = 55 },
                  new ColumnMetadata(Column06Bark) { ColumnType = ColumnType.Text, Index = ndx++, Width = 55 },
                  new ColumnMetadata(Column07WoodCondition) { ColumnType = ColumnType.Text, Index = ndx++, Width = 55 },
                  new ColumnMetadata(Column08WildlifeUse) { ColumnType = ColumnType.CodeButton, Index = ndx++, Width = 55 },
                  new ColumnMetadata(Column09WildlifeUseSpecies) { ColumnType = ColumnType.CodeButton, Index = ndx++, Width = 55 },
                  new ColumnMetadata(Column10RootRotSpp) { AutoSize = AutoSize.AllCells, ColumnType = ColumnType.Text, Index = ndx++, Width = 55 }
               }
            };
         }
      }

      /// <summary>
      /// A separate species control with the same binding as Column01Spp but a shorter tooltip.
      /// </summary>
      public ControlMetadata TreeSpecies => new ControlMetadata(ClassMetadata.TreeSpecies)
      {
         Label = "SPP",
         ToolTip = new TextToolTip("Enter Species")
      };
   }
}
