/*
 * Stores, reads and deletes advertisement rows in a Jet database file under the Data folder of the
 * startup path. Each instance owns one connection and one command that every method reuses: a
 * method opens the connection if needed, sets the command text and positional parameters,
 * executes, and closes the connection in its finally block. Since the command and its parameters
 * are shared, one instance must not serve two calls at once. Batch inserts and deletes by id run
 * in one transaction that is rolled back on any error before the exception is rethrown. Reads map
 * eight columns in a fixed order into Advertisement objects.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Collections.ObjectModel;
using DataEntity;

namespace RecipleModule
{
    /// <summary>
    /// 广告数据访问层
    /// </summary>
    public class AdvertisementDA
    {
        #region 成员变量定义
        //数据访问对象
        private OleDbConnection connection;

        //命令执行对象
        private OleDbCommand command;

        #endregion

        #region 构造函数定义
        /// <summary>
        /// 构造函数（初始化相关成员变量）
        /// </summary>
        public AdvertisementDA()
        {
            // The path is joined by plain concatenation, and nothing is opened here; the
            // connection first opens when a method runs.
            string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                + EnvironmentContainer.StartupPath
                + @"\Data\Info.HY;User ID=Admin;Jet OLEDB:Database Password='<database-password>'";
            this.connection = new OleDbConnection(connStr);
            this.command = new OleDbCommand();
            // Binding the command to the connection once lets every method reuse it, changing only
            // its text, parameters and transaction.
            this.command.Connection = this.connection;
        }
        #endregion

        /// <summary>
        /// 为了避免重复打开数据库连接
        /// </summary>
        private void OpenConnection()
        {
            // Calling Open on a connection that is already open throws InvalidOperationException,
            // so the state is checked first.
            if (ConnectionState.Open != this.connection.State)
            {
                this.connection.Open();
            }
        }
        /// <summary>
        /// 为了避免数据库重复关闭发生错误
        /// </summary>
        private void CloseConnection()
        {
            if (ConnectionState.Closed != this.connection.State)
            {
                this.connection.Close();
            }
        }

        /// <summary>
        /// Inserts every advertisement in one transaction, so either all rows are added or none
        /// are. An empty collection commits an empty transaction and returns true. A null
        /// collection fails at the foreach, and is rolled back and rethrown like any failed insert.
        /// </summary>
        public bool AddAdvertisement(Collection<DataEntity.Advertisement> advertisements)
        {
            bool result = true;
            OleDbTransaction transaction = null;
            try
            {
                this.OpenConnection();
                transaction = this.connection.BeginTransaction();
                // The command must carry the transaction; OLE DB refuses to execute a command
                // without it on a connection that has a pending local transaction.
                this.command.Transaction = transaction;

                foreach (DataEntity.Advertisement advertisement in advertisements)
                {
                    string strCommand = "insert into Advertisement(AdsId, AdsName, AdsMediaPath, "
                        + "AdsUrl, AdsBeginDate, AdsEndDate, AdsMediaType, AdsWeight) values("
                        + "?, ?, ?, ?, ?, ?, ?, ?)";
                    this.command.CommandText = strCommand;
                    // OLE DB binds the ? placeholders by position and ignores the parameter names,
                    // so the Add calls below must follow the column list's order. Clearing first
                    // drops the previous row's values.
                    this.command.Parameters.Clear();
                    this.command.Parameters.AddWithValue("@AdsId", advertisement.AdvertisementId);
                    this.command.Parameters.AddWithValue("@AdsName", advertisement.AdvertisementName ?? string.Empty);
                    this.command.Parameters.AddWithValue("@AdsMediaPath", advertisement.AdvertisementURI ?? string.Empty);
                    this.command.Parameters.AddWithValue("@AdsUrl", advertisement.CustomerURI ?? string.Empty);
                    // The two dates are typed explicitly as OleDbType.Date rather than inferred
                    // from the value.
                    this.command.Parameters.Add("@AdsBeginDate", OleDbType.Date).Value = advertisement.BeginDate;
                    this.command.Parameters.Add("@AdsEndDate", OleDbType.Date).Value = advertisement.EndDate;
                    this.command.Parameters.AddWithValue("@AdsMediaType", (int)advertisement.Type);
                    this.command.Parameters.AddWithValue("@AdsWeight", advertisement.Weight);
                    this.command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            catch (Exception exc)
            {
                result = false;
                if (transaction != null)
                {
                    // Rollback undoes every insert made so far in this batch. The transaction is
                    // null only if opening the connection or beginning the transaction failed.
                    transaction.Rollback();
                }
                throw exc;
            }
            finally
            {
                // Clearing the parameters leaves the shared command without this call's values for
                // the next method. The connection is closed whether the batch succeeded or not.
                this.command.Parameters.Clear();
                this.CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// Returns the first row whose AdsId matches, or null when none does. Each column is read
        /// with a typed getter, so a NULL or an unexpected type in any column makes the getter
        /// throw, and the exception propagates after cleanup.
        /// </summary>
        public DataEntity.Advertisement GetAdvertisementById(int adsId)
        {
            DataEntity.Advertisement advertisement = null;
            OleDbDataReader reader = null;

            try
            {
                this.OpenConnection();
                string strCommand = "select AdsId, AdsName, AdsMediaPath, AdsUrl, "
                    + "AdsBeginDate, AdsEndDate, AdsMediaType, AdsWeight from Advertisement "
                    + " where AdsId = ?";
                this.command.CommandText = strCommand;
                this.command.Parameters.Clear();
                this.command.Parameters.AddWithValue("@AdsId", adsId);
                reader = this.command.ExecuteReader();
                if (null != reader)
                {
                    if (reader.Read())
                    {
                        advertisement = new DataEntity.Advertisement();
                        advertisement.AdvertisementId = reader.GetInt32(0);
                        advertisement.AdvertisementName = reader.GetString(1);
                        advertisement.AdvertisementURI = reader.GetString(2);
                        advertisement.CustomerURI = reader.GetString(3);
                        advertisement.BeginDate = reader.GetDateTime(4);
                        advertisement.EndDate = reader.GetDateTime(5);
                        // The stored integer is cast straight to AdvertisementType, so a number
                        // with no matching member still becomes that enum value without error.
                        advertisement.Type = (DataEntity.AdvertisementType)reader.GetInt32(6);
                        advertisement.Weight = reader.GetInt32(7);
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                // The reader is closed before the connection, because an open reader keeps the
                // shared command from executing again.
                if (reader != null)
                {
                    reader.Close();
                }
                this.command.Parameters.Clear();
                this.CloseConnection();
            }

            return advertisement;
        }

        /// <summary>
        /// Returns every row in the order the reader yields them, since there is no ORDER BY. An
        /// empty table gives an empty collection, never null.
        /// </summary>
        public Collection<DataEntity.Advertisement> GetAllAdvertisement()
        {
            Collection<DataEntity.Advertisement> Advertisements 
                = new Collection<DataEntity.Advertisement>();
            OleDbDataReader reader = null;

            try
            {
                this.OpenConnection();
                string strCommand = "select AdsId, AdsName, AdsMediaPath, AdsUrl, "
                    + "AdsBeginDate, AdsEndDate, AdsMediaType, AdsWeight from Advertisement";
                this.command.CommandText = strCommand;
                this.command.Parameters.Clear();
                reader = this.command.ExecuteReader();
                if (null != reader)
                {
                    while (reader.Read())
                    {
                        DataEntity.Advertisement advertisement = new DataEntity.Advertisement();
                        advertisement.AdvertisementId = reader.GetInt32(0);
                        advertisement.AdvertisementName = reader.GetString(1);
                        advertisement.AdvertisementURI = reader.GetString(2);
                        advertisement.CustomerURI = reader.GetString(3);
                        advertisement.BeginDate = reader.GetDateTime(4);
                        advertisement.EndDate = reader.GetDateTime(5);
                        advertisement.Type = (DataEntity.AdvertisementType)reader.GetInt32(6);
                        advertisement.Weight = reader.GetInt32(7);
                        Advertisements.Add(advertisement);
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                this.CloseConnection();
            }

            return Advertisements;
        }

        /// <summary>
        /// 根据广告Ids删除广告
        /// </summary>
        /// <param name="adsIds">广告Id集合</param>
        public void DeleteAdvertisementByIds(int[] adsIds)
        {
            // Deletes the given ids in one transaction, one statement per id, so a failure on any
            // id restores the rows deleted before it. An id with no row deletes nothing without
            // error, and an empty array commits an empty transaction.
            OleDbTransaction transaction = null;
            try
            {
                this.OpenConnection();
                transaction = this.connection.BeginTransaction();
                this.command.Transaction = transaction;

                foreach (int id in adsIds)
                {
                    string strCommand = "delete from Advertisement where "
                        + "AdsId = ?";
                    this.command.CommandText = strCommand;
                    this.command.Parameters.Clear();
                    this.command.Parameters.AddWithValue("@AdsId", id);
                    this.command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            catch (Exception exc)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw exc;
            }
            finally
            {
                this.command.Parameters.Clear();
                this.CloseConnection();
            }
        }

        /// <summary>
        /// 删除广告数据库中所有失效的广告
        /// </summary>
        public void DeleteAdvertisementByDateTime(DateTime date)
        {
            // Runs a single delete with no transaction. date.Date drops the time of day, so rows
            // ending at or before the midnight that starts the given day are removed. A row ending
            // at 10:00 that day is kept, even if the call is made at 15:00.
            try
            {
                this.OpenConnection();
                string strCommand = "delete from Advertisement where "
                    + "AdsEndDate <= ?";
                this.command.CommandText = strCommand;
                this.command.Parameters.Clear();
                this.command.Parameters.Add("@AdsEndDate", OleDbType.Date).Value = date.Date;
                this.command.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                this.command.Parameters.Clear();
                this.CloseConnection();
            }
        }
    }
}
