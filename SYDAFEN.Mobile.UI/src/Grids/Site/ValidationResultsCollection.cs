/*
 * Grid base that binds to a typed collection and copies its entries into a DataTable for display.
 * BindSource has to run before LoadCollection or RowCount, since both read Collection.
 * LoadCollection appends one row per item in collection order, holding error type, message, view
 * name and validation id, so the table needs four compatible columns in that order.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Mobile.UI.Grids.Core;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using System.Linq;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.Utility.Exceptions;
using System.Collections.ObjectModel;
using System.Data;

namespace SYDAFEN.Mobile.UI.Grids.Site
{
    internal abstract class ValidationResultsCollection<TCollection, T> : TaggedMetadataDataGrid
        where TCollection : Collection<T>, new()
    {
        public TCollection Collection { get; private set; }

        public virtual void BindSource(TCollection collection)
        {
            Collection = collection;
        }

        internal void LoadCollection(ref DataTable dt)
        {
            int currentSpecieGroupRow = 0;

            //Mapping data from self to datatable
            while (currentSpecieGroupRow < Collection.Count)
            {
                ValidationResult current = Collection[currentSpecieGroupRow] as ValidationResult;

                object[] values = { current.ErrorType, current.Message, 
                                      current.ViewName, current.ValidationId };
                
                // Rows are appended without clearing dt, so any rows it already holds stay in
                // front.
                dt.Rows.Add(values);                

                currentSpecieGroupRow++;
            }
        }

        /// <summary>
        /// Counts items in the bound collection, not rows in any DataTable filled from it.
        /// </summary>
        public virtual int RowCount
        {
            get { return Collection.Count; }
        }
    }
}
