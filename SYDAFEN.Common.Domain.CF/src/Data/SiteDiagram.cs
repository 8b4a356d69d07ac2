using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
	/// <summary>
	/// Site Diagram is an entity that can be used to store drawn site diagrams
	/// </summary>
	[Serializable]
	[EntityMap("SiteDiagram")]
	public class SiteDiagram:IdSelfTracking
	{
		#region Fields
		/// <summary>
		/// Backs the Type property. The tracked name is "Type", not the field's name.
		/// </summary>
		private string _diagramType;
		private Document _document;
		private Guid _documentId;
		private SiteVisit _siteVisit;
		private Guid _siteVisitId;
		#endregion
		#region Properties
		/// <summary>
		/// Parent document
		/// </summary>
		public Document Document
		{
			get { return _document; }
			set
			{
				// The Document object and DocumentId are set independently. Setting one does not
				// update the other.
				SetObject("Document", value, ref _document);
			}
		}

		/// <summary>
		/// Parent document Id
		/// </summary>
		[EntityMap]
		public Guid DocumentId
		{
			get { return _documentId; }
			set
			{
				Set("DocumentId", value, ref _documentId);
			}
		}
		/// <summary>
		/// Parent site visit
		/// </summary>
		public SiteVisit SiteVisit
		{
			get { return _siteVisit; }
			set
			{
				SetObject("SiteVisit", value, ref _siteVisit);
			}
		}

		/// <summary>
		/// Parent site visit Id
		/// </summary>
		[EntityMap]
		public Guid SiteVisitId
		{
			get { return _siteVisitId; }
			set
			{
				Set("SiteVisitId", value, ref _siteVisitId);
			}
		}
		/// <summary>
		/// Type of diagram
		/// </summary>
		[LookupSource("PlotDiagramType")]
		[EntityMap]
		public string Type
		{
			// Values come from the PlotDiagramType lookup. The change is tracked under the name
			// "Type".
			get { return _diagramType; }
			set
			{
				Set("Type", value, ref _diagramType);
			}
		}
		#endregion
		// GetProxy - gets object and Id properties by name
		private static object GetProxy(object obj, string name)
		{
			// Returns null for a null obj. The cast throws if obj is not a SiteDiagram, and
			// unknown names go to ProxyData.GetProxyOutOfRange.
			object result = null;
			if (obj != null)
			{
				var instance = (SiteDiagram) obj;
				switch (name)
				{
					case "Id":
						result = instance.Id;
						break;
					case "Document":
						result = instance.Document;
						break;
					case "DocumentId":
						result = instance.DocumentId;
						break;
					case "SiteVisit":
						result = instance.SiteVisit;
						break;
					case "SiteVisitId":
						result = instance.SiteVisitId;
						break;
					case "Type":
						result = instance.Type;
						break;
					default:
						ProxyData.GetProxyOutOfRange(name, instance);
						break;
				}
			}
			return result;
		}
	}
}
