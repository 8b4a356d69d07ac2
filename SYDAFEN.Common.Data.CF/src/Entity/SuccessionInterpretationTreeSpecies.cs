/*
 * Persisted tree species entry of a succession interpretation. Map reads its columns by position
 * after the base columns. The static proxy pair hides the base versions and gets or sets members
 * by name, sending unknown names to the out-of-range helpers.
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
	internal class SuccessionInterpretationTreeSpecies : EntityData
	{
		[Field(Length = 1, AllowsNulls = false)]
		public string Currency { get; set; }

		[Field]
		public int SequenceNumber { get; set; }

		[Field(Length = 10)]
		public string Species { get; set; }

		[Reference]
		public SuccessionInterpretation SuccessionInterpretation { get; set; }

		[Field(Ordinal = 1)]
		public Guid SuccessionInterpretationId { get; set; }

		public override int Map(object[] results)
		{
			var i = base.Map(results);
			// The first three columns are cast without DbNullable, so a DBNull in any of them
			// fails the cast; only Species may be null.
			SuccessionInterpretationId = (Guid) results[i++];
			Currency = (string) results[i++];
			SequenceNumber = (int) results[i++];
			Species = (string) results[i++].DbNullable();
			return i;
		}

		new private static object ORM_GetProxy(object obj, string name)
		{
			// A null object gives null. The switch covers the SuccessionInterpretation reference
			// as well as its Id, so callers can fetch either one.
			object proxy = null;
			if (obj != null)
			{
				var it = (SuccessionInterpretationTreeSpecies)obj;
				switch (name)
				{
					case "Id":
						proxy = it.Id;
						break;
					case "Currency":
						proxy = it.Currency;
						break;
					case "SequenceNumber":
						proxy = it.SequenceNumber;
						break;
					case "Species":
						proxy = it.Species;
						break;
					case "SuccessionInterpretation":
						proxy = it.SuccessionInterpretation;
						break;
					case "SuccessionInterpretationId":
						proxy = it.SuccessionInterpretationId;
						break;
					default:
						name.GetProxyOutOfRange(it);
						break;
				}
			}

			return proxy;
		}

		new private static SuccessionInterpretationTreeSpecies ORM_SetProxy(object obj,
			IEnumerable<NameValue> nameValues)
		{
			// With a null object, a new entity is built from the pairs. SequenceNumber is a plain
			// int, so a null value for it fails the unboxing cast, unlike Species.
			var it = obj != null ? (SuccessionInterpretationTreeSpecies)obj : new SuccessionInterpretationTreeSpecies();
			nameValues.ForEach(nameValue =>
			{
				switch (nameValue.Name)
				{
					case "Id":
						it.Id = (Guid)nameValue.Value;
						break;
					case "Currency":
						it.Currency = (string)nameValue.Value;
						break;
					case "SequenceNumber":
						it.SequenceNumber = (int)nameValue.Value;
						break;
					case "Species":
						it.Species = (string)nameValue.Value;
						break;
					case "SuccessionInterpretation":
						it.SuccessionInterpretation = (SuccessionInterpretation)nameValue.Value;
						break;
					case "SuccessionInterpretationId":
						it.SuccessionInterpretationId = (Guid)nameValue.Value;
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
