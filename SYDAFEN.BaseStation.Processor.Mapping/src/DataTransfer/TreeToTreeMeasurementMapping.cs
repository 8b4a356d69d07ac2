/*
 * Copies the tree-level fields of a domain Tree into a TreeMeasurement. The mapping is registered
 * in one direction only, and no conversion from TreeMeasurement back to Tree is defined here.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class TreeToTreeMeasurementMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof (Tree), typeof (TreeMeasurement)), DataTransferToDomain}
                };
            }
        }
        
        /// <summary>
        /// The source here is the domain Tree, not a transfer object. Only five fields are written,
        /// and every other field of the measurement keeps the value it already had.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var dataTransferTree = (Tree) dataTransfer;
            var domainTreeMeasurement = (TreeMeasurement) domain;

            domainTreeMeasurement.IsNetVolumeAdjustmentFactorTree = dataTransferTree.IsNetVolumeAdjustmentFactorTree;
            domainTreeMeasurement.PlotId = dataTransferTree.PlotId;
            domainTreeMeasurement.TreeNumber = dataTransferTree.Number;
            // A null WasAged on the tree becomes false on the measurement.
            domainTreeMeasurement.WasAged = dataTransferTree.WasAged ?? false;
            domainTreeMeasurement.IsPlanted = dataTransferTree.IsPlanted;
        }

    }
}
