/*
 * Renames the logical name of one file of a database. It issues ALTER DATABASE ... MODIFY FILE
 * with the current name DbFileName and the new name. Both names are escaped as literals and the
 * database as a bracketed identifier.
 */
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

    public class DatabaseFileEndpoint : Endpoint
    {
        public required string DbName { get; init; }

        public required string DbFileName { get; init; }


        public async Task RenameAsync(string NewName, CancellationToken Token = default)
        {
            // When the new name equals DbFileName under AsText().Equals, the method returns
            // without sending any statement to the server.
            if(!NewName.AsText().Equals(DbFileName))
            {
                var query = $"ALTER DATABASE [{QuoteIdentifier(DbName)}] MODIFY FILE (NAME=N'{QuoteLiteral(DbFileName)}', NEWNAME=N'{QuoteLiteral(NewName)}')";
                await SqlServer.NonQueryAsync(ApiClient.ConnectionString, query, CommandType.Text, Token).DefaultAwait();
            }
        }

    }
}
