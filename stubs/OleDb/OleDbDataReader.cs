// A stand-in for the Jet OLE DB provider that hands on to SQLite. It is compiled only off
// Windows, where the real provider does not run.

using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Reads the rows of a query one at a time.
    /// </summary>
    public class OleDbDataReader
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Moves to the next row; false when there is none.
        /// </summary>
        public bool Read()
        {
            return this.reader.Read();
        }

        /// <summary>
        /// Closes the reader.
        /// </summary>
        public void Close()
        {
            this.reader.Close();
        }

        /// <summary>
        /// Reads a column of the current row as an integer.
        /// </summary>
        public int GetInt32(int ordinal)
        {
            return this.reader.GetInt32(ordinal);
        }

        /// <summary>
        /// Reads a column of the current row as text.
        /// </summary>
        public string GetString(int ordinal)
        {
            return this.reader.GetString(ordinal);
        }

        /// <summary>
        /// Reads a column of the current row as a double.
        /// </summary>
        public double GetDouble(int ordinal)
        {
            return this.reader.GetDouble(ordinal);
        }

        /// <summary>
        /// Reads a column of the current row as a date and time.
        /// </summary>
        public DateTime GetDateTime(int ordinal)
        {
            return this.reader.GetDateTime(ordinal);
        }

        /// <summary>
        /// Reads a column of the current row as a boolean; stored as 1 or 0.
        /// </summary>
        public bool GetBoolean(int ordinal)
        {
            return this.reader.GetBoolean(ordinal);
        }

        /// <summary>
        /// Tells whether a column of the current row is null.
        /// </summary>
        public bool IsDBNull(int ordinal)
        {
            return this.reader.IsDBNull(ordinal);
        }
    }
}
