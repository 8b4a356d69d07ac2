/*
 * Holds a small snapshot of one tree for paging through a tree list. The default constructor
 * starts with an empty instance-id list. The second constructor copies the tree's identity and
 * display fields from a TreeDetailVm and records whether it is loaded. InstanceId returns the
 * first entry of InstanceIds, or null when the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Data.TreeListPager
{
    public class PagedTreeInfo
    {
        public PagedTreeInfo()
        {
            InstanceIds = new List<Guid>(6);
        }

        public PagedTreeInfo(TreeDetailVm tvm, bool isLoaded)
        {
            // Builds a new list from the view model's tracked instance ids, so adding to or
            // removing from either list later leaves the other unchanged.
            InstanceIds = new List<Guid>(((IdSelfTracking)tvm).InstanceIds);
            InstanceIds.TrimExcess();
            TreeId = tvm.TreeId;
            // The view model must have a TreeMeasurementId, because .Value throws when it is null.
            CurrentVisitTreeMeasurementId = tvm.TreeMeasurementId.Value;
            TreeNumber = tvm.Number;
            Sector = tvm.TaggingSectorNumber;
            IsLoaded = isLoaded;
            Quadrant = tvm.Quadrant;
            Diameter = tvm.Diameter;
            Species = tvm.Species;
        }

        public List<Guid> InstanceIds { get; set; }
        public Guid? InstanceId
        {
            get
            {
                if (!InstanceIds.Any())
                {
                    return null;
                }

                return InstanceIds[0];
            }
        }
        public Guid? PreviousInstanceId { get; set; }
        public Guid TreeId { get; set; }
        public Guid? CurrentVisitTreeMeasurementId { get; set; }
        public int? TreeNumber { get; set; }

        public int? Sector { get; set; }

        public string Quadrant { get; set; }

        public float? Diameter { get; set; }

        public string Species { get; set; }

        public bool IsLoaded { get; set; }
        public bool IsDeleted { get; set; }
    }
}
