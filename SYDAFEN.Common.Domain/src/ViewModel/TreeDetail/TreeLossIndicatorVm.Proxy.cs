/*
 * View model mapped by EntityMap to the entity named TreeLossIndicator. Each of the five editable
 * properties stores its value through Set and then calls TryToPurge, which copies IsEmpty into
 * IsDeleted. A row whose fields are all cleared therefore becomes marked deleted, and filling any
 * field marks it live again. TreeMeasurementId bypasses both Set and purging. GetProxy reads
 * properties by name and returns them as object.
 */
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Domain.ViewModel.TreeDetail
{
    [EntityMap("TreeLossIndicator")]
    public class TreeLossIndicatorVm : IdSelfTracking
    {
        [EntityMap]
        [Attributes.LookupSource("TreeLossIndicator")]
        public string Code
        {
            get => _code;
            set
            {
                Set("Code", value, ref _code);
                // Purging runs after Set so that IsEmpty sees the new value.
                TryToPurge();
            }
        }

        [EntityMap]
        public int? Frequency
        {
            get { return _frequency; }
            set
            {
                Set("Frequency", value, ref _frequency);
                TryToPurge();
            }
        }

        [EntityMap]
        public float? LocationFrom
        {
            get { return _locationFrom; }
            set
            {
                Set("LocationFrom", value, ref _locationFrom);
                TryToPurge();
            }
        }

        [EntityMap]
        public float? LocationTo
        {
            get { return _locationTo; }
            set
            {
                Set("LocationTo", value, ref _locationTo);
                TryToPurge();
            }
        }

        [EntityMap]
        [Attributes.LookupSource("TreeLossIndicatorLocation")]
        public string TreeLossIndicatorLocation
        {
            get { return _treeLossIndicatorLocation; }
            set
            {
                Set("TreeLossIndicatorLocation", value, ref _treeLossIndicatorLocation);
                TryToPurge();
            }
        }

        [EntityMap]
        public Guid TreeMeasurementId { get; set; }

        public bool IsEmpty
        {
            get
            {
                // Empty only when Code and TreeLossIndicatorLocation pass the IsNullOrWhiteSpace
                // check and all three numbers lack a value. A Frequency of 0 still has a value:
                // Frequency = 0 with every other field blank gives false, so the row is kept.
                if (Code.IsNullOrWhiteSpace() && !LocationTo.HasValue && !LocationFrom.HasValue && !Frequency.HasValue)
                {
                    return TreeLossIndicatorLocation.IsNullOrWhiteSpace();
                }

                return false;
            }
        }

        #region Private Fields

        private string _code;
        private int? _frequency;
        private float? _locationFrom;
        private float? _locationTo;
        private string _treeLossIndicatorLocation;

        #endregion

        /// <summary>
        /// A null obj gives null, and an object of another type makes the cast throw. There is no
        /// default case, so an unknown name also returns null.
        /// </summary>
        public static object GetProxy(object obj, string name)
        {
            object proxy = null;
            if (obj != null)
            {
                var treeLossIndicatorVm = (TreeLossIndicatorVm)obj;

                switch (name)
                {
                    case "Id":
                        proxy = treeLossIndicatorVm.Id;
                        break;
                    case "Code":
                        proxy = treeLossIndicatorVm.Code;
                        break;
                    case "Frequency":
                        proxy = treeLossIndicatorVm.Frequency;
                        break;
                    case "LocationFrom":
                        proxy = treeLossIndicatorVm.LocationFrom;
                        break;
                    case "LocationTo":
                        proxy = treeLossIndicatorVm.LocationTo;
                        break;
                    case "TreeLossIndicatorLocation":
                        proxy = treeLossIndicatorVm.TreeLossIndicatorLocation;
                        break;
                    case "TreeMeasurementId":
                        proxy = treeLossIndicatorVm.TreeMeasurementId;
                        break;
                }
            }
            return proxy;
        }

        /// <summary>
        /// Overwrites IsDeleted on every call. For example, with IsDeleted set true elsewhere,
        /// assigning Code = "X" makes IsEmpty false and resets IsDeleted to false.
        /// </summary>
        public void TryToPurge()
        {
            IsDeleted = IsEmpty;
        }
    }
}
