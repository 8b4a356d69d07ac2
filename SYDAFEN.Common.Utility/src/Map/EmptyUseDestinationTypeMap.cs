using System;

namespace SYDAFEN.Common.Utility.Map
{
    /// <summary>
    /// The empty use destination type map.
    /// </summary>
    public class EmptyUseDestinationTypeMap : IUseDestinationTypeMap
    {
        /// <summary>
        /// determine if the types have a map for use or further lookup.
        /// </summary>
        /// <param name="source">
        /// source type
        /// </param>
        /// <param name="destination">
        /// destination type
        /// </param>
        /// <returns>
        /// success of determination
        /// </returns>
        public bool HasTypes(Type source, Type destination) => false;
    }
}
