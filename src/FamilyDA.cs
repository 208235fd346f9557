/*
 * Reads and writes family member records and their disease links in a Jet database through OLE DB.
 * Each instance builds one connection and one command and reuses them for every call: a method
 * opens the connection if needed, loads its SQL into the shared command, runs it and closes the
 * connection in its finally block. Because the command text, parameters and transaction all live
 * on that one command, calls on one instance must not overlap. Reads fill a Collection from a data
 * reader by column position, and writes wrap their statements in a ReadCommitted transaction so
 * that a member row and its disease links are stored or removed together.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Collections.ObjectModel;
using System.Data;

namespace RecipleModule
{
    /// <summary>
    /// 家庭成员数据访问类
    /// </summary>
    public class FamilyDA
    {
        /// <summary>
        /// Shared by every method. Each public call opens it at the start and closes it in its
        /// finally block, so no call leaves it open.
        /// </summary>
        private OleDbConnection connection;
        /// <summary>
        /// Reused for every statement. Each call overwrites CommandText, and sets Parameters and
        /// Transaction where it needs them.
        /// </summary>
        private OleDbCommand command;
        
        /// <summary>
        /// 构造函数，初始化连接和命令
        /// </summary>
        public FamilyDA()
        {
			// StartupPath is read only once, here, so EnvironmentContainer.StartupPath must be set
			// before a FamilyDA is built. The database file is Data\Info.HY under that path,
			// opened with the Jet 4.0 provider.
			string con = @"Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + EnvironmentContainer.StartupPath + "\\Data\\Info.HY;User ID=Admin;Jet OLEDB:Database Password='YOUR_DB_PASSWORD'"; 
			
            this.connection = new OleDbConnection(con);
            this.command = new OleDbCommand();
            this.command.Connection = this.connection;
        }

        /// <summary>
        /// 打开数据库
        /// </summary>
        private void OpenConnection()
        {
            // Any state other than Open leads to Open, so callers can call this without checking
            // first.
            if (System.Data.ConnectionState.Open != this.connection.State)
            {
                this.connection.Open();
            }
        }

        /// <summary>
        /// 关闭数据库
        /// </summary>
        private void CloseConnection()
        {
            // Any state other than Closed is closed, so this is harmless after a call that failed
            // before the connection opened.
            if (System.Data.ConnectionState.Closed != this.connection.State)
            {
                this.connection.Close();
            }
        }

        /// <summary>
        /// 根据家庭Id得到家庭成员疾病
        /// </summary>
        /// <param name="familyId">家庭成员Id</param>
        /// <returns>指定家庭成员对应的疾病</returns>
        public Collection<Disease> GetFamilyDisease(int familyId)
        {
            // When no rows match, an empty collection comes back rather than null.
            Collection<Disease> result = new Collection<Disease>();
            OleDbDataReader reader = null;
            try
            {
                OpenConnection();
                // Columns are read by position: 0 is an integer DiseaseId and 1 is a string
                // DiseaseName. GetString throws if the name is DBNull.
                string sql = "select DiseaseId, DiseaseName from Family_Disease_View where FamilyId = " + familyId;
                this.command.CommandText = sql;
                reader = this.command.ExecuteReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        Disease disease = new Disease();
                        disease.DiseaseId = reader.GetInt32(0);
                        disease.DiseaseName = reader.GetString(1);
                        result.Add(disease);
                    }
                }
            }
            catch (Exception e)
            {
                // Passes the error on to the caller after the finally block has closed the reader
                // and the connection.
                throw e;
            }
            finally
            {
                // The reader is closed before the connection, because the connection is shared
                // with later calls.
                if (reader != null)
                {
                    reader.Close();
                }
                CloseConnection();
            }
            return result;
        }

        /// <summary>
        /// 得到家庭成员
        /// </summary>
        /// <returns>家庭成员的集合</returns>
        public Collection<Family> GetFamily()
        {
            Collection<Family> result = new Collection<Family>();
            OleDbDataReader reader = null;
            try
            {
                OpenConnection();
                // The order of this column list must match the indexes read below. Sex, Labor and
                // Staple are stored as integers and cast to SEX, Labor and StapleKind; for
                // example, a Sex value of 1 becomes (SEX)1. BodyWeight must be a double column,
                // because GetDouble does no conversion.
                string sql = "select FamilyId, NickName, Age, Sex, Labor, BodyWeight, Staple from Family";
                this.command.CommandText = sql;
                reader = this.command.ExecuteReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        Family family = new Family();
                        family.FamilyId = reader.GetInt32(0);
                        family.NickName = reader.GetString(1);
                        family.Age = reader.GetInt32(2);
                        family.Sex = (SEX)reader.GetInt32(3);
                        family.Labor = (Labor)reader.GetInt32(4);
                        family.Weigth = reader.GetDouble(5);
                        family.StapleKind = (StapleKind)reader.GetInt32(6);
                        result.Add(family);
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
                CloseConnection();
            }
            return result;
        }

        /// <summary>
        /// 增加家庭成员
        /// </summary>
        /// <param name="family">家庭成员对象</param>
        public void AddFamily(Family family)
        {
            OleDbTransaction transaction = null;
            try
            {
                OpenConnection();
                // The command must be enlisted in this transaction, which the next step does.
                // Otherwise OLE DB refuses to execute on a connection that has a pending local
                // transaction.
                transaction = this.connection.BeginTransaction(IsolationLevel.ReadCommitted);
                this.command.Transaction = transaction;
                // OLE DB binds the ? placeholders by position, so the parameters must be added in
                // this exact column order, and their names play no part in binding. Staple comes
                // before BodyWeight here, unlike in GetFamily's column order. A null NickName is
                // stored as an empty string.
                string sql = "insert into Family(NickName, Age, Sex, Labor, Staple, BodyWeight) values(?, ?, ?, ?, ?, ?)";
                this.command.CommandText = sql;
                this.command.Parameters.Clear();
                this.command.Parameters.AddWithValue("@NickName", family.NickName ?? string.Empty);
                this.command.Parameters.AddWithValue("@Age", family.Age);
                this.command.Parameters.AddWithValue("@Sex", (int)family.Sex);
                this.command.Parameters.AddWithValue("@Labor", (int)family.Labor);
                this.command.Parameters.AddWithValue("@Staple", (int)family.StapleKind);
                this.command.Parameters.AddWithValue("@BodyWeight", family.Weigth);
                this.command.ExecuteNonQuery();
                // Cleared so that the identity query and the link inserts run with no leftover
                // parameters.
                this.command.Parameters.Clear();

                // @@identity, run on the same connection inside the transaction, returns the
                // autonumber just inserted. It is written back so the caller's object gets its new
                // id. For example, if the new row gets 12, then FamilyId becomes 12 and each link
                // is inserted as (12, DiseaseId).
                this.command.CommandText = "select @@identity as id";
                family.FamilyId = Convert.ToInt32(this.command.ExecuteScalar());

                // A null or empty Diseases list inserts no link rows.
                if (family.Diseases != null)
                {
                    foreach (Disease disease in family.Diseases)
                    {
                        sql = "insert into Family_Disease(FamilyId, DiseaseId) values(" + family.FamilyId + ", " +
                            disease.DiseaseId + ")";
                        this.command.CommandText = sql;
                        this.command.ExecuteNonQuery();
                    }
                }
                // Commits only after the member row and every link are inserted. An exception
                // before this point rolls all of them back.
                transaction.Commit();
            }
            catch (Exception e)
            {
                // Clears any parameters left behind by a failed insert before the rollback.
                this.command.Parameters.Clear();
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// 根据家庭成员Id删除家庭成员
        /// </summary>
        /// <param name="familyId">家庭成员Id</param>
        public void DeleteFamilyById(int familyId)
        {
            OleDbTransaction transaction = null;
            try
            {
                OpenConnection();
                transaction = this.connection.BeginTransaction(IsolationLevel.ReadCommitted);
                this.command.Transaction = transaction;
                // The member row and its links are deleted inside one transaction, so if either
                // delete fails, both are rolled back. An id with no rows deletes nothing and still
                // commits.
                string sql = "delete from Family where FamilyId = " + familyId;
                this.command.CommandText = sql;
                this.command.ExecuteNonQuery();

                sql = "delete from Family_Disease where FamilyId = " + familyId;
                this.command.CommandText = sql;
                this.command.ExecuteNonQuery();

                transaction.Commit();
            }
            catch (Exception e)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
