using System.Data;

namespace InterSystems.Data.CacheClient;

/// <summary>
/// The project's own helper for an InterSystems Caché server, kept in the provider's namespace; the
/// provider's connection does the work.
/// </summary>
public class InterSystemsCacheHelper : DisplayClass
{
    /// <summary>
    /// Opens Caché connections for the queries of the endpoints.
    /// </summary>
    internal static QueryParser Server { get; } = new DbQueryParser<CacheConnection>();

    // Required to connect.
    public string ConnectionString { get; set; } = "";

    public DatabasesEndpoint Databases { get; }

    public InterSystemsCacheHelper()
    {
        Databases = new DatabasesEndpoint() { ApiClient = this };
    }
}
