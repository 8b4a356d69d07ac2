/*
 * Base view metadata that adds a plot category, save and error messages, a view name and a view
 * type to control metadata.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
	using System;
	using Domain.Enum;
	using Domain.Metadata.Core;

	public class ViewMetadata : ControlMetadata, IViewMetadata
	{
		public PlotCategory? PlotCategory { get; set; }
		public string ErrorMsg { get; set; }
		public string NameOfView { get; set; }

		public string SaveMsg { get; set; }
		public Type ViewType { get; set; }
	}
}
