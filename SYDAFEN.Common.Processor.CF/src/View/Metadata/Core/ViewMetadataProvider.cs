/*
 * Indexes every IViewMetadata the injector resolves, all at once in the constructor. It maps them
 * by view type and view name from each ViewMetadataAttribute, and by table name from each
 * LookupSourceAttribute, reading the attributes through the class attributes provider. After that,
 * lookups only read these maps, and both indexers return null for unknown keys.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Domain.Attributes;
	using Utility.DependencyInjection;
	using Utility.Extensions;
	using Utility.Reflection;

	public class ViewMetadataProvider : IViewMetadataProvider
	{
		private readonly IDictionary<string, IViewMetadata> _viewCodeNameMappedMetadatas;
		private readonly IDictionary<Type, IViewMetadata> _viewTypeMappedMetadatas;
		private readonly IDictionary<Type, string> _viewTypeMappedNames;

		public ViewMetadataProvider(IClassAttributesProvider provider)
		{
			var viewMetadatas = Injector.ResolveAll<IViewMetadata>().ToList();

			_viewTypeMappedMetadatas = new Dictionary<Type, IViewMetadata>();
			_viewTypeMappedNames = new Dictionary<Type, string>();
			// A setup can carry several ViewMetadataAttribute entries; each view type after the
			// first gets an instance of its own, so each keeps its own ViewType and NameOfView.
			viewMetadatas.ForEach(viewMetadata =>
			{
				provider[viewMetadata.GetType()].Where(attr => attr is ViewMetadataAttribute).Cast<ViewMetadataAttribute>().ForEach(attr =>
				{
					var metadata = viewMetadata.ViewType == null ? viewMetadata : (IViewMetadata)Injector.Resolve(viewMetadata.GetType());
					metadata.ViewType = attr.ViewType;
					metadata.NameOfView = attr.ViewName;
					// Add throws if two attributes name the same view type, which makes
					// construction fail.
					_viewTypeMappedMetadatas.Add(attr.ViewType, metadata);
					_viewTypeMappedNames.Add(attr.ViewType, attr.ViewName);
				});
			});

			_viewCodeNameMappedMetadatas = new Dictionary<string, IViewMetadata>();
			viewMetadatas.ForEach(viewMetadata =>
			{
				provider[viewMetadata.GetType()].Where(attr => attr is LookupSourceAttribute).Cast<LookupSourceAttribute>().ForEach(attr =>
				{
					// The table-name map holds the original resolved instance, not the
					// per-attribute copies, and Add throws on a repeated table name.
					_viewCodeNameMappedMetadatas.Add(attr.TableName, viewMetadata);
				});
			});
		}

		public bool IsRegistered(Type type)
		{
			var isRegistered = _viewTypeMappedMetadatas.ContainsKey(type);
			return isRegistered;
		}

		public bool IsRegistered(string codeName)
		{
			var isRegistered = _viewCodeNameMappedMetadatas.ContainsKey(codeName);
			return isRegistered;
		}

		public IViewMetadata this[Type type]
		{
			get
			{
				var metadata = IsRegistered(type) ? _viewTypeMappedMetadatas[type] : null;
				return metadata;
			}
		}

		public IViewMetadata this[string codeName]
		{
			get
			{
				var metadata = IsRegistered(codeName) ? _viewCodeNameMappedMetadatas[codeName] : null;
				return metadata;
			}
		}

		public Type ViewType(string viewName)
		{
			// SingleOrDefault throws if two view types share the name; an unknown name gives the
			// default pair, so null is returned.
			var pair = _viewTypeMappedNames.SingleOrDefault(kvp => kvp.Value == viewName);
			return pair.Key;
		}
	}
}
