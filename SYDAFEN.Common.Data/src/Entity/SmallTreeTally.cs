/*
 * Holds one small-tree tally row for a plot measurement: a class code, a grid id, a count and a
 * species, keyed to its parent by PlotMeasurementId. Map reads these by position after the
 * CommentedEntity columns. The two private static proxies read and write them by name, including
 * the inherited Id and Comments, and ORM_SetProxy creates a new instance when passed null.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
	[Entity]
	internal class SmallTreeTally: CommentedEntity
	{
		#region Simple Properties

		/// <summary>
		/// Class and TreeSpecies are declared with AllowsNulls=false, and Map casts them without
		/// DbNullable. A DBNull in either slot therefore throws InvalidCastException.
		/// </summary>
		[Field(Length = 1, AllowsNulls=false)]
		[SYDAFEN.Common.Domain.Attributes.LookupSource("SmallTreeTallyClass")]
		public string Class {get;set;}

		[Field]
		public System.Guid GridId {get;set;}

		[Field]
		public int TreeCount {get;set;}

		[Field(Length = 10, AllowsNulls=false)]
		public string TreeSpecies {get;set;}
		#endregion

		#region Compound Properties

		[Field(Ordinal = 1)]
		public System.Guid PlotMeasurementId {get;set;}

		#endregion

    #region Child-to-Parent Properties

		/// <summary>
		/// Map does not fill this navigation; it is only set through ORM_SetProxy or by other code,
		/// independently of PlotMeasurementId.
		/// </summary>
		[Reference]
		public PlotMeasurement PlotMeasurement {get;set;}

		#endregion

		#region Parent-to-Child Properties

		#endregion

		#region ORM Functions

		/// <summary>
		/// Reads five slots after the base columns: PlotMeasurementId first, then the simple
		/// properties in declaration order. If base.Map returned 2, TreeSpecies comes from
		/// results[6] and 7 is returned.
		/// </summary>
		public override int Map(object[] results)
		{
			var i = base.Map(results);

			PlotMeasurementId = (System.Guid)results[i++];
			Class = (string)results[i++];
			GridId = (System.Guid)results[i++];
			TreeCount = (int)results[i++];
			TreeSpecies = (string)results[i++];

			return i;
		}

		/// <summary>
		/// A null obj yields null. Unknown names go to GetProxyOutOfRange, and if that call
		/// returns, the result is null.
		/// </summary>
		private static object ORM_GetProxy(object obj, string name)
		{
			object result = null;

			if (obj != null)
			{
				var entity = (SmallTreeTally)obj;

				switch (name)
				{
					case "Id": result = entity.Id; break;
					case "Comments": result = entity.Comments; break;
					case "Class": result = entity.Class; break;
					case "GridId": result = entity.GridId; break;
					case "TreeCount": result = entity.TreeCount; break;
					case "TreeSpecies": result = entity.TreeSpecies; break;
					case "PlotMeasurement": result = entity.PlotMeasurement; break;
					case "PlotMeasurementId": result = entity.PlotMeasurementId; break;
					default: SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, entity); break;
				}
			}

			return result;
		}

		/// <summary>
		/// Casts must match the boxed type exactly, and a null value for GridId, TreeCount or
		/// PlotMeasurementId throws NullReferenceException. If a name repeats, the value applied
		/// last wins.
		/// </summary>
		private static SmallTreeTally ORM_SetProxy(object obj, IEnumerable<SYDAFEN.Common.Utility.BaseClass.NameValue> nameValues)
		{
			var entity = obj == null ? new SmallTreeTally() : (SmallTreeTally)obj;

			nameValues.ForEach(nameValue =>
			{
				switch (nameValue.Name)
				{
					case "Id": entity.Id = (System.Guid)nameValue.Value; break;
					case "Comments": entity.Comments = (string)nameValue.Value; break;
					case "Class": entity.Class = (string)nameValue.Value; break;
					case "GridId": entity.GridId = (System.Guid)nameValue.Value; break;
					case "TreeCount": entity.TreeCount = (int)nameValue.Value; break;
					case "TreeSpecies": entity.TreeSpecies = (string)nameValue.Value; break;
					case "PlotMeasurement": entity.PlotMeasurement = (PlotMeasurement)nameValue.Value; break;
					case "PlotMeasurementId": entity.PlotMeasurementId = (System.Guid)nameValue.Value; break;
					default: SYDAFEN.Common.Utility.BaseClass.ProxyData.SetProxyOutOfRange(nameValue, entity); break;
				}
			});

			return entity;
		}
		#endregion
	}
}
