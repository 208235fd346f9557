using System;
using System.IO;
using Microsoft.Data.Sqlite;
using RecipleModule;
using Xunit;

// Every test points the program's one startup path at its own database, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RecipleModule.Tests
{
    /// <summary>
    /// A fresh database made from Info.sql, laid out as the program expects (Data\Info.HY under
    /// the startup path), with EnvironmentContainer.StartupPath pointed at it as MainWindow does.
    /// The folder is the same for the whole run, because the program's single instances
    /// (ServerAddress, UpdateManager, MannelRecommandRecipleManager) keep the path they first saw.
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        private static readonly string RunFolder =
            Path.Combine(Path.GetTempPath(), "reciple-" + Guid.NewGuid().ToString("N"));

        public string Folder { get; } = RunFolder;

        public TestDatabase()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "Data"));
            File.Delete(Path.Combine(Folder, "Data", "Info.HY"));
            Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Info.sql")));
            EnvironmentContainer.StartupPath = Folder + "\\";
        }

        /// <summary>
        /// Runs SQL that a test writes to lay down its own rows.
        /// </summary>
        public void Execute(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection(
                "Data Source=" + Path.Combine(Folder, "Data", "Info.HY") + ";Pooling=False"))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
