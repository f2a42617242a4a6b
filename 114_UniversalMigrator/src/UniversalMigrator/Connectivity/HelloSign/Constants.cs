namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// The service's shard name, hosts and query field names. The text of this table is not in this
/// repository: each member gives its own name.
/// </summary>
internal static class Constants
{
    public const string NA = nameof(NA);
    public const string API_HOST = nameof(API_HOST);
    public const string APP_HOST = nameof(APP_HOST);

    public const string PAGE_INDEX = nameof(PAGE_INDEX);
    public const string PAGE_SIZE = nameof(PAGE_SIZE);
    public const string ACCOUNT_ID = nameof(ACCOUNT_ID);
    public const string QUERY = nameof(QUERY);
}
