/*
 * Builds OLE DB insert statements, with the parameter sets that match them, from a list of column
 * definitions, and runs one-off scalar queries. AddParameter registers columns. GetInsertCommand
 * then writes one positional "?" per column, and ParameterizeCommand adds parameters in that same
 * order, so the statement text and the parameter collection line up by position. Values are set on
 * the command's parameters afterwards.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;

namespace SYDAFEN.BaseStation.Proxy.GroundCallContractorLink
{
    class EzOleDbCommand
    {
        /// <summary>
        /// Column definitions in the order they were registered; this order fixes both the column
        /// list and the order in which the parameters bind.
        /// </summary>
        List<OleDbParameter> _params = new List<OleDbParameter>();

        /// <summary>
        /// Opens its own connection, runs the command as plain text and returns the first column of
        /// the first row. The using blocks close the connection on return or on an exception.
        /// </summary>
        public static object GetScalar(string connString, string command)
        {
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandText = command;
                    cmd.CommandType = System.Data.CommandType.Text;
                    return cmd.ExecuteScalar();
                }
            }
        }

        public void ParameterizeCommand(OleDbCommand cmd)
        {
            // Clearing first lets the same command be reused without piling up parameters from an
            // earlier call.
            cmd.Parameters.Clear();
            _params.ForEach(p =>
            {
                // Only the name, type and size are copied, so values must be set on the new
                // parameters after this call.
                cmd.Parameters.Add(new OleDbParameter("@" + p.ParameterName,p.OleDbType,p.Size));
            });

        }

        //Parameters automatically get a "@" prepended
        public void AddParameter(string pname, OleDbType type)
        {
            _params.Add(new OleDbParameter {ParameterName = pname, OleDbType = type});
        }

        //Parameters automatically get a "@" prepended
        public void AddParameter(string pname, OleDbType type, int size)
        {
            _params.Add(new OleDbParameter { ParameterName = pname, OleDbType = type, Size = size });
        }

        public string GetInsertCommand(string table)
        {
            // With table Calls and columns Id and Name, the result is "INSERT INTO Calls (Id,Name)
            // VALUES(?,?)".
            var sb = new StringBuilder(string.Format("INSERT INTO {0}",table));
            
            sb.Append(FieldsClause());

            return sb.ToString();
        }

        private object FieldsClause()
        {
            var sbp = new StringBuilder(" (");
            var sbv = new StringBuilder();

            _params.ForEach(p =>
                                {
                                    sbp.AppendFormat("{0},",p.ParameterName);
                                    sbv.Append("?,");
                                });

            //Remove the trailing comma and write out the field and value strings
            sbp.Remove(sbp.Length - 1, 1);
            sbp.Append(") VALUES(");
            sbp.Append(sbv);

            //Remove the trailing comma and write out the field and value strings
            sbp.Remove(sbp.Length - 1, 1);
            sbp.Append(")");

            return sbp.ToString();
        }
    }
}
