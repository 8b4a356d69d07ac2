namespace SYDAFEN.Common.Utility.Map {
    /// <summary>
    /// Interface for mapping one object to another.
    /// </summary>
    public interface IMapper {
        /// <summary>
        /// Gets or sets the mapping error message.
        /// </summary>
        string MappingErrorMessage { get; set; }

        /// <summary>
        /// Creates the type T.
        /// </summary>
        /// <typeparam name="TDestination">The type to create.</typeparam>
        /// <returns></returns>
        TDestination Create<TDestination>();

        /// <summary>
        /// Creates the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        object Create(System.Type type);

        /// <summary>
        /// Determines whether the specified source has mapping.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TDestination">The type of the destination.</typeparam>
        /// <returns></returns>
        bool HasMapping<TSource, TDestination>();

        /// <summary>
        /// Maps the specified source.
        /// </summary>
        /// <typeparam name="TDestination">The destination.</typeparam>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        TDestination Map<TDestination>(object source);

        /// <summary>
        /// Maps the specified source.
        /// </summary>
        /// <typeparam name="TDestination">The destination.</typeparam>
        /// <param name="source">The source.</param>
        /// <param name="clearCache">if set to <c>true</c> [clear cache].</param>
        /// <returns></returns>
        TDestination Map<TDestination>(object source, bool clearCache);

        /// <summary>
        /// Maps the specified source.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TDestination">The destination.</typeparam>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        TDestination Map<TSource, TDestination>(TSource source);

        /// <summary>
        /// Maps the specified destination type.
        /// </summary>
        /// <param name="destinationType">Type of the destination.</param>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        object Map(System.Type destinationType, object source);

        /// <summary>
        /// Maps the specified source type.
        /// </summary>
        /// <param name="sourceType">Type of the source.</param>
        /// <param name="destinationType">Type of the destination.</param>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        object Map(System.Type sourceType, System.Type destinationType, object source);

        /// <summary>
        /// Maps the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <returns></returns>
        object Map(object source, object destination);

        /// <summary>
        /// Maps the specified source.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TDestination">The type of the destination.</typeparam>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <returns></returns>
        TDestination Map<TSource, TDestination>(TSource source, TDestination destination);

        /// <summary>
        /// Maps the specified source.
        /// </summary>
        /// <param name="sourceType">Type of the source.</param>
        /// <param name="destinationType">Type of the destination.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <returns></returns>
        object Map(System.Type sourceType, System.Type destinationType, object source, object destination);

        /// <summary>
        /// Maps the specified source.
        /// </summary>
        /// <param name="sourceType">Type of the source.</param>
        /// <param name="destinationType">Type of the destination.</param>
        /// <param name="source">The source.</param>
        /// <param name="clearCache">if set to <c>true</c> [clear cache].</param>
        /// <returns></returns>
        object Map(System.Type sourceType, System.Type destinationType, object source, bool clearCache);

        /// <summary>
        /// Maps the specified source.
        /// </summary>
        /// <param name="destinationType">Type of the destination.</param>
        /// <param name="source">The source.</param>
        /// <param name="clearCache">if set to <c>true</c> [clear cache].</param>
        /// <returns></returns>
        object Map(System.Type destinationType, object source, bool clearCache);

        /// <summary>
        /// Maps the specified source.
        /// </summary>
        /// <typeparam name="TSource">The type of the source.</typeparam>
        /// <typeparam name="TDestination">The type of the destination.</typeparam>
        /// <param name="source">The source.</param>
        /// <param name="clearCache">if set to <c>true</c> [clear cache].</param>
        /// <returns></returns>
        TDestination Map<TSource, TDestination>(TSource source, bool clearCache);
    }
}
