/*
 * Reads and writes meal bookings in a Jet OLE DB database. AddRecommandReciple inserts RecipleBook
 * rows in a single transaction, the delete methods remove rows by date and meal, and the
 * breakfast, lunch and supper getters read the booked recipes for a day or a date range through
 * Reciple_Book_View. Every database call opens the one shared connection and closes it in a
 * finally block. Dates are always bound with the time of day cut off, so a booking covers a whole
 * day.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.OleDb;
using System.Collections.ObjectModel;

namespace RecipleModule
{
    /// <summary>
    /// 该类用于对数据库中的RecipleBook表和Reciple表，配合进行操作。
    /// RecipleBook表用于记录推荐菜谱。
    /// </summary>
    public class RecommandRecipleDA
    {
        /// <summary>
        /// Every method shares this command and resets its CommandText and Parameters before
        /// running, so calls on one instance must not overlap.
        /// </summary>
        private OleDbConnection connection;
        private OleDbCommand command;

        /// <summary>
        /// The constructor only builds the connection string from the startup path and attaches the
        /// command. The connection is opened on each call, not here.
        /// </summary>
        public RecommandRecipleDA()
        {
            String connectionString = "Provider=Microsoft.Jet.OLEDB.4.0; "
                + "Data Source=" + EnvironmentContainer.StartupPath + "\\Data\\Info.HY;"
                + "User ID=Admin;"
                + "Jet OLEDB:Database Password='<database-password>'";

            connection = new OleDbConnection(connectionString);
            command = new OleDbCommand();
            command.Connection = connection;
        }

        /// <summary>
        /// Opens the connection only when it is not already open, so a repeated call does nothing
        /// instead of throwing.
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

        #region 非公共函数
        /// <summary>
        /// OLE DB binds ? placeholders by position, not by name, so parameters must be added in the
        /// order of the ? marks: date first, then meal type.
        /// </summary>
        private Collection<Reciple> GetRecipleByDate(DateTime date, RecipleTimeType type)
        {
            
            String sqlStr = "select RecipleId,  RecipleName, PicturePath from " 
                            + "Reciple_Book_View where DateRecommand = ?"
                            + " and RecipleTime = ?";

            command.Parameters.Clear();
            command.Parameters.Add("@DateRecommand", OleDbType.Date).Value = date.Date;
            command.Parameters.Add("@RecipleTime", OleDbType.Integer).Value = (int)type;

            return this.GetRecipleBySQL(sqlStr);
        }

        /// <summary>
        /// Both bounds are whole days and inclusive, so equal begin and end dates behave like the
        /// single-date overload.
        /// </summary>
        private Collection<Reciple> GetRecipleByDate(DateTime beginDate, DateTime endDate, RecipleTimeType type)
        {

            String sqlStr = "select RecipleId,  RecipleName, PicturePath from "
                            + "Reciple_Book_View where DateRecommand >= ? and DateRecommand <= ?"
                            + " and RecipleTime = ?";

            command.Parameters.Clear();
            command.Parameters.Add("@BeginDate", OleDbType.Date).Value = beginDate.Date;
            command.Parameters.Add("@EndDate", OleDbType.Date).Value = endDate.Date;
            command.Parameters.Add("@RecipleTime", OleDbType.Integer).Value = (int)type;

            return this.GetRecipleBySQL(sqlStr);
        }
        
        /// <summary>
        /// Runs strSQL on the shared command with whatever parameters the caller has just added, so
        /// it must be called right after they are set. Columns are read by index, so the select
        /// list must stay id, name and picture path in that order, and only those three Reciple
        /// fields are filled. When nothing matches, an empty collection is returned.
        /// </summary>
        private Collection<Reciple> GetRecipleBySQL(String strSQL)
        {
            Collection<Reciple> reciples = null;
            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                reciples = new Collection<Reciple>();

                command.CommandText = strSQL;
                reader = command.ExecuteReader();
                if (reader != null)
                {
                    Reciple reciple = null;
                    while (reader.Read())
                    {
                        reciple = new Reciple();
                        reciple.RecipleId = reader.GetInt32(0);
                        reciple.RecipleName = reader.GetString(1);
                        reciple.PicturePath = reader.GetString(2);
                        reciples.Add(reciple);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The reader is closed before the connection, and both are closed on success and
                // failure alike.
                if (reader != null)
                {
                    reader.Close();
                }

                this.CloseConnection();
            }

            return reciples;
        }
        #endregion



        /// <summary>
        /// 获取从指定日期起已有推荐菜谱的所有日期。
        /// </summary>
        /// <param name="today"></param>
        public Collection<DateTime> GetRecommandedDateTime(DateTime today)
        {
            // Each date appears once because of distinct. The query has no ORDER BY, so callers
            // should not rely on the order of the returned dates.
            Collection<DateTime> dateTimes = null;
            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                string str = "select distinct(DateRecommand) from RecipleBook"
                            + " where DateRecommand >= ?";
                command.CommandText = str;
                command.Parameters.Clear();
                // Only the date part is bound, so today's bookings, stored at midnight, are kept.
                command.Parameters.Add("@DateRecommand", OleDbType.Date).Value = today.Date;
                reader = command.ExecuteReader();
                if (reader != null)
                {
                    // An empty collection, not null, means there are no bookings from today on.
                    dateTimes = new Collection<DateTime>();
                    while (reader.Read())
                    {
                        DateTime dateTime = reader.GetDateTime(0);
                        dateTimes.Add(dateTime);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                this.CloseConnection();
            }

            return dateTimes;
        }

        /// <summary>
        /// 当点击点餐按钮后，将推荐菜谱添加到RecipleBook表中。
        /// </summary>
        /// <param name="recipleBooks"></param>
        public void AddRecommandReciple(Collection<RecipleBook> recipleBooks)
        {
            // All inserts run in one transaction: with two books, a failure on the second rolls
            // back the first and nothing is stored. An empty collection commits no rows.
            OleDbTransaction tran = null;
            try
            {
                this.OpenConnection();
                tran = connection.BeginTransaction(IsolationLevel.ReadCommitted);
                // The command has to be enlisted in the transaction, because OLE DB refuses to
                // execute a command on a connection with a pending local transaction unless it is.
                command.Transaction = tran;
                String str = String.Empty;
                foreach (RecipleBook book in recipleBooks)
                {
                    str = "insert into RecipleBook(DateRecommand, RecipleId, RecipleTime) values(?, ?, ?)";
                    command.CommandText = str;
                    command.Parameters.Clear();
                    // .Date stores each booking at midnight, which the date-equality queries here
                    // rely on.
                    command.Parameters.Add("@DateRecommand", OleDbType.Date).Value = book.DestineDateTime.Date;
                    command.Parameters.Add("@RecipleId", OleDbType.Integer).Value = book.RecipleId;
                    command.Parameters.Add("@RecipleTime", OleDbType.Integer).Value = (int)book.RecipleTimeType;
                    command.ExecuteNonQuery();
                }
                tran.Commit();
            }
            catch (Exception e)
            {
                // tran is null only if opening the connection or beginning the transaction failed,
                // and then there is nothing to undo.
                if (tran != null)
                {
                    tran.Rollback();
                }

                throw e;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// Each getter pair fixes the meal type and forwards to GetRecipleByDate, one overload for
        /// a single day and one for an inclusive range.
        /// </summary>
        public Collection<Reciple> GetBreakfast(DateTime date)
        {
            Collection<Reciple> result = this.GetRecipleByDate(date, RecipleTimeType.BREAKFAST);
            return result;
        }

        public Collection<Reciple> GetBreakfast(DateTime beginDate, DateTime endDate)
        {
            Collection<Reciple> result = this.GetRecipleByDate(beginDate, endDate, RecipleTimeType.BREAKFAST);
            return result;
        }

        public Collection<Reciple> GetLunch(DateTime date)
        {
            Collection<Reciple> result = this.GetRecipleByDate(date, RecipleTimeType.LUNCH);
            return result;
        }

        public Collection<Reciple> GetLunch(DateTime beginDate, DateTime endDate)
        {
            Collection<Reciple> result = this.GetRecipleByDate(beginDate, endDate, RecipleTimeType.LUNCH);
            return result;
        }

        public Collection<Reciple> GetSupper(DateTime date)
        {
            Collection<Reciple> result = this.GetRecipleByDate(date, RecipleTimeType.SUPPER);
            return result;
        }

        public Collection<Reciple> GetSupper(DateTime beginDate, DateTime endDate)
        {
            Collection<Reciple> result = this.GetRecipleByDate(beginDate, endDate, RecipleTimeType.SUPPER);
            return result;
        }

        /// <summary>
        /// 删除该时的推荐菜单。
        /// </summary>
        /// <param name="date"></param>
        /// <param name="timeType"></param>
        public void DeleteRecommandReciple(DateTime date, RecipleTimeType timeType)
        {
            // Removes every recipe booked for that day and meal, however many there are. A day
            // with no bookings deletes nothing and raises no error.
            try
            {
                this.OpenConnection();

                String str = "delete from RecipleBook where DateRecommand = ? and RecipleTime = ?";
                command.CommandText = str;
                command.Parameters.Clear();
                // Only the date part is bound, as AddRecommandReciple stores it.
                command.Parameters.Add("@DateRecommand", OleDbType.Date).Value = date.Date;
                command.Parameters.Add("@RecipleTime", OleDbType.Integer).Value = (int)timeType;
                command.ExecuteNonQuery();
            }
            catch(Exception e)
            {
                throw e;
            }
            finally
            {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// 删除该时推荐菜单中的一个菜谱。
        /// </summary>
        public void DeleteRecommandReciple(DateTime date, RecipleTimeType timeType, int recipleId)
        {
            // Removes only this recipe's rows for that day and meal, so if the same recipe was
            // booked twice there, both rows go. Exceptions propagate as thrown, and finally still
            // closes the connection.
            try
            {
                this.OpenConnection();
                command.CommandText = "delete from RecipleBook where DateRecommand = ? and RecipleTime = ? and RecipleId = ?";
                command.Parameters.Clear();
                command.Parameters.Add("@DateRecommand", OleDbType.Date).Value = date.Date;
                command.Parameters.Add("@RecipleTime", OleDbType.Integer).Value = (int)timeType;
                command.Parameters.Add("@RecipleId", OleDbType.Integer).Value = recipleId;
                command.ExecuteNonQuery();
            }
            finally
            {
                this.CloseConnection();
            }
        }
    }
}
