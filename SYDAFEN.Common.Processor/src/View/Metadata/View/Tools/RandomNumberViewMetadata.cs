/*
 * Describes the random number screen: a plot seed entry and a grid with hidden headers that allows
 * no new rows. Every grid column is built from the empty ColumnAll control and then given its own
 * label, width and frozen text setting. The grid is rebuilt on each read.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using static SYDAFEN.Common.Processor.View.Metadata.Core.ColumnType;
using static SYDAFEN.Common.Utility.Numerics.Numeric;
using static SYDAFEN.Common.Processor.View.Metadata.Core.ColumnVisibility;


namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
	public class RandomNumberViewMetadata : ViewMetadata
	{
		public RandomNumberViewMetadata()
		{
			Label = string.Empty;
			Tag = Label;
			ToolTip = new TextToolTip(Label);
		}

		/// <summary>
		/// Bare metadata with nothing set. It serves as the common starting point for every column
		/// of RandomNumberGrid.
		/// </summary>
		public ControlMetadata ColumnAll
		{
			get { return new ControlMetadata() ; }
		}

		/// <summary>
		/// Accepts an integral plot seed with MaxLen 2.
		/// </summary>
		public ControlMetadata PlotSeed
		{
			get
			{ 
				return new ControlMetadata()
				{
					Label = "Plot Seed:",
					MaxLen = 2,
					NumericType = Integral,
					ToolTip = new TextToolTip("Enter Plot Number")
				};
			}
		}

		public GridMetadata RandomNumberGrid
		{
			get
			{
				int index = 0;
				GridMetadata gridMetadata = new GridMetadata()
				{
					Name = "Stump Tally List",
					AllowNewRows = false,
					HeadersVisible = false,
				};

				// The first three columns, plt, r100 and brg, are disabled. From brg90 onward,
				// columns are read-only instead.
				gridMetadata.Columns.Add(new ColumnMetadata(ColumnAll)
				{
					Label = "plt",
					ColumnVisibility = Frozen,
					ColumnType = Text,
					Index = index++,
					Width = 44,
					Enabled = false

				});
				gridMetadata.Columns.Add(new ColumnMetadata(ColumnAll)
				{
					Label = "r100",
					ColumnVisibility = Frozen,
					ColumnType = Text,
					Index = index++,
					Width = 44,
					Enabled = false

				});
				gridMetadata.Columns.Add(new ColumnMetadata(ColumnAll)
				{
					Label = "brg",
					ColumnVisibility = Frozen,
					ColumnType = Text,
					Index = index++,
					Width = 44,
					Enabled = false

				});
				gridMetadata.Columns.Add(new ColumnMetadata(ColumnAll)
				{
					Label = "brg90",
					ColumnVisibility = Frozen,
					ColumnType = Text,
					Index = index++,
					Width = 44,
					ReadOnly = true

				});
				gridMetadata.Columns.Add(new ColumnMetadata(ColumnAll)
				{
					Label = "1",
					ColumnVisibility = Frozen,
					ColumnType = Text,
					Index = index++,
					Width = 32,
					ReadOnly = true
				});
				// Adds nineteen more 32-wide read-only columns labelled "1" to "19" after the five
				// fixed ones.
				for (int i = 1; i < 20; i++)
				{
					int j = index++;
					if (i == 19) { j = index; }
					gridMetadata.Columns.Add(new ColumnMetadata(ColumnAll)
					{
						Label = i.ToString(),
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = j,
						Width = 32,
						ReadOnly = true
					});
				}

				return gridMetadata;
			}


		}
	}
}
