/*
 * Stores the link between a document and a site visit, with a Type text of at most 10 characters,
 * and lets the ORM fill and read it. Map reads a result row after the base columns. The two static
 * proxy methods get or set members by name and hand any unknown name to ProxyData.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Base;
using SYDAFEN.Common.Data.CRUD.Read.Model;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Exception;
using SYDAFEN.Common.Utility.Base.Validation;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity
{
	[EntityAttribute]
	[UniqueAttribute("DocumentId","SiteVisitId")]
	internal class SiteDiagram : EntityData
	{
	
		[ReferenceAttribute]
		public Document Document{get;set;}

		
		[FieldAttribute(Ordinal=2)]
		public System.Guid DocumentId{get;set;}

		[ReferenceAttribute]
		public SiteVisit SiteVisit{get;set;}

		
		[FieldAttribute(Ordinal=1)]
		public System.Guid SiteVisitId{get;set;}

		
		[FieldAttribute(Ordinal=3,Length=10)]
		public System.String Type{get;set;}


		/// <summary>
		/// Columns are read in Ordinal order (SiteVisitId, then DocumentId, then Type), starting at
		/// the index base.Map returns. If base.Map returns 1, this reads indexes 1, 2 and 3 and
		/// returns 4 so reading can continue.
		/// </summary>
		public override int Map(object[] results)
		{
			
			int l_nextIndex = base.Map(results);
				// The Guid columns are unboxed directly, so a null or DBNull here throws; only
				// Type goes through DbNullable.
				SiteVisitId =	(System.Guid)results[l_nextIndex++];
				DocumentId =	(System.Guid)results[l_nextIndex++];
				Type = (System.String)results[l_nextIndex++].DbNullable();
			return l_nextIndex;
		}


		/// <summary>
		/// Returns null when obj is null. A name not in the switch goes to
		/// ProxyData.GetProxyOutOfRange, and if that call returns, null is returned.
		/// </summary>
		private static object ORM_GetProxy(object obj , string name)
		{
			object value = null;
			
			if (obj != null)
			{
				var src = (SiteDiagram)obj;
				switch (name)
				{
					
					case "Id":
						value = src.Id;
						break;
					case "Document":
						value = src.Document;
						break;
					case "DocumentId":
						value = src.DocumentId;
						break;
					case "SiteVisit":
						value = src.SiteVisit;
						break;
					case "SiteVisitId":
						value = src.SiteVisitId;
						break;
					case "Type":
						value = src.Type;
						break;
					default:
						ProxyData.GetProxyOutOfRange(name, src);
						break;
				}
			}
			return value;
		}

		/// <summary>
		/// Applies each pair in sequence to obj, or to a new SiteDiagram when obj is null, and
		/// returns that instance. A later pair with the same name overwrites an earlier one, and a
		/// value of the wrong type fails its cast.
		/// </summary>
		private static SiteDiagram ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
		{
			var entity = obj != null ? (SiteDiagram)obj : new SiteDiagram();
			nameValues.ForEach
			(
				nameValue =>
				{
					switch (nameValue.Name)
					{
						
						case "Id":
							entity.Id = (System.Guid) nameValue.Value;
							break;
						case "Document":
							entity.Document = (Document) nameValue.Value;
							break;
						case "DocumentId":
							entity.DocumentId = (System.Guid) nameValue.Value;
							break;
						case "SiteVisit":
							entity.SiteVisit = (SiteVisit) nameValue.Value;
							break;
						case "SiteVisitId":
							entity.SiteVisitId = (System.Guid) nameValue.Value;
							break;
						case "Type":
							entity.Type = (System.String) nameValue.Value;
							break;
						default:
							ProxyData.SetProxyOutOfRange(nameValue, entity);
							break;
					}
			});
			return entity;
		}
		
		

	}
}
