using System.Data;
using MySql.Data.MySqlClient;

namespace MySql;

/// <summary>
/// The project's own helper for a MySQL server, kept in the MySql namespace; the package's
/// connection does the work.
/// </summary>
public class MySqlHelper : DisplayClass
{
    /// <summary>
    /// Opens MySQL connections for the queries of the endpoints.
    /// </summary>
    internal static QueryParser Server { get; } = new DbQueryParser<MySqlConnection>();

    // Required to connect.
    public string ConnectionString { get; set; } = "";

    public DatabasesEndpoint Databases { get; }

    public MySqlHelper()
    {
        Databases = new DatabasesEndpoint() { ApiClient = this };
    }
}
