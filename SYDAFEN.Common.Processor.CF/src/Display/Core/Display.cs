using System;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Display.Core
{
    /// <summary>
   ///     Base class for all object displays.
   /// </summary>
   public class Display<T> : IDisplay where T : ISelfTracking
   {
      private readonly IClassMetadataProvider _classMetadataProvider;
      private IDataGlobal _dataGlobal;
      private IDisplayProvider _displayProvider;
      private IDomainProcessor _domainProcessor;
      private IGlobal _global;
      private ILookupCache _lookupCache;
      private IClassMetadata _metadata;


      /// <summary>
      /// Constructs a new Display.
      /// </summary>
      protected Display(IClassMetadataProvider classMetadataProvider)
      {
         _classMetadataProvider = classMetadataProvider;
         // Type is fixed from the generic argument here, so Metadata can look it up later without
         // needing an instance.
         Type = typeof(T);
      }
      /// <summary>
      /// Each service is resolved from the injector the first time it is used and then cached in
      /// its field; a null result is resolved again on the next read.
      /// </summary>
      protected IDataGlobal DataGlobal
      {
         get { return _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>()); }
      }
      protected IDisplayProvider DisplayProvider
      {
         get { return _displayProvider ?? (_displayProvider = Injector.Resolve<IDisplayProvider>()); }
      }
      protected IDomainProcessor DomainProcessor
      {
         get { return _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>()); }
      }
      protected IGlobal Global
      {
         get { return _global ?? (_global = Injector.Resolve<IGlobal>()); }
      }
      protected ILookupCache LookupCache
      {
         get { return _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>()); }
      }

      /// <summary>
      ///     Gets the metadata for the instance.
      /// </summary>
      public IClassMetadata Metadata
      {
         // Metadata is fetched from the provider on first read and cached, so later changes to the
         // provider are not seen.
         get { return _metadata ?? (_metadata = _classMetadataProvider[Type]); }
      }

      /// <summary>
      ///     Gets the <see cref="Type" /> of the instance.
      /// </summary>
      public Type Type
      {
         get;
         private set;
      }

      /// <summary>
      ///     Gets the fully qualified name. This string includes the parent and the object names (Stand A).
      /// </summary>
      public virtual string FullName(ISelfTracking t)
      {
         // By default the full and short names both fall back to Name, which returns only the
         // class metadata name and ignores the instance.
         return Name(t);
      }

      /// <summary>
      ///     Gets the name. This string includes the object name (A).
      /// </summary>
      public virtual string Name(ISelfTracking t)
      {
         return Metadata.Name;
      }

      /// <summary>
      ///     Gets the short name. This string may not include the object number (Stand).
      /// </summary>
      public virtual string ShortName(ISelfTracking instance)
      {
         return Name(instance);
      }
   }


}
