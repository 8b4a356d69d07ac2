/*
 * Converts between the domain Tree and TreeDetailVm in both directions, copying the id, number and
 * aged flag. The Mappings table keys each (source type, target type) pair to the method for that
 * direction. Both methods cast their untyped arguments, so a caller must pass objects that match
 * the key, or the cast throws.
 */
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.ViewModel.Mappings.TreeDetail
{
    public class TreeMapping
                            : ObjectMapping
    {
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Builds a fresh dictionary on every read and compares keys with MapKeyComparer
                // rather than with default equality.
                return new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof(SYDAFEN.Common.Domain.Data.Tree),
                                   typeof(SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeDetailVm)),
                        DomainToViewModel
                    },
                    {
                        new MapKey(typeof(SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeDetailVm),
                                   typeof(SYDAFEN.Common.Domain.Data.Tree)),
                        ViewModelToDomain
                    }
                };
            }
        }

        public void DomainToViewModel(object domain, object viewModel)
        {
            var tree = (Domain.Data.Tree)domain;
            var vm = (Domain.ViewModel.TreeDetail.TreeDetailVm)viewModel;

            vm.TreeId = tree.Id;
            vm.Number = tree.Number;
            vm.WasAged = tree.WasAged;
        }

        public void ViewModelToDomain(object viewModel, object domain)
        {
            var vm = (Domain.ViewModel.TreeDetail.TreeDetailVm)viewModel;
            var tree = (Domain.Data.Tree)domain;

            tree.Id = vm.TreeId;
            tree.Number = vm.Number;
            // The aged flag only moves toward true: a true on the domain is kept, and a null on
            // the view model never clears a value. For example, domain true with vm false stays
            // true, and domain null with vm false becomes false.
            if (tree.WasAged == null || tree.WasAged == false)
            {
                if (vm.WasAged != null)
                {
                    tree.WasAged = vm.WasAged;
                }
            }
        }
    }
}
