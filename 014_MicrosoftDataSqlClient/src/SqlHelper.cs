using Microsoft.Data.SqlClient;

namespace System.Data.SqlClient.Extensions;

/// <summary>
/// The query parser for SQL Server.
/// </summary>
public static class SqlHelper
{
    public static QueryParser SqlServer { get; } = new DbQueryParser<SqlConnection>();
}
