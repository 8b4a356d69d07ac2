/*
 * Holds one site diagram record that links a document to a site visit and tags it with a type code
 * from the "PlotDiagramType" lookup. Each setter passes its own name, the new value and the
 * backing field to the base class's Set, or to SetObject for object references. The Document and
 * SiteVisit references are kept apart from the mapped DocumentId and SiteVisitId Guids, and
 * setting one never changes the other here. GetProxy reads any of these properties by name from an
 * untyped instance.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data
{
  [Serializable]
  [EntityMap("SiteDiagram")]
  public class SiteDiagram : IdSelfTracking
  {
    private string _diagramType;
    private Document _document;
    private Guid _documentId;
    private SiteVisit _siteVisit;
    private Guid _siteVisitId;

    public Document Document
    {
      get => _document;
      set => SetObject(nameof(Document), value, ref _document);
    }

    [EntityMap]
    public Guid DocumentId
    {
      get => _documentId;
      set => Set(nameof(DocumentId), value, ref _documentId);
    }

    public SiteVisit SiteVisit
    {
      get => _siteVisit;
      set => SetObject(nameof(SiteVisit), value, ref _siteVisit);
    }

    [EntityMap]
    public Guid SiteVisitId
    {
      get => _siteVisitId;
      set => Set(nameof(SiteVisitId), value, ref _siteVisitId);
    }

    [EntityMap]
    [LookupSource("PlotDiagramType")]
    public string Type
    {
      get => _diagramType;
      set => Set(nameof(Type), value, ref _diagramType);
    }

    /// <summary>
    /// A null obj returns null, and any type other than SiteDiagram throws InvalidCastException at
    /// the cast. Names match case-sensitively, so "type" falls to the default branch. Guid values
    /// come back boxed.
    /// </summary>
    private static object GetProxy(object obj, string name)
    {
      object proxy = null;
      if (obj != null)
      {
        var entity = (SiteDiagram) obj;
        switch (name)
        {
          case "Id":
            proxy = entity.Id;
            break;
          case "Document":
            proxy = entity.Document;
            break;
          case "DocumentId":
            proxy = entity.DocumentId;
            break;
          case "SiteVisit":
            proxy = entity.SiteVisit;
            break;
          case "SiteVisitId":
            proxy = entity.SiteVisitId;
            break;
          case "Type":
            proxy = entity.Type;
            break;
          default:
            // An unknown name goes to ProxyData.GetProxyOutOfRange, and null is returned unless
            // that call throws.
            ProxyData.GetProxyOutOfRange(name, entity);
            break;
        }
      }

      return proxy;
    }
  }
}
