/*
 * Maps objects between types using converters gathered from every IMapping the injector resolves,
 * keyed by source and destination type. Each Map overload ends in InternalMap. InternalMap creates
 * the destination through Create, then either runs the registered converter or, for enumerables
 * without one, maps each item and adds it through a cached Add method. A cache per thread and per
 * element type, keyed by each source object's Guid, makes a source object met twice map to the
 * same destination instance, which also resolves cyclic references. The cache lives in a static
 * table shared by all Mapper instances and is cleared for the current thread when a call passes
 * clearCache. Failures are logged and rethrown, wrapped in Exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using Ninject.Infrastructure.Language;

namespace SYDAFEN.Common.Utility.Map
{
    public class Mapper : IMapper
    {
        private const string _MSG_ENUMERABLE_MAPPING_ERR   = "Enumerable Mapping Exception";
        /// <summary>
        /// Formatted with the type's full name by CreateInstance.
        /// </summary>
        private const string _MSG_MAPPER_ERR               = "The type, {0}, does not have a default constructor, cannot be created by the dependency injector or is throwing an excption from its constructor.";
        private const string _MSG_MAPPING_EXC_ERR          = "Mapping Exception";
        private const string _MSG_MAPPING_FUNCTION_ERR     = "The mapping function for {0} to {1} is throwing an exception.";
        private const string _MSG_NO_MAP_ERR               = "A mapping was not found for {0} to {1}.";
        private const string _MSG_PROPERTY_MAPPING_ERR     = "Property Mapping Exception";

        private static readonly Type                                                      _ICollectionType               = typeof (ICollection);
        private static readonly Type                                                      _IdSelfTrackingListType        = typeof (IdSelfTrackingCollection<>);
        private static readonly Type                                                      _IdSelfTrackingType            = typeof (IdSelfTracking);
        private static readonly Type                                                      _IEnumerableType               = typeof (IEnumerable);
        private static readonly Type                                                      _IGenericCollectionType        = typeof (ICollection<>);
        private static readonly Type                                                      _IIdSelfTrackingCollectionType = typeof (IIdSelfTrackingCollection<>);
        private static readonly Type                                                      _ISelfTrackingCollectionType   = typeof (ISelfTrackingCollection<>);
        private static readonly Type                                                      _ListGenericType               = typeof (List<>);
        /// <summary>
        /// Add methods per collection type, filled on first lookup and never cleared. A null result
        /// is cached too.
        /// </summary>
        private static readonly Dictionary<Type, MethodInfo>                              _MappedAdds                    = new Dictionary<Type, MethodInfo>();
        /// <summary>
        /// Outer key is a type together with a managed thread id; the inner dictionary maps a
        /// source Guid to the destination already created for it. The table is static, so it is
        /// shared by all Mapper instances, and it is accessed under lock in MappedObjects and in
        /// the clearing step of InternalMap.
        /// </summary>
        private static readonly Dictionary<MappedObjectsKey, Dictionary<Guid, object>>    _MappedObjects                 = new Dictionary<MappedObjectsKey, Dictionary<Guid, object>>(new MappedObjectsKeyComparer());
        private static readonly Type                                                      SelfTrackingListType           = typeof (SelfTrackingCollection<>);
        private static readonly Type                                                      SelfTrackingType               = typeof (SelfTracking);
        private static readonly Type                                                      StringType                     = typeof (string);
        /// <summary>
        /// Filled only in the constructor. MapKeyComparer decides when two source and destination
        /// pairs are the same key.
        /// </summary>
        private readonly IDictionary<MapKey, Converter>                                   _mappings;
        /// <summary>
        /// Decides whether the object cache is keyed by the destination type instead of the source
        /// type.
        /// </summary>
        private readonly IUseDestinationTypeMap                                           _useDestinationTypeMap;

        /// <summary>
        /// When set, it is appended to the message of the outermost mapping exception.
        /// </summary>
        public string MappingErrorMessage { get; set; }
        /// <summary>
        /// Each mapping gets this instance before its pairs are copied, so its converters can call
        /// back into the mapper.
        /// </summary>
        public Mapper(IUseDestinationTypeMap useDestinationTypeMap)
        {
            _mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
            IEnumerable<IMapping> mappings = Injector.ResolveAll<IMapping>();
            _useDestinationTypeMap = useDestinationTypeMap;
            int count = 0;

            try
            {
                mappings.ForEach(mapping =>
                                 {
                                     //this is so the mapping has access to the mapper instance.
                                     mapping.Mapper = this;
                                     // Dictionary Add throws on a key that is already registered.
                                     // count is incremented only after a mapping's pairs are
                                     // added, so in the catch block it still points at the mapping
                                     // that failed.
                                     mapping.Mappings.ForEach(map => _mappings.Add(map));
                                     count++;
                                 });
            }
            catch (Exception ex)
            {
                Log.Error("Error in 'Mapper'", ex);
                // The message names the first pair of the failing mapping, which is not
                // necessarily the duplicate or faulty pair.
                throw new Exception($"Error {ex.Message} : SourceType:{mappings.ElementAt(count).Mappings.ElementAt(0).Key.Source.Name} DestinationType: {mappings.ElementAt(count).Mappings.ElementAt(0).Key.Target.Name}", ex);
            }
        }

        /// <summary>
        /// Non-enumerable types get Reflector.Default. Enumerable types get an empty collection
        /// from Create. For example, List&lt;T&gt; gives an empty List&lt;T&gt;, while string,
        /// which is enumerable but neither generic nor an ICollection, gives null.
        /// </summary>
        public object CreateDefault(Type type)
        {
            return !type.GetInterfaces()
                           .Any(itf => itf == _IEnumerableType)
                       ? Reflector.Default(type)
                       : Create(type);
        }

        /// <summary>
        /// Uses Activator when the type has any public parameterless constructor; otherwise, as for
        /// interfaces, it lets the injector build it. Any failure is logged and rethrown with the
        /// type name.
        /// </summary>
        private object CreateInstance(Type type)
        {
            try
            {
                return type.GetConstructors()
                               .Any(ci => !ci.GetParameters()
                                                .Any())
                           ? Activator.CreateInstance(type)
                           : Injector.Resolve(type);
            }
            catch (Exception ex)
            {
                Log.Error(string.Format(_MSG_MAPPER_ERR, type.FullName), ex);
                throw new Exception(string.Format(_MSG_MAPPER_ERR, type.FullName), ex);
            }
        }

        /// <summary>
        /// Looks first for a public instance Add on the type itself, then on its interfaces.
        /// </summary>
        private static MethodInfo GetAdd(Type collectionType)
        {
            MethodInfo result;
            if (_MappedAdds.ContainsKey(collectionType))
                result = _MappedAdds[collectionType];
            else
            {
                result = collectionType.GetMethod("Add", BindingFlags.Instance | BindingFlags.Public);
                if (result == null)
                {
                    Type[] interfaces = collectionType.GetInterfaces()
                                                          .ToArray();
                    // The loop body is empty. The step expression reads the next interface's Add,
                    // and the condition stops at the first interface that has one. For example,
                    // interfaces [IEnumerable, ICollection<T>] stop at index 1.
                    for (int index = 0; result == null && index < interfaces.Length; result = interfaces[index].GetMethod("Add", BindingFlags.Instance | BindingFlags.Public), index++)
                    {
                    }
                }
                _MappedAdds.Add(collectionType, result);
            }
            return result;
        }

        /// <summary>
        /// Returns true when this source's Guid is already cached, and then reuses the cached
        /// destination. A new destination is stored under the Guid before its properties are
        /// mapped, so a cycle back to the same source gets the object that is still being filled. A
        /// null source returns false and leaves destination unchanged.
        /// </summary>
        private bool GetDestination(IDictionary<Guid, object> mappedObjects, Guid? sourceId, Type destinationType, object source, ref object destination)
        {
            bool result = false;
            if (source != null)
            {
                bool sourceIdHasValue = sourceId.HasValue;
                result = sourceIdHasValue && mappedObjects.ContainsKey(sourceId.Value);
                if (destination == null)
                {
                    destination = result
                                      ? mappedObjects[sourceId.Value]
                                      : Create(destinationType);
                }
                if (sourceIdHasValue && !result)
                    mappedObjects[sourceId.Value] = destination;
            }
            return result;
        }

        /// <summary>
        /// Enumerables have no id. Otherwise the id is BaseData.Id, or else a property named after
        /// the type plus "Guid", such as OrderGuid for a type named Order. Sources with neither are
        /// never cached.
        /// </summary>
        private static Guid? GetId(object source, Type sourceType)
        {
            Guid? result = null;
            if (!(source is IEnumerable))
            {
                var baseData = source as BaseData;
                if (baseData != null)
                    result = baseData.Id;
                else
                {
                    PropertyInfo idProperty = sourceType.GetProperty(sourceType.Name + "Guid");
                    if (idProperty != null)
                        result = Reflector.GetValue<Guid>(source, idProperty);
                }
            }
            return result;
        }

        /// <summary>
        /// Maps into a caller-supplied object without creating it or using the cache. A null
        /// destination is returned unchanged with nothing mapped.
        /// </summary>
        private object InternalMap(Type sourceType, Type destinationType, object source, object destination)
        {
            if (destination != null)
            {
                if (destination is IEnumerable || source is IEnumerable)
                    throw new Exception("object to existing object mapping is only supported for single objects, not enumerations or child objects.");
                MapProperties(source, destination, sourceType, destinationType);
            }
            return destination;
        }

        /// <summary>
        /// Creates or reuses the destination, fills it, and clears this thread's cache afterwards
        /// when clearCache is set.
        /// </summary>
        private object InternalMap(Type sourceType, Type destinationType, object source, bool clearCache)
        {
            object destination = null;
            int threadId = Thread.CurrentThread.ManagedThreadId;
            try
            {
                IDictionary<Guid, object> mappedObjects = MappedObjects(threadId, sourceType, destinationType, source);
                Guid? sourceId = GetId(source, sourceType);
                // Skips all mapping when the destination came from the cache, since it was already
                // filled. It also skips mapping when Create returned null, in which case null is
                // returned.
                if (!GetDestination(mappedObjects, sourceId, destinationType, source, ref destination) && destination != null)
                {
                    // A converter registered for the collection types takes priority over mapping
                    // the items one by one.
                    if (destination is IEnumerable && source is IEnumerable)
                    {
                        Converter mappingFunction;
                        if (Mapping(sourceType, destinationType, out mappingFunction))
                        {
                            mappingFunction(source, destination);
                        }
                        else
                        {
                            try
                            {
                                // Single requires exactly one generic argument on the destination,
                                // so a non-generic or two-argument destination throws here and is
                                // reported as an enumerable mapping error.
                                Type destTypeArgument = destinationType.GetGenericArguments()
                                                                           .Single();
                                // Value types and strings are added unchanged, so the source item
                                // type must already fit the destination collection.
                                bool isValueType = destTypeArgument.IsValueType || destTypeArgument == StringType;
                                MethodInfo methodInfo = GetAdd(destinationType);
                                ((IEnumerable) source).Enumerate(sourceItem =>
                                                                   {
                                                                       // Null items are skipped. Other items are mapped
                                                                       // with their runtime type and clearCache false, so
                                                                       // they share this call's cache.
                                                                       if (sourceItem != null)
                                                                           methodInfo.Invoke(destination, new[] {isValueType ? sourceItem : InternalMap(sourceItem.GetType(), destTypeArgument, sourceItem, false)});
                                                                   });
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
                // Exceptions from the inner catches are wrapped again here, so one failure is
                // logged twice and nested two levels deep.
                var msg = MappingErrorMessage.IsNullOrEmpty()
                              ? _MSG_MAPPING_EXC_ERR
                              : "Mapping Exception " + MappingErrorMessage;
                Log.Error(msg, ex);
                throw new Exception(msg, ex);
            }
            finally
            {
                // Runs even after a failure. Nested calls pass false, so only the outermost call
                // clears this thread's tables, for every type at once.
                if (clearCache)
                    lock (_MappedObjects)
                        _MappedObjects.Keys.Where(key => key.ThreadId == threadId)
                                      .ToList()
                                      .ForEach(key => _MappedObjects.Remove(key));
            }
            return destination;
        }

        /// <summary>
        /// The cache key type is the destination when _useDestinationTypeMap has the pair,
        /// otherwise the source. For a generic enumerable source, its first generic argument is
        /// used instead: mapping List&lt;Order&gt; keys by Order, the same table its items use when
        /// mapped singly.
        /// </summary>
        private IDictionary<Guid, object> MappedObjects(int threadId, Type sourceType, Type destinationType, object source)
        {
            Type type = _useDestinationTypeMap.HasTypes(sourceType,
                                                        destinationType)
                            ? destinationType
                            : sourceType;
            if (source != null)
            {
                try
                {
                    // When the chosen type has no generic arguments, the index throws and is
                    // swallowed, so the whole type stays the key.
                    if (source is IEnumerable && sourceType.IsGenericType)
                        type = type.GetGenericArguments()[0];
                }
                catch
                {
                }
            }
            var key = new MappedObjectsKey(type, threadId);
            // The caches are per thread, but their table is shared by every thread that maps.
            lock (_MappedObjects)
            {
                if (!_MappedObjects.ContainsKey(key))
                    _MappedObjects.Add(key, new Dictionary<Guid, object>());
                return _MappedObjects[key];
            }
        }

        /// <summary>
        /// Tries the exact pair first. For an enumerable source that implements
        /// ICollection&lt;T&gt;, it then retries with ICollection&lt;T&gt; as the source, so a
        /// converter registered for ICollection&lt;Order&gt; also serves List&lt;Order&gt;. The
        /// destination type is never generalised.
        /// </summary>
        private bool Mapping(Type sourceType, Type destinationType, out Converter converter)
        {
            bool result = _mappings.TryGetValue(new MapKey(sourceType, destinationType), out converter);
            if (!result && Reflector.IsIEnumerable(sourceType))
            {
                if (sourceType.GetInterfaces()
                              .Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == _IGenericCollectionType))
                {
                    result = _mappings.TryGetValue(new MapKey(_IGenericCollectionType.MakeGenericType(Reflector.GetGenericArgument(sourceType)), destinationType), out converter);
                }
            }
            return result;
        }

        /// <summary>
        /// The lookup result is not checked. With no converter registered, invoking the null
        /// delegate throws NullReferenceException.
        /// </summary>
        private void MapProperties(object source, object destination, Type sourceType, Type destinationType)
        {
            if (source != null)
            {
                Converter converter;
                Mapping(sourceType, destinationType,     out converter);
                converter(source, destination);
            }
        }

        #region IMapper Members

        public TDestination Create<TDestination>()
        {
            return (TDestination) Create(typeof (TDestination));
        }

        /// <summary>
        /// For a generic enumerable, only the first generic argument matters. Its base types select
        /// IdSelfTrackingCollection&lt;T&gt;, then SelfTrackingCollection&lt;T&gt;, otherwise
        /// List&lt;T&gt;, regardless of the collection type that was requested.
        /// </summary>
        public object Create(Type type)
        {
            object result = null;
            if (type.GetInterfaces()
                    .Any(itf => itf == _IEnumerableType))
            {
                if (type.IsGenericType)
                {
                    Type[] genericArguments = type.GetGenericArguments();
                            IEnumerable<Type>  allTypes = genericArguments[0].GetAllBaseTypes();
                    bool isIdSelfTracking = allTypes.Any(t => t == _IdSelfTrackingType);
                    Type listType = isIdSelfTracking
                                        ? _IIdSelfTrackingCollectionType.MakeGenericType(genericArguments)
                                        : allTypes.Any(t => t == SelfTrackingType)
                                            ? _ISelfTrackingCollectionType.MakeGenericType(genericArguments)
                                            : null;
                    Type implementationType = isIdSelfTracking
                                                  ? _IdSelfTrackingListType.MakeGenericType(genericArguments)
                                                  : listType != null
                                                      ? SelfTrackingListType.MakeGenericType(genericArguments)
                                                      : _ListGenericType.MakeGenericType(genericArguments);
                    result = CreateInstance(implementationType);
                }
                else
                {
                    // A non-generic enumerable is created only if it implements ICollection;
                    // otherwise the result is null.
                    if (Reflector.HasInterface(type, _ICollectionType))
                        result = CreateInstance(type);
                }
            }
            else
            {
                if (type.IsGenericType)
                {
                    // Rebuilds the same closed generic type from its definition and arguments
                    // before creating it.
                    Type implementationType = type.GetGenericTypeDefinition().MakeGenericType(type.GetGenericArguments());
                    result = CreateInstance(implementationType);
                }
                else
                    result = CreateInstance(type);
            }
            return result;
        }

        /// <summary>
        /// Uses the same lookup as mapping, including the ICollection&lt;T&gt; fallback.
        /// </summary>
        public bool HasMapping<TSource, TDestination>()
        {
            Converter converter;
            return Mapping(typeof(TSource), typeof(TDestination), out converter);
        }

        /// <summary>
        /// Uses the source's runtime type and clears this thread's cache. A null source yields
        /// CreateDefault rather than null.
        /// </summary>
        public TDestination Map<TDestination>(object source)
        {
            return (TDestination) (source != null
                                       ? Map(source.GetType(), typeof (TDestination), source)
                                       : CreateDefault(typeof (TDestination)));
        }
        /// <summary>
        /// The default is created even when the source is non-null, and is then discarded.
        /// </summary>
        public TDestination Map<TDestination>(object source, bool clearCache)
        {
            object result = CreateDefault(typeof(TDestination));
            if (source != null)
            {
                result = (TDestination) Map(source.GetType(), typeof(TDestination), source, clearCache);
            }
            return (TDestination)result;
        }

        /// <summary>
        /// Uses the declared TSource, not the runtime type, so the converter must be registered for
        /// the declared type.
        /// </summary>
        public TDestination Map<TSource, TDestination>(TSource source)
        {
            object result = CreateDefault(typeof (TDestination));
            if (!ReferenceEquals(source, null))
            {
                result = (TDestination) Map(typeof (TSource), typeof (TDestination), source);
            }
            return (TDestination) result;
        }
        public TDestination Map<TSource, TDestination>(TSource source, bool clearCache)
        {
            object result = CreateDefault(typeof (TDestination));
            if (!ReferenceEquals(source, null))
            {
                result = (TDestination) Map(typeof (TSource), typeof (TDestination), source, clearCache);
            }
            return (TDestination) result;
        }

        /// <summary>
        /// Unlike the generic overloads, a null source returns null instead of a default value.
        /// </summary>
        public object Map(Type destinationType, object source)
        {
            return source != null
                       ? Map(source.GetType(), destinationType, source)
                       : null;
        }
        public object Map(Type destinationType, object source, bool clearCache)
        {
            return source != null 
                       ? Map(source.GetType(), destinationType, source, clearCache)
                       : null;
        }
        public object Map(Type sourceType, Type destinationType, object source)
        {
            return source != null
                       ? InternalMap(sourceType, destinationType, source, true)
                       : null;
        }
        public object Map(Type sourceType, Type destinationType, object source, bool clearCache)
        {
            return source != null
                       ? InternalMap(sourceType, destinationType, source, clearCache)
                       : null;
        }

        /// <summary>
        /// When source is non-null, destination must not be null, because its runtime type is read
        /// here. The same destination object is filled and returned.
        /// </summary>
        public object Map(object source, object destination)
        {
            if (source != null)
                destination = Map(source.GetType(), destination.GetType(), source, destination);
            return destination;
        }

        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
        {
            if (!ReferenceEquals(source, null))
                destination = (TDestination) Map(typeof (TSource), typeof (TDestination), source, destination);
            return destination;
        }

        /// <summary>
        /// A null source returns the destination unchanged.
        /// </summary>
        public object Map(Type sourceType, Type destinationType, object source, object destination)
        {
            if (source != null)
                destination = InternalMap(sourceType, destinationType, source, destination);
            return destination;
        }

        #endregion
    }
}
