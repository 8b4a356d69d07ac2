/*
 * Validation view data tagged with its view type, which the data provider uses as the key.
 */
using System;

namespace SYDAFEN.Common.UI.Validation.Core
{
    public class ValidationViewInfo : ValidationViewData
    {
        public ValidationViewInfo(Type type)
        {
            Type = type;
        }

        public Type Type { get; set; }
    }
}
