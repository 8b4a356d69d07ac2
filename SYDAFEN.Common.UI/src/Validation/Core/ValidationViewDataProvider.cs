/*
 * Indexes validation view data by view type, filled from the ValidationViewInfo list given to the
 * constructor.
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
            // Each info is keyed by its own Type, so two infos with the same type make Add throw.
            validationViewInfos.ForEach(vvi => _viewData.Add(vvi.Type, vvi));
        }

        public ValidationViewData this[Type type]
        {
            get
            {
                ValidationViewData result;
                // For an unknown type TryGetValue leaves result null, so the indexer returns null
                // instead of throwing.
                _viewData.TryGetValue(type, out result);
                return result;
            }
        }
    }
}
