namespace UniversalMigrator.Connectivity.LollyLaw;

/// <summary>
/// The hosts of one deployment: the API host that the endpoints call and the web host whose pages
/// <see cref="ApiClient.GetViewUri" /> links to.
/// </summary>
public record Shard : DisplayRecord
{
    public required ShardHost ApiHost { get; init; }

    public required ShardHost WebHost { get; init; }
}
