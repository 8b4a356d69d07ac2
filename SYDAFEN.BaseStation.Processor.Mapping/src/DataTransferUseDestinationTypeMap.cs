/*
 * Answers whether a source and destination type pair belongs to a fixed table that links three
 * domain types to several data-transfer types. The table is built once in the constructor and
 * keyed by type full name, and HasTypes only reads it.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.Processor.Mapping
{
    public class DataTransferUseDestinationTypeMap : IUseDestinationTypeMap
    {
        /// <summary>
        /// Maps a domain type's full name to the full names of its data-transfer types.
        /// TreeMeasurement has four, PlotMeasurement five and Site two.
        /// </summary>
        private readonly IDictionary<string, ICollection<string>> _mapKey;

        public DataTransferUseDestinationTypeMap()
        {
            _mapKey = new Dictionary<string, ICollection<string>>
            {
                {
                    typeof (TreeMeasurement).FullName,
                    new List<string>
                    {
                        typeof (SYDAFEN.BaseStation.DataTransfer.Object.TreeMeasurement).FullName,
                        typeof (SYDAFEN.BaseStation.DataTransfer.Object.Tree).FullName,
                        typeof (SYDAFEN.BaseStation.DataTransfer.Object.TreeDetail).FullName, 
                        typeof(SYDAFEN.BaseStation.DataTransfer.Object.VriTreeMeasurement).FullName
                    }
                },
                {
                    typeof (PlotMeasurement).FullName,
                    new List<string>
                    {
                        typeof (SYDAFEN.BaseStation.DataTransfer.Object.SampleMeasurement).FullName,
                        typeof (SYDAFEN.BaseStation.DataTransfer.Object.VriSampleMeasurement).FullName,
                        typeof (SYDAFEN.BaseStation.DataTransfer.Object.SuccessionInterpretation).FullName,
                        typeof (SYDAFEN.BaseStation.DataTransfer.Object.SuccessionHistory).FullName, 
                        typeof(SYDAFEN.BaseStation.DataTransfer.Object.VegetativeNaturalDisturbance).FullName
                    }
                },
                {
                    typeof(Site).FullName,
                    new List<string>
                    {
                        typeof(SYDAFEN.BaseStation.DataTransfer.Object.GroundSampleProject).FullName,
                        typeof(SYDAFEN.BaseStation.DataTransfer.Object.SampleSite).FullName
                    }
                }
            };
        }

        public bool HasTypes(Type source, Type destination)
        {
            // Both checks compare full-name strings, and the domain type must be the source.
            // HasTypes with TreeMeasurement and the data-transfer Tree is true, but the reversed
            // call is false because no data-transfer type is a key. A Type whose FullName is null,
            // such as a generic type parameter, makes ContainsKey throw ArgumentNullException.
            return (_mapKey.ContainsKey(source.FullName) && _mapKey[source.FullName].Contains(destination.FullName));
        }
    }
}
