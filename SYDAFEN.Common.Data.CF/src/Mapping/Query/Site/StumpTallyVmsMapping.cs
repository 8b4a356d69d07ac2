/*
 * Registers one converter, from the stump tally query model to its view model, which copies each
 * field one to one into a view model supplied by the caller.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
    internal class StumpTallyVmsMapping : ObjectMapping
    {
        #region Overrides of BaseProxy

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                Dictionary<MapKey, Converter> retVal = new Dictionary<MapKey, Converter>(new MapKeyComparer());

                retVal.Add(new MapKey(typeof(StumpTallyQm), typeof(StumpTallyVm)), QueryToViewModel);

                return retVal;
            }
        }

        #endregion

        /// <summary>
        /// The arguments must be a StumpTallyQm and a StumpTallyVm, or the casts throw
        /// InvalidCastException. The view model is filled in place.
        /// </summary>
        public void QueryToViewModel(Object queryModel, Object viewModel)
        {
            StumpTallyQm qm = (StumpTallyQm)queryModel;
            StumpTallyVm vm = (StumpTallyVm)viewModel;

            // The assignments happen between TrackingOff and TrackingOn. IsNew is set to false
            // since the data was read by a query.
            vm.TrackingOff();

            vm.IsNew = false;
            vm.Id = qm.Id;
            vm.Comments = qm.Comments;
            vm.PlotMeasurementId = qm.PlotMeasurementId;
            vm.BarkRetention = qm.BarkRetention;
            vm.DamageAgent = qm.DamageAgent;
            vm.DiameterInsideBark = qm.DiameterInsideBark;
            vm.DiameterOutsideBark = qm.DiameterOutsideBark;
            vm.Frequency = qm.Frequency;
            vm.Length = qm.Length;
            vm.SoundWoodPercent = qm.SoundWoodPercent;
            vm.TreeSpecies = qm.TreeSpecies;
            vm.WildlifeSpecies = qm.WildlifeSpecies;
            vm.WildlifeUse = qm.WildlifeUse;
            vm.WoodCondition = qm.WoodCondition;

            vm.TrackingOn();
        }
    }
}
