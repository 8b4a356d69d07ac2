/*
 * Gives an ObjectMapping whose Mappings table holds no MapKey-to-Converter entries, so it
 * registers no conversions of its own.
 */
using SYDAFEN.Common.Utility.Map;
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SampleSitePhotoMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Each read builds a new dictionary, so entries a caller adds to the returned
                // table are dropped on the next read; MapKeyComparer, not default equality,
                // decides when two keys match.
                Dictionary<MapKey, Converter> maps = new Dictionary<MapKey, Converter>(new MapKeyComparer());
                return maps;
            }
        }

        public void DataTransferToDomain(dynamic dataTransfer, dynamic domain)
        {
        }

        public void DomainToDataTransfer(dynamic domain, dynamic dataTransfer)
        {
        }
    }
}
