/*
 * Gives each domain type T a display that names its instances. Shared services come from the
 * injector on first use, and class metadata comes from the provider handed to the protected
 * constructor. Type is fixed to typeof(T) at construction, and Metadata is looked up by that Type
 * once and then cached. By default FullName and ShortName defer to Name, which returns the
 * metadata's class name whatever instance is passed, so a subclass that overrides Name changes all
 * three.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using System;


namespace SYDAFEN.Common.Processor.Display.Core
{
    public class Display<T> : IDisplay where T : ISelfTracking
    {
        private readonly IClassMetadataProvider _classMetadataProvider;

        private IDataGlobal _dataGlobal;
        private IDisplayProvider _displayProvider;
        private IDomainProcessor _domainProcessor;
        private IGlobal _global;
        private ILookupCache _lookupCache;
        private IClassMetadata _metadata;

        protected Display(IClassMetadataProvider classMetadataProvider)
        {
            _classMetadataProvider = classMetadataProvider;

            Type = typeof(T);
        }

        /// <summary>
        /// Each of these service properties resolves from the injector only on its first read and
        /// keeps the result for later reads.
        /// </summary>
        protected IDataGlobal DataGlobal => _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>());

        protected IDisplayProvider DisplayProvider
            => _displayProvider ?? (_displayProvider = Injector.Resolve<IDisplayProvider>());

        protected IDomainProcessor DomainProcessor => _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());

        protected IGlobal Global => _global ?? (_global = Injector.Resolve<IGlobal>());

        protected ILookupCache LookupCache => _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>());

        public IClassMetadata Metadata => _metadata ?? (_metadata = _classMetadataProvider[Type]);

        public Type Type { get; private set; }

        public virtual string FullName(ISelfTracking t)
        {
            return Name(t);
        }

        public virtual string Name(ISelfTracking t)
        {
            return Metadata.Name;
        }

        public virtual string ShortName(ISelfTracking instance)
        {
            return Name(instance);
        }
    }
}
