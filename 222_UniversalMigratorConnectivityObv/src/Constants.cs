namespace UniversalMigrator.Connectivity.Obvano;

public static class ApiClientTokenNames
{
    /// <summary>
    /// AuthApiClientToken sends the token under this name. The current-user check that validates a
    /// login uses it too.
    /// </summary>
    public static string AuthToken { get; } = "X-Authenticate";
}

/// <summary>
/// Default arguments used in API methods.
/// </summary>
public static class ApiDefaults
{
    /// <summary>
    /// The default value used when paging.
    /// </summary>
    public static int PageSize { get; } = 500;

    /// <summary>
    /// The default maximum amount of results to return from endpoints that
    /// use page mechanisms.
    /// </summary>
    public static int MaxResults { get; } = 9999;

    /// <summary>
    /// The default value for the maximum allowed offset through paging.
    /// </summary>
    public static int MaxOffset { get; } = 9999;

    /// <summary>
    /// The default value for when no look-ahead should be performed.
    /// <para>
    /// This just means there should not be any length added to the query and fetch.
    /// </para>
    /// </summary>
    public static int LookAhead_None { get; } = 1;
}
