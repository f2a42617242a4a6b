/*
 * Runs maintenance statements against one database named by DbName: backup, listing its files,
 * drop, shrink and changing the recovery model. Each method builds T-SQL text with DbName escaped
 * as a bracketed identifier or a quoted literal. It then hands that text to SqlServer with the
 * ApiClient connection string.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;



namespace Microsoft.Data.SqlClient
{
    // Here rather than at the top, so SqlServer names SqlHelper.SqlServer and not the namespace Microsoft.SqlServer.
    using static System.Data.SqlClient.Extensions.SqlHelper;

    public class DatabaseEndpoint : Endpoint
    {
        public required string DbName { get; init; }

        public Task BackupAsync(string BakFile, CancellationToken Token = default)
        {
            // NOINIT appends to whatever is already in the file instead of overwriting it. SKIP
            // bypasses expiration checks, and STATS = 10 reports progress every 10 percent.
            string query = @$"
BACKUP DATABASE [{QuoteIdentifier(DbName)}] TO DISK = N'{QuoteLiteral(BakFile)}' WITH NOFORMAT, NOINIT, SKIP, NOREWIND, NOUNLOAD, COMPRESSION, STATS = 10
";
            return SqlServer.NonQueryAsync(ApiClient.ConnectionString, query, CommandType.Text, Token);
        }

        /// <summary>
        /// The three-part name reads sys.database_files of DbName itself rather than of the
        /// connection's current database. Each row is tagged with DbName.
        /// </summary>
        public IAsyncEnumerable<DatabaseFileJson> ListFilesAsync([EnumeratorCancellation] CancellationToken Token = default) => SqlServer.ListAsync(
            ApiClient.ConnectionString,
            x => DatabaseFileJson.Parser(DbName, x),
            $@"
                select * from [{QuoteIdentifier(DbName)}].sys.database_files
            ",
            Token
        );


        public Task DeleteAsync(CancellationToken Token = default)
        {
            // SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back and disconnects other sessions first.
            // Without it, the DROP can fail while other connections still use the database.
            var query = $@"
ALTER DATABASE [{QuoteIdentifier(DbName)}] SET  SINGLE_USER WITH ROLLBACK IMMEDIATE
DROP DATABASE [{QuoteIdentifier(DbName)}]
";
            
            return SqlServer.NonQueryAsync(ApiClient.ConnectionString, query, CommandType.Text, Token);
        }

        public Task ShrinkAsync(CancellationToken Token = default)
        {
            // Here DBCC takes the database name as a string literal, so it is escaped with
            // QuoteLiteral rather than QuoteIdentifier.
            var query = $"DBCC SHRINKDATABASE(N'{QuoteLiteral(DbName)}' )";

            return SqlServer.NonQueryAsync(ApiClient.ConnectionString, query, CommandType.Text, Token);
        }

        public Task SetRecoveryModelAsync(SqlDatabaseRecoveryModel Value, CancellationToken Token = default)
        {
            // Only BulkLogged and Simple map to their own keywords. Full and any other value,
            // including an undefined enum number, fall back to FULL.
            var recovery = Value switch
            {
                SqlDatabaseRecoveryModel.BulkLogged => "BULK_LOGGED",
                SqlDatabaseRecoveryModel.Simple => "SIMPLE",
                _ => "FULL"
            };

            string query = $"ALTER DATABASE [{QuoteIdentifier(DbName)}] SET RECOVERY {recovery}";
            return SqlServer.NonQueryAsync(ApiClient.ConnectionString, query, CommandType.Text, Token);
        }

    }
}
