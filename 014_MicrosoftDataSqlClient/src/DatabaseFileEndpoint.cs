using System.Data;
using System.Data.QueryParsers;
using System.Data.SqlClient.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Extensions;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;



using static System.Data.SqlClient.Extensions.SqlHelper;

namespace Microsoft.Data.SqlClient
{
    public class DatabaseFileEndpoint : Endpoint
    {
        public required string DbName { get; init; }

        public required string DbFileName { get; init; }


        /// <summary>
        /// Nothing is sent when the new name equals the current one. DbFileName is the logical file
        /// name, not the physical path.
        /// </summary>
        public async Task RenameAsync(string NewName, CancellationToken Token = default)
        {
            if(!NewName.AsText().Equals(DbFileName))
            {
                var query = $"ALTER DATABASE [{QuoteIdentifier(DbName)}] MODIFY FILE (NAME=N'{QuoteLiteral(DbFileName)}', NEWNAME=N'{QuoteLiteral(NewName)}')";
                await SqlServer.NonQueryAsync(ApiClient.ConnectionString, query, CommandType.Text, Token).DefaultAwait();
            }
        }

    }
}
