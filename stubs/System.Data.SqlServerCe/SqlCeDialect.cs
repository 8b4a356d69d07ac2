// Part of the stand-in for System.Data.SqlServerCe (SQL Server Compact): what makes SQL written for SQL CE
// run on SQLite. The SQL itself is not changed where SQLite reads it the same way (bracketed names,
// DISTINCT(col), CASE WHEN, UNION, LEFT OUTER JOIN, GUIDs compared as quoted strings, booleans as 0/1).
// - SELECT TOP(n) / TOP n: LIMIT n at the end of the statement.
// - OFFSET m ROWS FETCH NEXT n ROWS ONLY: LIMIT n OFFSET m.
// - + with a string literal on either side: the concatenation operator ||.
// - CASE with a whole-number branch beside a real column (CASE WHEN Diameter is null THEN 0 ELSE Diameter
//   END): SQL CE gives the CASE the real type, so the number is written as a real (0.0).
// - CREATE TABLE: text and uniqueidentifier columns compare without regard to case, as in SQL CE.
// - INFORMATION_SCHEMA.TABLES and .TABLE_CONSTRAINTS: temporary tables filled from sqlite_master.
// - ALTER TABLE ADD CONSTRAINT ... FOREIGN KEY: SQLite cannot add a constraint to a table, so a foreign key
//   ON DELETE CASCADE becomes a trigger deleting the child rows with their parent, named as the constraint;
//   a foreign key without cascade is not kept (SQLite does not check it). DROP CONSTRAINT drops the trigger.
// - STR(number[, length[, decimals]]): a SQLite function (StrFunction).
// - LIMIT, a keyword of SQLite and none of SQL CE, where the SQL names a column so (SurfaceSubstrate.Limit):
//   bracketed, as SQLite reads a keyword as a name only then.

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeDialect
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        private static readonly Regex AddForeignKey = new Regex(
            @"^\s*ALTER\s+TABLE\s+\[?(?<table>\w+)\]?\s+ADD\s+CONSTRAINT\s+\[?(?<name>\w+)\]?\s+FOREIGN\s+KEY\s*\(\s*\[?(?<column>\w+)\]?\s*\)\s*REFERENCES\s+\[?(?<parent>\w+)\]?\s*\(\s*\[?(?<key>\w+)\]?\s*\)(?<cascade>\s+ON\s+DELETE\s+CASCADE)?\s*;?\s*$",
            Options);

        private static readonly Regex DropConstraint = new Regex(
            @"^\s*ALTER\s+TABLE\s+\[?\w+\]?\s+DROP\s+CONSTRAINT\s+\[?(?<name>\w+)\]?\s*;?\s*$", Options);

        private static readonly Regex CreateTable = new Regex(@"^\s*CREATE\s+TABLE\b", Options);

        private static readonly Regex TextColumn = new Regex(@"\b(nvarchar\s*\(\s*\d+\s*\)|nchar\s*\(\s*\d+\s*\)|ntext|uniqueidentifier)", Options);

        private static readonly Regex InformationSchema = new Regex(@"\bINFORMATION_SCHEMA\.(TABLES|TABLE_CONSTRAINTS)\b", Options);

        private static readonly Regex Top = new Regex(@"^(?<select>\s*SELECT\s+(DISTINCT\s+)?)TOP\s*(\(\s*(?<count>\d+)\s*\)|(?<count>\d+))\s*", Options);

        private static readonly Regex Paging = new Regex(@"\bOFFSET\s+(?<offset>\S+)\s+ROWS\s+FETCH\s+NEXT\s+(?<count>\S+)\s+ROWS\s+ONLY\b", Options);

        private static readonly Regex Case = new Regex(@"\bCASE\b.*?\bEND\b", Options);

        private static readonly Regex CaseBranch = new Regex(@"\b(THEN|ELSE)\s+(?<value>[\w.\[\]]+)(?=\s+(WHEN|ELSE|END)\b)", Options);

        private static readonly Regex SqliteKeywordName = new Regex(@"'[^']*'|\[[^\]]*\]|(?<![@\w])(?<name>LIMIT)\b", Options);

        private static readonly Regex TriggerChild = new Regex(@"\bDELETE\s+FROM\s+\[(?<table>\w+)\]", Options);

        /// <summary>
        /// Returns the SQLite form of the statement, or null when nothing is to run.
        /// </summary>
        public static string ToSqlite(string sql, SqliteConnection connection)
        {
            // Before the LIMIT clauses below are written: in SQL CE's SQL, LIMIT can only be a name.
            sql = SqliteKeywordName.Replace(sql, name => name.Groups["name"].Success ? $"[{name.Value}]" : name.Value);

            var match = AddForeignKey.Match(sql);
            if (match.Success)
            {
                return match.Groups["cascade"].Success
                    ? $"CREATE TRIGGER [{match.Groups["name"].Value}] AFTER DELETE ON [{match.Groups["parent"].Value}] FOR EACH ROW BEGIN DELETE FROM [{match.Groups["table"].Value}] WHERE [{match.Groups["column"].Value}] = OLD.[{match.Groups["key"].Value}]; END"
                    : null;
            }

            match = DropConstraint.Match(sql);
            if (match.Success)
            {
                return $"DROP TRIGGER IF EXISTS [{match.Groups["name"].Value}]";
            }

            if (CreateTable.IsMatch(sql))
            {
                sql = TextColumn.Replace(sql, "$1 COLLATE NOCASE");
            }

            if (InformationSchema.IsMatch(sql))
            {
                FillInformationSchema(connection);
                sql = InformationSchema.Replace(sql, "temp.INFORMATION_SCHEMA_$1");
            }

            sql = Paging.Replace(sql, "LIMIT ${count} OFFSET ${offset}");

            match = Top.Match(sql);
            if (match.Success)
            {
                sql = match.Groups["select"].Value + sql.Substring(match.Length).TrimEnd().TrimEnd(';') + " LIMIT " + match.Groups["count"].Value;
            }

            if (Case.IsMatch(sql))
            {
                sql = RealCase(sql, connection);
            }

            return Concatenation(sql);
        }

        /// <summary>
        /// Writes the whole-number branches of a CASE as reals when another branch is a column declared
        /// real or float in a table of the database.
        /// </summary>
        private static string RealCase(string sql, SqliteConnection connection)
        {
            var realColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var columns = new SqliteCommand("SELECT c.name, c.type FROM main.sqlite_master m JOIN pragma_table_info(m.name) c WHERE m.type = 'table'", connection))
            using (var reader = columns.ExecuteReader())
            {
                while (reader.Read())
                {
                    var type = reader.GetString(1);
                    if (type.Equals("real", StringComparison.OrdinalIgnoreCase) || type.Equals("float", StringComparison.OrdinalIgnoreCase))
                    {
                        realColumns.Add(reader.GetString(0));
                    }
                }
            }

            return Case.Replace(sql, block =>
            {
                var branches = CaseBranch.Matches(block.Value).Cast<Match>().ToList();
                if (!branches.Any(branch => realColumns.Contains(branch.Groups["value"].Value.Split('.').Last().Trim('[', ']'))))
                {
                    return block.Value;
                }
                var text = block.Value;
                foreach (var branch in branches.Where(branch => branch.Groups["value"].Value.All(char.IsDigit)).OrderByDescending(branch => branch.Index))
                {
                    var value = branch.Groups["value"];
                    text = text.Substring(0, value.Index) + value.Value + ".0" + text.Substring(value.Index + value.Length);
                }
                return text;
            });
        }

        /// <summary>
        /// Rewrites + as || where a string literal stands on either side of it; literals, bracketed
        /// names and -- comments are copied as they are.
        /// </summary>
        private static string Concatenation(string sql)
        {
            if (sql.IndexOf('+') < 0 || sql.IndexOf('\'') < 0)
            {
                return sql;
            }

            var result = new StringBuilder(sql.Length + 8);
            var i = 0;
            while (i < sql.Length)
            {
                var c = sql[i];
                if (c == '\'')
                {
                    var end = i + 1;
                    while (end < sql.Length && sql[end] != '\'')
                    {
                        end++;
                    }
                    // A doubled quote inside a literal is read as two literals side by side, which
                    // copies it unchanged.
                    end = Math.Min(end + 1, sql.Length);
                    result.Append(sql, i, end - i);
                    i = end;
                }
                else if (c == '[')
                {
                    var end = sql.IndexOf(']', i);
                    end = end < 0 ? sql.Length - 1 : end;
                    result.Append(sql, i, end + 1 - i);
                    i = end + 1;
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    var end = sql.IndexOf('\n', i);
                    end = end < 0 ? sql.Length - 1 : end;
                    result.Append(sql, i, end + 1 - i);
                    i = end + 1;
                }
                else if (c == '+' && (Neighbour(sql, i, -1) == '\'' || Neighbour(sql, i, 1) == '\''))
                {
                    result.Append("||");
                    i++;
                }
                else
                {
                    result.Append(c);
                    i++;
                }
            }
            return result.ToString();
        }

        private static char Neighbour(string sql, int index, int step)
        {
            for (var i = index + step; i >= 0 && i < sql.Length; i += step)
            {
                if (!char.IsWhiteSpace(sql[i]))
                {
                    return sql[i];
                }
            }
            return '\0';
        }

        /// <summary>
        /// Fills the two views SQL CE offers that the ORM reads: the tables, and the foreign keys kept
        /// as delete triggers (the child table is the one the trigger deletes from).
        /// </summary>
        private static void FillInformationSchema(SqliteConnection connection)
        {
            Execute(connection, "CREATE TEMP TABLE IF NOT EXISTS INFORMATION_SCHEMA_TABLES (TABLE_NAME, TABLE_TYPE)");
            Execute(connection, "DELETE FROM temp.INFORMATION_SCHEMA_TABLES");
            Execute(connection, "INSERT INTO temp.INFORMATION_SCHEMA_TABLES SELECT name, 'TABLE' FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!'");
            Execute(connection, "CREATE TEMP TABLE IF NOT EXISTS INFORMATION_SCHEMA_TABLE_CONSTRAINTS (TABLE_NAME, CONSTRAINT_NAME, CONSTRAINT_TYPE)");
            Execute(connection, "DELETE FROM temp.INFORMATION_SCHEMA_TABLE_CONSTRAINTS");

            using (var triggers = new SqliteCommand("SELECT name, sql FROM main.sqlite_master WHERE type = 'trigger'", connection))
            using (var reader = triggers.ExecuteReader())
            {
                while (reader.Read())
                {
                    var child = TriggerChild.Match(reader.GetString(1));
                    if (child.Success)
                    {
                        using (var insert = new SqliteCommand("INSERT INTO temp.INFORMATION_SCHEMA_TABLE_CONSTRAINTS VALUES (@Table, @Name, 'FOREIGN KEY')", connection))
                        {
                            insert.Parameters.Add(new SqliteParameter("@Table", child.Groups["table"].Value));
                            insert.Parameters.Add(new SqliteParameter("@Name", reader.GetString(0)));
                            insert.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        private static void Execute(SqliteConnection connection, string sql)
        {
            using (var command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// SQL CE's STR(number[, length[, decimals]]): the number rounded to the decimals (0 by default),
    /// right-aligned in length characters (10 by default), or length asterisks when it does not fit.
    /// </summary>
    [SqliteFunction(Name = "str", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal sealed class StrFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args.Length == 0 || args[0] == null || args[0] is DBNull)
            {
                return DBNull.Value;
            }
            var length = args.Length > 1 ? Convert.ToInt32(args[1]) : 10;
            var decimals = args.Length > 2 ? Convert.ToInt32(args[2]) : 0;
            var text = Math.Round(Convert.ToDouble(args[0], CultureInfo.InvariantCulture), decimals, MidpointRounding.AwayFromZero)
                .ToString("F" + decimals, CultureInfo.InvariantCulture);
            return text.Length > length ? new string('*', length) : text.PadLeft(length);
        }
    }
}
