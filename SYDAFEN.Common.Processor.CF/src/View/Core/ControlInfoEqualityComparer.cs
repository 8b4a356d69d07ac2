/*
 * Treats two ControlInfo values as equal when both are null or when their Name and Property match.
 */
using         System.Collections.Generic;
using         SYDAFEN.Common.Utility.Strings;
namespace
               SYDAFEN.Common.Processor.View.Core {
    public class ControlInfoEqualityComparer : IEqualityComparer<ControlInfo> {
        #region IEqualityComparer<ControlInfo> Members
        public bool Equals(ControlInfo x,ControlInfo y) {
            return ( x == null && y == null ) ||
                   (x != null 
                    && y != null 
                    && x.Name == y.Name 
                    && x.Property == y.Property
                    );
        }
        public int GetHashCode(ControlInfo obj) {
            // Because + binds tighter than <<, the shift count is 16 plus the Property hash. For
            // example, Name hash 3 with Property hash 1 gives 3 << 17, which is 393216.
            return obj.Name.HashCode() << 16 + obj.Property.HashCode();
        }
        #endregion
    }
}
