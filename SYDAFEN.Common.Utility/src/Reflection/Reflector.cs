using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Utility.Reflection
{
    ///<summary>
    /// Property helpers.
    ///</summary>
    [SuppressMessage("StyleCop.CSharp.NamingRules",
                     "SA1305:FieldNamesMustNotUseHungarianNotation",
                     Justification = "Reviewed. Suppression is OK here.")]
    public static class Reflector
    {
        /// <summary>
        /// Each default is boxed as its exact type so callers can unbox it directly. A boxed
        /// (byte)0 unboxes to byte, whereas a boxed int 0 cast to byte would throw
        /// InvalidCastException. Types not listed fall back to CalcDefault.
        /// </summary>
        private static readonly Dictionary<Type, object> _defaults = new Dictionary<Type, object>
        {
            { typeof(bool), false },
            { typeof(byte), (byte)0 },
            { typeof(char), '\0' },
            { typeof(decimal), decimal.Zero },
            { typeof(float), 0f },
            { typeof(Guid), Guid.Empty },
            { typeof(int), 0 },
            { typeof(long), 0L },
            { typeof(sbyte), (sbyte)0 },
            { typeof(short), (short)0 },
            { typeof(uint), 0u },
            { typeof(ulong), 0ul },
            { typeof(ushort), (ushort)0 }
        };
        private static readonly Type _EnumerableType = typeof(IEnumerable);

        private static readonly Type _ListType = typeof(IList);
        private static readonly Type _StringType = typeof(string);
        #region Extension Methods

        ///<summary>
        /// Creates a deep clone of the specified object obj. This is done by <a href="http://en.wikipedia.org/wiki/Serialization">serializing</a> the specified obj into a stream and then <a href="http://en.wikipedia.org/wiki/Object_serialization#Deserialization">deserializing</a> it.
        ///</summary>
        ///<param name="obj">
        /// </param>
        ///<typeparam name="T">
        ///</typeparam>
        ///<returns>
        ///</returns>
        [SuppressMessage("Microsoft.Performance", 
                         "CA1801:ReviewUnusedParameters", 
                         MessageId = "VALUE", 
                         Justification = "The value parameter is used as the Generic type extension.")]
        public static T DeepClone<T>(this T obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // BinaryFormatter requires every object reachable from obj to be marked
                // [Serializable], otherwise it throws SerializationException. References shared
                // within the graph stay shared in the copy, and cycles are preserved.
                formatter.Serialize(ms, obj);
                // Rewinds the stream. After Serialize the position is at the end, and Deserialize
                // reads from the current position, so without this it would throw.
                ms.Position = 0;

                // The cast back to T holds because the new root has the same runtime type as obj.
                return (T)formatter.Deserialize(ms);
            }
        }

        ///<summary>
        /// Gets the default value for obj type to be used in the assignment of the value for obj property.
        ///</summary>
        ///<param name="type">A <see cref="Type"/> for which the default value will be calculated.</param>
        ///<returns>The default value for the type or null if the type was null or Void.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static object Default(this Type type)
        {
            // Classes, interfaces and Nullable<T> default to null; every other type goes through
            // the value-type table.
            return type.IsNullable() ? null : type.ValueTypeDefault();
        }

        ///<summary>
        /// Flattens the specified obj into a <see cref="IList&lt;K&gt;"/> of objects.
        ///</summary>
        ///<param name="obj"></param>
        ///<returns>A <see cref="IList&lt;K&gt;"/> containing the obj object and its nested items.</returns>
        public static IEnumerable<object> Flatten(this object obj)
        {
            // The list always starts with obj, so the result is never empty. A null obj yields a
            // one-element list holding null.
            var flattener = new List<object> { obj };
            // Value types and strings are leaves. Testing IsValue before the IEnumerable check
            // keeps a string from being split into its characters.
            if (obj != null && !IsValue(obj))
            {
                var enumerable = obj as IEnumerable;
                if (enumerable != null)
                {
                    // Each item's flattened list is added as a single entry rather than spliced
                    // in, so the result is a tree of nested lists.
                    enumerable.Enumerate(o => flattener.Add(Flatten(o)));
                }
                else
                {
                    flattener.Add(obj);

                    //Get the type's properties.
                    flattener.Add(Children(obj));
                }
            }

            return flattener;
        }

        ///<summary>
        /// Retrieves a <see cref="Type"/> for the (<see cref="IEnumerable&lt;K&gt;"/><see cref="bool"/>. generic argument.
        ///</summary>
        ///<param name="obj"></param>
        ///<returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static Type GetGenericArgument(this object obj)
        {
            // Uses the runtime type, so a List<int> held in an object variable yields int. A null
            // obj throws NullReferenceException.
            return GetGenericArgument(obj.GetType());
        }

        ///<summary>
        /// Retrieves a <see cref="Type"/> for the (<see cref="IEnumerable&lt;K&gt;"/><see cref="bool"/>. generic argument.
        ///</summary>
        ///<param name="prop"></param>
        ///<returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static Type GetGenericArgument(this PropertyInfo prop)
        {
            return GetGenericArgument(prop.PropertyType);
        }

        ///<summary>
        /// Retrieves a <see cref="Type"/> for the (<see cref="IEnumerable&lt;K&gt;"/><see cref="bool"/>. generic argument.
        ///</summary>
        ///<param name="type"></param>
        ///<returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static Type GetGenericArgument(this Type type)
        {
            // Single() throws InvalidOperationException unless the type has exactly one generic
            // argument. List<int> yields int, while Dictionary<string, int> or a non-generic type
            // throws.
            return type.GetGenericArguments().Single();
        }

        ///<summary>
        ///</summary>
        ///<param name="type"></param>
        ///<returns></returns>
        /// <exception cref="ArgumentException">Cannot get elemement type for non-IEnumerable</exception>
        /// <exception cref="ArgumentException">Cannot get elemement type for IEnumerable that has more than one generic argument type.</exception>
        /// <exception cref="ArgumentException">Cannot get elemement type for IEnumerable that is non-generic or array.</exception>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static Type GetIEnumerableElementType(this Type type)
        {
            if (!type.IsIEnumerable())
            {
                throw new ArgumentException("Cannot get elemement type for obj non-IEnumerable", "type");
            }

            Type elementType;
            // Arrays are checked first because T[] is not a generic type; int[] yields int.
            if (type.IsArray)
            {
                elementType = type.GetElementType();
            }
            else if (type.IsGenericType)
            {
                var genArgs = type.GetGenericArguments();
                // A type such as Dictionary<string, int> is rejected even though it enumerates
                // KeyValuePair<string, int>.
                if (genArgs.Length > 1)
                {
                    throw new ArgumentException(
                        "Cannot get elemement type for IEnumerable that has more than one generic argument type.", "type");
                }

                // IsGenericType guarantees at least one argument, so index 0 exists; List<string>
                // yields string.
                elementType = genArgs[0];
            }
            else
            {
                // Non-generic collections such as ArrayList end here.
                throw new ArgumentException(
                    "Cannot get elemement type for IEnumerable that is non-generic or array.", "type");
            }

            return elementType;
        }

        /// <summary>
        /// Retrieves a <see cref="PropertyInfo"/> for the specific property.
        /// </summary>
        /// <param name="type">The type that contains the property value.</param>
        /// <param name="path">The path to the property.</param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static PropertyInfo GetProperty(this Type type, string path)
        {
            string[] splitProps = path.Split('.');
            // Type.GetProperty(string) searches public instance and static members. It throws
            // AmbiguousMatchException when a name is declared twice, for example a property hidden
            // with new.
            PropertyInfo retProp = type.GetProperty(splitProps[0]);
            if (splitProps.Length > 1)
            {
                // Recurses on the remainder after the first segment and its dot. "Address.City"
                // drops 7 + 1 = 8 characters and leaves "City", which is looked up on the declared
                // type of Address. Lookup follows declared property types, so a property that
                // exists only on a subclass of that type is not found. A missing middle segment
                // makes retProp null and throws NullReferenceException here; a missing last
                // segment returns null.
                retProp = GetProperty(retProp.PropertyType, path.Remove(0, splitProps[0].Length + 1));
            }

            return retProp;
        }

        /// <summary>
        /// Retrieves a <see cref="MethodInfo"/> for a static method.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> on which the method is being invoked.</param>
        /// <param name="methodName">The name of the method to be invoked.</param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static MethodInfo GetStaticMethod(this Type type, string methodName)
        {
            // Includes non-public statics but never finds instance methods. Returns null when
            // nothing matches and throws AmbiguousMatchException when the name is overloaded.
            return type.GetMethod(methodName,
                                  BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        }
        ///<summary>
        /// Retrieves the value contained within the specified property.
        ///</summary>
        ///<typeparam name="TType"></typeparam>
        ///<param name="obj"></param>
        ///<param name="prop"></param>
        ///<param name="index"></param>
        ///<param name="path"></param>
        ///<returns></returns>
        /// <exception cref="ArgumentNullException">obj</exception>
        /// <exception cref="InvalidCastException">The value returned for the property cannot be converted to the designated type.</exception>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static TType GetValue<TType>(this object obj, PropertyInfo prop, object[] index, List<KeyValuePair<string, int?>> path)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            var value = obj.GetValue(prop, index, path);
            try
            {
                // A plain cast, not a conversion. A boxed int read as long throws, and so does
                // null read as a non-nullable value type.
                return (TType)value;
            }
            catch
            {
                // The original exception is replaced, so callers see only this
                // InvalidCastException.
                throw new InvalidCastException("The value returned for the property cannot be converted to the designated type.");
            }
        }

        /// <summary>
        /// Retrieves the value contained within the specified property.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static T GetValue<T>(this object obj, PropertyInfo prop)
        {
            // A null value cast to a non-nullable value type T throws NullReferenceException.
            return (T)obj.GetValue(prop);
        }

        /// <summary>
        /// Retrieves the value contained within the specified property.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static object GetValue(this object obj, string propertyName)
        {
            PropertyInfo prop = GetProperty(obj.GetType(), propertyName);
            return obj.GetValue(prop);
        }

        /// <summary>
        /// Retrieves the value contained within the specified property.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static T GetValue<T>(this object obj, string propertyName)
        {
            PropertyInfo prop = GetProperty(obj.GetType(), propertyName);
            return (T)obj.GetValue(prop);
        }

        /// <summary>
        /// Retrieves the value contained within the specified property.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static object GetValue(this object obj, PropertyInfo prop)
        {
            // Passes no index, so an indexer property throws TargetParameterCountException.
            return prop.GetValue(obj, null);
        }
        ///<summary>
        /// Retrieves the value contained within the specified property.
        ///</summary>
        ///<param name="obj"></param>
        ///<param name="prop"></param>
        ///<param name="index"></param>
        ///<param name="path"></param>
        ///<returns></returns>
        /// <exception cref="ArgumentException">The keys for the path must not be null or empty.</exception>
        /// <exception cref="ArgumentException">A property in the path argument is not a valid property.</exception>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static object GetValue(this object obj, PropertyInfo prop, object[] index, List<KeyValuePair<string, int?>> path)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            object retVal = null;
            // A null or write-only property yields null instead of throwing.
            if (prop != null && prop.CanRead)
            {
                // index carries indexer arguments and must be null for ordinary properties.
                retVal = prop.GetValue(
                    obj,
                    BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    index, CultureInfo.InvariantCulture);

                if (path != null)
                {
                    // valueType is the type on which the next path key is looked up. It starts as
                    // the declared type of prop.
                    Type valueType = prop.PropertyType;

                    foreach (KeyValuePair<string, int?> pathSegment in path)
                    {
                        PropertyInfo indexProp = null;

                        if (string.IsNullOrEmpty(pathSegment.Key))
                        {
                            throw new ArgumentException(
                                "The keys for the path must not be null or empty.");
                        }

                        // Lookup exceptions such as AmbiguousMatchException are swallowed so that
                        // every failed lookup surfaces as the ArgumentException below.
                        try
                        {
                            indexProp = valueType.GetProperty(pathSegment.Key);
                        }
                        catch
                        {
                        }
                        if (indexProp == null)
                        {
                            throw new ArgumentException(
                                "A property in the path argument is not obj valid property.");
                        }

                        var nestedIndex = indexProp.GetIndexParameters();
                        var isIndexer = nestedIndex != null && nestedIndex.Any();

                        retVal = indexProp.GetValue(retVal, isIndexer && pathSegment.Value.HasValue ? new object[] { pathSegment.Value.Value } : null);

                        if (!isIndexer && indexProp.PropertyType.IsArray && pathSegment.Value.HasValue)
                        {
                            retVal = ((Array)retVal).GetValue(pathSegment.Value.Value);
                            valueType = retVal.GetType();
                            continue;
                        }

                        // The next key is resolved on this property's declared type, not on the
                        // runtime type of its value.
                        valueType = indexProp.PropertyType;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Retrieves the value contained within the specified property.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="path"></param>
        /// <param name="getValue"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static object GetValue(this object source, string path, bool getValue)
        {
            object retVal = source;
            if (retVal != null)
            {
                var propChain = path.Split('.').Where(l => !string.IsNullOrEmpty(l)).ToArray();
                // With getValue false the walk stops one segment early and returns the object that
                // owns the last property. For "A.B.C" it yields source.A.B; with true it yields
                // source.A.B.C. A path with no non-empty segments returns source unchanged.
                if (propChain.Length > (getValue ? 0 : 1))
                {
                    // A segment that names no public property of the current runtime type throws
                    // NullReferenceException here.
                    retVal = retVal.GetType().GetProperty(propChain[0]).GetValue(retVal, null);
                    // Strips the first segment and its dot, so "A.B.C" loses 2 characters and
                    // becomes "B.C". A last segment "C" loses 1 character and leaves "", which
                    // ends the recursion. A null intermediate value also ends it, because the null
                    // check above returns null instead of throwing.
                    retVal = retVal.GetValue(
                        path.Remove(0, propChain.Length > 1 ? propChain[0].Length + 1 : propChain[0].Length),
                        getValue);
                }
            }

            return retVal;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool HasInterface(this Type type, Type interfaceType)
        {
            // Interfaces are matched by Name and Namespace, not by Type identity. Generic names
            // carry only the arity suffix, so List<int> reports true for typeof(IEnumerable<>) and
            // for typeof(IEnumerable<string>) alike. Same-named interfaces from different
            // assemblies also match.
            return type.GetInterfaces().Any(intf =>
            {
                return intf.Name == interfaceType.Name && intf.Namespace == interfaceType.Namespace;
            });
        }

        /// <summary>
        /// Invokes the specified static method.
        /// </summary>
        /// <param name="type">The type declaring the method.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static object Invoke(this Type type, string methodName, params object[] args)
        {
            MethodInfo method = type.GetStaticMethod(methodName);

            // An empty params array is passed as null, which MethodInfo.Invoke accepts for
            // parameterless methods. A method not found throws NullReferenceException here, and an
            // explicit null args array throws ArgumentNullException from Any().
            return method.Invoke(null, args.Any() ? args : null);
        }

        /// <summary>
        /// Invokes the specified static method.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type">The type declaring the method.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static T Invoke<T>(this Type type, string methodName, params object[] args)
        {
            return (T)type.Invoke(methodName, args);
        }

        /// <summary>
        /// Invokes the specified method name.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The obj.</param>
        /// <param name="bindings">The bindings used to find the method.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static T Invoke<T>(this object obj, BindingFlags bindings, string methodName, object[] args)
        {

            // typeof(T) is both the type searched and the return type. This suits MemberwiseClone
            // in ShallowClone, whose result has the receiver's type. Methods declared only on
            // obj's runtime subtype are not found.
            MethodInfo method = typeof(T).GetMethod(methodName, bindings);

            return (T)method.Invoke(obj, args != null && args.Any() ? args : null);
        }

        /// <summary>
        /// Invokes the public method.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The obj.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static object InvokePublic<T>(this T obj, string methodName, object[] args)
        {
            // Looks on the compile-time type T rather than obj's runtime type, and finds public
            // methods only. An overloaded name throws AmbiguousMatchException.
            MethodInfo method = typeof(T).GetMethod(methodName);

            return method.Invoke(obj, args != null && args.Any() ? args : null);
        }

        /// <summary>
        /// Invokes the public method.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The obj.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static T InvokePublic<T>(this object obj, string methodName, object[] args)
        {
            // Uses obj's runtime type and passes args unchanged, so a parameterless method needs
            // null or an empty array.
            return (T)obj.GetType().GetMethod(methodName).Invoke(obj, args);
        }

        /// <summary>
        /// Invokes the specified method.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The obj.</param>
        /// <param name="method">The method.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static T InvokePublic<T>(this object obj, MethodInfo method, object[] args)
        {
            return (T)method.Invoke(obj, args);
        }

        /// <summary>
        /// Invokes the public method.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="args">The args.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void InvokePublicVoid(this object obj, string methodName, object[] args)
        {
            obj.GetType().GetMethod(methodName).Invoke(obj, args);
        }

        /// <summary>
        /// Invokes the specified static method of the object's type.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static object InvokeStatic(this object obj, string methodName, params object[] args)
        {
            MethodInfo method = obj.GetType().GetStaticMethod(methodName);
            // obj is passed as the target, which reflection ignores for static methods; only its
            // runtime type selects the method.
            return method.Invoke(obj, args.Any() ? args : null);
        }

        /// <summary>
        /// Invokes the specified static method of the object's type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The obj.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static T InvokeStatic<T>(this object obj, string methodName, params object[] args)
        {
            return (T)obj.InvokeStatic(methodName, args);
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsGenericNullable(this Type type)
        {
            // Also true for the open definition typeof(Nullable<>), which is itself a generic
            // type.
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsIEnumerable(this object obj)
        {
            return obj.GetType().IsIEnumerable();
        }

        ///<summary>
        /// Determines whether the specified type is IEnumerable.
        ///</summary>
        ///<param name="type"></param>
        ///<returns>
        /// <c>true</c> if the specified type is IEnumerable; otherwise, <c>false</c>.
        ///</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsIEnumerable(this Type type)
        {
            // Value types and strings return false first, so string is never reported as
            // enumerable although it implements IEnumerable.
            if (!type.IsReference())
            {
                return false;
            }
            if (type.IsInterface)
            {
                return type.GetInterfaces().Any(itf => itf == _EnumerableType);
            }

            // Classes, including arrays and abstract types, are tested by assignability to
            // IEnumerable without creating an instance.
            return _EnumerableType.IsAssignableFrom(type);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsIList(this object obj)
        {
            return obj.GetType().IsIList();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsIList(this Type type)
        {
            if (!type.IsReference())
            {
                return false;
            }
            if (type.IsInterface)
            {
                return type.GetInterfaces().Any(itf => itf == _ListType);
            }

            // As IsIEnumerable, classes are tested by assignability to IList without creating an
            // instance.
            return _ListType.IsAssignableFrom(type);
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsNullable(this object obj)
        {
            // obj must be non-null. A Nullable<T> holding a value boxes to its underlying T, so a
            // boxed int? reports false here.
            var type = obj.GetType();
            return type.IsClass ||
                    type.IsInterface ||
                    type == _StringType ||
                    type.IsGenericNullable();
        }

        ///<summary>
        /// Determines whether the specified type is nullable.
        ///</summary>
        ///<param name="type"></param>
        ///<returns>
        /// <c>true</c> if the specified type is nullable; otherwise, <c>false</c>.
        ///</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsNullable(this Type type)
        {
            // Structs and enums return false; classes, interfaces and Nullable<T> return true.
            return type.IsClass ||
                   type.IsInterface ||
                   type == _StringType ||
                   type.IsGenericNullable();
        }

        ///<summary>
        /// Determines whether the specified prop is nullable.
        ///</summary>
        ///<param name="prop"></param>
        ///<returns>
        /// <c>true</c> if the specified prop is nullable; otherwise, <c>false</c>.
        ///</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsNullable(this PropertyInfo prop)
        {
            return IsNullable(prop.PropertyType);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsReference(this object obj)
        {
            return !obj.IsValue();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsReference(this Type type)
        {
            return !type.IsValue();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsReference(this PropertyInfo prop)
        {
            return !prop.IsValue();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsValue(this object obj)
        {
            return obj.GetType().IsValue();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsValue(this Type type)
        {
            // String is grouped with value types so callers such as Flatten and ValuesEqual treat
            // it as a leaf, not as a character sequence or an object with properties.
            return type.IsValueType || type == _StringType;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool IsValue(this PropertyInfo prop)
        {
            return prop.PropertyType.IsValue();
        }

        /// <summary>
        /// Retrieves the <see cref="PropertyInfo"/> for the public, non static properties contained on the type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static IEnumerable<PropertyInfo> PublicInstanceProperties(this Type type)
        {
            // Includes inherited public properties and indexers.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
        }

        ///<summary>
        /// Sets the value of the specified property.
        ///</summary>
        ///<param name="obj">The <see cref="object"/> containing the property being set.</param>
        ///<param name="prop">The registered <see cref="PropertyInfo"/> for the specified propery being set.</param>
        ///<param name="value">The value to be assigned.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void SetValue(this object obj, PropertyInfo prop, object value)
        {
            // Passes no index, so indexers throw. value must already be assignable to the property
            // type, because reflection does no conversion.
            prop.SetValue(obj, value, null);
        }

        ///<summary>
        /// Sets the value of the specified property.
        ///</summary>
        ///<param name="obj">The <see cref="object"/> containing the property being set.</param>
        ///<param name="propName">The name for the specified propery being set.</param>
        ///<param name="value">The value to be assigned.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void SetValue(this object obj, string propName, object value)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("The object the value is being set on cannot be null.");
            }
            
            // propName is a single property name on obj's runtime type, not a dotted path. An
            // unknown name throws NullReferenceException.
            obj.GetType().GetProperty(propName).SetValue(obj, value, null);
        }

        ///<summary>
        /// Sets the value of the left property from the value from the right property.
        ///</summary>
        ///<param name="left">The object to have the value set.</param>
        ///<param name="propLeft">The property-info for which to have the value set.</param>
        ///<param name="propRight">The property-info for which to <see cref="object"/> retrieve the value.</param>
        ///<param name="right">The object to get the value from.</param>
        ///<param name="path">A string representing the path to the left property.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void SetValue(
                this object left,
                PropertyInfo propLeft,
                PropertyInfo propRight,
                object right,
                List<KeyValuePair<string, int?>> path)
        {
            left.SetValue(propLeft, null, propRight, right, null, path);
        }

        ///<summary>
        /// Sets the value of the left property from the value from the right property.
        ///</summary>
        ///<param name="left">The object to have the value set.</param>
        ///<param name="propLeft">The property-info for which to have the value set.</param>
        ///<param name="leftIndex"></param>
        ///<param name="propRight">The property-info for which to <see cref="object"/> retrieve the value.</param>
        ///<param name="right">The object to get the value from.</param>
        ///<param name="rightIndex"></param>
        ///<param name="path">A string representing the path to the left property.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void SetValue(
                this object left,
                PropertyInfo propLeft,
                object[] leftIndex,
                PropertyInfo propRight,
                object right,
                object[] rightIndex,
                List<KeyValuePair<string, int?>> path)
        {
            // The right value is read, following path, before anything is assigned to left. A null
            // right throws ArgumentNullException from that read.
            propLeft.SetValue(left, right.GetValue(propRight, rightIndex, path), leftIndex);
        }

        /// <summary>
        /// Determines whether the <see cref="properties"/> array is valid for use as passed to SetProperties.
        /// </summary>
        /// <param name="properties"></param>
        /// <exception cref="ArgumentNullException">When the properties argument is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">When the properties argument is Empty.</exception>
        /// <returns>True if <see cref="properties"/> passes the checks.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool SetValueArgsAreValid(this KeyValuePair<string, object>[] properties)
        {
            // Returns true or throws; it never returns false.
            if (properties == null)
            {
                throw new ArgumentNullException("properties", "The properties argument for SetProperties cannot be null");
            }

            if (!properties.Any())
            {
                throw new ArgumentOutOfRangeException("properties", "The properties argument for SetProperties cannot be Empty.");
            }

            return true;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool SetValueArgsAreValid(this Type type, string propName, object value)
        {
            if (string.IsNullOrEmpty(propName))
            {
                throw new ArgumentNullException("propName", "The property name is null or empty.");
            }

            // A null value is rejected even for properties that could hold null.
            if (value == null)
            {
                throw new ArgumentNullException(string.Format("The value to be assigned to property {0} is null.", propName));
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            // The name match is exact and case-sensitive. An int value passes for int and int?
            // properties, but not for long properties.
            if (!type.GetProperties().Any(pi =>
            {
                if (propName == pi.Name &&
                    (pi.PropertyType == value.GetType() ||
                    pi.PropertyType.IsGenericNullable() &&
                    Nullable.GetUnderlyingType(pi.PropertyType) == value.GetType() ||
                    value.GetType().IsSubclassOf(pi.PropertyType)))
                {
                    return true;
                }
                return false;
            }))
            {
                throw new ArgumentException(string.Format("The property {0} does not exist in the {1} type or the type of value {2} cannot be safely assigned to the property.", propName, type.FullName, value.GetType().FullName), "propName");
            }

            return true;
        }

        /// <summary>
        /// Creates a shallow clone of the specified obj.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static T ShallowClone<T>(this T obj) where T : class
        {
            // MemberwiseClone is protected on Object, hence the non-public instance binding.
            // Fields are copied one by one, so reference-typed fields still point at the same
            // objects as in obj.
            return obj.Invoke<T>(BindingFlags.Instance | BindingFlags.NonPublic, "MemberwiseClone", null);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static string TypeName(this Type type, bool useFullNames)
        {
            string name = useFullNames ? type.FullName : type.Name;
            if (type.IsGenericType)
            {
                // Cuts the arity suffix and, for full names, the bracketed argument list after it,
                // so "Dictionary`2" becomes "Dictionary".
                int pos = name.IndexOf("`", StringComparison.Ordinal);
                if (pos != -1)
                {
                    name = name.Substring(0, pos);
                }

                List<string> gtaNames = new List<string>();
                type.GetGenericArguments().ForEach(gta => gtaNames.Add(TypeName(gta, useFullNames)));
                // Arguments are rendered recursively: Dictionary<string, List<int>> with short
                // names gives "Dictionary<String, List<Int32>>".
                name += "<" + string.Join(", ", gtaNames.ToArray()) + ">";
            }

            return name;
        }

        /// <summary>
        /// Checks whether the underlying type of the <paramref name="checkType"/> is type <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">The type to check for</typeparam>
        /// <param name="checkType">The type which might be or inherit from <typeparamref name="T"/></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool UnderlyingTypeIs<T>(this Type checkType)
        {
            // Both int and int? pass for T = int. A subclass of T does not, since the test is
            // exact type equality.
            if (checkType.IsGenericNullable())
            {
                return Nullable.GetUnderlyingType(checkType) == typeof(T);
            }
            return checkType == typeof(T);
        }

        /// <summary>
        /// Determines whether the properties of the specified <see cref="IEnumerable"/> objects are equal.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// 	<c>true</c> if the the properties of the specified <see cref="IEnumerable"/> objects are equal; otherwise, <c>false</c>.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool ValuesEqual(this IEnumerable left, IEnumerable right)
        {
            return left.ValuesEqual(right, BindingFlags.Instance | BindingFlags.Public);
        }

        /// <summary>
        /// Determines whether the specified <paramref name="left"/> <see cref="IEnumerable"/> values are equal to the specified <paramref name="right"/> <see cref="IEnumerable"/>.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <param name="flags">The <see cref="BindingFlags"/> to use for evaluation.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <paramref name="left"/> <see cref="IEnumerable"/> values are equal otherwise, <c>false</c>.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool ValuesEqual(this IEnumerable left, IEnumerable right, BindingFlags flags)
        {
            // Both null is true; exactly one null is false.
            bool retVal = left == null && right == null;
            bool equal = left != null && right != null;
            if (equal)
            {
                // Runtime types must match exactly, so a List<int> never equals an int[] holding
                // the same items.
                equal = left.GetType() == right.GetType();
                if (equal)
                {
                    // Reference equality skips the element walk.
                    equal = left == right;
                    if (!equal)
                    {
                        object[] leftItems = left.ToObjectArray();
                        object[] rightItems = right.ToObjectArray();
                        int count = leftItems.Length;
                        // Lengths are compared before any item. Items are then compared pairwise
                        // in order, so the same items in another order are unequal.
                        equal = leftItems.Length == rightItems.Length;
                        for (int index = 0; index < count && equal; index++)
                        {
                            equal = ValuesEqual(leftItems[index], rightItems[index], index.ToString(), flags);
                        }
                    }
                }
            }

            // Non-short-circuit OR merges in the both-null result.
            return retVal | equal;
        }

        /// <summary>
        /// Determines whether the specified <paramref name="left"/> object is equal to the specified <paramref name="right"/> object.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <paramref name="left"/> value is equal to the specified <paramref name="right"/> value; otherwise, <c>false</c>.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool ValuesEqual(this object left, object right)
        {
            return ValuesEqual(left, right, null, BindingFlags.Instance | BindingFlags.Public);
        }

        /// <summary>
        /// Determines whether the specified <paramref name="left"/> object is equal to the specified <paramref name="right"/> object.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <param name="propName">Name of the prop.</param>
        /// <param name="flags">The BindingFlags to be used when using Reflection to determine property sets.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <paramref name="left"/> value is equal to the specified <paramref name="right"/> value; otherwise, <c>false</c>.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool ValuesEqual(this object left, object right, string propName, BindingFlags flags)
        {
            // The compound assignment reads retVal before the right side runs, so the assignments
            // nested inside the expression are discarded and the result is simply "both null" OR
            // the whole expression. Null against non-null gives false, and so do objects of
            // different runtime types. Value types and strings compare with Equals, enumerables
            // compare element by element, and anything else compares property by property under
            // flags, recursing into each property value. The object graph must be acyclic, since a
            // cycle recurses until the stack overflows. The flags must not pick up indexers,
            // because GetValue(x, null) throws for them.
            bool retVal = left == null && right == null;
            retVal |= left != null && right != null
                  && (retVal = left.GetType() == right.GetType())
                  && (retVal = left == right
                    || (left.GetType().IsValue() ? left.Equals(right) :
                        left is IEnumerable ? ((IEnumerable)left).ValuesEqual((IEnumerable)right, flags)
                      : left.GetType().GetProperties(flags).All(prop => ValuesEqual(prop.GetValue(left, null), prop.GetValue(right, null), prop.Name, flags))));

            return retVal;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static object ValueTypeDefault(this Type type)
        {
            object retView;
            // TryGetValue leaves retView null on a miss. Every stored default is a non-null boxed
            // value, so ?? falls through only for types missing from the table. A null type throws
            // ArgumentNullException from the dictionary.
            _defaults.TryGetValue(type, out retView);
            return retView ?? CalcDefault(type);
        }
        #endregion

        private static object CalcDefault(this Type type)
        {
            object retVal = null;
            // Reference types yield null. A value type yields its zeroed instance: DateTime gives
            // DateTime.MinValue and an enum gives its zero value. A Nullable<T> type yields null,
            // because an empty Nullable boxes to null.
            if (type.IsValueType)
            {
                retVal = Activator.CreateInstance(type);
            }

            return retVal;
        }
        /// <summary>
        /// Gets the children of the specified object.
        /// </summary>
        /// <param name="obj">The target parent.</param>
        /// <returns>An <see cref="System.Collections.Generic.IList&lt;K&gt;"/> of the children of the specfied object.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static IEnumerable<object> Children(this object obj)
        {
            var retChildren = new List<object>();
            Type type = obj.GetType();
            if (IsReference(type))
            {
                retChildren.Add(obj);
                type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                  .Where(prop => !IsReference(prop.PropertyType))
                  .Select(prop => prop.GetValue(obj, null))
                  .Where(o => o != null)
                  .ForEach(o => retChildren.Add(Reflector.Flatten(o)));    
            }

            return retChildren;
        }
    }
}
