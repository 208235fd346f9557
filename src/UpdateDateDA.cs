/*
 * Reads and writes the ads update date kept in the UpdateDate table of the same Jet database,
 * opening the connection for each call and closing it in finally.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;

namespace RecipleModule
{
    /// <summary>
    /// 该类用于对UpdateDate表进行操作。UpdateDate表主要记录一些更新时间，如广告语的更新时间。
    /// </summary>
    public class UpdateDateDA
    {
        private OleDbConnection connection;
        private OleDbCommand command;

        public UpdateDateDA()
        {
            String connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
                + "Data Source=" + EnvironmentContainer.StartupPath + "\\Data\\Info.HY;"
                + "User ID=Admin;"
                + "Jet OLEDB:Database Password='<database-password>'";

            connection = new OleDbConnection(connectionString);
            command = new OleDbCommand();
            command.Connection = connection;
        }

        /// <summary>
        /// Opens the connection only when it is not already open.
        /// </summary>
        private void OpenConnection()
        {
            if (ConnectionState.Open != connection.State)
            {
                connection.Open();
            }

        }

        private void CloseConnection()
        {
            if (ConnectionState.Closed != connection.State)
            {
                connection.Close();
            }

        }

        /// <summary>
        /// Starts from today's date, so an empty table yields DateTime.Today. Otherwise only the
        /// first row's AdsDate is returned.
        /// </summary>
        public DateTime GetAdsUpdateDate()
        {
            DateTime adsUpdateDate = DateTime.Today;
            try
            {
                OpenConnection();

                String str = "select AdsDate from UpdateDate";
                command.CommandText = str;
                command.Parameters.Clear();
                OleDbDataReader reader = command.ExecuteReader();
                if(reader != null && reader.Read())
                {
                    adsUpdateDate = reader.GetDateTime(0);
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }

            return adsUpdateDate;
        }

        /// <summary>
        /// The update has no WHERE clause, so every row gets the new date. On an empty table no row
        /// is added, and GetAdsUpdateDate keeps returning today.
        /// </summary>
        public void ChangeAdsUpdateDate(DateTime updateDate)
        {
            try
            {
                OpenConnection();

                String str = "update UpdateDate set AdsDate = ?";
                command.CommandText = str;
                command.Parameters.Clear();
                // Unlike the booking tables, this stores the full value, including the time of
                // day.
                command.Parameters.Add("@AdsDate", OleDbType.Date).Value = updateDate;
                command.ExecuteNonQuery();
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
