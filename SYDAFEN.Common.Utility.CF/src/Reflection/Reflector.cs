/*
 * Extension methods that classify types and objects by reflection, then read, write, invoke,
 * compare or copy through those answers. IsValue (value types plus string) and its complement
 * IsReference decide what Flatten and Children expand, what IsIEnumerable and IsIList accept, and
 * when ValuesEqual uses Equals. Properties are reached in three ways: through a PropertyInfo,
 * through a dotted name (GetProperty, or the recursive three-argument GetValue), or through a list
 * of name and index pairs walked by the path-aware GetValue, which SetValue uses to copy values
 * between objects. ShallowClone reaches MemberwiseClone through Invoke<T>, and Default draws on
 * the shared _defaults table.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using System.Linq;

using System.Reflection;

using SYDAFEN.Common.Utility.Extensions;

using System.ComponentModel;

using System.Runtime.CompilerServices;



namespace SYDAFEN.Common.Utility.Reflection

{

    public static class Reflector

    {
        /// <summary>
        /// Cached Type objects that IsIList, IsIEnumerable, IsNullable and IsValue compare against.
        /// </summary>
        private static readonly Type _ListType = typeof(IList);
        private static readonly Type _EnumerableType = typeof(IEnumerable);
        private static readonly Type _StringType = typeof(string);
        /// <summary>

        /// Gets a list of the children of the current object.

        /// </summary>

        [EditorBrowsable(EditorBrowsableState.Never)]

        public static IEnumerable<object> Children(this Object obj)

        {

            // The result starts with obj. It then gets one nested list for each non-null public
            // instance property whose type is a value type or string, and that list is Flatten of
            // the value, which for such a value is a one-element list. Example: Name = "a" and Age
            // = 3 give [obj, ["a"], [3]], in GetProperties order. Values and strings give an empty
            // list.
            var objects = new List<object>();

            var objectType = obj.GetType();



            // Children are gathered only when obj is a reference type other than string. A null obj
            // throws at GetType before this check.
            if (obj.IsReference())

            {

                objects.Add(obj);

                var props = objectType.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(prop => !prop.PropertyType.IsReference());

                var values = props.Select(prop => prop.GetValue(obj, null)).Where(o => !(o == null));

                values.ForEach(o => objects.Add(o.Flatten()));

            }



            return objects;

        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static object Default(this Type type)

        {

            // int gets a boxed 0 through ValueTypeDefault, while int?, string, classes and
            // interfaces get null.
            return IsNullable(type) ? null : type.ValueTypeDefault();

        }



        /// <summary>
        /// Fallback for types missing from _defaults: value types such as double or DateTime get a
        /// zero-initialized boxed instance, and anything else gets null.
        /// </summary>
        private static object CalcDefault(this Type type)

        {

            object result = null;

            if (type.IsValueType)

                result = Activator.CreateInstance(type);



            return result;

        }



        /// <summary>

        /// Returns a flattened list of all of the "relevant" children of

        /// an object (includes IEnumerables and non-value type children).

        /// </summary>

        public static IEnumerable<object> Flatten(this Object obj)

        {

            // The result always begins with obj, so Flatten(5) is [5] and Flatten(null) is [null].
            // Expanded children are added as nested lists rather than spliced in, so the shape of
            // the result follows the object graph.
            var objects = new List<object> { obj };

            // If there is an object, and it's not a non-reference value 

            // (is a complex type so it may have children) then get its

            // references.

            if (obj != null && !obj.IsValue())

            {

                // If the object is IEnumerable then its children are

                // the enumerated values.

                var enumerable = obj as System.Collections.IEnumerable;

                if (enumerable != null)

                {

                    // Every element handed to the callback is flattened and added as one nested
                    // list.
                    enumerable.Enumerate(current => objects.Add(current.Flatten()));

                }

                // If the object is not IEnumerable then get its references.

                else

                {
                    objects.Add(obj);
                    objects.Add(obj.Children());
                }

            }



            return objects;

        }
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Type GetGenericArgument(this object obj)

        {

            return GetGenericArgument(obj.GetType());

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Type GetGenericArgument(this PropertyInfo prop)

        {

            return GetGenericArgument(prop.PropertyType);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Type GetGenericArgument(this Type type)

        {

            // Single throws InvalidOperationException unless there is exactly one generic
            // argument: List<int> gives int, while int or Dictionary<string, int> throw.
            return type.GetGenericArguments().Single();

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Type GetIEnumerableElementType(this Type type)

        {

            if (!type.IsIEnumerable())

                throw new ArgumentException("Cannot get elemement type for obj non-IEnumerable", "type");



            Type enumerableType;

            // Arrays give their element type (int[] gives int); a non-generic collection such as
            // ArrayList falls through to the last throw.
            if (type.IsArray)

                enumerableType = type.GetElementType();

            else if (type.IsGenericType)

            {

                // The type's own single generic argument is taken as the element type, so
                // List<string> gives string and Dictionary<string, int> throws.
                var types = type.GetGenericArguments();

                if (types.Length > 1)

                    throw new ArgumentException("Cannot get elemement type for IEnumerable that has more than one generic argument type.", "type");



                enumerableType = types[0];

            }

            else

                throw new ArgumentException("Cannot get elemement type for IEnumerable that is non-generic or array.", "type");



            return enumerableType;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static PropertyInfo GetProperty(this Type type, string path)

        {

            // Resolves one segment per call against declared property types. For "Address.City" it
            // takes Address, then recurses on Address's PropertyType with "City" (the first word
            // plus its dot removed). A missing last segment returns null; a missing earlier
            // segment makes first null, and reading its PropertyType then throws
            // NullReferenceException.
            var words = path.Split('.');

            var first = type.GetProperty(words[0]);

            if (words.Length > 1)

                first = GetProperty(first.PropertyType, path.Remove(0, words[0].Length + 1));



            return first;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static MethodInfo GetStaticMethod(this Type type, string methodName)

        {

            // Matches by name alone across public and non-public statics, so an overloaded name
            // makes GetMethod throw AmbiguousMatchException and an unknown name returns null.
            return type.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static TType GetValue<TType>(this Object obj, PropertyInfo prop, Object[] index, List<KeyValuePair<string, int?>> path)

        {

            if (obj == null)

                throw new ArgumentNullException("obj");



            var value = obj.GetValue(prop, index, path);

            // Every cast failure becomes InvalidCastException. This includes a null value
            // requested as a value type and a boxed int requested as long, since unboxing needs
            // the exact type.
            try

            {

                return (TType)value;

            }

            catch

            {

                throw new InvalidCastException("The value returned for the property cannot be converted to the designated type.");

            }

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static T GetValue<T>(this Object obj, PropertyInfo prop)

        {

            // Unboxing needs the exact stored type: a boxed int read as long throws
            // InvalidCastException, and a null read as a value type throws NullReferenceException.
            return (T)obj.GetValue(prop);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static object GetValue(this Object obj, string propertyName)

        {

            // propertyName goes through the dotted GetProperty on obj's runtime type, and the
            // resulting property is read from obj itself.
            var prop = GetProperty(obj.GetType(), propertyName);

            return obj.GetValue(prop);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static T GetValue<T>(this Object obj, string propertyName)

        {

            var prop = GetProperty(obj.GetType(), propertyName);

            return (T)obj.GetValue(prop);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static object GetValue(this Object obj, PropertyInfo prop)

        {

            return prop.GetValue(obj, null);

        }



        /// <summary>

        /// Get the value of the property in obj received by reflection.

        /// </summary>

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static object GetValue(this Object obj, PropertyInfo prop, Object[] index, List<KeyValuePair<string, int?>> path)

        {

            if (obj == null)

                throw new ArgumentNullException("obj");



            Object result = null;



            if (prop != null && prop.CanRead)

            {

                // index supplies an indexer's arguments and is null for an ordinary property; a
                // null or unreadable prop skips all of this and returns null.
                result = prop.GetValue(obj, BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, index, System.Globalization.CultureInfo.InvariantCulture);



                // Each entry names a property of the current member type and may carry an index.
                // Example: prop Order with path [("Items", 2), ("Name", null)] reads obj.Order,
                // then Items; if Items is an array, element 2 is taken and its Name is returned.
                if (path != null)

                {

                    var memberType = prop.PropertyType;

                    foreach (var keyPair in path)

                    {

                        PropertyInfo pi = null;

                        if (string.IsNullOrEmpty(keyPair.Key))

                            throw new ArgumentException("The keys for the path must not be null or empty.");

                        // Lookup exceptions, such as AmbiguousMatchException for a name declared
                        // twice, are swallowed here and reported as the ArgumentException below.
                        try

                        {

                            pi = memberType.GetProperty(keyPair.Key);

                        }

                        catch

                        {

                        }



                        if (pi == null)

                            throw new ArgumentException("A property in the path argument is not obj valid property.");



                        // If an earlier step produced null, the next read throws TargetException,
                        // because an instance property needs a target.
                        var indexParameters = pi.GetIndexParameters();

                        // Only array-typed properties get element access after the read. An index
                        // on a non-array property that is not itself an indexer, such as a
                        // List<int>, is ignored.
                        var isIndexable = pi.PropertyType.IsArray;



                        // An indexer is read with the given index; for an array property the
                        // index is applied afterwards to the returned value.
                        result = pi.GetValue(result, indexParameters.Any() && keyPair.Value != null ? new object[] { keyPair.Value.Value } : null);



                        if (isIndexable && keyPair.Value != null)

                        {

                            // If the current property accepts indexes and the current index given

                            // isn't null then acquire the value that's there.

                            var array = (Array)result;

                            result = array.GetValue(keyPair.Value.Value);

                            // The next lookup uses the element's runtime type, so properties of a
                            // derived element class resolve; a null element throws here.
                            memberType = result.GetType();

                        }

                        else

                        {

                            // If the property doesn't accept index values or the one

                            // of the current index values is null then go to the next

                            // property in the chain.

                            memberType = pi.PropertyType;

                        }

                    }

                }



            }



            return result;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static object GetValue(this object source, string path, bool getValue)

        {

            // Walks a dotted path recursively, one segment per call. With getValue true it returns
            // the last segment's value; with false it stops one segment early and returns the
            // owner of the last property. For "A.B.C", false gives source.A.B and true gives
            // source.A.B.C. Empty segments from doubled or edge dots are dropped.
            var current = source;

            // A null reached part-way down returns null instead of throwing, since the recursive
            // call is an extension call that arrives here with a null source.
            if (current != null)

            {

                var pieces = path.Split('.');

                var segments = pieces.Where(l => !string.IsNullOrEmpty(l)).ToArray();

                if (segments.Length > (getValue ? 0 : 1))

                {

                    var prop = current.GetType().GetProperty(segments[0]);

                    current = prop.GetValue(current, null);

                    // Cutting the first segment and its dot leaves the remainder. For the last
                    // segment no dot follows, so the remainder is empty and the next call stops.
                    current = current.GetValue(path.Remove(0, segments.Length > 1 ? segments[0].Length + 1 : segments[0].Length), getValue);

                }

            }



            return current;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static bool HasInterface(this Type type, Type interfaceType)

        {

            // Compares Name and Namespace, not Type identity, so type arguments are ignored.
            // List<int> implements IEnumerable<int>, whose Name is IEnumerable`1, so
            // HasInterface(typeof(IEnumerable<string>)) is true.
            return type.GetInterfaces().Any(intf => intf.Name == interfaceType.Name && intf.Namespace == interfaceType.Namespace);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static object Invoke(this Type type, string methodName, params object[] args)

        {

            var method = type.GetStaticMethod(methodName);

            var result = method.Invoke(null, args.Any() ? args : null);

            return result;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static T Invoke<T>(this Type type, string methodName, params object[] args)

        {

            return (T)Invoke(type, methodName, args);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static T Invoke<T>(this object obj, BindingFlags bindings, string methodName, object[] args)

        {

            // The method is looked up on typeof(T), the same T the result is cast to, not on obj's
            // runtime type. ShallowClone relies on this to find the inherited protected
            // MemberwiseClone with Instance | NonPublic. Null or empty args reach reflection as
            // null.
            var type = typeof(T);

            var method = type.GetMethod(methodName, bindings);

            var result = method.Invoke(obj, args != null && args.Any() ? args : null);

            return (T)result;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static object InvokePublic<T>(this T obj, string methodName, object[] args)

        {

            // Only public methods of the static type T are searched, so a method declared only on
            // obj's derived runtime type is not found. args must be non-null because Any is called
            // on it.
            var type = typeof(T);

            var method = type.GetMethod(methodName);

            var result = method.Invoke(obj, args.Any() ? args : null);

            return result;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static T InvokePublic<T>(this object obj, string methodName, object[] args)

        {

            // Unlike the overload above, this searches obj's runtime type and passes args
            // unchanged, so null args works for a parameterless method.
            var type = obj.GetType();

            var method = type.GetMethod(methodName);

            var result = (T)method.Invoke(obj, args);

            return result;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static T InvokePublic<T>(this object obj, MethodInfo method, object[] args)

        {

            var result = (T)method.Invoke(obj, args);

            return result;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static void InvokePublicVoid(this object obj, string methodName, object[] args)

        {

            var type = obj.GetType();

            var method = type.GetMethod(methodName);

            method.Invoke(obj, args);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static object InvokeStatic(this object obj, string methodName, params object[] args)

        {

            // The static method comes from obj's runtime type; obj is also passed as the target,
            // which reflection ignores for static methods.
            var type = obj.GetType();

            var method = type.GetStaticMethod(methodName);

            var result = method.Invoke(obj, args.Any() ? args : null);

            return result;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static T InvokeStatic<T>(this object obj, string methodName, params object[] args)

        {

            return (T)InvokeStatic(obj, methodName, args);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Boolean IsGenericNullable(this Type type)

        {

            // True for Nullable<T> such as int?, and false for reference types even though they
            // accept null.
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Boolean IsIEnumerable(this Object obj)

        {

            return obj.GetType().IsIEnumerable();

        }



        /// <summary>

        /// Determines whether the current type is obj reference type implement the IEnumerable interface.

        /// </summary>

        /// <param name="type">Type to examine.</param>

        /// <returns>True if the passed in type is reference, and if the passed in type is obj System.Collections.IEnumerable.</returns>

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Boolean IsIEnumerable(this Type type)

        {

            // For a class type this tests whether the type is assignable to IEnumerable, without
            // creating an instance. Value types and string return false.
            return type.IsReference() && (type.IsInterface ? type.GetInterfaces().Any(itf => itf == _EnumerableType) : _EnumerableType.IsAssignableFrom(type));

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static bool IsIList(this object obj)

        {

            return IsIList(obj.GetType());

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static bool IsIList(this Type type)

        {

            // Same rule as IsIEnumerable, but tested against IList: interfaces are checked through
            // GetInterfaces, and classes are tested for assignability.
            return type.IsReference() && (type.IsInterface ? type.GetInterfaces().Any(itf => itf == _ListType) : _ListType.IsAssignableFrom(type));

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Boolean IsNullable(this Object obj)

        {

            // A boxed Nullable<T> holds either null or a plain T, so a non-null int? value is seen
            // as int and reports false; a null obj throws at GetType.
            var type = obj.GetType();

            return type.IsClass || type.IsInterface || type == _StringType || type.IsGenericNullable();

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Boolean IsNullable(this Type type)

        {

            // string, object and any interface give true, int? gives true through
            // IsGenericNullable, and int or a custom struct give false.
            return type.IsClass || type.IsInterface || type == _StringType || type.IsGenericNullable();

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Boolean IsNullable(this PropertyInfo prop)

        {

            return prop.PropertyType.IsNullable();

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Boolean IsReference(this Object obj)

        {

            // Complement of IsValue, so strings do not count as references here.
            return !obj.IsValue();

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Boolean IsReference(this Type type)

        {

            return !type.IsValue();

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Boolean IsReference(this PropertyInfo prop)

        {

            return !prop.IsValue();

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Boolean IsValue(this Object obj)

        {

            var objType = obj.GetType();

            return objType.IsValue();

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Boolean IsValue(this Type type)

        {

            // Value types include enums, Nullable<T> and user structs. Adding string makes Flatten
            // and Children leave strings unexpanded and makes ValuesEqual compare them with
            // Equals.
            return type.IsValueType || type == _StringType;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static Boolean IsValue(this PropertyInfo prop)

        {

            return prop.PropertyType.IsValue();

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static IEnumerable<PropertyInfo> PublicInstanceProperties(this Type type)

        {

            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static void SetValue(this object obj, PropertyInfo prop, object value)

        {

            prop.SetValue(obj, value, null);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static void SetValue(this object obj, string propName, object value)

        {

            if (obj == null)

                throw new ArgumentNullException("The object the value is being set on cannot be null.");



            var type = obj.GetType();

            // The name is looked up on the runtime type; an unknown name leaves prop null, and the
            // next line throws NullReferenceException.
            var prop = type.GetProperty(propName);

            prop.SetValue(obj, value, null);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static void SetValue(this Object left, PropertyInfo propLeft, PropertyInfo propRight, Object right, List<KeyValuePair<string, int?>> path)

        {

            left.SetValue(propLeft, null, propRight, right, null, path);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static void SetValue(this Object left, PropertyInfo propLeft, object[] leftIndex, PropertyInfo propRight, Object right, object[] rightIndex, List<KeyValuePair<string, int?>> path)

        {

            // Reads through the path-aware GetValue, so a null right throws ArgumentNullException
            // and an unreadable or null propRight copies null. With a path, left receives the
            // value found at the path's end.
            var value = right.GetValue(propRight, rightIndex, path);

            propLeft.SetValue(left, value, leftIndex);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static bool SetValueArgsAreValid(this KeyValuePair<string, object>[] properties)

        {

            // Either throws or returns true; false is never returned.
            if (properties == null)

                throw new ArgumentNullException("properties", "The properties argument for SetProperties cannot be null");

            if (!properties.Any())

                throw new ArgumentOutOfRangeException("properties", "The properties argument for SetProperties cannot be Empty.");



            return true;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static bool SetValueArgsAreValid(this Type type, string propName, object value)

        {

            // The checks run in this order, so a null value is reported before a null type, and a
            // null value is refused even for reference or Nullable<T> properties.
            if (String.IsNullOrEmpty(propName))

                throw new ArgumentNullException("propName", "The property name is null or empty.");

            if (value == null)

                throw new ArgumentNullException(String.Format("The value to be assigned to property {0} is null.", propName));

            if (type == null)

                throw new ArgumentNullException("type");



            var props = type.GetProperties();

            // Passes when some public property of that name accepts the value. An int? property
            // takes a boxed 5 through the Nullable check, an object property takes a string
            // through IsSubclassOf, and a long property given a boxed int fails and throws below.
            if (!props.Any(pi =>

                                 {

                                     if (propName == pi.Name)

                                     {

                                         // An exact type match, or a Nullable<T> whose T equals
                                         // the value's type, is accepted. Otherwise the value's
                                         // runtime type must derive from the property type.
                                         if (pi.PropertyType != value.GetType())

                                         {

                                             // IsSubclassOf ignores implemented interfaces, so a
                                             // List<int> value for an IList<int> property does not
                                             // pass.
                                             if ((!pi.PropertyType.IsGenericNullable()) || (Nullable.GetUnderlyingType(pi.PropertyType) != value.GetType()))

                                                 return value.GetType().IsSubclassOf(pi.PropertyType);

                                         }

                                         return true;

                                     }

                                     return false;

                                 })

                )

                throw new ArgumentException("propName", String.Format("The property {0} does not exist in the {1} type or the type of value {2} cannot be safely assigned to the property.", propName, type.FullName, value.GetType().FullName));



            return true;

        }



        /// <summary>

        /// Returns similar functionality to the ICloneable.Clone object

        /// by (1) not calling the Clone method of obj and (2) instead,

        /// acquiring obj protected MemberwiseClone method to get an object that

        /// is bitwise identical to obj but is its own reference.  Enables

        /// you to ensure you have obj distinct object instead of merely calling

        /// Clone.

        /// </summary>

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static T ShallowClone<T>(this T obj) where T : class

        {

            // Lookup is on typeof(T), but MemberwiseClone copies the runtime object, so a derived
            // instance held as its base type is cloned as the derived type. Reference fields are
            // shared with the original.
            return obj.Invoke<T>(BindingFlags.Instance | BindingFlags.NonPublic, "MemberwiseClone", null);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static string TypeName(this Type type, bool useFullNames)

        {

            // Produces a C#-style name: the backtick arity suffix is cut and argument names are
            // appended recursively. With useFullNames false, Dictionary<string, List<int>> gives
            // "Dictionary<String, List<Int32>>". With full names, the cut also removes the
            // bracketed argument list that FullName appends after the backtick.
            var typeName = useFullNames ? type.FullName : type.Name;



            if (type.IsGenericType)

            {

                var index = typeName.IndexOf("`", StringComparison.Ordinal);

                if (index != -1)

                    typeName = typeName.Substring(0, index);



                var gtaNames = new List<string>();

                type.GetGenericArguments().ForEach(gta => gtaNames.Add(gta.TypeName(useFullNames)));



                typeName = typeName + "<" + String.Join(", ", gtaNames.ToArray()) + ">";

            }



            return typeName;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static bool UnderlyingTypeIs<T>(this Type checkType)

        {

            // Nullable<T> is unwrapped first, so typeof(int?) and typeof(int) both satisfy
            // UnderlyingTypeIs<int>, while typeof(int?) fails UnderlyingTypeIs<int?>.
            if (checkType.IsGenericType && checkType.GetGenericTypeDefinition() == typeof(Nullable<>))

                return Nullable.GetUnderlyingType(checkType) == typeof(T);

            return checkType == typeof(T);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static bool ValuesEqual(this IEnumerable left, System.Collections.IEnumerable right)

        {

            return left.ValuesEqual(right, BindingFlags.Public | BindingFlags.Instance);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static bool ValuesEqual(this IEnumerable left, System.Collections.IEnumerable right, BindingFlags flags)

        {

            // Two nulls are equal, one null is not, and runtime types must match exactly, so a
            // List<int> never equals an int[] with the same items. Distinct instances are compared
            // position by position after ToObjectArray through the object overload, stopping at
            // the first mismatch.
            var bothAreDefault = left == null && right == null;

            var neitherAreDefault = left != null && right != null;

            if (neitherAreDefault)

            {

                var type = left.GetType();

                neitherAreDefault = type == right.GetType();

                if (neitherAreDefault)

                {

                    neitherAreDefault = ReferenceEquals(left, right);

                    if (!neitherAreDefault)

                    {

                        var leftArray = left.ToObjectArray();

                        var rightArray = right.ToObjectArray();



                        var len = leftArray.Length;

                        neitherAreDefault = leftArray.Length == rightArray.Length;

                        if (neitherAreDefault)

                        {

                            for (var i = 0; i < len && neitherAreDefault != false; i++)

                                neitherAreDefault = leftArray[i].ValuesEqual(rightArray[i], i.ToString(), flags);

                        }

                    }

                }

            }



            return bothAreDefault || neitherAreDefault;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static bool ValuesEqual(this object left, object right)

        {

            return left.ValuesEqual(right, null, BindingFlags.Public | BindingFlags.Instance);

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static bool ValuesEqual(this object left, object right, string propName, BindingFlags flags)

        {

            // Equality is decided in stages: nulls, exact runtime type, reference identity, then
            // kind. Value types and strings use Equals, collections go to the IEnumerable
            // overload, and other objects are equal when every property selected by flags compares
            // equal recursively. Example: two separate instances of a class whose only properties
            // are Name "a" and Age 3 are equal, whether or not the class overrides Equals.
            var bothAreDefault = left == null && right == null;

            var neitherAreDefault = left != null && right != null;

            if (neitherAreDefault)

            {

                var type = left.GetType();

                neitherAreDefault = type == right.GetType();

                if (neitherAreDefault)

                {

                    neitherAreDefault = ReferenceEquals(left, right);

                    if (!neitherAreDefault)

                    {

                        if (type.IsValue())

                            neitherAreDefault = left.Equals(right);

                        else

                            if (left is System.Collections.IEnumerable)

                                neitherAreDefault = ((System.Collections.IEnumerable)left).ValuesEqual((System.Collections.IEnumerable)right, flags);

                            else

                            {

                                // Only properties are compared, never fields; the default flags
                                // select public instance properties.
                                var propInfos = type.GetProperties(flags);

                                neitherAreDefault = propInfos.All(prop => prop.GetValue(left, null).ValuesEqual(prop.GetValue(right, null), prop.Name, flags));

                            }

                    }

                }

            }



            return bothAreDefault || neitherAreDefault;

        }



        [EditorBrowsableAttribute(EditorBrowsableState.Never)]

        public static object ValueTypeDefault(this Type type)

        {

            object defValue;

            // A table hit returns its boxed zero. A miss, such as double, an enum or a class,
            // falls through to CalcDefault for a zeroed value or null.
            _defaults.TryGetValue(type, out defValue);



            var result = defValue ?? CalcDefault(type);

            defValue = result;



            return result;

        }



        /// <summary>
        /// Every entry is non-null, so a hit never falls through to CalcDefault.
        /// </summary>
        private static readonly Dictionary<Type, object> _defaults = new Dictionary<Type, object>

        {

            { typeof(bool), false },

            { typeof(byte), (byte)0 },

            { typeof(char), '\0' },

            { typeof(decimal), (decimal)0 },

            { typeof(float), (float)0 },

            { typeof(Guid), Guid.Empty },

            { typeof(int), 0 },

            { typeof(long), (long)0 },

            { typeof(sbyte), (sbyte)0 },

            { typeof(short), (short)0 },

            { typeof(uint), (uint)0 },

            { typeof(ulong), (ulong)0 },

            { typeof(ushort), (ushort)0 }

        };

    }

}
