/*
 * Converts tree damage records between the domain TreeDamage and the transfer
 * TreeDamageOccurrence, and links each one to a damage-agent severity rating from the injected
 * ILookupCache. Inbound, the damage agent is found from the rating Guid; outbound, the Guid is
 * copied, or looked up by damage agent when it is missing. Both directions write a description of
 * the failing record to the static MappingErrorInfo before rethrowing, so a caller that catches
 * the exception can read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class TreeDamageOccurrenceMapping : ObjectMapping
    {
        /// <summary>
        /// Because it is static, all instances share it and it holds only the latest failure; a
        /// successful mapping never clears it.
        /// </summary>
        public static String MappingErrorInfo = null;
        /// <summary>
        /// Resolved on the first outbound conversion and reused by this instance after that.
        /// </summary>
        private ILookupCache _lookupCache = null;

        public TreeDamageOccurrenceMapping()
        {
        }

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof (TreeDamage), typeof (TreeDamageOccurrence)), DomainToDataTransfer},
                    {new MapKey(typeof (TreeDamageOccurrence), typeof (TreeDamage)), DataTransferToDomain}
                };
            }
        }

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var source = (TreeDamageOccurrence) dataTransfer;
            var destination = (TreeDamage) domain;

            try
            {
                // Single throws when no rating has this Guid, or when more than one does; the
                // catch below then records the sequence number and severity. This direction
                // resolves the cache on every call and does not use _lookupCache.
                destination.DamageAgent = Injector.Resolve<ILookupCache>().DamageAgentSeverityRatingsAll
                    .Single(dasr => dasr.Id == source.DamageAgentSeverityGuid).DamageAgent;

                destination.DamageAgentSeverityRatingId = source.DamageAgentSeverityGuid;
                destination.SequenceNumber = source.SequenceNumber;
                destination.SeverityRatingValue = source.SeverityRatingValue;
                destination.Id = source.TreeDamageOccurrenceGuid;
                destination.TreeMeasurementId = source.TreeMeasurementGuid;
            }
            catch (System.Exception ex)
            {
				// A blank severity is shown as the word "blank", and the original exception
				// message is added on the next line.
				MappingErrorInfo = String.Format("Damage Agent {0}, severity = {1}\r\n{2}",
					source.SequenceNumber,
					source.SeverityRatingValue.IsNullOrEmpty() ? "blank" : source.SeverityRatingValue,
					ex.Message);
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var source = (TreeDamage) domain;
            var destination = (TreeDamageOccurrence) dataTransfer;

            if (_lookupCache == null)
            {
                _lookupCache = Injector.Resolve<ILookupCache>();
            }
            try
            {
                destination.SequenceNumber = source.SequenceNumber;
                destination.SeverityRatingValue = source.SeverityRatingValue;
                destination.TreeDamageOccurrenceGuid = source.Id;
                destination.TreeMeasurementGuid = source.TreeMeasurementId;
                if( source.DamageAgentSeverityRatingId.HasValue)
                {
                  destination.DamageAgentSeverityGuid = (Guid)source.DamageAgentSeverityRatingId;
                }
                else
                {
                  // This searches DamageAgentSeverityRatings rather than the All list used
                  // inbound. SingleOrDefault returns null when nothing matches, but throws if
                  // several ratings share the damage agent.
                  var damageAgentSeverityRating = _lookupCache.DamageAgentSeverityRatings.SingleOrDefault(
                      dasr => dasr.DamageAgent == source.DamageAgent);
                  destination.DamageAgentSeverityGuid = damageAgentSeverityRating != null
                      ? damageAgentSeverityRating.Id
                      : (Guid)source.DamageAgentSeverityRatingId;
                }
            }
            catch (System.Exception ex)
            {
              MappingErrorInfo = String.Format("Damage Agent {0} code={1} severity={2}",
                  source.SequenceNumber,
                  source.DamageAgent.IsNullOrEmpty() ? "blank" : source.DamageAgent,
                  source.SeverityRatingValue.IsNullOrEmpty() ? "blank" : source.SeverityRatingValue);
              throw;
            }
        }
    }
}
