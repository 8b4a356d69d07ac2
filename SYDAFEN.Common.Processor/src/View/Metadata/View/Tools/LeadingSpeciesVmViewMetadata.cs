/*
 * Describes how the leading species calculator screen looks: labels, number formats, tooltips and
 * visibility for the fields of LeadingSpeciesVmMetadata, plus the column layout of its grid. Every
 * property getter builds a new metadata object on each read, so visibility reflects the site
 * purpose at the moment of the read. EnumExtension.IsVri picks one of two layouts. When it is
 * false, the screen shows the quadrant buttons and tree-level columns. When it is true, the screen
 * shows the plot-segment note, basal area and per-direction stem count columns. Grid columns are
 * built from this class's control properties and then given their own header, width and format.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.ViewModel.Metadata.Tool;
using static SYDAFEN.Common.Processor.View.Metadata.Core.ColumnType;
using static SYDAFEN.Common.Processor.View.Metadata.Core.ColumnVisibility;
using static SYDAFEN.Common.Utility.Numerics.Numeric;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Tools
{
	public class LeadingSpeciesVmViewMetadata : ClassViewMetadata<LeadingSpeciesVmMetadata>
	{
		/// <summary>
		/// Protected, so only this class and derived classes can construct it. It sets the screen
		/// title, reuses it as tag and tooltip, and leaves the save and error messages empty.
		/// </summary>
		protected LeadingSpeciesVmViewMetadata()
		{
			Label = "Leading Species Calculator";
			Tag = Label;
			ToolTip = new TextToolTip(Label);
			SaveMsg = string.Empty;
			ErrorMsg = string.Empty;
		}
		/// <summary>
		/// "F4" shows four decimals, so 1.23456 displays as 1.2346. This matches the format of the
		/// BA/Ha grid column.
		/// </summary>
		public ControlMetadata BasalArea
		{
			get
			{
				return new ControlMetadata(ClassMetadata.BasalArea)
				{
					Label = "Basal Area",
					NumericType = FloatingPoint,
					Format = "F4",
					ToolTip = new TextToolTip("Basal Area")
				};
			}
		}
		/// <summary>
		/// "F1" shows one decimal, so 42.37 displays as 42.4. The grid column for the same field
		/// overrides this with "F0" and shows 42.
		/// </summary>
		public ControlMetadata BasalAreaPercent
		{
			get
			{
				return new ControlMetadata(ClassMetadata.BasalAreaPercent)
				{
					Label = "BasalAreaPercent",
					Format = "F1",
					ToolTip = new TextToolTip("Basal Area Percent")
				};
			}
		}
		/// <summary>
		/// The five quadrant buttons, F2 to F6, all use the same rule: they are hidden whenever the
		/// site purpose is VRI. That matches the grid, which drops its Quadrant column in that
		/// case.
		/// </summary>
		public ButtonMetadata BtnF2All
		{
			get
			{
				return new ButtonMetadata
				{
					Label = "All  F2",
					ToolTip = new TextToolTip("Display All Quadrants"),
					Multiline = true,
					IsVisible = !EnumExtension.IsVri(_Global.SiteVisit.SitePurpose)
				};
			}
		}
		/// <summary>
		/// Label and tooltip are built from one local string so they stay in step, giving "N/E F3"
		/// and "Display N/E".
		/// </summary>
		public ButtonMetadata BtnF3NE
		{
			get
			{
				string cardinal = "N/E";
				return new ButtonMetadata
				{
					Label = cardinal + " F3",
					ToolTip = new TextToolTip("Display " + cardinal),
					Multiline = true,
					IsVisible = !EnumExtension.IsVri(_Global.SiteVisit.SitePurpose)
				};
			}
		}
		public ButtonMetadata BtnF4SE
		{
			get
			{
				string cardinal = "S/E";
				return new ButtonMetadata
				{
					Label = cardinal + " F4",
					ToolTip = new TextToolTip("Display " + cardinal),
					Multiline = true,
					IsVisible = !EnumExtension.IsVri(_Global.SiteVisit.SitePurpose)
				};
			}
		}
		public ButtonMetadata BtnF5SW
		{
			get
			{
				string cardinal = "S/W";
				return new ButtonMetadata
				{
					Label = cardinal + " F5",
					ToolTip = new TextToolTip("Display " + cardinal),
					Multiline = true,
					IsVisible = !EnumExtension.IsVri(_Global.SiteVisit.SitePurpose)
				};
			}
		}
		public ButtonMetadata BtnF6NW
		{
			get
			{
				string cardinal = "N/W";
				return new ButtonMetadata
				{
					Label = cardinal + " F6",
					ToolTip = new TextToolTip("Display " +  cardinal),
					Multiline = true,
					IsVisible = !EnumExtension.IsVri(_Global.SiteVisit.SitePurpose)
				};
			}
		}
		public ControlMetadata CrownClass
		{
			get
			{
				return new ControlMetadata(ClassMetadata.CrownClass)
				{
					Label = "Crown Class",
					ToolTip = new TextToolTip("Crown Class")
				};
			}
		}
		public ControlMetadata Diameter
		{
			get
			{
				return new ControlMetadata(ClassMetadata.Diameter)
				{
					Label = "Diameter",
					Format = "F1",
					ToolTip = new TextToolTip("Diameter At Breast Height")
				};
			}
		}
		public ControlMetadata EastStemCount
		{
			get
			{
				return new ControlMetadata(ClassMetadata.EastStemCount)
				{
					Label = "East Stem Count",
					Format = "F0",
					ToolTip = new TextToolTip("East Stem Count")
				};
			}
		}
		public ControlMetadata IpcStemCount
		{
			get
			{
				return new ControlMetadata(ClassMetadata.IpcStemCount)
				{
					Label = "IPC Stem Count",
					Format = "F0",
					ToolTip = new TextToolTip("IPC Stem Count")
				};
			}
		}
		/// <summary>
		/// Visible under the same condition as the quadrant buttons. LblPlotSegmentText below uses
		/// the exact opposite condition, so only one of the two shows for a given site purpose.
		/// </summary>
		public ControlMetadata LblDisplayedQuadrant
		{
			get
			{
				return new ControlMetadata
				{
					Label = "Displayed Quadrant:",
					IsVisible = !EnumExtension.IsVri(_Global.SiteVisit.SitePurpose)
				};
			}
		}
		public ControlMetadata LblPlotSegmentText
		{
			get
			{
				return new ControlMetadata
				{
					Label = "Note: tree tallies above may have been adjusted for half or quarter plots.",
					IsVisible = EnumExtension.IsVri(_Global.SiteVisit.SitePurpose)
				};
			}
		}
		/// <summary>
		/// The Ctrl-F5 sample tree hint is appended only when the site purpose is not VRI.
		/// </summary>
		public ControlMetadata LblEscape
		{
			get
			{
				return new ControlMetadata
				{
					Label = EnumExtension.IsVri(_DataGlobal.SitePurpose) ? "Press ESC to exit." : "Press ESC to exit.  Ctrl-F5 => Sample Tree"
				};
			}
		}
		public ControlMetadata LeadingCode
		{
			get
			{
				return new ControlMetadata(ClassMetadata.LeadingCode)
				{
					Label = "Leading Code",
					ToolTip = new TextToolTip("Leading Code")
				};
			}
		}
		/// <summary>
		/// The counter i numbers columns in the order they are added, so each layout counts from
		/// zero on its own. Because a new grid is built on every read, changes made to a returned
		/// grid do not carry over.
		/// </summary>
		public GridMetadata LeadingSpeciesDetailsGrid
		{
			get
			{
				int i = 0;
				GridMetadata result = new GridMetadata
				{
					Name = "Leading Species",
					AllowDeleteRows = false,
					AllowNewRows = false
				};
				// Traced positions for non-VRI: Quadrant 0, Type 1, Sector 2, Tree# 3, Species 4,
				// DBH 5, CC 6. For VRI: Species 0, Avg DBH 1, Spp % 2, BA/Ha 3, then I, N, E, S
				// and W at 4 to 8.
				bool isVri = EnumExtension.IsVri(_DataGlobal.SitePurpose);
				if (!isVri)
				{
					// Each column starts from the matching control property and replaces its label
					// with a short header; for example the control label "QuadrantLabel" becomes
					// "Quadrant" and "TreeNumber" becomes "Tree#".
					result.Columns.Add(new ColumnMetadata(QuadrantLabel)
					{
						Label = "Quadrant",
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = i++,
						Width = 70
					});
					result.Columns.Add(new ColumnMetadata(LeadingCode)
					{
						Label = "Type",
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = i++,
						Width = 70
					});
					result.Columns.Add(new ColumnMetadata(Sector)
					{
						Label = "Sector",
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = i++,
						Width = 70
					});
					result.Columns.Add(new ColumnMetadata(TreeNumber)
					{
						Label = "Tree#",
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = i++,
						Width = 70,
						NumericType = Integral,
						Format = "F0"
					});
				}
				// Species and diameter appear in both layouts, taking positions 0 and 1 for VRI or
				// 4 and 5 otherwise. The diameter header reads "Avg DBH" for VRI.
				result.Columns.Add(new ColumnMetadata(Species)
				{
					Label = "Species",
					ColumnVisibility = Frozen,
					ColumnType = Text,
					Index = i++,
					Width = 70
				});
				result.Columns.Add(new ColumnMetadata(Diameter)
				{
					Label = EnumExtension.IsVri(_Global.SiteVisit.SitePurpose) ? "Avg DBH" : "DBH",
					ColumnVisibility = Frozen,
					ColumnType = Text,
					Index = i++,
					Width = 70,
					NumericType = FloatingPoint,
					Format = "F1"
				});
				if (!isVri)
				{
					// CC is the last column of the non-VRI layout, so the counter is read without
					// advancing. No width is set for it.
					result.Columns.Add(new ColumnMetadata(CrownClass)
					{
						Label = "CC",
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = i
					});
				}
				if (isVri)
				{
					// "\r\n" splits the header over two lines. "F0" rounds the percentage to a
					// whole number, so 42.6 shows as 43.
					result.Columns.Add(new ColumnMetadata(BasalAreaPercent)
					{
						Label = "Spp\r\n%",
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = i++,
						Width = 100,
						NumericType = FloatingPoint,
						Format = "F0"
					});
					result.Columns.Add(new ColumnMetadata(BasalArea)
					{
						Label = "BA/\r\nHa",
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = i++,
						Width = 100,
						NumericType = FloatingPoint,
						Format = "F4"
					});
					// The stem count columns are built straight from ClassMetadata fields rather
					// than from control properties, and each gets a one-letter Name as well as a
					// Label. North, South and West stem counts have no control property in this
					// class.
					result.Columns.Add(new ColumnMetadata(ClassMetadata.IpcStemCount)
					{
						Label = "I",
						Name = "I",
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = i++,
						Width = 50,
						NumericType = Integral,
						Format = "F0"
					});
					result.Columns.Add(new ColumnMetadata(ClassMetadata.NorthStemCount)
					{
						Label = "N",
						Name = "N",
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = i++,
						Width = 50,
						NumericType = Integral,
						Format = "F0"
					});
					result.Columns.Add(new ColumnMetadata(ClassMetadata.EastStemCount)
					{
						Label = "E",
						Name = "E",
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = i++,
						Width = 50,
						NumericType = Integral,
						Format = "F0"
					});
					result.Columns.Add(new ColumnMetadata(ClassMetadata.SouthStemCount)
					{
						Label = "S",
						Name = "S",
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = i++,
						Width = 50,
						NumericType = Integral,
						Format = "F0"
					});
					result.Columns.Add(new ColumnMetadata(ClassMetadata.WestStemCount)
					{
						Label = "W",
						Name = "W",
						ColumnVisibility = Frozen,
						ColumnType = Text,
						Index = i++,
						Width = 50,
						NumericType = Integral,
						Format = "F0"
					});
				}
				
				return result;                
			}
		}
		public ControlMetadata QuadrantLabel
		{
			get
			{
				return new ControlMetadata(ClassMetadata.QuadrantLabel)
				{
					Label = "QuadrantLabel",
					ToolTip = new TextToolTip("QuadrantLabel")
				};
			}
		}
		public ControlMetadata Sector
		{
			get
			{
				return new ControlMetadata(ClassMetadata.Sector)
				{
					Label = "Sector",
					ToolTip = new TextToolTip("Sector")
				};
			}
		}
		public ControlMetadata Species
		{
			get
			{
				return new ControlMetadata(ClassMetadata.Species)
				{
					Label = "Species",
					ToolTip = new TextToolTip("Tree Species")
				};
			}
		}
		public ControlMetadata TreeNumber
		{
			get
			{
				return new ControlMetadata(ClassMetadata.TreeNumber)
				{
					Label = "TreeNumber",
					Format = "F0",
					ToolTip = new TextToolTip("TreeNumber")
				};
			}
		}
	}
}
