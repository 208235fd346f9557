// A stand-in for the Jet OLE DB provider that hands on to SQLite. It is compiled only off
// Windows, where the real provider does not run.

using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// A connection to the database file named by Data Source in a Jet connection string.
    /// </summary>
    public class OleDbConnection
    {
        private OleDbTransaction transaction;

        /// <summary>
        /// Takes Data Source from the connection string and ignores the rest. Backslashes in the
        /// path become forward slashes. The file must exist: it is opened, never created.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
            jet.ConnectionString = connectionString;
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = ((string)jet["Data Source"]).Replace('\\', '/');
            sqlite.Mode = SqliteOpenMode.ReadWrite;
            // Without pooling, closing the connection releases the file.
            sqlite.Pooling = false;
            this.Inner = new SqliteConnection(sqlite.ConnectionString);
        }

        /// <summary>
        /// Whether the connection is open or closed.
        /// </summary>
        public ConnectionState State
        {
            get { return this.Inner.State; }
        }

        /// <summary>
        /// The SQLite connection.
        /// </summary>
        internal SqliteConnection Inner { get; }

        /// <summary>
        /// The transaction begun on this connection, while it is still open; otherwise null.
        /// </summary>
        internal SqliteTransaction CurrentTransaction
        {
            get
            {
                if (this.transaction != null && this.transaction.Inner.Connection != null)
                {
                    return this.transaction.Inner;
                }
                return null;
            }
        }

        /// <summary>
        /// Opens the connection.
        /// </summary>
        public void Open()
        {
            this.Inner.Open();
        }

        /// <summary>
        /// Closes the connection, ending any open reader and rolling back any open transaction.
        /// </summary>
        public void Close()
        {
            this.Inner.Close();
        }

        /// <summary>
        /// Begins a transaction.
        /// </summary>
        public OleDbTransaction BeginTransaction()
        {
            this.transaction = new OleDbTransaction(this.Inner.BeginTransaction());
            return this.transaction;
        }

        /// <summary>
        /// Begins a transaction. SQLite runs every transaction as serializable.
        /// </summary>
        public OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            this.transaction = new OleDbTransaction(this.Inner.BeginTransaction(isolationLevel));
            return this.transaction;
        }
    }
}
