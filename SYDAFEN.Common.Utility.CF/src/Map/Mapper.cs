namespace SYDAFEN.Common.Utility.Map
{
    #region NAMESPACES

    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Caching;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Logging;
    using SYDAFEN.Common.Utility.Reflection;
    using SYDAFEN.Common.Utility.Tracking;
    using Ninject.Infrastructure.Language;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    
    #endregion

    /// <summary>
    /// Provides object Mapper strategies.
    /// </summary>
    public class Mapper : IMapper
    {
        #region PROPERTIES
        
        /// <summary>
        /// Optional text added to the error message when a mapping fails. When it is null or empty,
        /// the plain "Mapping Exception" message is used.
        /// </summary>
        public string MappingErrorMessage { get; set; }

        #endregion

        #region CONSTANT

        private static readonly Type _ICollectionType = typeof(ICollection);
        private static readonly Type _IdSelfTrackingListType = typeof(IdSelfTrackingCollection<>);
        private static readonly Type _IdSelfTrackingType = typeof(IdSelfTracking);
        private static readonly Type _IEnumerableType = typeof(IEnumerable);
        private static readonly Type _IGenericCollectionType = typeof(ICollection<>);
        private static readonly Type _IIdSelfTrackingCollectionType = typeof(IIdSelfTrackingCollection<>);
        private static readonly Type _ISelfTrackingCollectionType = typeof(ISelfTrackingCollection<>);        
        private static readonly Type _ListGenericType = typeof(List<>);
        /// <summary>
        /// Caches the Add method found for each collection type, so reflection runs once per type.
        /// A null result, meaning no Add was found, is cached too. The field is static, so every
        /// Mapper instance and every thread shares it.
        /// </summary>
        private static readonly Dictionary<Type, MethodInfo> _MappedAdds = new Dictionary<Type, MethodInfo>();
        /// <summary>
        /// Per-thread identity maps. For each thread and reflected type, this holds the source ids
        /// already mapped and the destination built for each. It is static and shared by all Mapper
        /// instances. An outermost mapping call removes its own thread's entries when it finishes.
        /// </summary>
        private static readonly Dictionary<MappedObjectsKey, Dictionary<Guid, object>> _MappedObjects = new Dictionary<MappedObjectsKey, Dictionary<Guid, object>>(new MappedObjectsKeyComparer());
        private static readonly object _MappedObjectsLock = new object();
        private static readonly Type SelfTrackingListType = typeof(SelfTrackingCollection<>);
        private static readonly Type SelfTrackingType = typeof(SelfTracking);
        private static readonly Type StringType = typeof(string);

        private const string _MSG_ENUMERABLE_MAPPING_ERR                                    = "Enumerable Mapping Exception";
        private const string _MSG_MAPPER_ERR                                                = "The type, {0}, does not have a default constructor, cannot be created by the dependency injector or is throwing an excption from its constructor.";
        private const string _MSG_MAPPING_EXC_ERR                                           = "Mapping Exception";
        private const string _MSG_MAPPING_FUNCTION_ERR                                      = "The mapping function for {0} to {1} is throwing an exception.";
        private const string _MSG_NO_MAP_ERR                                                = "A mapping was not found for {0} to {1}.";
        private const string _MSG_PROPERTY_MAPPING_ERR                                      = "Property Mapping Exception";
        #endregion 

        #region FIELDS

        private readonly IDictionary<MapKey, Converter> _mappings;
        private readonly IUseDestinationTypeMap _useDestinationTypeMap;
        #endregion
        
        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="Mapper"/> class.
        /// </summary>
        public Mapper(IUseDestinationTypeMap useDestinationTypeMap)
        {
            // Converters are keyed by the pair of source and target types. MapKeyComparer decides
            // when two pairs match.
            _mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
            var mappings = Injector.ResolveAll<IMapping>();
            _useDestinationTypeMap = useDestinationTypeMap;

            var count = 0;

            try
            {
                // Each registered IMapping gets this mapper as its back reference before its
                // converters are added, so those converters can map child objects. Dictionary.Add
                // throws if a source/target pair is registered twice, and that exception lands in
                // the catch below.
                mappings.ForEach(
                    mapping =>
                        {
                            mapping.Mapper = this;

                            mapping.Mappings.ForEach(map =>
                                                         {
                                                         	_mappings.Add(map);
                                                         });
                                                        
                            
                            // count is the index of the IMapping being processed. After an
                            // exception, it points at the mapping that failed.
                            count++;
                        });
            }
            catch (Exception ex)
            {
                Log.Error("Error in 'Mapper'", ex);
                // The message names the first source/target pair of the failing mapping, which is
                // not necessarily the pair that threw.
                var kvp = mappings.ElementAt(count).Mappings.ElementAt(0);
                throw new Exception(string.Format("Error {0} : SourceType:{1} DestinationType: {2}", ex.Message, kvp.Key.Source.Name, kvp.Key.Target.Name), ex);
            }

            _mappings.FirstOrDefault(kvp => kvp.Key.Source == typeof(IO.Repository.RepositoryIdentifier));
        }

        #endregion

        #region ICreate<object> IMPLEMENTATION

        /// <summary>
        /// Creates an instance of a <see cref="Type"/> for the specified type.
        /// </summary>
        /// <param name="type">
        /// The <see cref="Type"/> to create an instance of.
        /// </param>
        /// <returns>
        /// The <see cref="object"/> instance of the type or enumerable list of the type.
        /// </returns>
        public object CreateDefault(Type type)
        {
            // A type that implements IEnumerable gets an empty collection from Create instead of a
            // default value. So a missing source mapped to a list type yields an empty list. All
            // other types go to the Default extension.
            var result = type.GetInterfaces().Any(itf => itf == _IEnumerableType)
                             ? Create(type)
                             : type.Default();

            return result;
        }

        /// <summary>
        /// Creates an instance of a <see cref="Type"/>.
        /// </summary>
        /// <param name="type">
        /// The <see cref="Type"/> instance to create an instance of.
        /// </param>
        /// <returns>
        /// An instance of the specified type.
        /// </returns>
        private object CreateInstance(Type type)
        {
            try
            {
                // A public parameterless constructor is used when one exists; otherwise the type
                // is left to the dependency injector. Either failure is logged and rethrown with
                // the type name.
                var result = type.GetConstructors().Any(ci => !ci.GetParameters().Any())
                    ? Activator.CreateInstance(type) 
                    : Injector.Resolve(type);

                return result;
            }
            catch (Exception ex)
            {
                Log.Error(string.Format(_MSG_MAPPER_ERR, type.FullName), ex);
                throw new Exception(string.Format(_MSG_MAPPER_ERR, type.FullName), ex);
            }
        }

        /// <summary>
        /// Gets the add.
        /// </summary>
        /// <param name="collectionType">The type of the collection.</param>
        /// <returns>
        /// The <see cref="MethodInfo"/> instance for the add method.
        /// </returns>
        private static MethodInfo GetAdd(Type collectionType)
        {
            MethodInfo add;

            if (_MappedAdds.ContainsKey(collectionType))
            {
                add = _MappedAdds[collectionType];
            }
            else
            {
                // Add is looked up on the type first, then on each of its interfaces in order,
                // stopping at the first match. For an interface such as IList<T>, the Add declared
                // on ICollection<T> can only be reached through this interface search. If a type
                // has more than one public Add overload, GetMethod throws AmbiguousMatchException.
                add = collectionType.GetMethod("Add", BindingFlags.Public | BindingFlags.Instance);

                if (add == null)
                {
                    var types = collectionType.GetInterfaces().ToArray();

                    // The loop body is empty. The condition stops as soon as add is non-null, and
                    // the iterator fetches Add from the next interface, starting at index 0.
                    for (var index = 0; add == null && index < types.Length; add = types[index].GetMethod("Add", BindingFlags.Public | BindingFlags.Instance), index++)
                    {
                    }
                }

                _MappedAdds.Add(collectionType, add);
            }

            return add;
        }

        /// <summary>
        /// Gets the destination.
        /// </summary>
        /// <param name="mappedObjects">The mapped objects. 
        /// A Dictionary of mapped object pairs between source id's and destination references. 
        /// like mapping the same source object twice to the same destination object.</param>
        /// <param name="sourceId">The source id.</param>
        /// <param name="destinationType">Type of the destination.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <returns>
        /// True if a destination for the source object, source Id, 
        /// has already been mapped; otherwise, false.
        /// </returns>
        private bool GetDestination(IDictionary<Guid, object> mappedObjects, Guid? sourceId, Type destinationType, object source, ref object destination)
        {
            // sentry
            var mapped = false;

            // A null source leaves destination untouched and returns false.
            if (source != null)
            {
                var hasId = sourceId.HasValue;
                mapped = hasId && mappedObjects.ContainsKey(sourceId.Value);

                if (destination == null)
                {
                    // An id that is already mapped reuses the earlier destination. Otherwise a new
                    // instance of destinationType is created, so callers pass destination as null
                    // to get one.
                    destination = mapped ? mappedObjects[sourceId.Value] : Create(destinationType);
                }

                // A new destination is registered under its source id before any converter runs.
                // So a child that refers back to the same source id during conversion gets this
                // same instance, and recursion stops there. Sources without an id are never
                // registered and are mapped afresh each time they appear.
                if (hasId && mapped == false)
                {
                    mappedObjects[sourceId.Value] = destination;
                }
            }
            return mapped;
        }

        /// <summary>
        /// Gets the id from the source object; otherwise, null.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="sourceType">Type of the source.</param>
        /// <returns>
        /// A <see cref="Guid"/> value of the source object found by looking up the 
        /// source object. If the source object is a BaseData instance then 
        /// the Id is retrieved from it, otherwise the Id is retrieved 
        /// from the source instance, using 'sourceinstance.SourceTypeName + Guid' as the 
        /// property name. If the 'sourceinstance.SourceTypeName + Guid' property does not 
        /// exist, then null is returned.
        /// </returns>
        private static Guid? GetId(object source, Type sourceType)
        {
            Guid? id = null;

            // Collections never get an id, so a list is never reused from the identity map.
            if (source as IEnumerable == null)
            {
                var data = source as BaseData;

                if (data != null)
                {
                    id = data.Id;
                }
                else
                {
                    // Id lookup by naming convention: for a source type named Order, the property
                    // OrderGuid is read. Without such a property, the id stays null.
                    var idProperty = sourceType.GetProperty(sourceType.Name + "Guid");

                    if (idProperty != null)
                    {
                        id = source.GetValue<Guid>(idProperty, null);
                    }
                }
            }

            return id;
        }

        #endregion

        #region INTERNAL OPERATIONS

        /// <summary>
        /// Maps the values of a source object onto an existing destination object.
        /// </summary>
        private object InternalMap(Type sourceType, Type destinationType, object source, object destination)
        {
            // A null destination is returned as null without mapping. This path neither uses nor
            // clears the per-thread identity map.
            if (destination != null)
            {
                if (destination is IEnumerable || source is IEnumerable)
                {
                    throw new Exception("object to existing object mapping is only supported for single objects, not enumerations or child objects.");
                }

                MapProperties(source, destination, sourceType, destinationType);
            }

            return destination;
        }

        /// <summary>
        /// Maps a source into a newly created destination, reusing any destination already built on
        /// this thread for the same source id. Only the outermost call passes clearCache true.
        /// Nested calls pass false so that the identity map lasts for the whole object graph.
        /// </summary>
        private object InternalMap(Type sourceType, Type destinationType, object source, bool clearCache)
        {
            object destination = null;

            try
            {
                // Keying by thread id keeps concurrent mappings on different threads from sharing
                // identity maps.
                var threadId = Thread.CurrentThread.ManagedThreadId;
                var mappedObjects = MappedObjects(threadId, sourceType, destinationType, source);
                var sourceId = GetId(source, sourceType);
                var mapped = GetDestination(mappedObjects, sourceId, destinationType, source, ref destination);

                // If a destination was already mapped for this id, it is returned as is, without
                // running the converter again.
                if (!mapped && destination != null)
                {
                    Converter converter;

                    if (destination is IEnumerable && source is IEnumerable)
                    {
                        // A converter registered for the collection pair takes precedence over
                        // mapping element by element.
                        if (Mapping(sourceType, destinationType, out converter))
                        {
                            converter(source, destination);
                        }
                        else
                        {
                            try
                            {
                                // Single() requires a destination type with exactly one generic
                                // argument. Arrays and non-generic collections throw here and
                                // surface as the enumerable mapping error.
                                var destTypeArgument = destinationType.GetGenericArguments().Single();
                                // Value types and strings are added unchanged. Every other item is
                                // mapped using its own runtime type, so derived items in a list of
                                // a base type each find their own converter.
                                var isValueType = destTypeArgument.IsValueType || destTypeArgument == StringType;
                                // Add is looked up on the declared destinationType, while the
                                // instance may be a List<T> or a self-tracking collection built by
                                // Create. A MethodInfo taken from an interface still invokes on
                                // the implementing instance.
                                var methodInfo = GetAdd(destinationType);


                                ((IEnumerable)source).Enumerate(
                                    sourceItem =>
                                    {
                                        // Null items are skipped, so the destination can end up
                                        // with fewer items than the source.
                                        if (sourceItem != null)
                                        {
                                            // Items are mapped with clearCache false, so ids
                                            // already mapped for earlier items stay resolvable for
                                            // later ones.
                                            methodInfo.Invoke(
                                                destination,
                                                new[]
                                                {
                                                    isValueType
                                                        ? sourceItem
                                                        : InternalMap(sourceItem.GetType(), destTypeArgument, sourceItem, false)
                                                });
                                        }
                                    }
                                );
                            }
                            catch (Exception ex)
                            {
                                Log.Error(_MSG_ENUMERABLE_MAPPING_ERR, ex);
                                throw new Exception(_MSG_ENUMERABLE_MAPPING_ERR, ex);
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // Single objects, and a collection paired with a non-collection, go
                            // through the registered converter.
                            MapProperties(source, destination, sourceType, destinationType);
                        }
                        catch (Exception ex)
                        {
                            Log.Error(_MSG_PROPERTY_MAPPING_ERR, ex);
                            throw new Exception(_MSG_PROPERTY_MAPPING_ERR, ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Each nesting level wraps the exception again. A failure deep in an object graph
                // therefore arrives with one extra layer per recursive call, and each layer is
                // logged.
                var errMsg = MappingErrorMessage.IsNullOrEmpty() ? _MSG_MAPPING_EXC_ERR : "Mapping Exception " + MappingErrorMessage;
                Log.Error(errMsg, ex);
                throw new Exception(errMsg, ex);
            }
            finally
            {
                if (clearCache)
                {
                    // Removes every identity map belonging to this thread, not only the maps for
                    // the current types.
                    var threadId = Thread.CurrentThread.ManagedThreadId;
                    lock (_MappedObjectsLock)
                    {
                        _MappedObjects.Keys.Where(key => key.ThreadId == threadId).ToList().ForEach(key => _MappedObjects.Remove(key));
                    }
                }
            }

            return destination;
        }
        
        private IDictionary<Guid, object> MappedObjects(int threadId, Type sourceType, Type destinationType, object source)
        {
            // The destination type is used as the key when IUseDestinationTypeMap lists this pair;
            // otherwise the source type is used.
            var reflectionType = _useDestinationTypeMap.HasTypes(sourceType, destinationType)
                ? destinationType
                : sourceType;

            if (source != null)
            {
                try
                {
                    // For a generic collection, the element type becomes the key, so a list and
                    // the items mapped from it can share one map. If reflectionType has no generic
                    // arguments, as when the destination is an array, the index throws. That
                    // exception is swallowed and the whole type stays the key.
                    if (source is IEnumerable && sourceType.IsGenericType)
                    {
                        reflectionType = reflectionType.GetGenericArguments()[0];
                    }
                }
                catch
                {
                    
                }
            }

            var key = new MappedObjectsKey(reflectionType, threadId);

            // The map is created on first use. Later calls for the same thread and type get the
            // same dictionary.
            lock (_MappedObjectsLock)
            {
                if (!_MappedObjects.ContainsKey(key))
                {
                    _MappedObjects.Add(key, new Dictionary<Guid, object>());
                }

                var mappedObjects = _MappedObjects[key];
                return mappedObjects;
            }
        }

        /// <summary>
        /// Attempts to get the converter for converting the source type to the destination type; otherwise, no override.
        /// </summary>
        /// <param name="sourceType">Type of the source.</param>
        /// <param name="destinationType">Type of the destination.</param>
        /// <param name="converter">The converter.</param>
        /// <returns>
        /// True if a converter exists for the destination type; otherwise, false;
        /// </returns>
        private bool Mapping(Type sourceType, Type destinationType, out Converter converter)
        {
            // The exact source/destination pair is tried first.
            var found = _mappings.TryGetValue(new MapKey(sourceType, destinationType), out converter);

            if (!found && sourceType.IsIEnumerable())
            {
                // try implemenation mapping

                if (sourceType.GetInterfaces()
                    .Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == _IGenericCollectionType))
                {
                    // Fallback for collections: a List<Order> source with no direct mapping uses a
                    // converter registered for ICollection<Order> to the same destination. Only
                    // the source side is widened; the destination type must still match exactly.
                    found = _mappings.TryGetValue(new MapKey(_IGenericCollectionType.MakeGenericType(sourceType.GetGenericArgument()), destinationType), out converter);
                }
            }

            return found;
        }

        /// <summary>
        /// Gets the converter for converting the source type to the destination type and applies it; throws an exception 
        /// if no converter can be found.
        /// </summary>
        /// <param name="source">The source object.</param>
        /// <param name="destination">The destination object.</param>
        /// <param name="sourceType">Type of the source.</param>
        /// <param name="destinationType">Type of the destination.</param>
        private void MapProperties(object source, object destination, Type sourceType, Type destinationType)
        {
            // A null source leaves the destination unchanged.
            if (source != null)
            {
                Converter converter;
                Mapping(sourceType, destinationType, out converter);
                converter(source, destination);
            }
        }

        #endregion

        #region IMapper IMPLEMENTATION

        /// <summary>
        /// Creates an instance of the <see cref="TDestination"/>.
        /// </summary>
        /// <typeparam name="TDestination">
        /// The destination / type of destination.
        /// </typeparam>
        /// <returns>
        /// An instance of the destination specified as the template parameter.
        /// </returns>
        public TDestination Create<TDestination>() 
        {
            return (TDestination)Create(typeof(TDestination));
        }

        /// <summary>
        /// Creates an instance of the type specified in the <see cref="Type"/> argument.
        /// </summary>
        /// <param name="type">The type to create.</param>
        /// <returns>
        /// An instance of the type specified as the <see cref="Type"/> argument.
        /// </returns>
        public object Create(Type type)
        {
            object instance = null;

            // Only types whose interfaces include the non-generic IEnumerable take the collection
            // path, and string is one of them.
            if (type.GetInterfaces().Any(itf => itf == _IEnumerableType))
            {
                // The collection type comes from the element type, not from the requested type.
                // Elements deriving from IdSelfTracking give IdSelfTrackingCollection<T>, elements
                // deriving from SelfTracking give SelfTrackingCollection<T>, and anything else
                // gives List<T>. So requesting Collection<Order> returns a List<Order>, and the
                // caller's cast must accept that. IdSelfTracking is checked first, so it wins when
                // both bases are present.
                if (type.IsGenericType)
                {
                    var genericArguments = type.GetGenericArguments();
                    var itemAllBase = genericArguments[0].GetAllBaseTypes();

                    var idTracking = itemAllBase.Any(t=>t == _IdSelfTrackingType);
                    
                    // idselfcollection is only tested for null below. It marks elements deriving
                    // from SelfTracking.
                    var idselfcollection = idTracking
                        ? _IIdSelfTrackingCollectionType.MakeGenericType(genericArguments)
                        : itemAllBase.Any(t=>t == SelfTrackingType)
                        ? _ISelfTrackingCollectionType.MakeGenericType(genericArguments) : null;
                    
                    var listResultType = idTracking
                        ? _IdSelfTrackingListType.MakeGenericType(genericArguments)
                        : idselfcollection != null
                        ? SelfTrackingListType.MakeGenericType(genericArguments)
                        : _ListGenericType.MakeGenericType(genericArguments);
                    



                    instance = CreateInstance(listResultType);
                }
                else if (type.HasInterface(_ICollectionType))
                {
                    instance = CreateInstance(type);
                }
            }
            else if (type.IsGenericType)
            {
                var result = type.IsGenericTypeDefinition ? type.MakeGenericType(type.GetGenericArguments()) : type;
                instance = CreateInstance(result);
            }
            else
            {
                instance = CreateInstance(type);
            }


            return instance;
        }

        /// <summary>
        /// Determines whether a mapping exists from a source type to a destination context.
        /// </summary>
        /// <returns>True if a mapping exists; otherwise, false;</returns>
        public bool HasMapping<TSource, TDestination>()
        {
            // This uses the same lookup as mapping, including the ICollection<T> fallback for
            // collection sources.
            Converter converter;
            return Mapping(typeof(TSource), typeof(TDestination), out converter);
        }

        /// <summary>
        /// Maps a source object to a single destination object.
        /// </summary>
        /// <typeparam name="TDestination">
        /// The type of the destination object to map to.
        /// </typeparam>
        /// <param name="source">The source object to map from.</param>
        /// <returns>
        /// A new instance of the <see cref="TDestination"/> instance with values 
        /// from the source object.
        /// </returns>
        public TDestination Map<TDestination>(object source) 
        {
            // The converter is chosen by the runtime type of source. A null source yields an empty
            // collection for enumerable destination types, and the Default value for any other
            // type.
            object result = source != null
                ? (TDestination)Map(source.GetType(), typeof(TDestination), source)
                : CreateDefault(typeof(TDestination));

            return (TDestination)result;
        }

        /// <summary>
        /// Maps a source object to a single destination object.
        /// </summary>
        /// <typeparam name="TDestination">The type of the destination object to map to.</typeparam>
        /// <param name="source">The source object to map from.</param>
        /// <param name="clearCache">the cache of items being mapped, cached for the life of the mapping operation.
        /// </param>
        /// <returns>
        /// A new instance of the <see cref="TDestination"/> instance with values 
        /// from the source object.
        /// </returns>
        public TDestination Map<TDestination>(object source, bool clearCache)
        {
            // A null source returns the CreateDefault result. With clearCache false, the calling
            // thread keeps its identity maps until some later call passes true.
            object result = CreateDefault(typeof(TDestination));

            if (source != null)
            {
                result = (TDestination)Map(source.GetType(), typeof(TDestination), source, clearCache);
            }

            return (TDestination)result;
        }

        /// <summary>
        /// Maps a source object to a destination object.
        /// </summary>
        /// <typeparam name="TSource">The type of the source object to map from.</typeparam>
        /// <typeparam name="TDestination">The type of the destination object to map to.</typeparam>
        /// <param name="source">The source object to map from.</param>
        /// <returns>An instance of the <see cref="TDestination"/> object with the values 
        /// from the source object mapped to it.</returns>
        public TDestination Map<TSource, TDestination>(TSource source)
        {
            // Unlike Map<TDestination>(object), the converter is chosen by the declared TSource. A
            // derived instance passed as its base type therefore uses the base type's mapping.
            object result = CreateDefault(typeof(TDestination));
  
            // ReferenceEquals boxes a value-type TSource, so value-type sources are always mapped.
            if (!ReferenceEquals(source, null))
            {
                result = (TDestination)Map(typeof (TSource), typeof(TDestination), source);
            }

            return (TDestination)result;
        }

        /// <summary>
        /// Maps a source object to a destination object.
        /// </summary>
        /// <typeparam name="TSource">The type of the source object to map from.</typeparam>
        /// <typeparam name="TDestination">The type of the destination object to map to.</typeparam>
        /// <param name="source">The source object to map from.</param>
        /// <param name="clearCache">the cache of items being mapped, cached for the life of the mapping operation.
        /// </param>
        /// <returns>An instance of the <see cref="TDestination"/> object with the values 
        /// from the source object mapped to it.</returns>
        public TDestination Map<TSource, TDestination>(TSource source, bool clearCache)
        {
            object result = CreateDefault(typeof(TDestination));

            if (source != null)
            {
                result = (TDestination)Map(typeof(TSource), typeof(TDestination), source, clearCache);
            }

            return (TDestination)result;
        }

        /// <summary>
        /// Maps a source object to a destination object.
        /// </summary>
        /// <param name="destinationType">The type of the destination object to map to.</param>
        /// <param name="source">The source object to map from.</param>
        /// <returns>An instance of the specified type with the values from the source 
        /// object mapped to it.</returns>
        public object Map(Type destinationType, object source)
        {
            // Unlike the generic overloads, a null source here returns null rather than an empty
            // collection or a default value.
            object result = source != null
                ? Map(source.GetType(), destinationType, source)
                : null;

            return result;
        }

        /// <summary>
        /// Maps a source object to a destination object.
        /// </summary>
        /// <param name="destinationType">The type of the destination object to map to.</param>
        /// <param name="source">The source object to map from.</param>
        /// <param name="clearCache">the cache of items being mapped, cached for the life of the mapping operation.
        /// </param>
        /// <returns>An instance of the specified type with the values from the source 
        /// object mapped to it.</returns>
        public object Map(Type destinationType, object source, bool clearCache)
        {
            object result = source != null
                ? Map(source.GetType(), destinationType, source, clearCache)
                : null;

            return result;
        }

        /// <summary>
        /// Maps a source object to a destination object.
        /// </summary>
        /// <param name="sourceType">The source type to map from.</param>
        /// <param name="destinationType">The destination type to map to.</param>
        /// <param name="source">The source object to map from.</param>
        /// <returns>An instance of the specified type with the values from the 
        /// source object mapped to it.</returns>
        public object Map(Type sourceType, Type destinationType, object source)
        {
            // This is an outermost call: it passes clearCache true, so the thread's identity maps
            // are removed afterwards.
            object result = source != null
                ? InternalMap(sourceType, destinationType, source, true)
                : null;

            return result;
        }

        /// <summary>
        /// Maps a source object to a destination object.
        /// </summary>
        /// <param name="sourceType">The source type to map from.</param>
        /// <param name="destinationType">The destination type to map to.</param>
        /// <param name="source">The source object to map from.</param>
        /// <param name="clearCache">the cache of items being mapped, cached for the life of the mapping operation.
        /// </param>
        /// <returns>An instance of the specified type with the values from the 
        /// source object mapped to it.</returns>
        public object Map(Type sourceType, Type destinationType, object source, bool clearCache)
        {
            object result = source != null
                ? InternalMap(sourceType, destinationType, source, clearCache)
                : null;

            return result;
        }

        /// <summary>
        /// Maps a source object to a destination object, where the destination object is an 
        /// existing instance.
        /// </summary>
        /// <param name="source">The source object to retrieve new values from.</param>
        /// <param name="destination">The destination object to update.</param>
        /// <returns>
        /// An instance of the destination object updated with new values from the source object.
        /// </returns>
        public object Map(object source, object destination)
        {
            if (source != null)
            {
                // When source is not null, destination must not be null either, because its
                // runtime type selects the converter.
                destination = Map(source.GetType(), destination.GetType(), source, destination);
            }

            return destination;
        }

        /// <summary>
        /// Maps a source object to a destination object, where the destination object is an 
        /// existing instance.
        /// </summary>
        /// <typeparam name="TSource">The type of the source object.</typeparam>
        /// <typeparam name="TDestination">The type of the destination object.</typeparam>
        /// <param name="source">The source object to retrieve new values from.</param>
        /// <param name="destination">The destination object to update.</param>
        /// <returns>
        /// An instance of the destination object updated with new values from the source object.
        /// </returns>
        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
        {
            // A null source returns destination unchanged. The declared types select the
            // converter, and no identity map is used.
            if (source != null)
            {
                destination = (TDestination)Map(typeof (TSource), typeof(TDestination), source, destination);
            }

            return destination;
        }

        /// <summary>
        /// Maps a source object to a destination object.
        /// </summary>
        /// <param name="sourceType">The source type to map from.</param>
        /// <param name="destinationType">The destination type to map to.</param>
        /// <param name="source">The source object to map from.</param>
        /// <param name="destination">The destination object to map to.</param>
        /// <returns>An instance of the specified type with the values from the 
        /// source object mapped to it.</returns>
        public object Map(Type sourceType, Type destinationType, object source, object destination)
        {
            // Collections are rejected on this path; only single objects can be updated in place.
            if (source != null)
            {
                destination = InternalMap(sourceType, destinationType, source, destination);
            }

            return destination;
        }

        #endregion
    }
}
