/*
 * Base for a whole view's metadata. It creates one instance of the class metadata type for the
 * view's control entries to draw from, keeps a map from control names to bound property names, and
 * carries the view's messages and type. The global service is resolved from the injector on first
 * read and then reused.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
  using Data;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using Utility.DependencyInjection;
  using Utility.Strings;

  public class ClassViewMetadata<TClassMetadata> : ControlMetadata, IViewMetadata where TClassMetadata : Domain.Metadata.Core.IBaseClassMetadata, new()
  {
    private IGlobal _global;

    protected ClassViewMetadata()
    {
      ClassMetadata = new TClassMetadata();
      NamePropertyMap = new Dictionary<string, string>();
    }

    [Browsable(false)]
    public TClassMetadata ClassMetadata { get; private set; }

    protected IGlobal Global => _global ?? (_global = Injector.Resolve<IGlobal>());

    protected void AddNamePropertyMapping(ControlMetadata metadata)
    {
      AddNamePropertyMapping(metadata.Name, metadata.Property);
    }

    protected void AddNamePropertyMapping(string name, string property)
    {
      // The first mapping for a name wins; later ones for the same name, or with a null or empty
      // name or property, are dropped without error.
      if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(property) && !NamePropertyMap.ContainsKey(name))
        NamePropertyMap.Add(name, property);
    }

    [Browsable(false)]
    public string ErrorMsg { get; set; }

    [Browsable(false)]
    public string NameOfView { get; set; }

    [Browsable(false)]
    public IDictionary<string, string> NamePropertyMap { get; private set; }

    [Browsable(false)]
    public string SaveMsg { get; set; }

    [Browsable(false)]
    public Type ViewType { get; set; }
  }
}
