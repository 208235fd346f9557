// A stand-in for the Jet OLE DB provider that hands on to SQLite. It is compiled only off
// Windows, where the real provider does not run.

namespace System.Data.OleDb
{
    /// <summary>
    /// The data types a parameter can be declared with. SQLite picks the storage from the value,
    /// so the type is only accepted, not used.
    /// </summary>
    public enum OleDbType
    {
        /// <summary>A 32-bit integer.</summary>
        Integer = 3,

        /// <summary>A date and time.</summary>
        Date = 7,
    }
}
