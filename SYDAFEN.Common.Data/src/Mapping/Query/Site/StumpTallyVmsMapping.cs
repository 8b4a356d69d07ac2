/*
 * Fills a StumpTallyVm from a StumpTallyQm. Mappings exposes one entry, keyed by that type pair,
 * that points at QueryToViewModel. That method casts its object arguments, clears IsNew on the
 * target and copies the stump measurements between TrackingOff and TrackingOn. The view model type
 * here comes from the Domain.ViewModel.Site namespace, not the ViewModel.Model.Site namespace used
 * by the other site mappings.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
    internal class StumpTallyVmsMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(StumpTallyQm), typeof(StumpTallyVm)), QueryToViewModel }
                };
            }
        }

        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var queryModelObject = (StumpTallyQm)queryModel;
            var viewModelObject = (StumpTallyVm)viewModel;

            viewModelObject.TrackingOff();
            viewModelObject.IsNew = false;
            viewModelObject.Id = queryModelObject.Id;
            viewModelObject.Comments = queryModelObject.Comments;
            viewModelObject.PlotMeasurementId = queryModelObject.PlotMeasurementId;
            viewModelObject.BarkRetention = queryModelObject.BarkRetention;
            viewModelObject.DamageAgent = queryModelObject.DamageAgent;
            // Both diameters, inside and outside bark, and the sound wood percent are copied as
            // stored, with no range check or conversion, so any value the query returns reaches
            // the view model unchanged.
            viewModelObject.DiameterInsideBark = queryModelObject.DiameterInsideBark;
            viewModelObject.DiameterOutsideBark = queryModelObject.DiameterOutsideBark;
            viewModelObject.Frequency = queryModelObject.Frequency;
            viewModelObject.Length = queryModelObject.Length;
            viewModelObject.SoundWoodPercent = queryModelObject.SoundWoodPercent;
            viewModelObject.TreeSpecies = queryModelObject.TreeSpecies;
            viewModelObject.WildlifeSpecies = queryModelObject.WildlifeSpecies;
            viewModelObject.WildlifeUse = queryModelObject.WildlifeUse;
            viewModelObject.WoodCondition = queryModelObject.WoodCondition;

            viewModelObject.TrackingOn();
        }
    }
}
