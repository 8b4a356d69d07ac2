/*
 * Holds a plot within a site: its optional number, its category and the trees in it, plus
 * inherited comments. The constructor gives every new Plot an empty Trees list, so a Plot built by
 * ORM_SetProxy starts with a usable collection. Map reads the inherited columns through base.Map
 * and then SiteId, Number and Category. The static proxy methods get or set one property by name
 * and pass unknown names to ProxyData.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
    // Inherits CommentedEntity
    [Entity]
    internal class Plot : CommentedEntity
    {
        /// <summary>
        /// Trees starts as an empty list rather than null; it is not a Field and Map never fills
        /// it, so it changes only when other code sets it or adds to it.
        /// </summary>
        public Plot()
        {
            Trees = new List<Tree>();
        }

        [Field(Ordinal = 1)]
        public Guid SiteId { get; set; }
        [Reference]
        public Site Site { get; set; }
        [Field(Ordinal = 2)]
        public Int32? Number { get; set; }
        [Field(Ordinal = 3)]
        public PlotCategory Category { get; set; }

        /// <summary>
        /// Not read from a column; a Trees value given to ORM_SetProxy replaces the whole
        /// collection reference rather than adding to it.
        /// </summary>
        [Reference]
        public ICollection<Tree> Trees { get; set; }

        public override int Map(object[] results)
        {
            // base.Map returns the index of the first Plot column; Plot reads three more columns
            // from there and returns that index plus three.
            Int32 ordinal = base.Map(results);
            SiteId = (Guid)results[ordinal++];
            Number = (Int32?)results[ordinal++].DbNullable();
            Category = (PlotCategory)results[ordinal++].DbNullable();
            return ordinal;
        }

        /// <summary>
        /// Returns the named value boxed, so Category comes back as a boxed PlotCategory and Number
        /// as a boxed Int32 or null; a null obj gives null.
        /// </summary>
        private static Object ORM_GetProxy(Object obj, String name)
        {
            Object proxyValue = null;
            if (obj != null)
            {
                Plot entity = (Plot)obj;
                switch (name)
                {
                    case "Id":
                        proxyValue = entity.Id;
                        break;
                    case "Comments":
                        proxyValue = entity.Comments;
                        break;
                    case "Category":
                        proxyValue = entity.Category;
                        break;
                    case "Number":
                        proxyValue = entity.Number;
                        break;
                    case "Site":
                        proxyValue = entity.Site;
                        break;
                    case "SiteId":
                        proxyValue = entity.SiteId;
                        break;
                    case "Trees":
                        proxyValue = entity.Trees;
                        break;
                    default:
                        // Will throw an exception
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }
            return proxyValue;
        }

        private static Plot ORM_SetProxy(Object obj, IEnumerable<NameValue> nameValues)
        {
            // Starts from obj, or from a new Plot with its empty Trees list when obj is null, and
            // applies the pairs in order, so the last duplicate name wins.
            Plot entity = (obj == null) ? new Plot() : (Plot)obj;
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (string)nameValue.Value;
                        break;
                    case "Category":
                        // Category is unboxed to the enum, so the value must be a boxed
                        // PlotCategory or a boxed value of its underlying type; null throws.
                        entity.Category = (PlotCategory)nameValue.Value;
                        break;
                    case "Number":
                        // Number is cast to a nullable Int32, so a null value for Number
                        // clears it, matching the nullable property.
                        entity.Number = (Int32?)nameValue.Value;
                        break;
                    case "Site":
                        entity.Site = (Site)nameValue.Value;
                        break;
                    case "SiteId":
                        entity.SiteId = (Guid)nameValue.Value;
                        break;
                    case "Trees":
                        // Replaces the list set by the constructor; passing null leaves Trees
                        // null.
                        entity.Trees = (ICollection<Tree>)nameValue.Value;
                        break;
                    default:
                        // Will throw an exception
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });
            return entity;
        }
    }
}
