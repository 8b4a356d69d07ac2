/*
 * Turns a string lookup query model into a Code by copying its value, description and hot key.
 * Only this one direction is registered, so this class provides no converter from Code back to
 * StringLookupQm.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    class CodeMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(StringLookupQm), typeof(Code)), QueryToViewModel },
                };
            }
        }

        /// <summary>
        /// Fills a Code it is handed. Values are copied as they are, with no checks.
        /// </summary>
        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var model = (StringLookupQm)queryModel;
            var view = (Code)viewModel;
            view.Value = model.Value;
            view.Description = model.Description;
            view.HotKey = model.HotKey;
        }
    }
}
