/*
 * Supplies display names for the site navigation view model, reading the site purpose and site
 * identifier from a lazily resolved IDataGlobal that all instances share.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Enum.Site;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.UI.Validation.ViewModel.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Site
{
    public class SiteNavigationVmDisplay : Display<SiteNavigationVm>
    {
        #region Properties

        private static IDataGlobal _dataGlobal;
        /// <summary>
        /// Resolved from the injector on first use and then cached in a static field, so every
        /// instance reuses the same IDataGlobal.
        /// </summary>
        private static IDataGlobal DataGlobal
        {
            get
            {
                return _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>());
            }
        }
        #endregion Properties

        #region Constructor

        public SiteNavigationVmDisplay(IClassMetadataProvider classMetadataProvider)
            : base(classMetadataProvider)
        {
        }

        #endregion Constructor

        public override string ShortName(ISelfTracking instance)
        {
            // Ground-call sites get the fixed short name "Header", and all others fall back to the
            // base short name.
            return DataGlobal.SitePurpose.IsGroundCall() 
                ? "Header" : base.ShortName(instance);
        }

        public override string FullName(ISelfTracking instance)
        {
            // The full name is the site identifier, a comma, then Name(instance).
            var full = string.Format("{0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
            return full;
        }
    }
}
