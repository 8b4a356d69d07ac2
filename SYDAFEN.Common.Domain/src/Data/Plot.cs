/*
 * Describes a plot within a site, with a category, an optional number and a tracked collection of
 * trees, plus the Id and comments of its base class. GetProxy reads each of these properties by
 * name from a plot passed in as an object.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("Plot")]
    public class Plot : CommentedIdSelfTracking
    {
        public Plot()
        {
            // Trees starts as an empty collection, so trees can be added without a null check.
            Trees = new IdSelfTrackingCollection<Tree>();
        }

        private PlotCategory _category;
        [EntityMap]
        public PlotCategory Category
        {
            get { return _category; }
            set { Set("Category", value, ref _category); }
        }

        private int? _number;
        [EntityMap]
        public int? Number
        {
            get { return _number; }
            set { Set("Number", value, ref _number); }
        }

        /// <summary>
        /// Site is a plain auto-property with no Set call; only SiteId is mapped.
        /// </summary>
        public Site Site { get; set; }

        private Guid _siteId;
        [EntityMap]
        public Guid SiteId
        {
            get { return _siteId; }
            set { Set("SiteId", value, ref _siteId); }
        }

        private IIdSelfTrackingCollection<Tree> _trees;
        public IIdSelfTrackingCollection<Tree> Trees
        {
            get { return _trees; }
            set { SetObject("Trees", value, ref _trees); }
        }

        /// <summary>
        /// Returns the named property boxed as an object, e.g. a boxed Guid for Id or SiteId. It
        /// returns null for a null plot or a null Number. The cast throws for an object that is not
        /// a Plot. A name outside the listed cases goes to ProxyData.GetProxyOutOfRange, and
        /// objReturn stays null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object objReturn = null;
            if (obj != null)
            {
                var plot = (Plot)obj;

                switch (name)
                {
                    case "Id":
                        objReturn = plot.Id;
                        break;
                    case "Comments":
                        objReturn = plot.Comments;
                        break;
                    case "Category":
                        objReturn = plot.Category;
                        break;
                    case "Number":
                        objReturn = plot.Number;
                        break;
                    case "Site":
                        objReturn = plot.Site;
                        break;
                    case "SiteId":
                        objReturn = plot.SiteId;
                        break;
                    case "Trees":
                        objReturn = plot.Trees;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return objReturn;
        }
    }
}
