/*
 * Reads the seasonings a recipe needs from a Jet database view, using one connection and one
 * reusable command per instance. The single query opens the connection if needed, binds the recipe
 * id and maps each row into a SeasoningMaterial. It then closes the reader and the connection in
 * its finally block, so the caller gets either a complete collection or an exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.ObjectModel;

namespace RecipleModule
{
    /// <summary>
    /// 菜谱调料数据访问层，访问数据库中与调料有关的所有数据
    /// </summary>
    public class TasteDA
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
        public TasteDA()
        {
            // Nothing is opened here; the connection first opens when GetTasteMaterial runs.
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
        /// 获取相应菜谱所需调料的所有信息
        /// </summary>
        /// <param name="recipleId">菜谱编号</param>
        /// <returns></returns>
        public Collection<SeasoningMaterial> GetTasteMaterial(int recipleId)
        {
            // A recipe with no seasoning rows yields an empty collection, not null.
            Collection<SeasoningMaterial> tasteMetrials = new Collection<SeasoningMaterial>();

            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                string strCommand = "select SeasoningId, SeasoningName, Weight "
                    + "from Reciple_Seasoning_View where RecipleId = ?";
                this.command.CommandText = strCommand;
                this.command.Parameters.Clear();
                // The ? placeholder is bound by position; OLE DB ignores the parameter name.
                this.command.Parameters.AddWithValue("@RecipleId", recipleId);
                reader = this.command.ExecuteReader();
                if (null != reader)
                {
                    while (reader.Read())
                    {
                        SeasoningMaterial tasteMetrial = new SeasoningMaterial();
                        tasteMetrial.SeasoningId = reader.GetInt32(0);
                        tasteMetrial.SeasoningName = reader.GetString(1);
                        // Weight is read as text, so the view's column must be a text type. Any
                        // other type, or a NULL, makes GetString throw.
                        tasteMetrial.SeasoningWeight = reader.GetString(2);
                        tasteMetrials.Add(tasteMetrial);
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
                // Cleanup runs reader first, then parameters, then connection, because this
                // instance reuses the same command and connection on its next call.
                this.command.Parameters.Clear();
                this.CloseConnection();
            }
            return tasteMetrials;
        }
    }
}
