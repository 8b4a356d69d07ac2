/*
 * Describes the stump tally plot screen. The constructor derives the title and messages from one
 * label, and read-only properties build fresh metadata for most buttons, combo boxes, labels and
 * fields, binding them to StumpTallyVmMetadata or ClassMetadata properties. StumpTallyGrid
 * assembles the per-stump grid from the numbered column properties in numeric order, so the grid
 * and the standalone properties share labels, formats and tooltips. The measurement status control
 * comes from an embedded PlotMeasurementViewMetadata instead of being built here.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.View.Site
{
	using Core;
	using Domain.Attributes;
	using Domain.Enum;
	using Domain.ViewModel.Site;
	using Globalization;
	using ToolTip;
	using ViewModel.Metadata.Site;

	public class StumpTallyListViewMetadata : ClassViewMetadata<StumpTallyVmMetadata>
	{
		/// <summary>
		/// Built once in the constructor and kept, so MeasurementStatus forwards to the same
		/// PlotMeasurementViewMetadata on every read.
		/// </summary>
		private readonly PlotMeasurementViewMetadata _plotMeasurementMetadata;

		/// <summary>
		/// Every text is derived from Label, so changing it renames the view throughout: SaveMsg
		/// becomes "Stump Tally Plot Details..." and ErrorMsg becomes "Unable to save Stump Tally
		/// Plot Details.".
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
		/// Each read of these button properties returns a new ButtonMetadata, so a change made to
		/// one returned object is not seen by the next read.
		/// </summary>
		public ButtonMetadata BtnAdd
		{
			get { return new ButtonMetadata { Label = "Add F2", Name = "BtnAdd", Property = "_btnAdd" }; }
		}

		public ButtonMetadata BtnDelete
		{
			get { return new ButtonMetadata { Label = "Delete F3", Name = "BtnDelete", Property = "_btnDelete" }; }
		}

		public ButtonMetadata BtnSwitch
		{
			get { return new ButtonMetadata { Label = "Switch F4", Name = "BtnSwitch", Property = "_btnSwitch" }; }
		}

		public ControlMetadata CbPartialPlotReason
		{
			// Bound to the partial plot reason property but shown to the user as Plot Type.
			get { return new ControlMetadata(StumpTallyVmMetadata.PartialPlotReason) { Label = "Plot Type", ToolTip = new TextToolTip("Click to mark this as a Plot Type") }; }
		}

		public ControlMetadata CbPlotRadius
		{
			// Format F2 shows the radius with two decimals, so 5.6 displays as 5.60.
			get { return new ControlMetadata(StumpTallyVmMetadata.PlotRadius) { Label = "Plot Radius", ToolTip = new TextToolTip("Select Plot Radius"), Format = "F2" }; }
		}

		public ControlMetadata CbPlotSegment
		{
			get { return new ControlMetadata(StumpTallyVmMetadata.PlotSegment) { Label = "Plot Size", ToolTip = new TextToolTip("Select Plot Size") }; }
		}

		public ControlMetadata MeasurementStatus
		{
			// Forwarded so that this view and the plot measurement view describe the status
			// control the same way.
			get { return _plotMeasurementMetadata.MeasurementStatus; }
		}

		public ControlMetadata Column01Spp
		{
			get { return new ControlMetadata(ClassMetadata.TreeSpecies) { Label = "SPP", ToolTip = new TextToolTip("Enter Tree Species") }; }
		}

		public ControlMetadata Column02Frequency
		{
			get { return new ControlMetadata(ClassMetadata.Frequency) { Label = "Frq", ToolTip = new TextToolTip("Enter Frequency") }; }
		}

		public ControlMetadata Column03Dib
		{
			get
			{
				// F1 keeps one decimal, so a DIB of 12.34 displays as 12.3.
				return new ControlMetadata(StumpTallyVmMetadata.DiameterInsideBark) { Label = "DIB", Format = "F1", ToolTip = new TextToolTip("Enter Diameter Inside Bark") };
			}
		}

		public ControlMetadata Column04Length
		{
			get { return new ControlMetadata(ClassMetadata.Length) { Label = "Len.", Format = "F1", ToolTip = new TextToolTip("Enter Length") }; }
		}

		public ControlMetadata Column05Sound
		{
			get { return new ControlMetadata(ClassMetadata.SoundWoodPercent) { Label = "%S", ToolTip = new TextToolTip("Enter Sound Wood Percent") }; }
		}

		public ControlMetadata Column06Bark
		{
			get { return new ControlMetadata(ClassMetadata.BarkRetention) { Label = "Bark", ToolTip = new TextToolTip("Enter Bark Retention") }; }
		}

		public ControlMetadata Column07WoodCondition
		{
			get { return new ControlMetadata(ClassMetadata.WoodCondition) { Label = "Wud", ToolTip = new TextToolTip("Enter Wood Condition") }; }
		}

		public ButtonMetadata Column08WildlifeUse
		{
			get { return new ButtonMetadata(ClassMetadata.WildlifeUse) { Label = "Act", ToolTip = new TextToolTip("Enter Wildlife Use") }; }
		}

		public ButtonMetadata Column09WildlifeUseSpecies
		{
			get
			{
				return new ButtonMetadata(ClassMetadata.WildlifeSpecies) { Label = "Usr", ToolTip = new TextToolTip("Enter Wildlife Species") };
			}
		}

		/// <summary>
		/// This property is virtual, and StumpTallyGrid reads it for its last column, so an
		/// override in a subclass also changes that grid column.
		/// </summary>
		public virtual ControlMetadata Column10RootRotSpp
		{
			get
			{
				return new ControlMetadata(ClassMetadata.DamageAgent) { Label = "RR", ToolTip = new TextToolTip("Enter Root Rot"), HasTool = true };
			}
		}

		public ControlMetadata Comments
		{
			get { return new ControlMetadata(ClassMetadata.Comments) { Label = "Comments" }; }
		}

		public ControlMetadata DiameterOutsideBark
		{
			get
			{
				return new ControlMetadata(StumpTallyVmMetadata.DiameterOutsideBark) { Label = "Top DOB", Format = "F1", ToolTip = new TextToolTip("Enter Diameter Outer Bark") };
			}
		}

		public ControlMetadata LblEscape
		{
			get { return new ControlMetadata { Label = "Frequency: Enter Key = +1, Space Key = -1, Press ESC to exit." }; }
		}

		public ControlMetadata LblPlotRadius
		{
			get { return new ControlMetadata { Label = "Radius:" }; }
		}

		public ControlMetadata LblPlotSize
		{
			get { return new ControlMetadata { Label = "Plot Size:" }; }
		}

		public ControlMetadata LblPlotType
		{
			get { return new ControlMetadata { Label = "Plot Type:" }; }
		}

		public ControlMetadata LblToggleStatus
		{
			get { return new ControlMetadata { Label = string.Empty }; }
		}

		public ControlMetadata MeasurementDate
		{
			get { return new ControlMetadata(StumpTallyVmMetadata.MeasurementDate) { Label = "Measurement Date:", ToolTip = new TextToolTip("Enter the measurement start date.") }; }
		}

		public GridMetadata StumpTallyGrid
		{
			get
			{
				// Each column takes the next index in the order it is added, giving SPP 0 through
				// RR 10 across eleven columns; inserting a column in the middle shifts every later
				// index.
				var index = 0;
				var metadata = new GridMetadata { MaxRows = 10, Name = "Stump Tally List" };
				metadata.Columns.Add(new ColumnMetadata(Column01Spp) { ColumnType = ColumnType.Text, Index = index++, Width = 55 });
				metadata.Columns.Add(new ColumnMetadata(Column02Frequency) { Label = Column02Frequency.Label, ColumnType = ColumnType.Text, Width = 55, Index = index++ });
				metadata.Columns.Add(new ColumnMetadata(Column03Dib) { Label = Column03Dib.Label, ColumnType = ColumnType.Text, Index = index++, Width = 55 });
				// The CRLF in the label splits the header over two lines; the column is hidden
				// when _DataGlobal.SitePurpose.IsNfi() is true and set to ColumnVisibility.All
				// otherwise.
				metadata.Columns.Add(new ColumnMetadata(DiameterOutsideBark)
				{
					Label = "Top\r\nDOB",
					ColumnType = ColumnType.Text,
					Index = index++,
					Width = 55,
					ColumnVisibility = _DataGlobal.SitePurpose.IsNfi() ? ColumnVisibility.Hidden : ColumnVisibility.All
				});
				// Only this column sets Format explicitly, copying F1 from Column04Length.
				metadata.Columns.Add(new ColumnMetadata(Column04Length) { ColumnType = ColumnType.Text, Index = index++, Width = 55, Format = Column04Length.Format });
				metadata.Columns.Add(new ColumnMetadata(Column05Sound) { ColumnType = ColumnType.Text, Index = index++, Width = 55 });
				metadata.Columns.Add(new ColumnMetadata(Column06Bark) { ColumnType = ColumnType.Text, Index = index++, Width = 55 });
				metadata.Columns.Add(new ColumnMetadata(Column07WoodCondition) { ColumnType = ColumnType.Text, Index = index++, Width = 55 });
				// The two wildlife columns use CodeButton cells, matching their ButtonMetadata
				// sources.
				metadata.Columns.Add(new ColumnMetadata(Column08WildlifeUse) { ColumnType = ColumnType.CodeButton, Index = index++, Width = 55 });
				metadata.Columns.Add(new ColumnMetadata(Column09WildlifeUseSpecies) { ColumnType = ColumnType.CodeButton, Index = index++, Width = 55 });
				// This is the last column, so index is used without incrementing and stays 10;
				// AllCells auto-sizing is set alongside the width of 55.
				metadata.Columns.Add(new ColumnMetadata(Column10RootRotSpp) { AutoSize = AutoSize.AllCells, ColumnType = ColumnType.Text, Index = index, Width = 55 });
				return metadata;
			}
		}

		/// <summary>
		/// Binds the same TreeSpecies property as Column01Spp but builds its own instance with a
		/// different tooltip.
		/// </summary>
		public ControlMetadata TreeSpecies
		{
			get { return new ControlMetadata(ClassMetadata.TreeSpecies) { Label = "SPP", ToolTip = new TextToolTip("Enter Species") }; }
		}
	}
}
