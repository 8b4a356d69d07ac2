/*
 * Turns a string lookup query row into the Code lookup model by copying its Value, Description and
 * HotKey, the same three columns CodeQp selects. The dictionary holds only this one direction.
 */
namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using CRUD.Read.Model.Core;
    using Model = Utility.Lookup;
    using Utility.Map;

    internal class CodeMapping :
        ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof(StringLookupQm), typeof(Model.Code)), QueryToViewModel}
                };

                return mappings;
            }
        }

        /// <summary>
        /// Overwrites the three fields of an existing Code; any other argument types throw
        /// InvalidCastException.
        /// </summary>
        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var qm = (StringLookupQm)queryModel;
            var vm = (Model.Code)viewModel;

            vm.Value = qm.Value;
            vm.Description = qm.Description;
            vm.HotKey = qm.HotKey;
        }
    }
}
