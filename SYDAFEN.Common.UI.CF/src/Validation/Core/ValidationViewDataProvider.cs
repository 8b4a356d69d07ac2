/*
 * Holds validation view data keyed by type, filled once from the infos passed to the constructor.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Validation.Core
{
    public class ValidationViewDataProvider : IValidationViewDataProvider
    {
        private readonly IDictionary<Type, ValidationViewData> _viewData;

        public ValidationViewDataProvider(IEnumerable<ValidationViewInfo> validationViewInfos)
        {
            _viewData = new Dictionary<Type, ValidationViewData>();
            // Each info is cast to ValidationViewData, and Dictionary.Add throws on a second info
            // for the same type.
            validationViewInfos.ForEach(vvi => _viewData.Add(vvi.Type, (ValidationViewData)vvi));
        }

        public ValidationViewData this[Type type]
        {
            get
            {
                ValidationViewData viewData;
                // An unknown type returns null rather than throwing.
                _viewData.TryGetValue(type, out viewData);
                return viewData;
            }
        }
    }

}
