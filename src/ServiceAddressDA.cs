using System.Data;
using System.Data.OleDb;
using DataEntity;

namespace RecipleModule
{
    /// <summary>
    /// 服务地址数据访问层。ServiceAddress表只有一行，记录四个服务的地址。
    /// </summary>
    public class ServiceAddressDA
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
        public ServiceAddressDA()
        {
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
        /// 得到服务地址；表中没有记录时，四个地址都是null
        /// </summary>
        public Address GetServiceAddress()
        {
            Address address = new Address();
            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                this.command.CommandText = "select AdsServiceAddress, RecipleServiceAddress, "
                    + "FoodServiceAddress, ConfigureServiceAddress from ServiceAddress";
                this.command.Parameters.Clear();
                reader = this.command.ExecuteReader();
                if (reader.Read())
                {
                    address.AdsServiceAddress = reader.GetString(0);
                    address.RecipleServiceAddress = reader.GetString(1);
                    address.FoodServiceAddress = reader.GetString(2);
                    address.ConfigureServiceAddress = reader.GetString(3);
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                this.CloseConnection();
            }
            return address;
        }

        /// <summary>
        /// 保存服务地址，四个地址一起保存
        /// </summary>
        public void SetServiceAddress(Address address)
        {
            try
            {
                this.OpenConnection();
                this.command.CommandText = "update ServiceAddress set AdsServiceAddress = ?, "
                    + "RecipleServiceAddress = ?, FoodServiceAddress = ?, ConfigureServiceAddress = ?";
                this.command.Parameters.Clear();
                // Null addresses are stored as empty strings, so reading them back never meets
                // DBNull.
                this.command.Parameters.AddWithValue("@AdsServiceAddress", address.AdsServiceAddress ?? string.Empty);
                this.command.Parameters.AddWithValue("@RecipleServiceAddress", address.RecipleServiceAddress ?? string.Empty);
                this.command.Parameters.AddWithValue("@FoodServiceAddress", address.FoodServiceAddress ?? string.Empty);
                this.command.Parameters.AddWithValue("@ConfigureServiceAddress", address.ConfigureServiceAddress ?? string.Empty);
                this.command.ExecuteNonQuery();
            }
            finally
            {
                this.command.Parameters.Clear();
                this.CloseConnection();
            }
        }
    }
}
