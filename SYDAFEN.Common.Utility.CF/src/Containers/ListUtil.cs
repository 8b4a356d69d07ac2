				using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace SYDAFEN.Common.Utility.Containers
{
	/// <summary>
	/// This class encapsulates method with various signatures for working with Lists or Collections
	/// </summary>
	public static class ListUtil
	{
	    #region Properties
		/// <summary>
		/// Converts a list of unknown type to a known list/enumeration/vector/etc
		/// </summary>
		/// <typeparam name="T">Give target from the list</typeparam>
		/// <param name="items">Variable list</param>
		/// <returns>Returns a typed collection</returns>
		public static IEnumerable<T> ConvertTo<T>(this IEnumerable items)
		{
			var targetType = typeof(T);
			// Evaluation is deferred, so a failed ChangeType conversion throws when the result is
			// enumerated, not here. The null provider means the current culture is used.
			return from object item in items select (T)System.Convert.ChangeType(item, targetType, null);
		}

		/// <summary>
		/// Converts a list of unknown type to a known list/enumeration/vector/etc
		/// </summary>
		/// <typeparam name="T">Give target from the list</typeparam>
		/// <param name="items">Variable list</param>
		/// <returns>Returns a typed list</returns>
		public static List<T> ConvertToList<T>(this IEnumerable items)
		{
			// ToList forces the conversion, so any conversion failure surfaces at this call.
			var list = ConvertTo<T>(items).ToList();
			list.Capacity = list.Count;
			return list;
		}

		/// <summary>
		/// This picks the generic ConvertToList&lt;T&gt;. The non-generic overload is excluded
		/// because it is not a generic method definition.
		/// </summary>
		private static readonly MethodInfo _ConvertMethodInfo = typeof(ListUtil).GetMethods(BindingFlags.Static | BindingFlags.Public)
			.Single(m => m.IsGenericMethodDefinition && m.Name == "ConvertToList");

		/// <summary>
		/// Converts a list of unknown type to a known list/enumeration/vector/etc
		/// </summary>
		/// <param name="items">Variable list</param>
		/// <param name="targetType">Target list type (must be a Collection or List)</param>
		/// <returns>Returns an IList</returns>
		public static IList ConvertToList(this IEnumerable items, System.Type targetType)
		{
			// targetType is the element type T, not the list type. The result is a List of that
			// element type.
			var mi = _ConvertMethodInfo.MakeGenericMethod(new[] { targetType });
			return (IList)mi.Invoke(null, new object[] { items });
		}
		#endregion Properties
	}
}
