/*
 * Converts both ways between a SmallWoodyDebrisMeasurement and its view model, which shows the
 * tallies of classes "1", "2" and "3" as three nullable piece counts. Reading turns each tally
 * into its count, or null where no tally of that class exists. Writing runs only for a dirty view
 * model and brings the tally list in line with the counts, adding, updating or removing one tally
 * per class. New tallies take the current transect's id from the lazily resolved global state.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Map;
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.ViewModel.Model.Ecology;


namespace SYDAFEN.Common.Processor.Mappings.Ecology
{
    public class SmallWoodyDebrisVmMapping : ObjectMapping
    {
        private IGlobal _global;
        private IGlobal Global => _global ?? (_global = Injector.Resolve<IGlobal>());

        #region IMapper

        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof(SmallWoodyDebrisMeasurement), typeof(SmallWoodyDebrisVm)), DomainToViewModel},
                 {new MapKey(typeof(SmallWoodyDebrisVm), typeof(SmallWoodyDebrisMeasurement)),ViewModelToDomain}

            };

        #endregion

        #region Mapper

        public void DomainToViewModel(object domain, object viewModel)
        {
            SmallWoodyDebrisMeasurement d = (SmallWoodyDebrisMeasurement)domain;
            SmallWoodyDebrisVm v = (SmallWoodyDebrisVm)viewModel;

            v.DecayClass = d.DecayClass;
            v.PieceCount1 = SetVMTallyClass(d.SmallWoodyDebrisTallies, "1");
            v.PieceCount2 = SetVMTallyClass(d.SmallWoodyDebrisTallies, "2");
            v.PieceCount3 = SetVMTallyClass(d.SmallWoodyDebrisTallies, "3");

            v.ResetTracking();
        }

        /// <summary>
        /// A count for a class with no tally adds one; for example, 5 for class "2" adds a tally
        /// with PieceCount 5. A count for an existing tally overwrites it, and a null count removes
        /// the tally, doing nothing if there is none.
        /// </summary>
        private void SetTally(SmallWoodyDebrisMeasurement measurement, string tallyClass, int? count)
        {
            // SingleOrDefault throws if two tallies share the class.
            var tally = measurement.SmallWoodyDebrisTallies.SingleOrDefault(item => item.Class == tallyClass);


            if (tally == null)
            {
                if (count != null)
                {
                    measurement.SmallWoodyDebrisTallies.Add(new SmallWoodyDebrisTally
                    {
                        Class = tallyClass,
                        PieceCount = (int)count,
                        SmallWoodyDebrisMeasurementId = measurement.Id,
                        TransectId = Global.CurrentTransect.Id
                    });
                }
            }
            else
            {
                if (count != null)
                {
                    tally.PieceCount = (int)count;
                }
                else
                {
                    measurement.SmallWoodyDebrisTallies.Remove(tally);
                }
            }
        }

        private int? SetVMTallyClass(IEnumerable<SmallWoodyDebrisTally> tallies, string tallyClass)
        {
            var tally = tallies.SingleOrDefault(item => item.Class == tallyClass);

            // Null marks a class with no tally, which SetTally later reads as a request to remove
            // it.
            return tally != null ? tally.PieceCount : (int?)null;
        }

        public void ViewModelToDomain(object viewModel, object domain)
        {
            SmallWoodyDebrisVm v = (SmallWoodyDebrisVm)viewModel;
            SmallWoodyDebrisMeasurement d = (SmallWoodyDebrisMeasurement)domain;

            // A clean view model leaves the domain object untouched, decay class included.
            if (v.IsDirty)
            {
                d.DecayClass = v.DecayClass;
                SetTally(d, "1", v.PieceCount1);
                SetTally(d, "2", v.PieceCount2);
                SetTally(d, "3", v.PieceCount3);

            }
        }

        #endregion
    }
}
