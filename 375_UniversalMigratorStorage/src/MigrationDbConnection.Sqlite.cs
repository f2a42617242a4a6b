using Microsoft.Data.Sqlite;

namespace UniversalMigrator.Storage;

public static partial class MigrationDbConnection
{
    public static partial class Sqlite
    {
        /// <summary>
        /// Rebuilds from the string so defaults are applied to a copy and the caller's builder is
        /// left unchanged, as for the other servers.
        /// </summary>
        public static MigrationDbContext_Sqlite ConnectTo(SqliteConnectionStringBuilder ConnectionString)
        {
            var b = new SqliteConnectionStringBuilder(ConnectionString.ConnectionString);
            ConnectionStringBuilders.Sqlite.ApplyDefaultOptions(b);
            var r = new MigrationDbContext_Sqlite(
                new DbContextOptionsBuilder<MigrationDbContext>()
                .UseSqlite(b.ConnectionString, x => x.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery))
                .Options);

            return r;
        }
    }

    public static partial class Jet
    {
        /// <summary>
        /// Access databases are reached through the EntityFrameworkCore.Jet provider, which is not
        /// in this repository: connecting is not supported here.
        /// </summary>
        public static MigrationDbContext_Jet ConnectTo(EntityFrameworkCore.Jet.Data.JetConnectionStringBuilder ConnectionString) =>
            throw new NotSupportedException("The Access (Jet) database provider is not available.");
    }
}
