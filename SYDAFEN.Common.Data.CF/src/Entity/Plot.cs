/*
 * Represents a plot on a site as an ORM entity with comments, a site key, an optional number, a
 * category and its trees. Map reads the site key, number and category positionally after
 * CommentedEntity has taken its columns. ORM_GetProxy and ORM_SetProxy expose the same properties
 * by name, including the inherited Id and Comments.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity]
    internal class Plot : CommentedEntity
    {
        /// <summary>
        /// Starting Trees as an empty list gives every new Plot, including one created by
        /// ORM_SetProxy with a null obj, a non-null collection.
        /// </summary>
        public Plot()
        {
            Trees = new List<Tree>();
        }

        [Field(Ordinal = 3)]
        public PlotCategory Category { get; set; }
        [Field(Ordinal = 2)]
        public int? Number { get; set; }
        [Reference]
        public Site Site { get; set; }
        [Field(Ordinal = 1)]
        public Guid SiteId { get; set; }
        [Reference]
        public ICollection<Tree> Trees { get; set; }

        /// <summary>
        /// Column order follows the ordinals SiteId (1), Number (2) and Category (3). Site and
        /// Trees are not read here, so after Map they keep whatever they held before, an empty
        /// Trees list for a new Plot.
        /// </summary>
        public override int Map(object[] results)
        {
            var index = base.Map(results);
            SiteId = (Guid)results[index++];
            Number = (int?)results[index++].DbNullable();
            // Category is a non-nullable enum, so if the value at this position is null, the
            // unboxing cast throws, whereas Number tolerates null through int?.
            Category = (PlotCategory)results[index++].DbNullable();
            return index;
        }

        #region ORM Generated Code

        /// <summary>
        /// Gives null for a null obj. For a name outside the listed properties, it calls
        /// GetProxyOutOfRange and then returns null unless that handler throws.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            if (obj != null)
            {
                var item = (Plot)obj;
                switch (name)
                {
                    case "Id":
                        value = item.Id;
                        break;
                    case "Comments":
                        value = item.Comments;
                        break;
                    case "Category":
                        value = item.Category;
                        break;
                    case "Number":
                        value = item.Number;
                        break;
                    case "Site":
                        value = item.Site;
                        break;
                    case "SiteId":
                        value = item.SiteId;
                        break;
                    case "Trees":
                        value = item.Trees;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, item);
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// Updates the given Plot or a new one, applying each name/value pair in turn so that a
        /// repeated name ends with its last value.
        /// </summary>
        private static Plot ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            Plot entity = obj != null ? (Plot)obj : new Plot();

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
                                               entity.Category = (PlotCategory)nameValue.Value;
                                               break;
                                           case "Number":
                                               entity.Number = (int?)nameValue.Value;
                                               break;
                                           case "Site":
                                               entity.Site = (Site)nameValue.Value;
                                               break;
                                           case "SiteId":
                                               entity.SiteId = (Guid)nameValue.Value;
                                               break;
                                           case "Trees":
                                               // The supplied collection object replaces the
                                               // constructor's empty list outright; a null value
                                               // leaves Trees null.
                                               entity.Trees = (ICollection<Tree>)nameValue.Value;
                                               break;
                                           default:
                                               ProxyData.SetProxyOutOfRange(nameValue, entity);
                                               break;
                                       }
                                   });

            return entity;
        }

        #endregion

    }
}
