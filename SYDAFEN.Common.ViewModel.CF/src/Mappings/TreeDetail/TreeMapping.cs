using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.ViewModel.Mappings.TreeDetail
{
    /// <summary>
    /// A mapper between <see cref="Tree"/> domain object and <see cref="TreeDetailVm"/> view model object
    /// to copy one into the other.
    /// </summary>
    public class TreeMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary each call, with MapKeyComparer deciding key equality between
                // source and target type pairs.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());

                mappings.Add(new MapKey(typeof(Tree), typeof(TreeDetailVm)), DomainToViewModel);
                mappings.Add(new MapKey(typeof(TreeDetailVm), typeof(Tree)), ViewModelToDomain);
                
                return mappings;
            }
        }

        /// <summary>
        /// Copies a <see cref="Tree"/> domain object into a 
        /// <see cref="TreeDetailVm"/> view model object.
        /// </summary>
        /// <param name="domain"><see cref="Tree"/> domain object.</param>
        /// <param name="viewModel"><see cref="TreeDetailVm"/> view model object.</param>
        public void DomainToViewModel(object domain, object viewModel)
        {
            var tree = (Tree)domain;
            var vm = (TreeDetailVm)viewModel;

            vm.TreeId = tree.Id;
            vm.Number = tree.Number;
            vm.WasAged = tree.WasAged;
        }

        /// <summary>
        /// Copies a <see cref="TreeDetailVm"/> view model object
        /// into a <see cref="Tree"/> domain object.
        /// </summary>
        /// <param name="viewModel"><see cref="TreeDetailVm"/> view model object.</param>
        /// <param name="domain"><see cref="Tree"/> domain object.</param>
        public void ViewModelToDomain(object viewModel, object domain)
        {
            var vm = (TreeDetailVm)viewModel;
            var tree = (Tree) domain;

            tree.Id = vm.TreeId;
            tree.Number = vm.Number;

            // Once the stored tree is marked aged, the view model cannot clear or change that
            // flag.
            if (tree.WasAged != null && tree.WasAged.Value)
                return;

            // A null from the view model leaves the stored value as it is instead of erasing it.
            if (vm.WasAged != null) tree.WasAged = vm.WasAged;
        }
    }
}
