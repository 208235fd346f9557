/*
 * Reads foods from the application's Jet database over OLE DB: the whole Food table, foods whose
 * name contains some text, and the foods used by one recipe with their weights and material types.
 * All queries share one connection and one command built in the constructor. Each method sets the
 * command text and binds parameters, opens the connection only if it is not already open, and
 * reads every row into a new collection. In finally it closes the reader, clears the parameters
 * and closes the connection. GetAllFood and GetFoodByName bind their parameters and then hand
 * their SQL to GetFoodBySQL, which does the reading.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;

namespace RecipleModule
{
    /// <summary>
    /// 食物数据访问层
    /// </summary>
    public class FoodDA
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
        public FoodDA()
        {
            // The database is a file in the Data folder under the application's startup path,
            // opened with the Jet 4.0 OLE DB provider.
            string connStr = @"Provider=Microsoft.Jet.OLEDB.4.0; Data Source="
                + EnvironmentContainer.StartupPath
                + @"\Data\Info.HY;User ID=Admin;Jet OLEDB:Database Password='<database-password>'";

            this.connection = new OleDbConnection(connStr);
            this.command = new OleDbCommand();
            // This one command, tied to the one connection, is reused by every query, so each
            // query overwrites its text and parameters.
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
        /// 得到所有食物
        /// </summary>
        public Collection<Food> GetAllFood()
        {
            // Clearing first matters because GetFoodBySQL runs whatever parameters are on the
            // shared command, and this SQL has no placeholder for them.
            this.command.Parameters.Clear();
            return this.GetFoodBySQL("select FoodId, FoodName from Food order by FoodId");
        }

        /// <summary>
        /// 得到名称中含有指定文字的食物
        /// </summary>
        public Collection<Food> GetFoodByName(string foodName)
        {
            this.command.Parameters.Clear();
            // OLE DB binds ? placeholders by position, not by the @ name; the % on both sides lets
            // LIKE match the text anywhere in the name, e.g. "egg" becomes "%egg%".
            this.command.Parameters.AddWithValue("@FoodName", "%" + foodName + "%");
            return this.GetFoodBySQL("select FoodId, FoodName from Food where FoodName like ? order by FoodId");
        }

        /// <summary>
        /// 得到菜谱所用的食物及其用量
        /// </summary>
        public Collection<RecipleFood> GetFoodByRecipleId(int recipleId)
        {
            Collection<RecipleFood> foods = new Collection<RecipleFood>();
            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                this.command.CommandText = "select FoodId, FoodName, Weight, MaterialType "
                    + "from Reciple_Food_View where RecipleId = ?";
                this.command.Parameters.Clear();
                this.command.Parameters.AddWithValue("@RecipleId", recipleId);
                reader = this.command.ExecuteReader();
                while (reader.Read())
                {
                    RecipleFood food = new RecipleFood();
                    food.FoodId = reader.GetInt32(0);
                    food.FoodName = reader.GetString(1);
                    food.Weight = reader.GetDouble(2);
                    // The stored integer is cast straight to the enum, so a value with no named
                    // member comes through as that bare number.
                    food.MaterialType = (MaterialType)reader.GetInt32(3);
                    foods.Add(food);
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                // Parameters are cleared here too, so no later query on the shared command
                // inherits this recipe id.
                this.command.Parameters.Clear();
                this.CloseConnection();
            }
            return foods;
        }

        /// <summary>
        /// The parameters of the SQL are bound by the caller before this runs.
        /// </summary>
        private Collection<Food> GetFoodBySQL(string strSQL)
        {
            Collection<Food> foods = new Collection<Food>();
            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                this.command.CommandText = strSQL;
                // Runs with whatever parameters the caller left on the command; no matching rows
                // gives an empty collection, not null.
                reader = this.command.ExecuteReader();
                while (reader.Read())
                {
                    Food food = new Food();
                    food.FoodId = reader.GetInt32(0);
                    food.FoodName = reader.GetString(1);
                    foods.Add(food);
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                this.command.Parameters.Clear();
                this.CloseConnection();
            }
            return foods;
        }
    }
}
