namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// The shared ShardHosts with Parse, which the client needs for the firm's host and the shared one
/// lacks.
/// </summary>
internal static class ShardHosts
{
	public static ShardHost CreateHttps(string HostName) => UniversalMigrator.Connectivity.ShardHosts.CreateHttps(HostName);

	/// <summary>
	/// The host of an absolute address, e.g. "https://firm.example.com/" gives https and
	/// "firm.example.com"; a path after the host is kept as the base path. Anything else gives null.
	/// </summary>
	public static ShardHost? Parse(string? Value)
	{
		ShardHost? ret = null;

		if (Uri.TryCreate(Value, UriKind.Absolute, out var uri))
		{
			ret = UniversalMigrator.Connectivity.ShardHosts.Create(uri.Scheme, (uri.Authority + uri.AbsolutePath).TrimEnd('/'));
		}

		return ret;
	}
}
