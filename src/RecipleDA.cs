/*
 * Reads recipe data from the application's Jet database over OLE DB for search, the detail view
 * and recommendation. It returns a page of recipes that match a query, one recipe's full details,
 * all recipes and all staples with the fields recommendation needs, how recipes relate to a set of
 * diseases, and the ids of breakfast dishes. Like FoodDA, it keeps one connection and one reused
 * command. Each query opens the connection if needed, turns rows into new objects, and in finally
 * closes the reader and the connection. GetBreakfastIds has no SQL of its own: it builds a query
 * and runs it through GetReciples.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace RecipleModule
{
    /// <summary>
    /// 菜谱数据访问层，访问数据库中与菜谱和主食有关的数据
    /// </summary>
    public class RecipleDA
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
        public RecipleDA()
        {
            // The same Jet database file, in the Data folder under the startup path, that FoodDA
            // opens.
            string connStr = @"Provider=Microsoft.Jet.OLEDB.4.0; Data Source="
                + EnvironmentContainer.StartupPath
                + @"\Data\Info.HY;User ID=Admin;Jet OLEDB:Database Password='<database-password>'";

            this.connection = new OleDbConnection(connStr);
            this.command = new OleDbCommand();
            // This command is shared by every method, and each method replaces its CommandText and
            // parameters before running it.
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
        /// 根据查询条件得到一页菜谱
        /// A page is the recipes after RecipleIdBegin that meet every condition of the query, in
        /// id order, at most CounOfPage of them.
        /// </summary>
        public Collection<Reciple> GetReciples(RecipleQuery query)
        {
            Collection<Reciple> reciples = new Collection<Reciple>();
            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                // The text from each Condition method follows the first clause. Starting after a
                // given id lets a caller ask for the next page by passing the last id it got, e.g.
                // RecipleIdBegin 20 with CounOfPage 10 gives at most ten recipes with ids above
                // 20.
                string strCommand = "select RecipleId, RecipleName, PicturePath from Reciple where RecipleId > ?"
                    + query.ConditionOfFoodName()
                    + query.ConditionOfSoup()
                    + query.ConditionOfMeat()
                    + query.ConditionOfDisease()
                    + query.ConditionOfAvoidFood()
                    + query.ConditionOfRecipleTime()
                    + " order by RecipleId";
                this.command.CommandText = strCommand;
                this.command.Parameters.Clear();
                // Binding is positional: this value fills the first ?, so the conditions above
                // must add no placeholders of their own.
                this.command.Parameters.AddWithValue("@RecipleId", query.RecipleIdBegin);
                // The reader yields every matching row in id order. The loop tests Count before
                // Read, so no row past a full page is fetched, and a CounOfPage of 0 or less gives
                // an empty page.
                reader = this.command.ExecuteReader();
                // Reading stops after a full page, so the SQL needs no row limit of its own.
                while (reciples.Count < query.CounOfPage && reader.Read())
                {
                    Reciple reciple = new Reciple();
                    reciple.RecipleId = reader.GetInt32(0);
                    reciple.RecipleName = reader.GetString(1);
                    // Only these three fields are filled here; GetRecipleById loads the rest of a
                    // recipe.
                    reciple.PicturePath = reader.GetString(2);
                    reciples.Add(reciple);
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
            return reciples;
        }

        /// <summary>
        /// 根据菜谱Id得到菜谱的基本信息，没有该菜谱时返回null
        /// </summary>
        public Reciple GetRecipleById(int recipleId)
        {
            Reciple reciple = null;
            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                string strCommand = "select RecipleId, RecipleName, RecipleAlias, PicturePath, Effect, "
                    + "MakeSteps, Energy, IsNeedMultiplyFamilyCount from Reciple where RecipleId = ?";
                this.command.CommandText = strCommand;
                this.command.Parameters.Clear();
                this.command.Parameters.AddWithValue("@RecipleId", recipleId);
                reader = this.command.ExecuteReader();
                // RecipleId selects at most one row, and only that first row is read.
                if (reader.Read())
                {
                    reciple = new Reciple();
                    // The typed getters do no conversion, so each column's stored type must match
                    // exactly; a NULL in any of these columns throws instead of giving a default.
                    reciple.RecipleId = reader.GetInt32(0);
                    reciple.RecipleName = reader.GetString(1);
                    reciple.RecipleAlias = reader.GetString(2);
                    reciple.PicturePath = reader.GetString(3);
                    reciple.Effect = reader.GetString(4);
                    reciple.MakeSteps = reader.GetString(5);
                    reciple.Energy = reader.GetDouble(6);
                    reciple.IsNeedMultiplyFamilyCount = reader.GetBoolean(7);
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
            return reciple;
        }

        /// <summary>
        /// 得到所有菜谱推荐时需要的信息
        /// </summary>
        public Collection<Reciple> GetAllReciples()
        {
            Collection<Reciple> reciples = new Collection<Reciple>();
            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                string strCommand = "select RecipleId, RecipleName, Energy, IsMeat, IsSoup, RecipleTime, Weight "
                    + "from Reciple order by RecipleId";
                this.command.CommandText = strCommand;
                // This query binds nothing, and clearing keeps parameters left over from another
                // query off it.
                this.command.Parameters.Clear();
                reader = this.command.ExecuteReader();
                while (reader.Read())
                {
                    Reciple reciple = new Reciple();
                    reciple.RecipleId = reader.GetInt32(0);
                    reciple.RecipleName = reader.GetString(1);
                    reciple.Energy = reader.GetDouble(2);
                    reciple.IsMeat = reader.GetBoolean(3);
                    reciple.IsSoup = reader.GetBoolean(4);
                    // The stored meal-time number is cast as is, with no check that it names a
                    // defined member.
                    reciple.RecipleTime = (RecipleTimeType)reader.GetInt32(5);
                    reciple.Weight = reader.GetInt32(6);
                    reciples.Add(reciple);
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                // The parameters were cleared before this query ran, so nothing else needs
                // resetting here.
                this.CloseConnection();
            }
            return reciples;
        }

        /// <summary>
        /// 得到所有主食
        /// </summary>
        public Collection<Staple> GetStaple()
        {
            Collection<Staple> staples = new Collection<Staple>();
            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                // Staples come from their own view, which adds NeedDish, Kind and Rate to the id,
                // name and energy.
                string strCommand = "select RecipleId, RecipleName, Energy, NeedDish, Kind, Rate "
                    + "from Reciple_Staple_View order by RecipleId";
                this.command.CommandText = strCommand;
                this.command.Parameters.Clear();
                reader = this.command.ExecuteReader();
                while (reader.Read())
                {
                    Staple staple = new Staple();
                    staple.RecipleId = reader.GetInt32(0);
                    staple.RecipleName = reader.GetString(1);
                    staple.Energy = reader.GetDouble(2);
                    staple.NeedDish = reader.GetBoolean(3);
                    staple.Kind = (StapleKind)reader.GetInt32(4);
                    staple.Rate = reader.GetInt32(5);
                    staples.Add(staple);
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
            return staples;
        }

        /// <summary>
        /// 根据疾病Id得到相关菜谱，以及患这些病的人能否吃
        /// A recipe marked unfit for any of the diseases maps to false, one marked fit for all of
        /// those it is marked for maps to true. Recipes marked for none of them are left out, and
        /// no disease ids give an empty dictionary.
        /// </summary>
        public Dictionary<int, bool> GetRecipleByDiseaseId(Collection<int> diseaseIds)
        {
            Dictionary<int, bool> result = new Dictionary<int, bool>();
            // Returning before any SQL is built matters: with no ids there would be no "?, " to
            // strip, and the Remove below would cut into the statement itself.
            if (diseaseIds == null || diseaseIds.Count == 0)
            {
                return result;
            }

            OleDbDataReader reader = null;
            try
            {
                this.OpenConnection();
                StringBuilder builder = new StringBuilder("select RecipleId, CanEat from Reciple_Disease_View where DiseaseId in (");
                this.command.Parameters.Clear();
                // One placeholder and one positional parameter are added per id, in the same
                // order, e.g. ids {3, 5} give "in (?, ?)" with 3 and 5 bound.
                foreach (int id in diseaseIds)
                {
                    builder.Append("?, ");
                    this.command.Parameters.AddWithValue("@DiseaseId", id);
                }
                // Drops the trailing ", " after the last placeholder.
                builder.Remove(builder.Length - 2, 2);
                builder.Append(")");
                this.command.CommandText = builder.ToString();
                reader = this.command.ExecuteReader();
                while (reader.Read())
                {
                    int recipleId = reader.GetInt32(0);
                    bool canEat = reader.GetBoolean(1);
                    // A recipe linked to several of the diseases comes back once per link, and
                    // AND-ing the flags lets a single false win. For example, rows (7, true) then
                    // (7, false) leave 7 mapped to false, and a later true cannot undo it.
                    if (result.ContainsKey(recipleId))
                    {
                        result[recipleId] = result[recipleId] && canEat;
                    }
                    else
                    {
                        result.Add(recipleId, canEat);
                    }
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
            return result;
        }

        /// <summary>
        /// 得到可作早餐的菜谱Id
        /// The breakfast dishes are those whose meal time has the breakfast bit, found by the same
        /// query as the recipe search.
        /// </summary>
        public Collection<int> GetBreakfastIds()
        {
            // Only TimeType and CounOfPage are set; RecipleIdBegin keeps the query's default
            // starting point.
            RecipleQuery query = new RecipleQuery();
            query.TimeType = RecipleTimeType.BREAKFAST;
            // int.MaxValue means the page-size test in GetReciples never stops the reading, so
            // every matching recipe is returned in one call.
            query.CounOfPage = int.MaxValue;

            Collection<int> ids = new Collection<int>();
            // Only the ids are kept; the names and picture paths that GetReciples reads are
            // dropped.
            foreach (Reciple reciple in this.GetReciples(query))
            {
                ids.Add(reciple.RecipleId);
            }
            return ids;
        }
    }
}
