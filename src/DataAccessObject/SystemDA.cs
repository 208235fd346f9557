/*
 * Reads the recommendation rule from the Jet database: the fit percentage from SystemRule and the
 * dish counts by family size from CountRule. GetRule opens the instance's one connection, runs
 * both queries in turn on the one command, and closes the connection in its finally block, so the
 * connection is closed between calls.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;
using DataEntity;
using RecipleModule;

namespace DataAccessObject
{
    /// <summary>
    /// 系统设置数据访问层，读取推荐规则
    /// </summary>
    public class SystemDA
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
        public SystemDA()
        {
            // The database file is Info.HY in the Data folder under the startup path; the
            // connection is only built here and is opened later by OpenConnection.
            string connStr = @"Provider=Microsoft.Jet.OLEDB.4.0; Data Source="
                + EnvironmentContainer.StartupPath
                + @"\Data\Info.HY;User ID=Admin;Jet OLEDB:Database Password='<database-password>'";

            this.connection = new OleDbConnection(connStr);
            this.command = new OleDbCommand();
            this.command.Connection = this.connection;
        }
        #endregion

        /// <summary>
        /// 为了避免重复打开数据库连接
        /// </summary>
        private void OpenConnection()
        {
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
        /// 得到推荐规则：适合疾病的菜的比例，以及各家庭人数对应的菜数
        /// </summary>
        public DataEntity.Rule GetRule()
        {
            DataEntity.Rule rule = new DataEntity.Rule();
            rule.CoutRule = new Collection<RecipleCountRule>();
            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                // The command object is reused for every query, so old parameters are cleared;
                // these queries take none.
                this.command.Parameters.Clear();
                this.command.CommandText = "select Fit from SystemRule";
                reader = this.command.ExecuteReader();
                // Only the first SystemRule row is read; with no row, Fit stays 0.
                if (reader.Read())
                {
                    rule.Fit = reader.GetInt32(0);
                }
                // The first reader must be closed before the same command can run the second query
                // on this connection.
                reader.Close();

                // Ordering by FamilyNumber gives the count rules in rising family size, for
                // example 1, 2, 3.
                this.command.CommandText = "select FamilyNumber, CountOfSupper from CountRule order by FamilyNumber";
                reader = this.command.ExecuteReader();
                while (reader.Read())
                {
                    RecipleCountRule countRule = new RecipleCountRule();
                    countRule.FamilyNumber = reader.GetInt32(0);
                    countRule.CountOfSupper = reader.GetInt32(1);
                    rule.CoutRule.Add(countRule);
                }
            }
            finally
            {
                // reader is null if opening or the first query threw; closing a reader that is
                // already closed does nothing.
                if (reader != null)
                {
                    reader.Close();
                }
                this.CloseConnection();
            }
            return rule;
        }
    }
}
