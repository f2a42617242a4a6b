using System.Data;

namespace Npgsql;

/// <summary>
/// The project's own helper for a PostgreSQL server, kept in the Npgsql namespace; the package's
/// connection does the work.
/// </summary>
public class NpgSqlHelper : DisplayClass
{
    /// <summary>
    /// Opens PostgreSQL connections for the queries of the endpoints.
    /// </summary>
    internal static QueryParser Server { get; } = new DbQueryParser<NpgsqlConnection>();

    // Required to connect.
    public string ConnectionString { get; set; } = "";

    public DatabasesEndpoint Databases { get; }

    public NpgSqlHelper()
    {
        Databases = new DatabasesEndpoint() { ApiClient = this };
    }
}
