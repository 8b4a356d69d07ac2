/*
 * Converts between a small woody debris measurement and its view model in both directions. Toward
 * the view model, it copies the decay class and turns each of tally classes "1", "2" and "3" into
 * a nullable piece count. Back toward the domain, it writes the decay class and the three counts
 * only when the view model is dirty, adding, updating or removing tally rows to match.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.Processor.Mappings.Ecology {
  public class SmallWoodyDebrisVmMapping : ObjectMapping {
    /// <summary>
    /// A new dictionary is built on every read, keyed by source and target type through
    /// MapKeyComparer.
    /// </summary>
    public override IDictionary<MapKey, Converter> Mappings {
      get {
        return new Dictionary<MapKey, Converter>( new MapKeyComparer() ) {
          { new MapKey( typeof(SmallWoodyDebrisMeasurement), typeof(SmallWoodyDebrisVm) ), DomainToViewModel },
          { new MapKey( typeof(SmallWoodyDebrisVm), typeof(SmallWoodyDebrisMeasurement) ), ViewModelToDomain }
        };
      }
    }

    private IGlobal _global;

    /// <summary>
    /// Resolved on first use and cached in _global; it is only needed when a new tally row is
    /// created.
    /// </summary>
    private IGlobal Global {
      get {
        return _global ?? ( _global = Injector.Resolve<IGlobal>() );
      }
    }

    public void DomainToViewModel( object domain, object viewModel ) {
      var measurement = (SmallWoodyDebrisMeasurement)domain;
      var vm = (SmallWoodyDebrisVm)viewModel;
      vm.DecayClass = measurement.DecayClass;
      vm.PieceCount1 = SetVMTallyClass( measurement.SmallWoodyDebrisTallies, "1" );
      vm.PieceCount2 = SetVMTallyClass( measurement.SmallWoodyDebrisTallies, "2" );
      vm.PieceCount3 = SetVMTallyClass( measurement.SmallWoodyDebrisTallies, "3" );
      // Runs after all fields are set; ViewModelToDomain skips every write while IsDirty is false.
      vm.ResetTracking();
    }
    /// <summary>
    /// Reconciles one class. With no row and a count, it adds a row tied to the measurement and the
    /// current transect. With a row and a count, it updates the row. With a row and null, it
    /// removes the row. With no row and null, it does nothing. SingleOrDefault throws if two rows
    /// share the class.
    /// </summary>
    private void SetTally( SmallWoodyDebrisMeasurement measurement, string tallyClass, int? count ) {
      SmallWoodyDebrisTally tally =
        measurement.SmallWoodyDebrisTallies.SingleOrDefault( x => x.Class == tallyClass );
      if ( tally == null ) {
        if ( count != null ) {
          measurement.SmallWoodyDebrisTallies.Add( new SmallWoodyDebrisTally {
            Class = tallyClass,
            PieceCount = count.Value,
            SmallWoodyDebrisMeasurementId = measurement.Id,
            TransectId = Global.CurrentTransect.Id
          } );
        }
      } else {
        if ( count != null ) {
          tally.PieceCount = count.Value;
        } else
          measurement.SmallWoodyDebrisTallies.Remove( tally );
      }
    }

    private int? SetVMTallyClass( IEnumerable<SmallWoodyDebrisTally> tallies, string tallyClass ) {
      SmallWoodyDebrisTally t =
        tallies.SingleOrDefault( x => x.Class == tallyClass );
      return t != null ? t.PieceCount : null;
    }

    public void ViewModelToDomain( object viewModel, object domain ) {
      var vm = (SmallWoodyDebrisVm)viewModel;
      var measurement = (SmallWoodyDebrisMeasurement)domain;
      if ( vm.IsDirty ) {
        measurement.DecayClass = vm.DecayClass;
        SetTally( measurement, "1", vm.PieceCount1 );
        SetTally( measurement, "2", vm.PieceCount2 );
        SetTally( measurement, "3", vm.PieceCount3 );
      }
    }
  }
}
