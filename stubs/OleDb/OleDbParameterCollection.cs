// A stand-in for the Jet OLE DB provider that hands on to SQLite. It is compiled only off
// Windows, where the real provider does not run.

using System.Collections.Generic;

namespace System.Data.OleDb
{
    /// <summary>
    /// The parameters of a command. As in Jet, they are bound to the ? placeholders by position,
    /// so their names are only labels.
    /// </summary>
    public class OleDbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        /// <summary>
        /// The parameters in the order they were added.
        /// </summary>
        internal IList<OleDbParameter> Items
        {
            get { return this.items; }
        }

        /// <summary>
        /// Removes every parameter.
        /// </summary>
        public void Clear()
        {
            this.items.Clear();
        }

        /// <summary>
        /// Adds a parameter with the given value. The name is not used.
        /// </summary>
        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter();
            parameter.Value = value;
            this.items.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// Adds a parameter whose value is set afterwards. The name and type are not used.
        /// </summary>
        public OleDbParameter Add(string parameterName, OleDbType oleDbType)
        {
            OleDbParameter parameter = new OleDbParameter();
            this.items.Add(parameter);
            return parameter;
        }
    }
}
