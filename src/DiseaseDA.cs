/*
 * Reads diseases from the Jet database: the whole disease list, and for one recipe the diseases it
 * suits or should be avoided with. Both methods use the one connection and the one command that
 * the instance holds. Each opens the connection if needed, reads all rows into a new collection
 * and closes the connection in its finally block, so an instance can be reused for more calls.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;

namespace RecipleModule
{
    /// <summary>
    /// 疾病数据访问层
    /// </summary>
    public class DiseaseDA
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
        public DiseaseDA()
        {
            // Points at the same Info.HY file in the Data folder as SystemDA; the connection is
            // only opened later by OpenConnection.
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
        /// 得到所有的疾病
        /// </summary>
        public Collection<Disease> GetAllDisease()
        {
            Collection<Disease> diseases = new Collection<Disease>();
            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                // Rows come back in DiseaseId order; an empty table gives an empty collection.
                this.command.CommandText = "select DiseaseId, DiseaseName from Disease order by DiseaseId";
                this.command.Parameters.Clear();
                reader = this.command.ExecuteReader();
                while (reader.Read())
                {
                    Disease disease = new Disease();
                    disease.DiseaseId = reader.GetInt32(0);
                    disease.DiseaseName = reader.GetString(1);
                    diseases.Add(disease);
                }
            }
            finally
            {
                // reader is null when opening the connection or running the query threw.
                if (reader != null)
                {
                    reader.Close();
                }
                this.CloseConnection();
            }
            return diseases;
        }

        /// <summary>
        /// 得到菜谱对各种疾病的宜忌
        /// </summary>
        public Collection<RecipleDisease> GetFitDiseaseByRecipleId(int recipleId)
        {
            Collection<RecipleDisease> diseases = new Collection<RecipleDisease>();
            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                // OleDb binds parameters by position, not by name, so the single ? takes the one
                // value added below whatever name it has.
                this.command.CommandText = "select DiseaseName, CanEat from Reciple_Disease_View where RecipleId = ?";
                this.command.Parameters.Clear();
                this.command.Parameters.AddWithValue("@RecipleId", recipleId);
                reader = this.command.ExecuteReader();
                while (reader.Read())
                {
                    RecipleDisease disease = new RecipleDisease();
                    disease.DiseaseName = reader.GetString(0);
                    // CanEat is read as a Boolean column and marks whether that disease suits the
                    // recipe or is one to avoid.
                    disease.CanEat = reader.GetBoolean(1);
                    diseases.Add(disease);
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                // Clearing the parameters in finally leaves the shared command without them for
                // the next query, even if this one threw.
                this.command.Parameters.Clear();
                this.CloseConnection();
            }
            return diseases;
        }
    }
}
