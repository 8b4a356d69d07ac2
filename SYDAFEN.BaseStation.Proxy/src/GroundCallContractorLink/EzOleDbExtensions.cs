/*
 * Extension helpers for OLE DB work. One builds a text command on a connection. The Get* group
 * reads columns that may hold database NULL as nullable values, and the Set* group writes values
 * to parameters, turning null into DBNull.Value. A null read back by a getter can therefore be
 * passed straight to Set.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Runtime.CompilerServices;

namespace SYDAFEN.BaseStation.Proxy.GroundCallContractorLink
{
    public static class EzOleDbExtensions
    {
        /// <summary>
        /// Returns the command without running it; the caller executes it, for example with
        /// ExecuteReader, and disposes it. The connection is not opened here.
        /// </summary>
        public static OleDbCommand CreateReader(this OleDbConnection conn, string query)
        {
            var cmd = conn.CreateCommand();
            cmd.Connection = conn;
            cmd.CommandText = query;
            cmd.CommandType = CommandType.Text;

            return cmd;
        }

        #region Get*
        /// <summary>
        /// Each getter checks IsDBNull first, because the typed reader getters throw on a NULL
        /// column instead of returning a default.
        /// </summary>
        public static string GetNullString(this OleDbDataReader reader, int index)
        {
            return reader.IsDBNull(index) ? null : reader.GetString(index);
        }

        public static int? GetNullInt(this OleDbDataReader reader, int index)
        {
            // Reads a 16-bit column and widens it to int; a column of any other type makes
            // GetInt16 throw.
            return reader.IsDBNull(index) ? null : (int?)reader.GetInt16(index);
        }

        public static int? GetNullLong(this OleDbDataReader reader, int index)
        {
            return reader.IsDBNull(index) ? null : (int?)reader.GetInt32(index);
        }

        public static float? GetNullFloat(this OleDbDataReader reader, int index)
        {
            return reader.IsDBNull(index) ? null : (float?)reader.GetFloat(index);
        }

        public static Guid? GetNullGuid(this OleDbDataReader reader, int index)
        {
            return reader.IsDBNull(index) ? null : (Guid?)reader.GetGuid(index);
        }

        public static DateTime? GetNullDateTime(this OleDbDataReader reader, int index)
        {
            return reader.IsDBNull(index) ? null : (DateTime?)reader.GetDateTime(index);
        }
        #endregion 

        #region Set*
        public static void Set(this OleDbParameter param, Guid value)
        {
            param.Value = value;
        }

        public static void Set(this OleDbParameter param, Guid? value)
        {
            // The object cast gives both branches of the conditional a common type; a Guid? that
            // holds a value boxes to a plain Guid.
            param.Value = value.HasValue ? value : (object)DBNull.Value;
        }

        public static void Set(this OleDbParameter param, string value)
        {
            param.Value = value != null ? value : (object)DBNull.Value;
        }

        public static void Set(this OleDbParameter param, int? value)
        {
            param.Value = value.HasValue ? value.Value : (object)DBNull.Value;
        }

        public static void Set(this OleDbParameter param, float? value)
        {
            param.Value = value.HasValue ? value.Value : (object)DBNull.Value;
        }

        public static void Set(this OleDbParameter param, DateTime? value)
        {
            param.Value = value.HasValue ? value.Value : (object)DBNull.Value;
        }

        public static void Set(this OleDbParameter param, bool? value)
        {
            param.Value = value.HasValue ? value.Value : (object)DBNull.Value;
        }

        /// <summary>
        /// Any non-null argument is DBNull.Value, the type's single instance, so this behaves like
        /// the parameterless SetNull.
        /// </summary>
        public static void SetNull(this OleDbParameter param, DBNull value)
        {
            param.Value = value;
        }

        #endregion 

        //Since the System.Data library is magical, only way to get a NULL in a parameter is to set it to System.DBNull.Value
        public static void SetNull(this OleDbParameter param)
        {
            param.Value = DBNull.Value;
        }
    }
}
