using System;
using System.Data.SqlClient;
using System.IO;
using LANVATO.DBUtility;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Starts the SQL Server stand-in once for the test run, on the port of App.config, loaded with database/schema.sql.</summary>
    public sealed class DbFixture : IDisposable
    {
        private readonly IDisposable server;

        public DbFixture()
        {
            string source = new SqlConnectionStringBuilder(DbHelperSQL.connectionString).DataSource;
            int port = int.Parse(source.Substring(source.IndexOf(',') + 1));
            server = SqlServerStandIn.StandIn.Start(port, Path.Combine(AppContext.BaseDirectory, "schema.sql"));
        }

        public void Dispose() { server.Dispose(); }
    }

    [CollectionDefinition("db")]
    public sealed class DbCollection : ICollectionFixture<DbFixture> { }

    /// <summary>Rows of tables that have no data-access class.</summary>
    public static class TestRows
    {
        private static readonly Random random = new Random();

        /// <summary>A random ID for a column that holds another table's ID, with room for a few IDs after it.</summary>
        public static int NewId() { return random.Next(1000000, int.MaxValue - 10); }

        /// <summary>A live login user; returns its ID.</summary>
        public static int NewUser(string name)
        {
            return Convert.ToInt32(DbHelperSQL.GetSingle("insert into T_Users(UserName,Password,State) values(@n,'pw',0);select @@IDENTITY",
                new SqlParameter("@n", name)));
        }
    }
}
