// A stand-in for the Jet OLE DB provider that hands on to SQLite. It is compiled only off
// Windows, where the real provider does not run.

using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// A transaction on an open connection.
    /// </summary>
    public class OleDbTransaction
    {
        internal OleDbTransaction(SqliteTransaction transaction)
        {
            this.Inner = transaction;
        }

        /// <summary>
        /// The SQLite transaction. Its connection becomes null once it is committed, rolled back
        /// or ended by closing the connection.
        /// </summary>
        internal SqliteTransaction Inner { get; }

        /// <summary>
        /// Makes the changes of the transaction permanent.
        /// </summary>
        public void Commit()
        {
            this.Inner.Commit();
        }

        /// <summary>
        /// Undoes the changes of the transaction.
        /// </summary>
        public void Rollback()
        {
            this.Inner.Rollback();
        }
    }
}
