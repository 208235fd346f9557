// A stand-in for the Jet OLE DB provider that hands on to SQLite. It is compiled only off
// Windows, where the real provider does not run.

using System.Text;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// An SQL statement with ? placeholders, run on a connection.
    /// </summary>
    public class OleDbCommand
    {
        /// <summary>
        /// The connection the command runs on.
        /// </summary>
        public OleDbConnection Connection { get; set; }

        /// <summary>
        /// The SQL text. Each ? outside a quoted string takes the next parameter, and
        /// @@identity gives the id of the last row inserted on the connection.
        /// </summary>
        public string CommandText { get; set; }

        /// <summary>
        /// Kept only to match the provider: the command always runs in the transaction that is
        /// open on its connection, if any.
        /// </summary>
        public OleDbTransaction Transaction { get; set; }

        /// <summary>
        /// The values for the ? placeholders, in order.
        /// </summary>
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        /// <summary>
        /// Runs the command and returns the number of rows changed.
        /// </summary>
        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = this.CreateCommand())
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the command and returns the first column of the first row, or null.
        /// </summary>
        public object ExecuteScalar()
        {
            using (SqliteCommand command = this.CreateCommand())
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs the command and returns a reader over its rows. Closing the connection ends the
        /// reader.
        /// </summary>
        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(this.CreateCommand().ExecuteReader());
        }

        /// <summary>
        /// Builds the SQLite command: the text rewritten, the parameters bound by position and
        /// the connection's open transaction attached.
        /// </summary>
        private SqliteCommand CreateCommand()
        {
            SqliteCommand command = this.Connection.Inner.CreateCommand();
            command.Transaction = this.Connection.CurrentTransaction;
            command.CommandText = Rewrite(this.CommandText);
            for (int i = 0; i < this.Parameters.Items.Count; i++)
            {
                command.Parameters.AddWithValue("@p" + i, this.Parameters.Items[i].Value);
            }
            return command;
        }

        /// <summary>
        /// Numbers the ? placeholders as @p0, @p1, ... and turns @@identity into SQLite's last
        /// insert row id, leaving text inside single-quoted strings as it is.
        /// </summary>
        private static string Rewrite(string sql)
        {
            const string Identity = "@@identity";
            StringBuilder result = new StringBuilder();
            bool inString = false;
            int next = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    inString = !inString;
                }

                if (!inString && c == '?')
                {
                    result.Append("@p").Append(next);
                    next++;
                }
                else if (!inString && string.Compare(sql, i, Identity, 0, Identity.Length, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    result.Append("last_insert_rowid()");
                    i += Identity.Length - 1;
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }
    }
}
