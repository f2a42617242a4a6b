/*
 * Extension methods that run SQL against the connection string they extend, handing each call
 * unchanged to the shared SQL Server parser in SqlHelper.
 */
using System.Data.SqlClient.Extensions;

namespace Microsoft.Data.SqlClient;

/// <summary>
/// Runs SQL on the SQL Server that a connection string names.
/// </summary>
public static class ConnectionStringExtensions
{
    public static IAsyncEnumerable<T> ListAsync<T>(this string ConnectionString, DataReaderParserFactory<T, DataReaderParserContext> Parser, string Sql, CancellationToken Token = default)
    {
        return SqlHelper.SqlServer.ListAsync(ConnectionString, Parser, Sql, Token);
    }

    public static Task<int> NonQueryAsync(this string ConnectionString, string Sql, CancellationToken Token = default)
    {
        // The SQL is always sent as plain text, never as a stored procedure name.
        return SqlHelper.SqlServer.NonQueryAsync(ConnectionString, Sql, CommandType.Text, Token);
    }
}
