namespace SYDAFEN.Common.Utility.DependencyInjection
{
    using System.Collections.Generic;

    /// <summary>
    /// Two keys are equal when they hold the same type and the same name (null names match).
    /// </summary>
    public class DependencyKeyComparer : IEqualityComparer<DependencyKey>
    {
        public bool Equals(DependencyKey x, DependencyKey y)
        {
            return x.Type == y.Type && x.Name == y.Name;
        }

        public int GetHashCode(DependencyKey obj)
        {
            return ((obj.Type != null ? obj.Type.GetHashCode() : 0) * 397) ^ (obj.Name != null ? obj.Name.GetHashCode() : 0);
        }
    }
}
