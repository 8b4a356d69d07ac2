/*
 * Presents one small woody debris measurement with a decay class and three piece counts for the
 * transect in TransectId. Each count is stored as a tally row for class code "1", "2" or "3" in
 * the measurement's SmallWoodyDebrisTallies. Measurement must be set first, since DecayClass and
 * every tally helper dereference it. Setting TransectId then reloads the three counts from the
 * matching tallies.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
    public class SmallWoodyDebrisVm : IdSelfTracking
    {
        private string _decayClass;
        private SmallWoodyDebrisMeasurement _measurement;
        private int? _pieceCount1;
        private int? _pieceCount2;
        private int? _pieceCount3;
        private IIdSelfTrackingCollection<SmallWoodyDebrisTally> _tallies;
        private Guid _transectId;

        [LookupSource("DecayClass")]
        public string DecayClass
        {
            get { return _decayClass; }
            set
            {
                SetNotifiable("DecayClass", value, ref _decayClass);
                Measurement.DecayClass = value;
            }
        }

        /// <summary>
        /// Copies the entity's Id onto this view model, then routes its DecayClass through the
        /// DecayClass setter. That setter writes the same value back to the entity. A null value
        /// throws on the Id line.
        /// </summary>
        public SmallWoodyDebrisMeasurement Measurement
        {
            get { return _measurement; }
            set
            {
                _measurement = value;

                Id = _measurement.Id;

                DecayClass = _measurement.DecayClass;
            }
        }

        /// <summary>
        /// Each count setter first updates its own field, then mirrors the value into the tally of
        /// its class; PieceCount2 and PieceCount3 use codes "2" and "3".
        /// </summary>
        public int? PieceCount1
        {
            get { return _pieceCount1; }
            set
            {
                SetNotifiable("PieceCount1", value, ref _pieceCount1);

                SetTally("1", value);
            }
        }

        public int? PieceCount2
        {
            get { return _pieceCount2; }
            set
            {
                SetNotifiable("PieceCount2", value, ref _pieceCount2);

                SetTally("2", value);
            }
        }

        public int? PieceCount3
        {
            get { return _pieceCount3; }
            set
            {
                SetNotifiable("PieceCount3", value, ref _pieceCount3);

                SetTally("3", value);
            }
        }

        /// <summary>
        /// Filters the measurement's tallies by the TransectId current at first access and caches
        /// the result. A later TransectId change doesn't rebuild it.
        /// </summary>
        private IIdSelfTrackingCollection<SmallWoodyDebrisTally> Tallies
        {
            get
            {
                return _tallies
                    ?? (_tallies = Measurement.SmallWoodyDebrisTallies
                        .Where(tally => tally.TransectId == TransectId)
                        .ToIdSelfTrackingCollection());
            }
        }

        /// <summary>
        /// Each count is read from its tally and assigned back through its setter, so fields and
        /// tallies end up equal. A class with no tally gets null, which removes nothing.
        /// </summary>
        public Guid TransectId
        {
            get { return _transectId; }
            set
            {
                _transectId = value;

                PieceCount1 = PieceCount("1");
                PieceCount2 = PieceCount("2");
                PieceCount3 = PieceCount("3");
            }
        }

        #region Proxy Members

        /// <summary>
        /// Maps a property name to its value; a null object gives null and an unknown name goes to
        /// ProxyData.GetProxyOutOfRange.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                SmallWoodyDebrisVm tObj = (SmallWoodyDebrisVm)obj;

                switch (name)
                {
                    case "Id": result = tObj.Id; break;
                    case "DecayClass": result = tObj.DecayClass; break;
                    case "Measurement": result = tObj.Measurement; break;
                    case "PieceCount1": result = tObj.PieceCount1; break;
                    case "PieceCount2": result = tObj.PieceCount2; break;
                    case "PieceCount3": result = tObj.PieceCount3; break;
                    case "TransectId": result = tObj.TransectId; break;
                    default: ProxyData.GetProxyOutOfRange(name, tObj); break;
                }
            }

            return result;
        }

        #endregion Proxy Members

        /// <summary>
        /// Returns the count of the single tally matching the current transect and class, or null
        /// when there is none. Two matches make SingleOrDefault throw.
        /// </summary>
        private int? PieceCount(string classCode)
        {
            SmallWoodyDebrisTally swdt = Tallies?
                .SingleOrDefault(tally => tally.TransectId == TransectId && tally.Class == classCode);

            if (swdt != null)
            {
                return swdt.PieceCount;
            }

            return null;
        }

        /// <summary>
        /// Keeps the cached Tallies and Measurement.SmallWoodyDebrisTallies changed together. A
        /// value ensures a tally exists and sets its PieceCount, while null removes the tally from
        /// both.
        /// </summary>
        private void SetTally(string classCode, int? count)
        {
            if (count.HasValue)
            {
                if (Tallies.All(tally => tally.Class != classCode && tally.TransectId == TransectId))
                {
                    // A tally deleted earlier for this class and transect is reused. A new one
                    // tied to the measurement and transect is built only when none was deleted.
                    SmallWoodyDebrisTally deletedTally = Tallies.Deleted.Cast<SmallWoodyDebrisTally>()
                        .SingleOrDefault(t => t.Class == classCode && t.TransectId == TransectId);

                    if (deletedTally == null)
                    {
                        deletedTally = new SmallWoodyDebrisTally
                        {
                            Class = classCode,
                            SmallWoodyDebrisMeasurementId = Measurement.Id,
                            TransectId = TransectId
                        };
                    }

                    Tallies.Add(deletedTally);

                    Measurement.SmallWoodyDebrisTallies.Add(deletedTally);
                }

                // This runs after any add, so an existing tally has only its count replaced.
                Tallies.Single(tally => tally.Class == classCode && tally.TransectId == TransectId).PieceCount = count.Value;
            }
            else
            {
                SmallWoodyDebrisTally tally = Tallies.SingleOrDefault(t => t.Class == classCode && t.TransectId == TransectId);

                if (tally != null)
                {
                    Tallies.Remove(tally);
                    Measurement.SmallWoodyDebrisTallies.Remove(tally);
                }
            }
        }
    }
}
