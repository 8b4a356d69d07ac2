/*
 * Attribute that pairs a view type with a view name; it can repeat on a class, so one metadata
 * class can serve several views.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
	using System;

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class ViewMetadataAttribute : Attribute
	{
		public ViewMetadataAttribute(Type viewType, string viewName)
		{
			ViewType = viewType;
			ViewName = viewName;
		}

		public string ViewName { get; private set; }

		public Type ViewType { get; private set; }
	}
}
