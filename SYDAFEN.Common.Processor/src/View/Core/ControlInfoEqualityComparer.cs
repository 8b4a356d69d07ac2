/*
 * Two control infos are equal when both are null, or when neither is null and their Name and
 * Property strings match ordinally; if only one side is null they are never equal.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.View.Core
{
    public class ControlInfoEqualityComparer : IEqualityComparer<ControlInfo>
    {
        public bool Equals(ControlInfo x, ControlInfo y)
        {
            if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
            {
                return true;
            }

            return !ReferenceEquals(x, null) && !ReferenceEquals(y, null) && x.Name == y.Name && x.Property == y.Property;
        }

        public int GetHashCode(ControlInfo obj)
        {
            return obj.Name.HashCode() << 16 + obj.Property.HashCode();
        }
    }
}
