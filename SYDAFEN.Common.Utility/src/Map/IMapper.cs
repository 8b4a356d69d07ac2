using System;

namespace SYDAFEN.Common.Utility.Map
{
    /// <summary>
    /// A method converting one object to another
    /// </summary>
    public delegate void Converter(object source, object target);

    /// <summary>
    /// Provide method maping between objects
    /// </summary>
    public interface IMapper
    {
        /// <summary>
        /// Gets or sets error message during property mapping from one object to another
        /// </summary>
        string MappingErrorMessage { get; set; }

        /// <summary>
        /// Returns a new instance of the destination type
        /// </summary>
        TDestination Create<TDestination>();

        /// <summary>
        /// Returns a new instance of the destination type<see cref="Type"/>
        /// </summary>
        object Create(Type type);

        /// <summary>
        /// dtermines if there is a mapping from the source type to the destination type
        /// </summary>
        bool HasMapping<TSource, TDestination>();

        /// <summary>
        /// Performs a mapping from the source type to a destination type
        /// </summary>
        TDestination Map<TDestination>(object source);

        /// <summary>
        /// Returns a mapped object of type destination and optionally clears the cache
        /// </summary>
        TDestination Map<TDestination>(object source, bool clearCache);

        /// <summary>
        /// Performs a mapping from a source type to an intsance of the destination type
        /// </summary>
        TDestination Map<TSource, TDestination>(TSource source);

        /// <summary>
        /// Performs a mapping from a source instance to a new destination instance
        /// </summary>
        object Map(Type destinationType, object source);

        /// <summary>
        /// Overloads taking both types map between explicitly given types instead of the runtime
        /// type of source.
        /// </summary>
        object Map(Type sourceType, Type destinationType, object source);
        /// <summary>
        /// Maps into an existing destination instance and returns it as object.
        /// </summary>
        object Map(object source, object destination);

        /// <summary>
        /// Performs a mapping from a source instance to the destination instance
        /// </summary>
        TDestination Map<TSource, TDestination>(TSource source, TDestination destination);
        object Map(Type sourceType, Type destinationType, object source, object destination);

        /// <summary>
        /// Performs a mapping from a source instance to the destination instance and optionally clears the cache
        /// </summary>
        object Map(Type sourceType, Type destinationType, object source, bool clearCache);

        /// <summary>
        /// clearCache drops the mapper's cached state before mapping.
        /// </summary>
        TDestination Map<TSource, TDestination>(TSource source, bool clearCache);
        object Map(Type destinationType, object source, bool clearCache);
    }
}
