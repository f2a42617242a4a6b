namespace UniversalMigrator.Connectivity.ClioGrow;

/// <summary>
/// The host of one deployment: the web host that the endpoints call and whose pages
/// <see cref="ApiClient.GetViewUrl" /> links to.
/// </summary>
public record Shard : DisplayRecord
{
    public required ShardHost WebHost { get; init; }
}
