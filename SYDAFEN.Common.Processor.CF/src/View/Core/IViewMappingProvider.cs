using SYDAFEN.Common.Processor.View.Core;

namespace SYDAFEN.Common.Processor.View.Core
{
    /// <summary>
    /// Provides a contract for interacting with view mappings.
    /// </summary>
    public interface IViewMappingProvider
    {
        /// <summary>
        /// Retrieve the mapping for the specified key
        /// </summary>
        /// <param name="key">Indictes the view mapping to retrieve</param>
        /// <returns>A ViewMapping</returns>
        ViewMapping this[ViewMappingKey key] { get; }
        /// <summary>
        /// Empties the mapping dictionary; later lookups miss until mappings are added again.
        /// </summary>
        void Clear();
        /// <summary>
        /// Dertermine if the specified key is contained in the provider dictionary.
        /// </summary>
        /// <param name="key">The key to test</param>
        /// <returns>True if it exists otherwise false.</returns>
        bool IsRegistered(ViewMappingKey key);
        /// <summary>
        /// Test a view-name pair with this before calling Mapping, since the pair may have no
        /// mapping.
        /// </summary>
        bool IsRegistered(string fromView, string toView);

        /// <summary>
        /// Gives the mapping from one named view to another; fromView and toView take ViewName
        /// values.
        /// </summary>
        ViewMapping Mapping(string fromView, string toView);
    }
}
