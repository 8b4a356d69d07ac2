/*
 * Holds view-level metadata for one class-metadata type. It creates or takes the TClassMetadata
 * instance, keeps messages, the view name and the view type, and maps control names to property
 * names through AddNamePropertyMapping. Derived views build their controls from ClassMetadata.
 */
using System;
using System.Collections.Generic;

using SYDAFEN.Common.Domain.Metadata.Core;

using SYDAFEN.Common.Processor.Data;

using SYDAFEN.Common.Utility.DependencyInjection;


namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
  public class ClassViewMetadata<TClassMetadata> : ControlMetadata, IViewMetadata where TClassMetadata : IBaseClassMetadata, new()
  {
    private IGlobal _global;

    protected ClassViewMetadata()
    {
      // For a reference type the default is null, so a new instance is created; for a value type
      // the default value itself is used.
      ClassMetadata       = default(TClassMetadata) != null ? default(TClassMetadata) : new TClassMetadata();
      NamePropertyMap     = new Dictionary<string, string>();
    }

    public TClassMetadata ClassMetadata { get; private set; }

    protected IGlobal Global 
    {
      // Resolved from the injector on first read and then cached.
      get { return _global ?? (_global = Injector.Resolve<IGlobal>()); }
    }

    protected void AddNamePropertyMapping(ControlMetadata metadata)
    {
      AddNamePropertyMapping(metadata.Name, metadata.Property);
    }

    protected void AddNamePropertyMapping(string name, string property)
    {
      // Blank names or properties are skipped, and for a duplicate name the first mapping wins.
      if (!String.IsNullOrEmpty(name) && !String.IsNullOrEmpty(property) && !NamePropertyMap.ContainsKey(name))
      { 
        NamePropertyMap.Add(name, property);
      }
    }

    #region IViewMetadata Implementation


    public string ErrorMsg { get; set; }

    public string NameOfView { get; set; }

    public IDictionary<string, string> NamePropertyMap { get; private set; }

    public string SaveMsg { get; set; }

    public Type ViewType { get; set; }

    #endregion
  }
}
