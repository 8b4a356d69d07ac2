/*
 * Writes the four Bgc fields of a VRI header view model onto a Site entity in place; the
 * site-visit header mapping uses it for the site a visit already references.
 */
namespace SYDAFEN.Common.Data.Mapping.View.Site {
    using System.Collections.Generic;
    using Entity;
    using SYDAFEN.Common.Utility.Map;
    using ViewModel.Model.Site;

    internal class VriHeaderVmSiteEntityMapping : ObjectMapping {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {
            {
                new MapKey(typeof(VriHeaderVm), typeof(Entity.Site)),
                ViewModelToEntity
            }
        };

        /// <summary>
        /// All other Site properties keep their prior values, so the entity is updated rather than
        /// rebuilt.
        /// </summary>
        public void ViewModelToEntity(object viewModel, object entity) {
            var source = (VriHeaderVm)viewModel;
            var target = (Entity.Site)entity;
            target.BgcPhase = source.BgcPhase;
            target.BgcSubzone = source.BgcSubzone;
            target.BgcVariant = source.BgcVariant;
            target.BgcZone = source.BgcZone;
        }
    }

}
