/*
 * Turns connection strings or builders into provider-specific MigrationDbContext subclasses for
 * SQL Server, SQLite, PostgreSQL, MySQL and Jet, and builds connection strings for InterSystems
 * Caché. The MySQL, PostgreSQL and SQL Server ConnectTo methods each copy the incoming builder
 * through its string and reapply the matching ConnectionStringBuilders defaults. They then hand
 * the result to the EF Core provider with split queries enabled, and the other overloads only
 * create a builder and forward to them. Two top-level Connect methods pick the provider, one from
 * a builder's runtime type and one from a DatabaseConnectionType value. Design-time factories let
 * EF Core tooling create SQL Server and SQLite contexts.
 */
using CsvHelper.Data;
using DbfDataReader;
using FirebirdSql.Data.FirebirdClient;
using InterSystems.Data.CacheClient;
using Microsoft.Data.SqlClient;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.EntityFrameworkCore.SqlServer.Infrastructure.Internal;
using MySql.Data.MySqlClient;
using Oracle.ManagedDataAccess.Client;
using Pervasive.Data.SqlClient;
using System.Data.Common;
using System.Data.Odbc;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class MigrationDbConnection
{
    /// <summary>
    /// Only SQL Server and SQLite builders match. Any other builder type, including the MySQL and
    /// Npgsql builders, throws NotImplementedException, and so does null, because the discard
    /// pattern also matches null.
    /// </summary>
    public static MigrationDbContext Connect(global::System.Data.Common.DbConnectionStringBuilder ConnectionString) =>
        ConnectionString switch
        {
            SqlConnectionStringBuilder x => SqlServer.ConnectTo(x),
            SqliteConnectionStringBuilder x => Sqlite.ConnectTo(x),
            _ => throw new NotImplementedException()
        };

    /// <summary>
    /// An enum value not listed falls back to SQL Server rather than failing, so an unexpected type
    /// means the string is parsed as a SQL Server connection string.
    /// </summary>
    public static MigrationDbContext Connect(string ConnectionString, DatabaseConnectionType Type) =>
        Type switch
        {
            DatabaseConnectionType.SqlServer => SqlServer.ConnectTo(ConnectionString),
            DatabaseConnectionType.Sqlite => Sqlite.ConnectTo(ConnectionString),
            DatabaseConnectionType.Npgsql => Npgsql.ConnectTo(ConnectionString),
            DatabaseConnectionType.MySql => MySql.ConnectTo(ConnectionString),
            _ => SqlServer.ConnectTo(ConnectionString)
        };

    public static class InterSystemsCache
    {
        /// <summary>
        /// InterSystems.Data.CacheClient.CacheConnectionStringBuilder
        /// </summary>
        public static CacheConnectionStringBuilder EmptyConnection()
        {
            var b = new CacheConnectionStringBuilder();
            ApplyDefaultOptions(b);
            return b;
        }

        public static CacheConnectionStringBuilder RemoteConnection(string Host, string Namespace, string Username, string Password)
        {
            // Namespace is the Caché namespace to open, set on the builder's Namespace property;
            // no port is set.
            var b = EmptyConnection();
            b.Server = Host;
            b.Namespace = Namespace;
            b.User = Username;
            b.Password = Password;
            return b;
        }

        private static void ApplyDefaultOptions(CacheConnectionStringBuilder ConnectionString)
        {
        }
    }

    public static partial class Jet
    {
        /// <summary>
        /// Passes the OleDb builder from ConnectionStringBuilders.Jet.FileConnection straight
        /// through, keeping the provider chosen from the file extension.
        /// </summary>
        public static MigrationDbContext_Jet ConnectToFile(string FullPath) =>
            ConnectTo(ConnectionStringBuilders.Jet.FileConnection(FullPath));

        /// <summary>
        /// Parses the string with the ODBC provider type.
        /// </summary>
        public static MigrationDbContext_Jet ConnectTo(string ConnectionString) => ConnectTo(
            new EntityFrameworkCore.Jet.Data.JetConnectionStringBuilder(EntityFrameworkCore.Jet.Data.DataAccessProviderType.Odbc)
            {
                ConnectionString = ConnectionString
            });
    }

    public static class MySql
    {
        public static MigrationDbContext_MySql ConnectToLocal(string Database, string Username, string Password) =>
            ConnectTo(ConnectionStringBuilders.MySql.LocalConnection(Database, Username, Password));

        public static MigrationDbContext_MySql ConnectToServer(string Host, string Database, string Username, string Password) =>
            ConnectTo(ConnectionStringBuilders.MySql.RemoteConnection(Host, Database, Username, Password));

        public static MigrationDbContext_MySql ConnectTo(string ConnectionString) =>
            ConnectTo(new MySqlConnectionStringBuilder(ConnectionString));

        public static MigrationDbContext_MySql ConnectTo(MySqlConnectionStringBuilder ConnectionString)
        {
            // The round trip through a string gives a fresh builder, so the caller's builder is
            // not changed by the defaults. Reapplying them to a builder from EmptyConnection only
            // sets the same 4096 again.
            var cs = ConnectionString.ConnectionString;
            var b = new MySqlConnectionStringBuilder(cs);
            ConnectionStringBuilders.MySql.ApplyDefaultOptions(b);
            cs = b.ConnectionString;
            // The options are typed for the base MigrationDbContext and passed into the MySQL
            // subclass. SplitQuery makes EF Core load included collections with separate SQL
            // queries instead of one joined query.
            var r = new MigrationDbContext_MySql(
                new DbContextOptionsBuilder<MigrationDbContext>()
                .UseMySQL(cs, x => x.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery))
                .Options);

            return r;
        }
    }

    public static class Npgsql
    {
        public static MigrationDbContext_Npgsql ConnectToLocal(string Database, string Username, string Password) =>
            ConnectTo(ConnectionStringBuilders.Npgsql.LocalConnection(Database, Username, Password));

        public static MigrationDbContext_Npgsql ConnectToServer(string Host, string Database, string Username, string Password) =>
            ConnectTo(ConnectionStringBuilders.Npgsql.RemoteConnection(Host, Database, Username, Password));

        public static MigrationDbContext_Npgsql ConnectTo(string ConnectionString) =>
            ConnectTo(new global::Npgsql.NpgsqlConnectionStringBuilder(ConnectionString));

        public static MigrationDbContext_Npgsql ConnectTo(global::Npgsql.NpgsqlConnectionStringBuilder ConnectionString)
        {
            // Same copy, defaults and split-query steps as the MySQL ConnectTo, using the Npgsql
            // builder and provider.
            var cs = ConnectionString.ConnectionString;
            var b = new global::Npgsql.NpgsqlConnectionStringBuilder(cs);
            ConnectionStringBuilders.Npgsql.ApplyDefaultOptions(b);
            cs = b.ConnectionString;
            var r = new MigrationDbContext_Npgsql(
                new DbContextOptionsBuilder<MigrationDbContext>()
                .UseNpgsql(cs, x => x.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery))
                .Options);

            return r;
        }
    }

    public static partial class Sqlite
    {
        public static MigrationDbContext_Sqlite ConnectToFile(string FullPath) =>
            ConnectTo(ConnectionStringBuilders.Sqlite.FileConnection(FullPath));

        public static MigrationDbContext_Sqlite ConnectTo(string ConnectionString) =>
            ConnectTo(new SqliteConnectionStringBuilder(ConnectionString));
    }

    public static class SqlServer
    {
        public static MigrationDbContext_SqlServer ConnectToLocal(string Database) =>
            ConnectTo(ConnectionStringBuilders.SqlServer.LocalConnection(Database));

        public static MigrationDbContext_SqlServer ConnectToServer(string Host, string Database) =>
            ConnectTo(ConnectionStringBuilders.SqlServer.RemoteConnection(Host, Database));

        public static MigrationDbContext_SqlServer ConnectToServer(string Host, string Database, string Username, string Password) =>
            ConnectTo(ConnectionStringBuilders.SqlServer.RemoteConnection(Host, Database, Username, Password));

        public static MigrationDbContext_SqlServer ConnectTo(string ConnectionString) =>
            ConnectTo(new SqlConnectionStringBuilder(ConnectionString));

        public static MigrationDbContext_SqlServer ConnectTo(SqlConnectionStringBuilder ConnectionString)
        {
            // Same copy, defaults and split-query steps as the MySQL ConnectTo, using the SQL
            // Server builder and provider.
            var cs = ConnectionString.ConnectionString;
            var b = new SqlConnectionStringBuilder(cs);
            ConnectionStringBuilders.SqlServer.ApplyDefaultOptions(b);
            cs = b.ConnectionString;
            var r = new MigrationDbContext_SqlServer(
                new DbContextOptionsBuilder<MigrationDbContext>()
                .UseSqlServer(cs, x => x.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery))
                .Options);

            return r;
        }
    }
}

public class MigrationDbContext_SqlServer_Factory : IDesignTimeDbContextFactory<MigrationDbContext_SqlServer>
{
    /// <summary>
    /// Reached by EF Core tooling through ConnectToLocal, so it targets DesignTimeDatabase on
    /// localhost with integrated security and a trusted server certificate.
    /// </summary>
    public MigrationDbContext_SqlServer CreateDbContext(string[] args) => MigrationDbConnection.SqlServer.ConnectToLocal("DesignTimeDatabase");
}

public class MigrationDbContext_Sqlite_Factory : IDesignTimeDbContextFactory<MigrationDbContext_Sqlite>
{
    /// <summary>
    /// A relative name with no extension, so the SQLite file is resolved against the process's
    /// current directory when opened.
    /// </summary>
    public MigrationDbContext_Sqlite CreateDbContext(string[] args) => MigrationDbConnection.Sqlite.ConnectToFile("DesignTimeDatabase");
}
