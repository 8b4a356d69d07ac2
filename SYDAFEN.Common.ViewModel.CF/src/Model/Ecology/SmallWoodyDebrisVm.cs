/*
 * Presents one SmallWoodyDebrisMeasurement to a view for a single transect, exposing its decay
 * class and the piece counts of tally classes "1", "2" and "3" as notifying properties.
 * Measurement must be assigned first, because the DecayClass and TransectId setters and the tally
 * code all read it. Assigning TransectId then loads each count from the measurement's tallies.
 * Setting a count goes through SetTally, which creates, revives, updates or removes the matching
 * SmallWoodyDebrisTally in both the cached Tallies collection and the measurement's own
 * collection.
 */
namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
    using System;
    using System.Linq;
    using Domain.Attributes;
    using Domain.Data;
    using Utility.BaseClass;
    using Utility.Extensions;
    using Utility.Tracking;

    public class SmallWoodyDebrisVm : IdSelfTracking
    {
        private string _decayClass;
        private SmallWoodyDebrisMeasurement _measurement;
        /// <summary>
        /// Backing values for classes "1", "2" and "3"; null means no tally is kept for that class
        /// on the current transect.
        /// </summary>
        private int? _pieceCount1;
        private int? _pieceCount2;
        private int? _pieceCount3;
        /// <summary>
        /// Filtered working copy of the measurement's tallies, filled on the first read of Tallies.
        /// </summary>
        private IIdSelfTrackingCollection<SmallWoodyDebrisTally> _tallies;
        private Guid _transectId;

        [LookupSource("DecayClass")]
        public string DecayClass
        {
            get { return _decayClass; }
            set
            {
                SetNotifiable(() => DecayClass, value, ref _decayClass);
                // Writes through, so the measurement entity carries the same decay class as this
                // view model; a null Measurement makes this throw.
                Measurement.DecayClass = value;
            }
        }

        public SmallWoodyDebrisMeasurement Measurement
        {
            get { return _measurement; }
            // The value must not be null, since its Id is read at once; the DecayClass assignment
            // below also writes the same value back into this measurement.
            set
            {
                _measurement = value;
                Id = _measurement.Id;
                DecayClass = _measurement.DecayClass;
            }
        }

        public int? PieceCount1
        {
            get { return _pieceCount1; }
            set
            {
                SetNotifiable(() => PieceCount1, value, ref _pieceCount1);
                SetTally("1", value);
            }
        }

        public int? PieceCount2
        {
            get { return _pieceCount2; }
            set
            {
                SetNotifiable(() => PieceCount2, value, ref _pieceCount2);
                SetTally("2", value);
            }
        }

        public int? PieceCount3
        {
            get { return _pieceCount3; }
            set
            {
                SetNotifiable(() => PieceCount3, value, ref _pieceCount3);
                SetTally("3", value);
            }
        }

        private IIdSelfTrackingCollection<SmallWoodyDebrisTally> Tallies
        {
            get
            {
                // Built once from the tallies whose TransectId equals the current TransectId and
                // kept in _tallies, so later reads return that same collection.
                return _tallies ?? (_tallies = Measurement.SmallWoodyDebrisTallies
                    .Where(tally => tally.TransectId == TransectId)
                    .ToIdSelfTrackingCollection(false));
            }
        }

        public Guid TransectId
        {
            get { return _transectId; }
            // Each count is assigned through its setter, so loading also runs SetTally: a stored
            // count of 4 for class "1" is read and written back as 4 to the same tally, while a
            // missing class gives null and removes nothing.
            set
            {
                _transectId = value;
                PieceCount1 = PieceCount("1");
                PieceCount2 = PieceCount("2");
                PieceCount3 = PieceCount("3");
            }
        }

        private static object GetProxy(object obj, string name)
        {
            // Returns null for a null object; a name outside the switch is passed to
            // ProxyData.GetProxyOutOfRange and, if that call returns, also yields null.
            object proxy = null;
            if (obj != null)
            {
                var smallWoodyDebrisVm = (SmallWoodyDebrisVm)obj;
                switch (name)
                {
                    case "Id":
                        proxy = smallWoodyDebrisVm.Id;
                        break;
                    case "DecayClass":
                        proxy = smallWoodyDebrisVm.DecayClass;
                        break;
                    case "Measurement":
                        proxy = smallWoodyDebrisVm.Measurement;
                        break;
                    case "PieceCount1":
                        proxy = smallWoodyDebrisVm.PieceCount1;
                        break;
                    case "PieceCount2":
                        proxy = smallWoodyDebrisVm.PieceCount2;
                        break;
                    case "PieceCount3":
                        proxy = smallWoodyDebrisVm.PieceCount3;
                        break;
                    case "TransectId":
                        proxy = smallWoodyDebrisVm.TransectId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return proxy;
        }

        private int? PieceCount(string classCode)
        {
            // SingleOrDefault throws when two tallies share the class and transect, so each class
            // needs at most one tally per transect.
            SmallWoodyDebrisTally count = Tallies == null ? null : Tallies.SingleOrDefault(tally => tally.TransectId == TransectId && tally.Class == classCode);
            return count == null ? (int?)null : count.PieceCount;
        }

        private void SetTally(string classCode, int? count)
        {
            if (count.HasValue)
            {
                // All returns true on an empty collection, so the first non-null count on a
                // transect with no tallies takes the create branch.
                if (Tallies.All(tally => tally.Class != classCode && tally.TransectId == TransectId))
                {
                    // create
                    // check to see if they were deleted (ex. 0 and again 5) and uses the old one instead of creating a new one
                    SmallWoodyDebrisTally tally =
                        Tallies.Deleted.Cast<SmallWoodyDebrisTally>().SingleOrDefault(t => t.Class == classCode && t.TransectId == TransectId)
                        ??
                        new SmallWoodyDebrisTally
                            {
                                Class = classCode,
                                SmallWoodyDebrisMeasurementId = Measurement.Id,
                                TransectId = TransectId
                            };
                    // have to track both instances to update db prop
                    Tallies.Add(tally);
                    Measurement.SmallWoodyDebrisTallies.Add(tally);
                }
                // update
                Tallies.Single(tally => tally.Class == classCode && tally.TransectId == TransectId).PieceCount = count.Value;
            }
            else
            {
                // remove
                SmallWoodyDebrisTally tally = Tallies.SingleOrDefault(t => t.Class == classCode && t.TransectId == TransectId);
                if (tally != null)
                {
                    // need to track two instances to keep db & viewmodel collection intact
                    Tallies.Remove(tally);
                    Measurement.SmallWoodyDebrisTallies.Remove(tally);
                }
            }
        }
    }
}
