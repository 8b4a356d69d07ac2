/*
 * View model for one tree loss indicator row, mapped to the TreeLossIndicator entity and tracked
 * through Set. Every tracked setter then calls TryToPurge, which sets IsDeleted to IsEmpty. A row
 * whose five value fields are all blank is therefore marked deleted, and filling any one of them
 * clears the flag again. TreeMeasurementId is a plain property outside that cycle. GetProxy is
 * public and returns a value by property name.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.ViewModel.TreeDetail
{
    [EntityMap("TreeLossIndicator")]
    public class TreeLossIndicatorVm: IdSelfTracking
    {
        private string _code;
        private int? _frequency;
        private float? _locationFrom;
        private float? _locationTo;
        private string _treeLossIndicatorLocation;

        [EntityMap]
        [LookupSource("TreeLossIndicator")]
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // TryToPurge runs after Set so that IsEmpty sees the new value.
                Set(ref _code, value);
                TryToPurge();
            }
        }

        [EntityMap]
        public int? Frequency
        {
            get
            {
                return _frequency;
            }
            set
            {
                Set(ref _frequency, value);
                TryToPurge();
            }
        }

        [EntityMap]
        public float? LocationFrom
        {
            get
            {
                return _locationFrom;
            }
            set
            {
                Set(ref _locationFrom, value);
                TryToPurge();
            }
        }

        [EntityMap]
        public float? LocationTo
        {
            get
            {
                return _locationTo;
            }
            set
            {
                Set(ref _locationTo, value);
                TryToPurge();
            }
        }

        [EntityMap]
        [LookupSource("TreeLossIndicatorLocation")]
        public string TreeLossIndicatorLocation
        {
            get
            {
                return _treeLossIndicatorLocation;
            }
            set
            {
                Set(ref _treeLossIndicatorLocation, value);
                TryToPurge();
            }
        }

        /// <summary>
        /// Does not go through Set and is not part of IsEmpty, so changing it leaves IsDeleted as
        /// it is.
        /// </summary>
        [EntityMap]
        public Guid TreeMeasurementId { get; set; }
        public bool IsEmpty
        {
            get
            {
                // Blank means null or whitespace for the two strings and null for the numbers, so
                // a Frequency or LocationFrom of 0 still counts as filled. Example: with only Code
                // set to "  ", this is true.
                return Code.IsNullOrWhiteSpace() &&
                        LocationTo == null &&
                         LocationFrom == null &&
                          Frequency == null &&
                           TreeLossIndicatorLocation.IsNullOrWhiteSpace();
            }
        }
        /// <summary>
        /// A null obj gives null, and an obj that is not a TreeLossIndicatorVm makes the cast
        /// throw; with no default case, an unknown name just returns null.
        /// </summary>
        public static object GetProxy(object obj, string name)
        {
            object res = null;
            if (obj != null)
            {
                var v = (TreeLossIndicatorVm)obj;
                switch (name)
                {
                    case "Id":
                        {
                            res = v.Id;
                            break;
                        }
                    case "Code":
                        {
                            res = v.Code;
                            break;
                        }
                    case "Frequency":
                        {
                            res = v.Frequency;
                            break;
                        }
                    case "LocationFrom":
                        {
                            res = v.LocationFrom;
                            break;
                        }
                    case "LocationTo":
                        {
                            res = v.LocationTo;
                            break;
                        }
                    case "TreeLossIndicatorLocation":
                        {
                            res = v.TreeLossIndicatorLocation;
                            break;
                        }
                    case "TreeMeasurementId":
                        {
                            res = v.TreeMeasurementId;
                            break;
                        }
                }
            }
            return res;
        }
      

        /// <summary>
        /// Two-way, unlike TreeDamage: clearing the last field sets IsDeleted to true, and filling
        /// any field sets it back to false, even for a row whose IsDeleted was set some other way.
        /// </summary>
        public void TryToPurge()
        {
            IsDeleted = IsEmpty;
        }
    }
}
