/*
 * Copies the four Bgc fields from a VRI header view model onto a Site entity. Only that direction
 * is registered, and all other Site fields are left unchanged.
 */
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
				mappings.Add(new MapKey(typeof(VriHeaderVm), typeof(Data.Entity.Site)), ViewModelToEntity);
				return mappings;
			}
		}

		/// <summary>
		/// Both casts throw if the arguments are not a VriHeaderVm and a Site entity.
		/// </summary>
		public void ViewModelToEntity(object viewModel, object entity)
		{
			var vriHeaderVm = (VriHeaderVm) viewModel;
			var site = (Data.Entity.Site) entity;

			site.BgcPhase = vriHeaderVm.BgcPhase;
			site.BgcSubzone = vriHeaderVm.BgcSubzone;
			site.BgcVariant = vriHeaderVm.BgcVariant;
			site.BgcZone = vriHeaderVm.BgcZone;
		}
	}
}
