/*
 * Holds a numbered tree within a plot, with a few optional flags and a list of its measurements,
 * and fills its scalar fields from a query row through Map. The EntityData base Map runs first and
 * returns where this class's five columns begin. This Map then returns the index just past them.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity()]
    internal class Tree : EntityData
    {
        #region "Constructors"
        /// <summary>
        /// Starts with an empty list so TreeMeasurements is not null on a new Tree, since Map never
        /// fills it.
        /// </summary>
        public Tree()
        {
            TreeMeasurements = new List<TreeMeasurement>();
        }

        #endregion "Constructors"

        [Field()]
        public bool? IsNetVolumeAdjustmentFactorTree
        {
            get;
            set;
        }

        [Field(Length=1)]
        public string IsPlanted
        {
            get;
            set;
        }

        #region "Number Property"

        [Field(Ordinal = 2)]
        public int? Number
        {
            get;
            set;
        }

        #endregion "Number Property"

        #region "Plot"

        [Reference]
        public Plot Plot
        {
            get;
            set;
        }

        [Field(Ordinal = 1)]
        public Guid PlotId
        {
            get;
            set;
        }

        #endregion "Plot"

        #region "TreeMeasurements"

        [Reference]
        public ICollection<TreeMeasurement> TreeMeasurements
        {
            get; 
            set;
        }

        #endregion "TreeMeasurements"

        [Field()]
        public bool? WasAged
        {
            get;
            set;
        }

        public override int Map(object[] results)
        {
            int returnValue = base.Map(results);

            // PlotId and Number (Ordinals 1 and 2) are read first, then the remaining fields by
            // name. PlotId is unboxed without DbNullable, so a null or DBNull value in that column
            // throws here.
            PlotId = (Guid)results[returnValue++];
            Number = (int?)results[returnValue++].DbNullable();
            IsNetVolumeAdjustmentFactorTree = (bool?)results[returnValue++].DbNullable();
            IsPlanted = (string)results[returnValue++].DbNullable();
            WasAged = (bool?)results[returnValue++].DbNullable();

            return returnValue;
        }
    }
}
