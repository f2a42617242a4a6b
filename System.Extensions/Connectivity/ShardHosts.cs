/*
 * Builds a ShardHost from a scheme and a host name; CreateHttps fixes the scheme to
 * Uri.UriSchemeHttps.
 */
namespace UniversalMigrator.Connectivity;

public static class ShardHosts
{
	public static ShardHost Create(string Scheme, string HostName) => new() { Scheme = Scheme, HostName = HostName };

	public static ShardHost CreateHttps(string HostName) => Create(Uri.UriSchemeHttps, HostName);
}
