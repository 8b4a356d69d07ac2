/*
 * Registers two converters between the full crew member certification and its ground call form,
 * one for each direction, keyed by source and target type; each converter copies
 * CertificationType, CrewMemberId and Id.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Domain.Mappings
{
  /// <summary>
  /// Mapping of ground call crew member certification entities.
  /// </summary>
  public class CrewMemberCertificationGroundCallCrewMemberCertificationMapping : ObjectMapping
  {
    public override IDictionary<MapKey, Converter> Mappings
    {
      get
      {
        // A new dictionary is built on every read, using MapKeyComparer to compare the type-pair
        // keys.
        var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                       {
                         {
                           new MapKey(typeof(CrewMemberCertification), typeof(GroundCallCrewMemberCertification)),
                           new Converter(DomainToViewModel)
                         },
                         {
                           new MapKey(typeof(GroundCallCrewMemberCertification), typeof(CrewMemberCertification)),
                           new Converter(ViewModelToDomain)
                         },
                       };

        return mappings;
      }
    }

    /// <summary>
    /// Both arguments must already exist and be of the stated types, because a wrong type throws
    /// InvalidCastException at the cast.
    /// </summary>
    public void DomainToViewModel(object domain, object viewModel)
    {
      var d = (CrewMemberCertification)domain;
      var vm = (GroundCallCrewMemberCertification)viewModel;

      vm.CertificationType = d.CertificationType;
      vm.CrewMemberId = d.CrewMemberId;
      vm.Id = d.Id;
    }

    /// <summary>
    /// Overwrites the domain object's Id with the view model's, so the target takes on the source's
    /// identity.
    /// </summary>
    public void ViewModelToDomain(object viewModel, object domain)
    {
      var vm = (GroundCallCrewMemberCertification)viewModel;
      var d = (CrewMemberCertification)domain;

      d.CertificationType = vm.CertificationType;
      d.CrewMemberId = vm.CrewMemberId;
      d.Id = vm.Id;
    }
  }
}
