using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Data.Mapping.View.Site
{
	internal class VriHeaderVmSiteEntityMapping : ObjectMapping
	{
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
				// Only the direction from view model to entity is registered; there is no reverse
				// mapping from the entity.
				mappings.Add(new MapKey(typeof(VriHeaderVm), typeof(Data.Entity.Site)), ViewModelToEntity);
				return mappings;
			}
		}

		/// <summary>
		/// Copies only the four zone fields onto an existing Site and leaves its other fields as
		/// they were.
		/// </summary>
		public void ViewModelToEntity(object viewModel, object entity)
		{
			var vriHeaderVm = (VriHeaderVm) viewModel;
			var entityOther = (Data.Entity.Site) entity;

			entityOther.BgcPhase = vriHeaderVm.BgcPhase;
			entityOther.BgcSubzone = vriHeaderVm.BgcSubzone;
			entityOther.BgcVariant = vriHeaderVm.BgcVariant;
			entityOther.BgcZone = vriHeaderVm.BgcZone;
		}
	}
}
