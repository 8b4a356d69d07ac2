/*
 * Persisted non-vegetated cover row tied to a calibration call. Map fills it from a positional
 * result array after the base columns. The two static proxy methods are declared new to hide the
 * base ones, and they read and write its members by name.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
	[Entity]
	[Serializable]
	internal class NonVegetatedCover : EntityData
	{
		[Reference]
		public CalibrationCall CalibrationCall { get; set; }

		[Field]
		public Guid CalibrationCallId { get; set; }

		[Field]
		public string Category { get; set; }

		[Field]
		public int? CoverPercent { get; set; }

		public override int Map(object[] results)
		{
			var i = base.Map(results);
			// CalibrationCallId skips DbNullable, so that column must hold a Guid. The other two
			// columns accept DBNull as null.
			CalibrationCallId = (Guid)results[i++];
			Category = (string) results[i++].DbNullable();
			CoverPercent = (int?) results[i++].DbNullable();
			return i;
		}

		/// <summary>
		/// Returns null for a null object. An unknown name goes to GetProxyOutOfRange, and if that
		/// call returns, the result stays null.
		/// </summary>
		new private static object ORM_GetProxy(object obj, string name)
		{
			object proxy = null;
			if (obj != null)
			{
				var it = (NonVegetatedCover)obj;
				switch (name)
				{
					case "Id":
						proxy = it.Id;
						break;
					case "CalibrationCall":
						proxy = it.CalibrationCall;
						break;
					case "CalibrationCallId":
						proxy = it.CalibrationCallId;
						break;
					case "Category":
						proxy = it.Category;
						break;
					case "CoverPercent":
						proxy = it.CoverPercent;
						break;
					default:
						name.GetProxyOutOfRange(it);
						break;
				}
			}

			return proxy;
		}

		new private static NonVegetatedCover ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
		{
			// A null object yields a fresh instance, and the pairs are then applied one by one.
			// Each cast needs the exact boxed type; for example, CoverPercent takes a boxed int or
			// null.
			var it = obj != null ? (NonVegetatedCover)obj : new NonVegetatedCover();
			nameValues.ForEach(nameValue =>
			{
				switch (nameValue.Name)
				{
					case "Id":
						it.Id = (Guid)nameValue.Value;
						break;
					case "CalibrationCall":
						it.CalibrationCall = (CalibrationCall)nameValue.Value;
						break;
					case "CalibrationCallId":
						it.CalibrationCallId = (Guid)nameValue.Value;
						break;
					case "Category":
						it.Category = (string)nameValue.Value;
						break;
					case "CoverPercent":
						it.CoverPercent = (int?)nameValue.Value;
						break;
					default:
						nameValue.SetProxyOutOfRange(it);
						break;
				}
			});

			return it;
		}
	}
}
