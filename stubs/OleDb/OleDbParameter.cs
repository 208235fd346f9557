// A stand-in for the Jet OLE DB provider that hands on to SQLite. It is compiled only off
// Windows, where the real provider does not run.

namespace System.Data.OleDb
{
    /// <summary>
    /// A value for one ? placeholder of a command.
    /// </summary>
    public class OleDbParameter
    {
        /// <summary>
        /// The value bound to the placeholder.
        /// </summary>
        public object Value { get; set; }
    }
}
