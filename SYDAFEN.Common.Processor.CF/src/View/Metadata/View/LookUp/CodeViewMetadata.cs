/*
 * Code lookup view metadata adds a default code and an exclusion list. The two subclasses set the
 * label, tooltip and default code for the tree class and soil sample method lookups.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.View.LookUp
{
	using System.Collections.Generic;
	using Core;
	using Domain.Attributes;
	
	public class CodeViewMetadata : ViewMetadata
	{
		public string DefaultCode { get; set; }

		public IEnumerable<string> Excludes { get; set; }
	}

	/// <summary>
	/// LookupSource gives the table name under which ViewMetadataProvider files this metadata for
	/// lookup by code name.
	/// </summary>
	[LookupSource("TreeClass")]
	public class TreeClassCodeViewMetadata : CodeViewMetadata
	{
		public TreeClassCodeViewMetadata()
		{
			IsNullable = true;
			Label = "Select Tree Class";
			DefaultCode = "R";
			ToolTip = new ToolTip.TextToolTip("Select a tree class.");
		}
	}

  [LookupSource("SoilSampleMethod")]
  public class SoilSampleMethodCodeViewMetadata : CodeViewMetadata
  {
    public SoilSampleMethodCodeViewMetadata()
    {
      Label = "Select Soil Sample Method";
      DefaultCode = "C";
      ToolTip = new ToolTip.TextToolTip("Select a soil sample method.");
    }
  }
}
