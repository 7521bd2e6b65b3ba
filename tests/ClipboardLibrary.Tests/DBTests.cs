/*
 * These tests check DB, which stores strings in MyDatabase#1.sdf in the current directory. Each
 * test first switches the current directory to a new temporary folder. Dispose switches back and
 * deletes that folder.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

namespace ClipboardLibrary.Tests
{
    // DB resolves its database against the current directory, so each test runs in a folder of its own.
    public class DBTests : IDisposable
    {
        /// <summary>
        /// This value is captured at field initialisation, before the constructor changes the
        /// directory.
        /// </summary>
        private readonly string previous = Environment.CurrentDirectory;
        private readonly DB clipDB = new DB();

        public DBTests()
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        public void Dispose()
        {
            string folder = Environment.CurrentDirectory;
            // The working folder is left before it is deleted.
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SetData_StoresEachText_GetDataReturnsThemAll()
        {
            // The schema script is read from beside the test assembly and run through SQLite. This
            // creates the database under the file name DB uses.
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CopyData.sql"));
            using (SqliteConnection connection = new SqliteConnection("Data Source=MyDatabase#1.sdf"))
            {
                connection.Open();
                new SqliteCommand(schema, connection).ExecuteNonQuery();
            }
            Assert.Null(clipDB.SetData("first"));
            Assert.Null(clipDB.SetData("second"));
            // Both texts come back in the order they were stored.
            Assert.Equal(new[] { "first", "second" }, clipDB.GetData());
        }

        [Fact]
        public void MissingDatabase_SetDataReturnsException_GetDataReturnsNull()
        {
            // With no database file present, SetData returns an exception instead of throwing,
            // GetData returns null, and neither call creates the file.
            Assert.NotNull(clipDB.SetData("text"));
            Assert.Null(clipDB.GetData());
            Assert.False(File.Exists("MyDatabase#1.sdf"));
        }
    }
}
