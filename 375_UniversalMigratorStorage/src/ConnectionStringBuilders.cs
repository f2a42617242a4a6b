/*
 * Builds ADO.NET connection string builders for each supported source: folder readers (CSV, DBF,
 * TPS), file databases (Firebird, Jet, SQLite) and servers (MySQL, PostgreSQL, ODBC, Oracle,
 * Pervasive, SQL Server). In the server classes, EmptyConnection creates a builder and runs that
 * provider's ApplyDefaultOptions. Their Local and Remote helpers start from it and fill in host,
 * database and credentials, and Local helpers usually forward to Remote with "localhost". The file
 * and temporary helpers share GetDatabaseNameTemplate, which stamps names with the current time,
 * so generated names change with the clock. Where ApplyDefaultOptions has a body, it only sets the
 * maximum pool size to 4096.
 */
using System.Reflection;
using CsvHelper.Data;
using DbfDataReader;
using FirebirdSql.Data.FirebirdClient;
using Framework;
using Microsoft.Data.SqlClient;
using Microsoft.Data.Sqlite;
using MySql.Data.MySqlClient;
using Oracle.ManagedDataAccess.Client;
using Pervasive.Data.SqlClient;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage
{
    public static class ConnectionStringBuilders
    {
        /// <summary>
        /// Each call builds a new name from the current time, so calls made at different moments
        /// point at different files inside the vendor/product temporary folder. The extension is
        /// appended exactly as given, with no dot added.
        /// </summary>
        public static string TemporaryPath(string Extension) =>
            Path.Combine(ApplicationPaths.TemporaryFolder("ExampleVendor", "ExampleProduct"), GetDatabaseNameTemplate() + Extension);

        /// <summary>
        /// Assembles the parts in a fixed order: prefix, time-to-max counter, formatted date,
        /// optional AppName, entry folder name and the literal "Tests". WhereIsNotBlank filters
        /// them and JoinSeparator joins them.
        /// </summary>
        public static string GetDatabaseNameTemplate(string? AppName = null, DateTimeOffset? Date = null)
        {
            // DateTime.Now converts implicitly to a DateTimeOffset carrying the local offset, so a
            // null Date means the local current moment.
            var date = Date ?? DateTime.Now;
            var dt = date.Format().AsSortableExtended().SafeFileName();
            // Counts the whole minutes left until DateTimeOffset.MaxValue, so the number falls as
            // time passes: a date one day later gives a value 1440 smaller. The long cast drops
            // the fractional minute. Names sharing a prefix therefore sort newest-first as text
            // while the count keeps the same number of digits.
            var ts = ((long)(DateTimeOffset.MaxValue - date).TotalMinutes).ToString("D");

            // The assembly that defines MigrationDbContext supplies the leading part, so every
            // generated name starts with that assembly's simple name.
            var prefix = typeof(MigrationDbContext).Assembly.GetName().Name;
            // Path.GetFileName on a folder path yields its last segment, for example
            // "C:\Apps\Tool" gives "Tool". A path ending in a separator yields an empty string,
            // which the blank filter below can drop.
            var entryAppName = Path.GetFileName(Entry.Location.FolderPath);

            // The counter sits right after the prefix, so it decides the sort order of generated
            // names before the readable date does.
            return new[] { prefix, ts, dt, AppName, entryAppName, "Tests" }.WhereIsNotBlank().JoinSeparator();
        }

        public static class Csv
        {
            public static CsvConnectionStringBuilder FolderConnection(string FolderPath)
            {
                // The builder points at a folder rather than a file. Running ApplyDefaultOptions
                // afterwards routes CSV folder connections through the same defaults hook as the
                // other providers.
                var b = new CsvConnectionStringBuilder() { Folder = FolderPath };
                ApplyDefaultOptions(b);
                return b;
            }

            public static void ApplyDefaultOptions(CsvConnectionStringBuilder ConnectionString)
            {
            }
        }

        public static class Dbf
        {
            public static DbfDbConnectionStringBuilder FolderConnection(string FolderPath)
            {
                // Same folder-then-defaults order as the CSV builder, with the folder holding the
                // DBF files.
                var b = new DbfDbConnectionStringBuilder() { Folder = FolderPath };
                ApplyDefaultOptions(b);
                return b;
            }

            public static void ApplyDefaultOptions(DbfDbConnectionStringBuilder ConnectionString)
            {
            }
        }

        public static class Firebird
        {
            /// <summary>
            /// Chains down the overloads: placeholder credentials here, then localhost and port
            /// 3050, then the full builder.
            /// </summary>
            public static FbConnectionStringBuilder FileConnection(string FullPath) =>
                FileConnection(FullPath, "CHANGE_ME", "CHANGE_ME_PASSWORD");

            /// <summary>
            /// Targets a server on this machine at port 3050 with the caller's credentials.
            /// </summary>
            public static FbConnectionStringBuilder FileConnection(string FullPath, string UserName, string Password) =>
                FileConnection(FullPath, "localhost", 3050, UserName, Password);

            /// <summary>
            /// ServerType Default selects a server connection rather than an embedded one, so the
            /// server at Host:Port opens the database at FullPath, and the path is read on that
            /// server's side.
            /// </summary>
            public static FbConnectionStringBuilder FileConnection(string FullPath, string Host, int Port, string UserName, string Password) =>
                new FbConnectionStringBuilder()
                {
                    ServerType = FbServerType.Default,
                    DataSource = Host,
                    Port = Port,
                    UserID = UserName,
                    Password = Password,
                    Database = FullPath
                };

            public static void ApplyDefaultOptions(FbConnectionStringBuilder ConnectionString)
            {
            }

            /// <summary>
            /// Blank builder, passed through ApplyDefaultOptions, for callers that set every field
            /// themselves.
            /// </summary>
            public static FbConnectionStringBuilder EmptyConnection()
            {
                var b = new FbConnectionStringBuilder();
                ApplyDefaultOptions(b);
                return b;
            }
        }

        public static class Jet
        {
            /// <summary>
            /// Produces a fresh Accdb-extension file name in the temporary folder; FileConnection
            /// then picks the provider from that extension.
            /// </summary>
            public static EntityFrameworkCore.Jet.Data.JetConnectionStringBuilder TemporaryConnection() =>
                FileConnection(ConnectionStringBuilders.TemporaryPath(FileExtension.Accdb));

            public static EntityFrameworkCore.Jet.Data.JetConnectionStringBuilder FolderConnection(string FolderPath)
            {
                // The file name comes from the shared time-stamped template, so repeated calls in
                // the same folder give different files once the clock moves.
                var fileName = GetDatabaseNameTemplate() + FileExtension.Accdb;
                return FileConnection(Path.Combine(FolderPath, fileName));
            }

            /// <summary>
            /// Fixes the OleDb provider type; the OLE DB provider name is then chosen from the file
            /// extension.
            /// </summary>
            public static EntityFrameworkCore.Jet.Data.JetConnectionStringBuilder FileConnection(string FullPath)
            {
                var b = new EntityFrameworkCore.Jet.Data.JetConnectionStringBuilder(EntityFrameworkCore.Jet.Data.DataAccessProviderType.OleDb)
                {
                    DataSource = FullPath
                };
                // The extension is compared with FileExtension.Mdb and FileExtension.Accdb by
                // Equals. A path matching neither keeps whatever Provider the builder has by
                // default.
                var extension = Path.GetExtension(FullPath).AsText();
                if (extension.Equals(FileExtension.Mdb))
                {
                    // Mdb files use the Jet 4.0 OLE DB provider, while Accdb files below use the
                    // ACE 12.0 provider.
                    b.Provider = "Microsoft.Jet.OLEDB.4.0";
                }
                else if (extension.Equals(FileExtension.Accdb))
                {
                    b.Provider = "Microsoft.ACE.OLEDB.12.0";
                }
                return b;
            }

            public static void ApplyDefaultOptions(EntityFrameworkCore.Jet.Data.JetConnectionStringBuilder ConnectionString)
            {
            }

            public static EntityFrameworkCore.Jet.Data.JetConnectionStringBuilder EmptyConnection()
            {
                // Built with the parameterless constructor, so the provider type is the builder's
                // own default, not the OleDb type that FileConnection sets.
                var b = new EntityFrameworkCore.Jet.Data.JetConnectionStringBuilder();
                ApplyDefaultOptions(b);
                return b;
            }
        }

        public static class MySql
        {
            public static MySqlConnectionStringBuilder EmptyConnection()
            {
                // Every MySQL builder from this class starts here, so the 4096 pool maximum is set
                // before host and credentials.
                var b = new MySqlConnectionStringBuilder();
                ApplyDefaultOptions(b);
                return b;
            }

            /// <summary>
            /// Default port 3306.
            /// </summary>
            public static string LocalConnectionString(string Database, string Username, string Password) =>
                LocalConnection(Database, Username, Password).ConnectionString;

            /// <summary>
            /// Default port 3306.
            /// </summary>
            public static MySqlConnectionStringBuilder LocalConnection(string Database, string Username, string Password) =>
                RemoteConnection("localhost", Database, Username, Password);

            /// <summary>
            /// Default port 3306.
            /// </summary>
            public static MySqlConnectionStringBuilder RemoteConnection(string Host, string Database, string Username, string Password)
            {
                // Port is never set, so the driver default applies; the summary gives it as 3306.
                var b = EmptyConnection();
                b.Server = Host;
                b.Database = Database;
                b.UserID = Username;
                b.Password = Password;
                return b;
            }

            public static void ApplyDefaultOptions(MySqlConnectionStringBuilder ConnectionString)
            {
                ConnectionString.MaximumPoolSize = 4096;
            }
        }

        public static class Npgsql
        {
            public static global::Npgsql.NpgsqlConnectionStringBuilder EmptyConnection()
            {
                var b = new global::Npgsql.NpgsqlConnectionStringBuilder();
                ApplyDefaultOptions(b);
                return b;
            }

            /// <summary>
            /// Default port 5432.
            /// </summary>
            public static string LocalConnectionString(string Database, string Username, string Password) =>
                LocalConnection(Database, Username, Password).ConnectionString;

            /// <summary>
            /// Default port 5432.
            /// </summary>
            public static global::Npgsql.NpgsqlConnectionStringBuilder LocalConnection(string Database, string Username, string Password) =>
                RemoteConnection("localhost", Database, Username, Password);

            /// <summary>
            /// Default port 5432.
            /// </summary>
            public static global::Npgsql.NpgsqlConnectionStringBuilder RemoteConnection(string Host, string Database, string Username, string Password)
            {
                // Same sequence as MySQL: defaults first, then host, database and login; the port
                // is left at the driver default.
                var b = EmptyConnection();
                b.Host = Host;
                b.Database = Database;
                b.Username = Username;
                b.Password = Password;
                return b;
            }

            public static void ApplyDefaultOptions(global::Npgsql.NpgsqlConnectionStringBuilder ConnectionString)
            {
                ConnectionString.MaxPoolSize = 4096;
            }
        }

        public static class Odbc
        {
            public static System.Data.Odbc.OdbcConnectionStringBuilder EmptyConnection()
            {
                var b = new System.Data.Odbc.OdbcConnectionStringBuilder();
                ApplyDefaultOptions(b);
                return b;
            }

            public static string LocalConnectionString(string Dsn) =>
                LocalConnection(Dsn).ConnectionString;

            public static System.Data.Odbc.OdbcConnectionStringBuilder LocalConnection(string Dsn)
            {
                var b = EmptyConnection();
                // Only the DSN is written, so the resulting string carries no user or password
                // keywords.
                b.Dsn = Dsn;
                return b;
            }

            public static System.Data.Odbc.OdbcConnectionStringBuilder LocalConnection(string Dsn, string Username, string Password)
            {
                var b = EmptyConnection();
                b.Dsn = Dsn;
                // OdbcConnectionStringBuilder has no typed user or password properties. The Uid
                // and Pwd keywords therefore go in through the indexer and reach the driver as
                // written.
                b["Uid"] = Username;
                b["Pwd"] = Password;
                return b;
            }

            public static void ApplyDefaultOptions(System.Data.Odbc.OdbcConnectionStringBuilder ConnectionString)
            {
            }
        }

        public static class Oracle
        {
            /// <summary>
            /// Oracle.ManagedDataAccess.Client.OracleConnectionStringBuilder
            /// </summary>
            public static OracleConnectionStringBuilder EmptyConnection()
            {
                var b = new OracleConnectionStringBuilder();
                ApplyDefaultOptions(b);
                return b;
            }

            /// <summary>
            /// Uses the system user with a placeholder password; a working login needs real
            /// credentials passed to the overload below.
            /// </summary>
            public static OracleConnectionStringBuilder LocalConnection() =>
                LocalConnection("system", "CHANGE_ME");

            /// <summary>
            /// The value ends up in DataSource as given, so the Host parameter of RemoteConnection
            /// can carry a host plus service name, as in "localhost/XEPDB1".
            /// </summary>
            public static OracleConnectionStringBuilder LocalConnection(string Username, string Password) =>
                RemoteConnection("localhost/XEPDB1", Username, Password);

            public static OracleConnectionStringBuilder RemoteConnection(string Host, string Username, string Password)
            {
                var b = EmptyConnection();
                b.DataSource = Host;
                b.UserID = Username;
                b.Password = Password;
                return b;
            }

            /// <summary>
            /// Private, unlike most other providers' ApplyDefaultOptions, so code outside this
            /// class gets the pool default only through EmptyConnection.
            /// </summary>
            private static void ApplyDefaultOptions(OracleConnectionStringBuilder ConnectionString)
            {
                ConnectionString.MaxPoolSize = 4096;
            }
        }

        public static class Pervasive
        {
            /// <summary>
            /// Pervasive.Data.SqlClient.PsqlConnectionStringBuilder
            /// </summary>
            public static PsqlConnectionStringBuilder EmptyConnection()
            {
                var b = new PsqlConnectionStringBuilder();
                ApplyDefaultOptions(b);
                return b;
            }

            public static string LocalConnectionString(string Database) =>
                LocalConnection(Database).ConnectionString;

            public static PsqlConnectionStringBuilder LocalConnection(string Database) =>
                RemoteConnection("localhost", Database);

            public static PsqlConnectionStringBuilder RemoteConnection(string Host, string Database)
            {
                // No user or password is set in this overload, only host and database name.
                var b = EmptyConnection();
                b.Host = Host;
                b.DatabaseName = Database;
                return b;
            }

            public static PsqlConnectionStringBuilder RemoteConnection(string Host, string Database, string Username, string Password)
            {
                // Same as the two-argument overload, with UserID and Password added.
                var b = EmptyConnection();
                b.Host = Host;
                b.DatabaseName = Database;
                b.UserID = Username;
                b.Password = Password;
                return b;
            }

            public static void ApplyDefaultOptions(PsqlConnectionStringBuilder ConnectionString)
            {
                ConnectionString.MaxPoolSize = 4096;
            }
        }

        public static class Sqlite
        {
            public static SqliteConnectionStringBuilder EmptyConnection()
            {
                var b = new SqliteConnectionStringBuilder();
                ApplyDefaultOptions(b);
                return b;
            }

            /// <summary>
            /// Temporary SQLite file whose name comes from the current time, inside the shared
            /// temporary folder.
            /// </summary>
            public static SqliteConnectionStringBuilder TemporaryConnection() =>
                FileConnection(ConnectionStringBuilders.TemporaryPath(FileExtension.Sqlite));

            public static SqliteConnectionStringBuilder FolderConnection(string FolderPath)
            {
                var fileName = GetDatabaseNameTemplate() + FileExtension.Sqlite;
                return FileConnection(Path.Combine(FolderPath, fileName));
            }

            /// <summary>
            /// Builds the builder directly rather than through EmptyConnection; DataSource holds
            /// the file path, whether relative or absolute.
            /// </summary>
            public static SqliteConnectionStringBuilder FileConnection(string FullPath) =>
                new SqliteConnectionStringBuilder()
                {
                    DataSource = FullPath
                };

            public static void ApplyDefaultOptions(SqliteConnectionStringBuilder ConnectionString)
            {
            }
        }

        public static class SqlServer
        {
            public static SqlConnectionStringBuilder EmptyConnection()
            {
                var b = new SqlConnectionStringBuilder();
                ApplyDefaultOptions(b);
                return b;
            }

            /// <summary>
            /// Default port 1433.
            /// </summary>
            public static string LocalConnectionString(string Database) =>
                LocalConnection(Database).ConnectionString;

            /// <summary>
            /// Default port 1433.
            /// </summary>
            public static SqlConnectionStringBuilder LocalConnection(string Database)
            {
                var b = RemoteConnection("localhost", Database);
                // Set only for local connections, after RemoteConnection has enabled
                // IntegratedSecurity. Local connections therefore use Windows login and accept the
                // server certificate without validating its chain.
                b.TrustServerCertificate = true;
                return b;
            }

            /// <summary>
            /// Default port 1433.
            /// </summary>
            public static SqlConnectionStringBuilder RemoteConnection(string Host, string Database)
            {
                var b = EmptyConnection();
                b.DataSource = Host;
                b.InitialCatalog = Database;
                // Integrated security means the Windows identity of the process logs in, so no
                // user or password is stored.
                b.IntegratedSecurity = true;
                return b;
            }

            /// <summary>
            /// Default port 1433.
            /// </summary>
            public static SqlConnectionStringBuilder RemoteConnection(string Host, string Database, string Username,
                string Password)
            {
                // IntegratedSecurity stays at its default of false here, so the connection logs in
                // with the given UserID and Password.
                var b = EmptyConnection();
                b.DataSource = Host;
                b.InitialCatalog = Database;
                b.UserID = Username;
                b.Password = Password;
                return b;
            }

            /// <summary>
            /// Returns the rewritten string on success, or the input unchanged if parsing failed.
            /// Use the bool overload when the two cases must be told apart.
            /// </summary>
            public static string TryApplyDefaultOptions(string ConnectionString)
            {
                TryApplyDefaultOptions(ConnectionString, out var r);
                return r;
            }

            public static bool TryApplyDefaultOptions(string ConnectionString, out string NewConnectionString)
            {
                var r = false;
                // Assigned before the try, so a failure leaves the out value equal to the input
                // instead of null.
                NewConnectionString = ConnectionString;
                try
                {
                    NewConnectionString = ApplyDefaultOptions(NewConnectionString);
                    r = true;
                }
                catch (Exception ex)
                {
                    // Any exception, for example from an unknown keyword in the string, is
                    // swallowed, and the method returns false.
                    ex.Ignore();
                }
                return r;
            }

            public static string ApplyDefaultOptions(string ConnectionString)
            {
                // Parsing throws for malformed strings or unknown keywords. The builder also
                // re-serializes the string, so keyword order and spelling in the result can differ
                // from the input even apart from the pool size.
                var b = new SqlConnectionStringBuilder(ConnectionString);
                ApplyDefaultOptions(b);
                return b.ConnectionString;
            }

            public static void ApplyDefaultOptions(SqlConnectionStringBuilder ConnectionString)
            {
                ConnectionString.MaxPoolSize = 4096;
            }
        }

        public static class Tps
        {
            public static TpsParser.Data.TpsConnectionStringBuilder FolderConnection(string FolderPath)
            {
                // Same folder-then-defaults order as the CSV and DBF builders, for TPS files.
                var b = new TpsParser.Data.TpsConnectionStringBuilder() { Folder = FolderPath };
                ApplyDefaultOptions(b);
                return b;
            }

            public static void ApplyDefaultOptions(TpsParser.Data.TpsConnectionStringBuilder ConnectionString)
            {
            }
        }
    }
}
