using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

// Every test points |DataDirectory| at its own database, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RESTWebAPI.Tests
{
    public static class Database
    {
        // Makes a fresh database file from a schema script in a new folder that |DataDirectory| points at.
        public static string Create(string script, string file)
        {
            var folder = Path.Combine(Path.GetTempPath(), "RESTWebAPI.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            var path = Path.Combine(folder, file);
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script)), connection).ExecuteNonQuery();
            }
            return path;
        }
    }
}
