using System;
using System.Data;

namespace SYDAFEN.Mobile.UI.Data
{
    /// <summary>
    /// Builds the in-memory schemas the handheld's list grids clone: "Samples" (the site list) and
    /// "Validation" (the validation results list). The tables themselves stay empty.
    /// </summary>
    internal static class Database
    {
        public static DataSet MakeDs()
        {
            var ds = new DataSet("SYDAFEN");

            // Column order is the order FormSiteList.LoadGrid adds its values in.
            var samples = ds.Tables.Add("Samples");
            samples.Columns.Add("ProjectId", typeof(string));
            samples.Columns.Add("Sample", typeof(int));
            samples.Columns.Add("Type", typeof(string));
            samples.Columns.Add("Polygon", typeof(int));
            samples.Columns.Add("Measurement", typeof(int));
            samples.Columns.Add("Status", typeof(string));
            samples.Columns.Add("LastModifiedTimeString", typeof(string));

            // ValidationResultsGrid fills rows as { ErrorType, Message, ViewName, ValidationId }
            // and shows them under these four names.
            var validation = ds.Tables.Add("Validation");
            validation.Columns.Add("Status", typeof(string));
            validation.Columns.Add("Problem", typeof(string));
            validation.Columns.Add("Form", typeof(string));
            validation.Columns.Add("Id", typeof(string));

            return ds;
        }
    }
}
