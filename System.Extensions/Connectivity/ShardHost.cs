namespace UniversalMigrator.Connectivity;

/// <summary>
/// Where one server of a service answers: a scheme and a host name, which may carry a base path
/// (e.g. "api.example.com/api/v1"). Request paths are joined onto it by
/// <see cref="ShardHostExtensions.AbsoluteUri" />.
/// </summary>
public sealed record ShardHost
{
	public required string Scheme { get; init; }

	public required string HostName { get; init; }
}
